/*
 * Animates one diamond sprite through three states held in mode: at rest it wobbles in a small
 * circle, in mode 1 it flies diagonally off screen, and in mode 2 it flies back to where it left.
 * Each fly call advances the current state by one step, and draw shows the sprite only while
 * visible is set. The caller sets mode to start a flight, and the return flight sets it back to 0
 * by itself.
 */
using SelvoLin.Displays;
using System.Drawing;
using System.Windows.Forms;

namespace Balda_v1
{
    public class BorderDiamond
    {
        /// <summary>
        /// Point i lies at angle i times pi/14, so the 28 points make one full turn; for example i
        /// = 0 gives (2, 0) and i = 7 gives (0, 2).
        /// </summary>
        private Point[] move;
        private int iter;
        /// <summary>
        /// Rest point a flight returns to, moved to the current wobble position on every wobble
        /// step.
        /// </summary>
        private int oldx;
        private int oldy;
        public int x;
        public int y;
        public int realX;
        public int realY;

        private int bgframe;
        /// <summary>
        /// Flight direction: 0 decreases both x and y, 1 increases x and decreases y, 2 decreases x
        /// and increases y, 3 increases both.
        /// </summary>
        private int type;
        public int mode;
        private int speed;
        private bool visible;

        private Base.Image image;

        public BorderDiamond(Base gx, int x, int y, int type)
        {
            realX = x;
            realY = y;
            this.x = oldx = x;
            this.y = oldy = y;
            this.type = type;
            // Each flight step moves both axes by speed, so the way back takes as many steps as
            // the way out and ends on the rest point it left from.
            speed = 5;
            // The wobble is a circle of radius 2 around the rest point.
            move = new Point[28];
            for (int i = 0; i < 28; i++)
            {
                move[i] = new Point((int)System.Math.Round(2 * System.Math.Cos(i * System.Math.PI / 14)), (int)System.Math.Round(2 * System.Math.Sin(i * System.Math.PI / 14)));
            }
            visible = true;
            image = gx.loadImage("diamond.gif", true);
        }

        public void draw(ref Base gx)
        {
            if (visible)
            {
                gx.drawImageRotated(image, x, y, 0);
            }
        }

        /// <summary>
        /// Each call makes one step of the current state. When mode 2 sets mode to 0, the mode 0
        /// block below runs in the same call.
        /// </summary>
        public void fly()
        {
            if (mode == 1)
            {
                // Movement stops once the diamond passes 15 pixels beyond the 240 by 320 area. For
                // example, type 0 starting at (20, 30) stops after seven steps at (-15, -5), and
                // was already hidden after step five, when x became -5.
                if (x > -15 && x < 255 && y > -15 && y < 335)
                {
                    switch (type)
                    {
                        case 0:
                            x -= speed; y -= speed;
                            break;
                        case 1:
                            x += speed; y -= speed;
                            break;
                        case 2:
                            x -= speed; y += speed;
                            break;
                        case 3:
                            x += speed; y += speed;
                            break;
                    }
                }
                // Hidden as soon as either coordinate leaves 0 to 240 or 0 to 320, while movement
                // continues to the wider limit above.
                if (x < 0 || x > 240 || y < 0 || y > 320) 
                { 
                    visible = false;
                }
            }

            if (mode == 2)
            {
                switch (type) 
                {
                    case 0:
                        if (x < oldx)
                        {
                            x += speed;    
                        }
                        if (y < oldy)
                        {
                            y += speed; 
                        }
                        // Both axes are checked after stepping, so the call that lands on the rest
                        // point also sets mode to 0.
                        if (x == oldx && y == oldy)
                        {
                            mode = 0;
                        }
                        break;
                    case 1:
                        if (x > oldx)
                        {
                            x -= speed;    
                        }
                        if (y < oldy)
                        {
                            y += speed; 
                        }
                        if (x == oldx && y == oldy)
                        {
                            mode = 0;
                        }
                        break;
                    case 2:
                        if (x < oldx)
                        {
                            x += speed;    
                        }
                        if (y > oldy)
                        {
                            y -= speed; 
                        }
                        if (x == oldx && y == oldy)
                        {
                            mode = 0;
                        }
                        break;
                    case 3:
                        if (x > oldx)
                        {
                            x -= speed;    
                        }
                        if (y > oldy)
                        {
                            y -= speed; 
                        }
                        if (x == oldx && y == oldy)
                        {
                            mode = 0;
                        }
                        break;
                }      

                // Shown again only when strictly inside the area, so a point on an edge such as x
                // = 0 stays hidden until the next step.
                if (x > 0 && x < 240 && y > 0 && y < 320)
                {
                    visible = true;
                }
            }

            if (mode == 0)
            {
                // The wobble advances one point every third call: two calls only count bgframe and
                // the third moves, so a full circle takes 84 calls.
                if (bgframe != 2)
                {
                    bgframe++;
                }
                else
                {
                    x = realX + move[iter].X;
                    y = realY + move[iter].Y;
                    oldx = x;
                    oldy = y;
                    if (iter < 27)
                    {
                        iter += 1;
                    }
                    else
                    {
                        iter = 0;
                    }


                    bgframe = 0;
                }   
            }
        }
    }
}
