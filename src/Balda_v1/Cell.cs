/*
 * Represents one board cell by its screen position, column and row. It draws with a picture shared
 * by all cells and keeps a shared fade level that calcBlend moves between 150 and 0.
 */
using SelvoLin.Displays;
using System.Windows.Forms;
using System.Drawing;

namespace Balda_v1
{
    public class Cell
    {
        static public Base.Image image;
            
        private int x;
        private int y;

        public int crow;
        public int ccol;

        public int X { get { return x; } }
        public int Y { get { return y; } }

        public static int mode = 0;
        public static int blend = 150;

        public int width { get { return image.width; } }
        public int height { get { return image.height; } }

        public Cell(Base gx, int X, int Y,int column,int row)
        {
            x = X;
            y = Y;

            crow = row;
            ccol = column;
        }
        
        /// <summary>
        /// Steps of 3 from 150 reach 0 after 50 calls in mode 1 and stop there with mode still 1.
        /// Mode 2 climbs back, and mode returns to 0 on the call that reaches 150, or at once if
        /// blend is already 150.
        /// </summary>
        public void calcBlend()
        {
            if (mode == 1)
            {
                
                if (blend > 0)
                {
                    blend -= 3;
                }
            }
            if (mode == 2)
            {
                if (blend < 150) 
                {
                    blend += 3;
                }
            }
            if (blend == 150)
            {
                mode = 0;
            }
        }

        public void draw(ref Base gx) 
        {
            gx.drawImage(image, x, y);
        }

    }
}
