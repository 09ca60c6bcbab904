/*
 * Draws through the GDI and PfNet display back ends and reads pixels back through reflection,
 * because both draw into buffers held in non-public fields.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SelvoLin.Displays;
using Xunit;

namespace Balda_v1.Tests
{
    public class DisplayTests
    {
        [Fact]
        public void GdiDrawsAnImageFromTheProgramFolderWithoutItsMagenta()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(240, 320);
                GDI gx = new GDI(form);
                Base.Image cell = gx.loadImage(@"images\cell.png", true);
                gx.clear(gx.getColor(0, 0, 0));
                gx.drawImage(cell, 10, 10);
                gx.drawImage(cell, 100, 10, gx.getRect(0, 0, 5, 5, null));

                Bitmap buffer = (Bitmap)typeof(GDI).GetField("bufferBmp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gx);
                // The cleared black buffer still shows at (10, 10), so the image's corner pixel is
                // masked out, while (20, 20) inside the cell is drawn.
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), buffer.GetPixel(10, 10).ToArgb());
                Assert.NotEqual(Color.FromArgb(0, 0, 0).ToArgb(), buffer.GetPixel(20, 20).ToArgb());
                Assert.NotEqual(Color.FromArgb(0, 0, 0).ToArgb(), buffer.GetPixel(104, 14).ToArgb());
                // The 5 by 5 source rectangle drawn at (100, 10) reaches x and y up to 104 and 14,
                // so (104, 14) is drawn and (105, 15) stays black.
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), buffer.GetPixel(105, 15).ToArgb());
                gx.dispose();
            }
        }

        [Fact]
        public void PfNetDrawsABlankImageWholeAndStretchesItFromItsOwnCorner()
        {
            using (Form form = new Form())
            {
                // PfNet and its nested Image are found by name in the game's assembly and built
                // with Activator, the Image taking width and height as uint.
                Type pfNet = typeof(Form1).Assembly.GetType("SelvoLin.Displays.PfNet");
                Base gx = (Base)Activator.CreateInstance(pfNet, form);
                Base.Image red = (Base.Image)Activator.CreateInstance(pfNet.GetNestedType("Image"), 4u, 4u);
                Base.Image target = (Base.Image)Activator.CreateInstance(pfNet.GetNestedType("Image"), 20u, 20u);
                gx.SetRenderTarget(red);
                // Clear converts the RGB565 colour back with ToColor, which widens a 5-bit 31 to
                // 255 (248 | 7), so full red can match Color.Red exactly.
                gx.clear(gx.getColor(255, 0, 0));
                gx.SetRenderTarget(target);
                gx.drawImage(red, 0, 0);
                gx.drawImageStretched(10, 10, red, 1);

                object surface = target.GetType().GetField("surface").GetValue(target);
                Bitmap pixels = (Bitmap)surface.GetType().GetField("bitmap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(surface);
                Assert.Equal(Color.Red.ToArgb(), pixels.GetPixel(2, 2).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), pixels.GetPixel(12, 12).ToArgb());
                gx.dispose();
            }
        }
    }
}
