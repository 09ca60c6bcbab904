/*
 * Holds one cell that a player adds to the board: its screen position, grid row and column, and
 * the letter typed into it. draw stacks the shared cell image and then the shared letter image at
 * the same point. loadLetterImage must therefore run after letter changes and before draw, or the
 * picture will not match. The cell image, the letter image and the fade state in mode and blend
 * are static, so every AddedCell shares them, and calcBlend steps that shared fade by 85 per call.
 */
using System.Windows.Forms;
using System.Drawing;
using SelvoLin.Displays;

namespace Balda_v1
{
    public class AddedCell
    {
        /// <summary>
        /// Shared background picture for every added cell; width and height read from it, so it
        /// must be set before those are used.
        /// </summary>
        static public Base.Image image;
        /// <summary>
        /// Letter picture shared by all instances; loadLetterImage overwrites it, so the most
        /// recent call decides the letter every AddedCell draws.
        /// </summary>
        static public Base.Image letImg;

        /// <summary>
        /// Fade direction: 1 counts blend down, 2 counts it up, 0 leaves it unchanged.
        /// </summary>
        public static int mode = 0;
        public static int blend = 255;

        int x;
        int y;

        public int crow;
        public int ccol;

        public string letter;

        public int X { get{return x;} }
        public int Y { get{return y;} }

        public int width { get { return image.width; } }
        public int height { get { return image.height; } }

        public AddedCell(int cX, int cY, int crow, int ccol) 
        {

            x = cX;
            y = cY;

            // A new cell starts blank; loadLetterImage maps a single space to alphabet slot 0.
            letter = " ";

            this.ccol = ccol;
            this.crow = crow;
        }

        public void draw(ref Base gx) 
        {
            gx.drawImage(image, x, y);
            gx.drawImage(letImg, x, y);
        }

        /// <summary>
        /// Moves blend by 85 per call, so a full fade takes three calls. Mode 1 goes 255, 170, 85,
        /// 0 and then clears mode. Mode 2 goes 0, 85, 170, 255 and then stops changing blend but
        /// leaves mode at 2.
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
            // Reaching 0 ends a fade-out: blend is held at 0 and mode returns to 0.
            if (blend <= 0)
            {
                blend = 0;
                mode = 0;
            }
        }

        /// <summary>
        /// Maps letter to its picture in LetterToAdd.alphabet: slot 0 is the blank, and slots 1 to
        /// 32 are the Cyrillic letters in the order listed, with ы before ъ. The match is on the
        /// whole string, so any other value, such as ё, an uppercase letter or a longer string,
        /// gets the blank picture.
        /// </summary>
        public void loadLetterImage()
        {
            switch (letter)
            {
                case " ":
                    letImg = LetterToAdd.alphabet[0];
                    break;
                case "а":
                    letImg = LetterToAdd.alphabet[1];
                    break;
                case "б":
                    letImg = LetterToAdd.alphabet[2];
                    break;
                case "в":
                    letImg = LetterToAdd.alphabet[3];
                    break;
                case "г":
                    letImg = LetterToAdd.alphabet[4];
                    break;
                case "д":
                    letImg = LetterToAdd.alphabet[5];
                    break;
                case "е":
                    letImg = LetterToAdd.alphabet[6];
                    break;
                case "ж":
                    letImg = LetterToAdd.alphabet[7];
                    break;
                case "з":
                    letImg = LetterToAdd.alphabet[8];
                    break;
                case "и":
                    letImg = LetterToAdd.alphabet[9];
                    break;
                case "й":
                    letImg = LetterToAdd.alphabet[10];
                    break;
                case "к":
                    letImg = LetterToAdd.alphabet[11];
                    break;
                case "л":
                    letImg = LetterToAdd.alphabet[12];
                    break;
                case "м":
                    letImg = LetterToAdd.alphabet[13];
                    break;
                case "н":
                    letImg = LetterToAdd.alphabet[14];
                    break;
                case "о":
                    letImg = LetterToAdd.alphabet[15];
                    break;
                case "п":
                    letImg = LetterToAdd.alphabet[16];
                    break;
                case "р":
                    letImg = LetterToAdd.alphabet[17];
                    break;
                case "с":
                    letImg = LetterToAdd.alphabet[18];
                    break;
                case "т":
                    letImg = LetterToAdd.alphabet[19];
                    break;
                case "у":
                    letImg = LetterToAdd.alphabet[20];
                    break;
                case "ф":
                    letImg = LetterToAdd.alphabet[21];
                    break;
                case "х":
                    letImg = LetterToAdd.alphabet[22];
                    break;
                case "ц":
                    letImg = LetterToAdd.alphabet[23];
                    break;
                case "ч":
                    letImg = LetterToAdd.alphabet[24];
                    break;
                case "ш":
                    letImg = LetterToAdd.alphabet[25];
                    break;
                case "щ":
                    letImg = LetterToAdd.alphabet[26];
                    break;
                case "ы":
                    letImg = LetterToAdd.alphabet[27];
                    break;
                case "ъ":
                    letImg = LetterToAdd.alphabet[28];
                    break;
                case "ь":
                    letImg = LetterToAdd.alphabet[29];
                    break;
                case "э":
                    letImg = LetterToAdd.alphabet[30];
                    break;
                case "ю":
                    letImg = LetterToAdd.alphabet[31];
                    break;
                case "я":
                    letImg = LetterToAdd.alphabet[32];
                    break;
                default:
                    letImg = LetterToAdd.alphabet[0];
                    break;
            }
        }
    }
}
