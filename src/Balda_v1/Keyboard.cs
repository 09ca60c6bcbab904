/*
 * Loads one keyboard picture and builds 32 button objects from fixed pixel boxes. The buttons form
 * five rows of six with two more in a sixth row, and draw paints only the picture. The static mode
 * and blend fields form a fade state stepped by calcBlend, and every Keyboard instance shares
 * them.
 */
using SelvoLin;
using Image = SelvoLin.Displays.Base.Image;

namespace Balda_v1
{
    public class Keyboard
    {
        public static int mode = 0;
        public static int blend = 0;

        public button[] buttons;
        private static Image image;

        /// <summary>
        /// The columns start at x = 14 and step by 35, and the rows sit at y = 35, 71, 106, 143,
        /// 178 and 214. The last row holds only two buttons, under the third and fourth columns (x
        /// = 84 and 119). The static image is replaced by each new instance.
        /// </summary>
        public Keyboard(SelvoLin.Displays.Base gx)
        {
            image = gx.loadImage("keyboard.gif", true);
            buttons = new button[32];

            buttons[0] = new button(gx, 14, 35, 34, 34, 2);		//1
            buttons[1] = new button(gx, 49, 35, 34, 34, 2);		//2
            buttons[2] = new button(gx, 84, 35, 34, 34, 2);		//3
            buttons[3] = new button(gx, 119, 35, 34, 34, 2);		//4
            buttons[4] = new button(gx, 154, 35, 34, 34, 2);		//5
            buttons[5] = new button(gx, 189, 35, 34, 34, 2);		//6

            buttons[6] = new button(gx, 14, 71, 34, 34, 2);		//1
            buttons[7] = new button(gx, 49, 71, 34, 34, 2);		//2
            buttons[8] = new button(gx, 84, 71, 34, 34, 2);		//3
            buttons[9] = new button(gx, 119, 71, 34, 34, 2);		//4
            buttons[10] = new button(gx, 154, 71, 34, 34, 2);	//5
            buttons[11] = new button(gx, 189, 71, 34, 34, 2);	//6

            buttons[12] = new button(gx, 14, 106, 34, 34, 2);	//1
            buttons[13] = new button(gx, 49, 106, 34, 34, 2);	//2
            buttons[14] = new button(gx, 84, 106, 34, 34, 2);	//3
            buttons[15] = new button(gx, 119, 106, 34, 34, 2);	//4
            buttons[16] = new button(gx, 154, 106, 34, 34, 2);	//5
            buttons[17] = new button(gx, 189, 106, 34, 34, 2);	//6

            buttons[18] = new button(gx, 14, 143, 34, 34, 2);	//1
            buttons[19] = new button(gx, 49, 143, 34, 34, 2);	//2
            buttons[20] = new button(gx, 84, 143, 34, 34, 2);	//3
            buttons[21] = new button(gx, 119, 143, 34, 34, 2);	//4
            buttons[22] = new button(gx, 154, 143, 34, 34, 2);	//5
            buttons[23] = new button(gx, 189, 143, 34, 34, 2);	//6

            buttons[24] = new button(gx, 14, 178, 34, 34, 2);	//1
            buttons[25] = new button(gx, 49, 178, 34, 34, 2);	//2
            buttons[26] = new button(gx, 84, 178, 34, 34, 2);	//3
            buttons[27] = new button(gx, 119, 178, 34, 34, 2);	//4
            buttons[28] = new button(gx, 154, 178, 34, 34, 2);	//5
            buttons[29] = new button(gx, 189, 178, 34, 34, 2);	//6

            buttons[30] = new button(gx, 84, 214, 34, 34, 2);	//1
            buttons[31] = new button(gx, 119, 214, 34, 34, 2);	//2
        }

        /// <summary>
        /// Draws only the background picture at the origin; neither the buttons nor blend are used
        /// here.
        /// </summary>
        public void draw(ref SelvoLin.Displays.Base gx)
        {
            gx.drawImage(image, 0, 0);
        }

        /// <summary>
        /// Mode 1 lowers blend by 15 and mode 2 raises it by 5, so a fade-in from 0 takes 51 calls
        /// to reach 255. The change comes before the zero check, so a fade-in that starts at 0 is
        /// not cancelled. Only reaching 0 clamps blend and clears mode; mode 2 stays set at 255.
        /// </summary>
        public void calcBlend()
        {
            if (mode == 1 && blend > 0)
                blend -= 15;
            if (mode == 2 && blend < 255)
                blend += 5;
            if (blend <= 0)
            {
                blend = 0;
                mode = 0;
			}
        }
    }
}
