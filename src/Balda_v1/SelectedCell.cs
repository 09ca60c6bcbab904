/*
 * Marks board cell (crow, ccol) by drawing the shared static image at pixel (x, y), so width and
 * height need that image loaded. calcBlend steps by 85, so 255 goes to 170, 85 and 0 in three
 * calls; a fade-in from 0 stops at 255 but leaves mode 2 set.
 */
using SelvoLin;
using Image = SelvoLin.Displays.Base.Image;

namespace Balda_v1
{
	public class SelectedCell
	{
		public static string wordToAdd = "";
        public static Image image;
		public static int mode = 0;
		public static int blend = 255;
        private int x, y;
		public int crow, ccol;
		public int X {
			get { return x; }
		}
		public int Y {
			get { return y; }
		}

		public int width {
			get { return image.width; }
		}
		public int height {
			get { return image.height; }
		}

        public SelectedCell(int cX, int cY, int Row, int Column)
        {
            x = cX; y = cY; crow = Row; ccol = Column;
        }
		public void draw(ref SelvoLin.Displays.Base gx)
		{
			gx.drawImage(image, x, y);
		}

		public void calcBlend() {
			if (mode == 1 && blend > 0)
				blend -= 85;
			if (mode == 2 && blend < 255)
				blend += 85;
			if (blend <= 0) {
				blend = 0;
				mode = 0;
			}
		}
	}
}
