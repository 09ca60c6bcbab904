/*
 * Holds one letter picture taken from LetterToAdd.alphabet by index at construction and draws it
 * 13 pixels right of and below the given point, keeping the index in letterIndex.
 */
using SelvoLin.Displays;
using System.Windows.Forms;
using System.Drawing;

namespace Balda_v1
{
    public class CyrLetter
    {
        int x;
        int y;
        public int letterIndex;
        public Base.Image image;

        public CyrLetter(ref Base gx, int X, int Y, int LetterNumber)
        {
            image = LetterToAdd.alphabet[LetterNumber];
            x = X;
            y = Y;
            letterIndex = LetterNumber;
        }

        public void draw(ref Base gx)
        {
            gx.drawImageRotated(image, x + 13, y + 13, 0);
        }
    }
}
