/*
 * Adapts the abstract Base drawing interface to PocketFrogNet: the nested Image, Rectangle, Color
 * and Point wrap a library surface, a Rect, a ushort colour value and a pair of ints. All drawing
 * goes through the one Display created from the form in the constructor; beginDraw calls
 * GetBackBuffer and finishDraw calls Update around a frame's drawing. Every drawing method casts
 * its Base arguments back to these nested types, so they must come from this class's own factory
 * methods or the cast throws. drawLine uses the library's straight-line calls when the line is
 * vertical or horizontal, and otherwise plots pixels with an integer Bresenham loop.
 */
using System.Windows.Forms;
using PocketFrogNet;

namespace SelvoLin.Displays
{
    internal class PfNet : Base
    {
        public class Image : Base.Image
        {
            public Surface surface;
            public Image(string name, Color transparentColor)
            {
                // The path is the application folder plus name; loadImage has already prefixed the
                // images folder.
                surface = PocketFrogNet.Image.LoadImageFromFile(Utilities.applicationPath + @"\" + name);
                if (surface == null) throw new System.Exception("Unable to load image: " + name);
                // With no transparent colour no mask is set, so every pixel is drawn.
                if (transparentColor != null) surface.SetColorMask(transparentColor.color);
                height = surface.Height;
                width = surface.Width;
            }
            /// <summary>
            /// Creates a blank surface, for example as a SetRenderTarget target.
            /// </summary>
            public Image(uint Width, uint Height)
            {
                // Blank surface whose size is cast to the int fields; SetRenderTarget can take it
                // as a drawing target.
                surface = new Surface(Width, Height);
                height = (int)Height;
                width = (int)Width;
            }
            public override Base.Rectangle fullRect { get { return new Rectangle(0, 0, width, height); } }
        }
        public class Rectangle : Base.Rectangle
        {
            public PocketFrogNet.Rect rect;
            public Rectangle(int x, int y, int width, int height)
            {
                this.x = x;
                this.y = y;
                this.width = width;
                this.height = height;
                // The library Rect takes opposite corners, not a size: x 10 with width 5 gives a
                // right edge of 15.
                rect = new PocketFrogNet.Rect(x, y, x + width, y + height); 
            }
            public Rectangle(int x0, int y0, int x1, int y1, object toBeNull)
            {
                this.x = x0;
                this.y = y0;
                // Width and height are the signed corner differences, so they are negative when x1
                // < x0 or y1 < y0.
                this.width = x1 - x0;
                this.height = y1 - y0;
                rect = new PocketFrogNet.Rect(x0, y0, x1, y1);
            }
            public override bool contains(int pX, int pY) { return rect.Contains(new PocketFrogNet.Point(pX, pY)); }
        }
        public class Color : Base.Color
        {
            /// <summary>
            /// Colours are held as the packed ushort from PFUtility.color, the form every display
            /// call here takes.
            /// </summary>
            public ushort color;
            public Color(byte red, byte green, byte blue) { color = PFUtility.color(red, green, blue); }
        }
        public class Point : Base.Point
        {
            private int x, y;
            public Point(int X, int Y) { this.x = X; this.y = Y; }
            public override int X { get { return x; } }
            public override int Y { get { return y; } }
        }

        public Display display;
        public PfNet(Form form)
        {
            // SWAP_COPY is chosen here together with normal orientation.
            DisplayParameters displayParameters = new DisplayParameters(PocketFrogNet.Orientation.ORIENTATION_NORMAL, SwapEffect.SWAP_COPY);
            display = Display.Create(form, displayParameters);	
        }
        /// <summary>
        /// hidePink sets magenta (0xFF, 0, 0xFF) as the colour mask.
        /// </summary>
        public override Base.Image loadImage(string name, bool hidePink) { return new Image(@"images\" + name, hidePink ? new Color(0xFF, 0, 0xFF) : null); }
        public override Base.Rectangle getRect(int x, int y, int width, int height) { return new Rectangle(x, y, width, height); }
        public override Base.Rectangle getRect(int x0, int y0, int x1, int y1, object toBeNull) { return new Rectangle(x0, y0, x1, y1, null); }
        public override Base.Point getPoint(int x, int y) { return new Point(x, y); }
        public override Base.Color getColor(byte R, byte G, byte B) { return new Color(R, G, B); }
        public override void clear(Base.Color color) { display.Clear(((Color)color).color); }
        public override void drawImage(Base.Image image, int dX, int dY, Base.Rectangle src) { display.Blit(dX, dY, ((Image)image).surface, ((Rectangle)src).rect); }
        /// <summary>
        /// fullRect builds a new Rectangle on each call, so the whole surface is the source.
        /// </summary>
        public override void drawImage(Base.Image image, int dX, int dY) { display.Blit(dX, dY, ((Image)image).surface, ((Rectangle)((Image)image).fullRect).rect); }
        /// <summary>
        /// The library takes the angle as a float, so the double is narrowed.
        /// </summary>
        public override void drawImageRotated(Base.Image image, int dX, int dY, double angle) { display.BlitRotated(dX, dY, (float)angle, ((Image)image).surface); }
        public override void drawLineH(int x, int y, int length, Base.Color color) { display.DrawHLine(x, y, length, ((Color)color).color); }
        public override void drawPixel(int x, int y, Base.Color color) { display.SetPixel(x, y, ((Color)color).color); }
		public override void beginDraw() { display.GetBackBuffer(); }
        public override void finishDraw() { display.Update(); }
        public override void dispose() { display.Dispose(); }
        public override void SetBlending(byte alpha) { display.SetBlending(alpha); }
        public override void drawImageStretched(int x, int y, Base.Image image, int pixelFactor)
        {
            // The destination keeps the image's own size at (x, y).
            Rect tmpDst = new PocketFrogNet.Rect(x, y, x + image.width, y + image.height);
            // The source is the image less pixelFactor on every side, so its middle is enlarged to
            // the image's own size. With width 20 and pixelFactor 2, the source runs from 2 to 18.
            Rect tmpSrc = new PocketFrogNet.Rect(pixelFactor, pixelFactor, image.width - pixelFactor, image.height - pixelFactor);
            display.BlitStretch(tmpSrc, ((Image)image).surface, tmpDst);
        }
        public override void drawLine(int x1, int y1, int x2, int y2, Base.Color color)
        {
            // The length passed is the signed difference, so it is negative when the end point
            // comes first.
            if (x1 == x2) display.DrawVLine(x1, y1, y2 - y1, ((Color)color).color);
            else if (y1 == y2) display.DrawHLine(x1, y1, x2 - x1, ((Color)color).color);
            else
            {
                // sx and sy give the step direction along each axis, so lines in any octant are
                // handled.
                int dx = System.Math.Abs(x2 - x1);
                int dy = System.Math.Abs(y2 - y1);
                int sx = x2 >= x1 ? +1 : -1;
                int sy = y2 >= y1 ? +1 : -1;
                // Shallow slope: x advances on every pixel and y only when the error term is
                // positive.
                if (dy <= dx)
                {
                    // For (0,0) to (4,2): dx 4, dy 2, d 0, d1 4, d2 -4; the loop plots (1,0),
                    // (2,1), (3,1), (4,2), so dx + 1 pixels in all, ending on the end point.
                    int d = (dy << 1) - dx;
                    int d1 = dy << 1;
                    int d2 = (dy - dx) << 1;

                    display.SetPixel(x1, y1, ((Color)color).color);
                    int x = x1 + sx;
                    int y = y1;
                    for (int i = 1; i <= dx; ++i)
                    {
                        // A positive error means the ideal line has moved past the half pixel, so
                        // y steps and d2 pulls the error back.
                        if (d > 0)
                        {
                            d += d2;
                            y += sy;
                        }
                        else
                            d += d1;
                        display.SetPixel(x, y, ((Color)color).color);
                        x += sx;
                    }
                }
                else
                {
                    // Steep slope: the same scheme with x and y swapped, y advancing on every
                    // pixel.
                    int d = (dx << 1) - dy;
                    int d1 = dx << 1;
                    int d2 = (dx - dy) << 1;

                    display.SetPixel(x1, y1, ((Color)color).color);
                    int x = x1;
                    int y = y1 + sy;
                    for (int i = 1; i <= dy; ++i)
                    {
                        if (d > 0)
                        {
                            d += d2;
                            x += sx;
                        }
                        else
                            d += d1;
                        display.SetPixel(x, y, ((Color)color).color);
                        y += sy;
                    }
                }
            }
        }
        public override void SetRenderTarget(Base.Image image)
        {
            // Later drawing goes to this surface rather than the back buffer.
            display.SetRenderTarget(((Image)image).surface);
        }
    }
}
