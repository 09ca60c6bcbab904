/*
 * Paints the full-screen background, holding one picture for several frames before picking another
 * at random, or showing a fixed picture while emotion is set.
 */
using System;
using SelvoLin.Displays;
using System.Windows.Forms;
using System.Drawing;


namespace Balda_v1
{
    class Background
    {
        private int pic;
        /// <summary>
        /// Static, so each new Background replaces the array for all readers; slots 0 to 5 form the
        /// random pool, and slots 6 and 7 belong to emotions 1 and 2.
        /// </summary>
        public static Base.Image[] images;
        private int bgframe;
        public int emotion;

        public Background(Base gx)
        {
            bgframe = 0;
            pic = 0;
            images = new Base.Image[8];
            emotion = 0;
            images[0] = gx.loadImage("bk01.jpg", false);
            images[1] = gx.loadImage("bk02.jpg", false);
            images[2] = gx.loadImage("bk03.jpg", false);
            images[3] = gx.loadImage("bk04.jpg", false);
            images[4] = gx.loadImage("bk05.jpg", false);
            images[5] = gx.loadImage("bk06.jpg", false);
            images[6] = gx.loadImage("bk04ps.jpg", false);
            images[7] = gx.loadImage("bk04s.jpg", false);
        }

        /// <summary>
        /// With emotion 0, bgframe counts five calls on the same picture. The sixth call picks a
        /// new one from slots 0 to 5, since Next excludes its upper bound, and restarts the count.
        /// Any nonzero emotion takes the else branch on every call, and a value other than 1 or 2
        /// draws nothing.
        /// </summary>
        public void draw(ref Base gx)
        {
            if (bgframe != 5 && emotion == 0 )
            {
                gx.drawImage(images[pic], 0, 0);
                bgframe++;
            }
            else
            {
                if (emotion == 0)
                { 
                    Random ran = new Random();
                    pic = ran.Next(0, 6);
                    gx.drawImage(images[pic], 0, 0);
                }
                
                if (emotion == 1)
                {
                    gx.drawImage(images[6], 0, 0);
                    pic = 6;
                }
                if (emotion == 2)
                {
                    gx.drawImage(images[7], 0, 0);
                    pic = 7;
                }

                bgframe = 0;
            }
        }   

        
    }
}
