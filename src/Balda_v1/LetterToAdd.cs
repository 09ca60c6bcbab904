/*
 * Shows one chosen letter over a highlight picture at the fixed point (120, 274). The picture is
 * drawn with the shared blend value as alpha. loadLetterImage picks the letter picture from the
 * static alphabet array, using the same letter order as the board grid, and draw needs that
 * picture to be loaded first.
 */
using Balda_v1.Properties;
using SelvoLin;
using Image = SelvoLin.Displays.Base.Image;

namespace Balda_v1
{
	public class LetterToAdd
	{
		public static int mode = 0;
		public static int blend = 0;
		public string letter;
		public Image image;

		private const int x = 120, y = 274;
		private static Image baseimg;
		/// <summary>
		/// Static and not filled here; it must hold at least 33 pictures, indices 0 to 32, before
		/// loadLetterImage runs.
		/// </summary>
		public static Image[] alphabet;
		public bool active = false;

		public LetterToAdd(SelvoLin.Displays.Base gx)
		{
			letter = " ";
			active = false;
			baseimg = gx.loadImage("selected.png", true);
		}

		public void draw(ref SelvoLin.Displays.Base gx)
		{
			// Both pictures use the current blend as alpha, then blending is reset to 255; image
			// stays null until loadLetterImage has run.
			gx.SetBlending((byte)blend);
			gx.drawImageRotated(baseimg, x, y, 0);
			gx.drawImageRotated(image, x, y, 0);
			gx.SetBlending(255);
		}

		/// <summary>
		/// Blend starts at 0 here, so a fade-in of 17 steps of 15 reaches exactly 255 and clears
		/// mode. A fade-out stops at 0 but leaves mode 1 set.
		/// </summary>
		public void calcBlend()
		{
			if (mode == 1 && blend > 0)
				blend -= 15;
			if (mode == 2 && blend < 255)
				blend += 15;
			if (blend == 255)
				mode = 0;
		}

		/// <summary>
		/// For example, "к" selects alphabet[11]; a blank or an unlisted string selects
		/// alphabet[0].
		/// </summary>
		public void loadLetterImage() {
			switch(letter)
			{
				case " ":
					image = alphabet[0];
					break;
				case "а":
					image = alphabet[1];
					break;
				case "б":
					image = alphabet[2];
					break;
				case "в":
					image = alphabet[3];
					break;
				case "г":
					image = alphabet[4];
					break;
				case "д":
					image = alphabet[5];
					break;
				case "е":
					image = alphabet[6];
					break;
				case "ж":
					image = alphabet[7];
					break;
				case "з":
					image = alphabet[8];
					break;
				case "и":
					image = alphabet[9];
					break;
				case "й":
					image = alphabet[10];
					break;
				case "к":
					image = alphabet[11];
					break;
				case "л":
					image = alphabet[12];
					break;
				case "м":
					image = alphabet[13];
					break;
				case "н":
					image = alphabet[14];
					break;
				case "о":
					image = alphabet[15];
					break;
				case "п":
					image = alphabet[16];
					break;
				case "р":
					image = alphabet[17];
					break;
				case "с":
					image = alphabet[18];
					break;
				case "т":
					image = alphabet[19];
					break;
				case "у":
					image = alphabet[20];
					break;
				case "ф":
					image = alphabet[21];
					break;
				case "х":
					image = alphabet[22];
					break;
				case "ц":
					image = alphabet[23];
					break;
				case "ч":
					image = alphabet[24];
					break;
				case "ш":
					image = alphabet[25];
					break;
				case "щ":
					image = alphabet[26];
					break;
				case "ы":
					image = alphabet[27];
					break;
				case "ъ":
					image = alphabet[28];
					break;
				case "ь":
					image = alphabet[29];
					break;
				case "э":
					image = alphabet[30];
					break;
				case "ю":
					image = alphabet[31];
					break;
				case "я":
					image = alphabet[32];
					break;
				default:
					image = alphabet[0];
					break;
			}
		}
	}
}
