/*
 * Represents a screen button as a rectangle plus a picture chosen by type, where types 0, 1, 3 and
 * 4 each load their own image file. Type 2 loads no picture and draw skips it, leaving only its
 * rectangle.
 */
using SelvoLin.Displays;
using System.Windows.Forms;
using System.Drawing;

namespace Balda_v1
{
    public class button
    {

        /// <summary>
        /// Fade state shared by every button through static fields, with blend starting at 0.
        /// </summary>
        public static int mode = 0;
        public static int blend = 0;

        //xValue, yValue, wValue, hValue
        public Base.Rectangle rect;
        private Base.Image image;
        private int type;
        private int getType { get { return type; } }

        public button(Base gx, int x1, int y1, int width, int height, int type)
        {
            rect = new SelvoLin.Displays.PfNet.Rectangle(x1, y1, width, height);
            if (type == 0)
            {
                image = gx.loadImage("bexit.png", true);
            }

            if (type == 1)
            {
                image = gx.loadImage("bkboard.png", true);
            }    

            if (type == 3)
            {
                image = gx.loadImage("bOK.png", true);
            }

            if (type == 4)
            {
                image = gx.loadImage("bCancel.png", true);
            }

            this.type = type;
        }

        public void draw(ref Base gx)
        {
            if (type != 2)
            {
                gx.drawImage(image, rect.x, rect.y);
            }
        }

        /// <summary>
        /// Three calls of 85 move blend between 0 and 255. Reaching 0 clears mode, while reaching
        /// 255 leaves mode at 2.
        /// </summary>
        public void calcBlend()
        {
            if (mode == 1)
            {
                if (blend > 0)
                {
                    blend -= 85;
                }
            }
            if (mode == 2)
            {
                if (blend < 255) 
                {
                    blend += 85;
                }
            }
            if (blend <= 0)
            {
                blend = 0;
                mode = 0;
            }
        }

    }
}
