// Stand-in for the native Pocket PC renderer that PocketFrogNet wraps, which these machines
// cannot run. It draws for real on System.Drawing: a 240x320 back buffer that Update presents on
// the form, 16-bit RGB565 colours, colour masks and blending. Only the members PfNet calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace PocketFrogNet
{
    public struct Point
    {
        public int X, Y;
        public Point(int x, int y) { X = x; Y = y; }
    }

    /// <summary>
    /// Right and bottom edges are outside the rectangle.
    /// </summary>
    public struct Rect
    {
        public int left, top, right, bottom;
        public Rect(int left, int top, int right, int bottom)
        {
            this.left = left; this.top = top; this.right = right; this.bottom = bottom;
        }
        public bool Contains(Point p) { return p.X >= left && p.X < right && p.Y >= top && p.Y < bottom; }
    }

    public class PFUtility
    {
        /// <summary>
        /// Packs a colour into 16-bit RGB565.
        /// </summary>
        public static ushort color(byte r, byte g, byte b) { return (ushort)(((r >> 3) << 11) | ((g >> 2) << 5) | (b >> 3)); }

        internal static Color ToColor(ushort c)
        {
            int r = (c >> 11) & 0x1F, g = (c >> 5) & 0x3F, b = c & 0x1F;
            return Color.FromArgb((r << 3) | (r >> 2), (g << 2) | (g >> 4), (b << 3) | (b >> 2));
        }
    }

    /// <summary>
    /// The stand-in always draws upright and keeps the back buffer between frames, as SWAP_COPY
    /// asks.
    /// </summary>
    public class DisplayParameters
    {
        public DisplayParameters(Orientation orientation, SwapEffect swapEffect) { }
    }

    public class Surface
    {
        internal Bitmap bitmap;
        public Surface(uint width, uint height) { bitmap = new Bitmap((int)width, (int)height, PixelFormat.Format32bppArgb); }
        public int Width { get { return bitmap.Width; } }
        public int Height { get { return bitmap.Height; } }

        /// <summary>
        /// Pixels of the mask colour are made fully transparent, so no blit draws them.
        /// </summary>
        public void SetColorMask(int mask)
        {
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color p = bitmap.GetPixel(x, y);
                    if (PFUtility.color(p.R, p.G, p.B) == mask) bitmap.SetPixel(x, y, Color.FromArgb(0, 0, 0, 0));
                }
        }
    }

    public class Image
    {
        /// <summary>
        /// Returns null when the file can't be read as an image.
        /// </summary>
        public static Surface LoadImageFromFile(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                using (Bitmap file = new Bitmap(fs))
                {
                    Surface surface = new Surface((uint)file.Width, (uint)file.Height);
                    using (Graphics g = Graphics.FromImage(surface.bitmap))
                        g.DrawImage(file, new Rectangle(0, 0, file.Width, file.Height));
                    return surface;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class Display
    {
        private Form form;
        private Surface backBuffer;
        private Graphics graphics;
        private ImageAttributes blending;

        public static Display Create(Form form, DisplayParameters parameters)
        {
            Display display = new Display();
            display.form = form;
            display.backBuffer = new Surface(240, 320);
            display.SetRenderTarget(display.backBuffer);
            return display;
        }

        public void SetRenderTarget(Surface target)
        {
            if (graphics != null) graphics.Dispose();
            graphics = Graphics.FromImage(target.bitmap);
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        }

        public Surface GetBackBuffer() { return backBuffer; }

        /// <summary>
        /// Blits after this call are drawn at alpha / 255 opacity.
        /// </summary>
        public void SetBlending(byte alpha)
        {
            blending = null;
            if (alpha == 255) return;
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = alpha / 255f;
            blending = new ImageAttributes();
            blending.SetColorMatrix(matrix);
        }

        private void Draw(Surface source, Rectangle dest, Rect src)
        {
            graphics.DrawImage(source.bitmap, dest, src.left, src.top, src.right - src.left, src.bottom - src.top, GraphicsUnit.Pixel, blending);
        }

        public void Blit(int x, int y, Surface source, Rect src)
        {
            Draw(source, new Rectangle(x, y, src.right - src.left, src.bottom - src.top), src);
        }

        /// <summary>
        /// Draws the surface centred on (x, y), turned by angle radians.
        /// </summary>
        public void BlitRotated(int x, int y, float angle, Surface source)
        {
            GraphicsState state = graphics.Save();
            graphics.TranslateTransform(x, y);
            graphics.RotateTransform(-angle * 180f / (float)Math.PI);
            Draw(source, new Rectangle(-source.Width / 2, -source.Height / 2, source.Width, source.Height), new Rect(0, 0, source.Width, source.Height));
            graphics.Restore(state);
        }

        public void BlitStretch(Rect src, Surface source, Rect dest)
        {
            Draw(source, Rectangle.FromLTRB(dest.left, dest.top, dest.right, dest.bottom), src);
        }

        public void Clear(ushort color) { graphics.Clear(PFUtility.ToColor(color)); }

        /// <summary>
        /// A negative length draws the line back from (x, y).
        /// </summary>
        public void DrawHLine(int x, int y, int length, ushort color) { Fill(Math.Min(x, x + length), y, Math.Abs(length), 1, color); }

        public void DrawVLine(int x, int y, int length, ushort color) { Fill(x, Math.Min(y, y + length), 1, Math.Abs(length), color); }

        public void SetPixel(int x, int y, ushort color) { Fill(x, y, 1, 1, color); }

        private void Fill(int x, int y, int width, int height, ushort color)
        {
            using (SolidBrush brush = new SolidBrush(PFUtility.ToColor(color)))
                graphics.FillRectangle(brush, x, y, width, height);
        }

        /// <summary>
        /// Shows the back buffer on the form.
        /// </summary>
        public void Update()
        {
            using (Graphics g = form.CreateGraphics())
                g.DrawImageUnscaled(backBuffer.bitmap, 0, 0);
        }

        public void Dispose()
        {
            graphics.Dispose();
            backBuffer.bitmap.Dispose();
        }
    }
}
