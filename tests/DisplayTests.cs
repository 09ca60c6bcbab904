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
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), buffer.GetPixel(10, 10).ToArgb());
                Assert.NotEqual(Color.FromArgb(0, 0, 0).ToArgb(), buffer.GetPixel(20, 20).ToArgb());
                Assert.NotEqual(Color.FromArgb(0, 0, 0).ToArgb(), buffer.GetPixel(104, 14).ToArgb());
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), buffer.GetPixel(105, 15).ToArgb());
                gx.dispose();
            }
        }
    }
}
