/*
 * Draws one shared picture at a fixed point; image must be assigned before the static draw is
 * called.
 */
using SelvoLin.Displays;
using System.Windows.Forms;
using System.Drawing;

namespace Balda_v1
{
    public class CompMem
    {
        public static Base.Image image;

        public CompMem ()
        {
        }

        public static void draw(ref Base gx)
        {
            gx.drawImageRotated(image, 124, 290, 0);
        }
    }
}
