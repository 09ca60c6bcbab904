/*
 * Draws one shared picture at the fixed point (120, 290); image must be assigned before the static
 * draw is called.
 */
using SelvoLin.Displays;
using System.Windows.Forms;
using System.Drawing;

namespace Balda_v1
{
    public class CompThink
    {
        public static Base.Image image;

        public CompThink()
        {
        }

        public static void draw(ref Base gx)
        {
            gx.drawImageRotated(image, 120, 290, 0);
        }
    }
}
