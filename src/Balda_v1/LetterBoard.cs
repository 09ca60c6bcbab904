/*
 * Turns the 5×5 grid of strings in GameBoard.Board into CyrLetter objects and draws them. Each
 * cell is placed by its column in xcoords and its row in ycoords. The static mode and blend fields
 * are shared by all instances and are stepped by calcBlend. calc must run before draw, because
 * draw calls every entry of onscreen.
 */
using System;
using Balda_v1.Properties;
using SelvoLin;

namespace Balda_v1
{
	public class LetterBoard
	{
		/// <summary>
		/// Mode 1 steps blend down and mode 2 steps it up; the value starts at 255.
		/// </summary>
		public static int mode = 0;
		public static int blend = 255;
		public CyrLetter[,] onscreen;
		/// <summary>
		/// Static arrays that each constructor refills: column j is drawn at xcoords[j] (45 to 165,
		/// 30 apart) and row i at ycoords[i] (45 to 153, 27 apart).
		/// </summary>
		public static int[] xcoords;
		public static int[] ycoords;
		public LetterBoard()
		{
			// The array is fixed at 5×5, while calc loops over the board's own sizes, so calc
			// expects a board no larger than 5×5.
			onscreen = new CyrLetter[5,5];
			xcoords = new int []{ 45, 75, 105, 135, 165};
			ycoords = new int []{ 45, 72, 99, 126, 153};
		}

		/// <summary>
		/// Builds a new CyrLetter for every cell on every call. Letters map to 1–32 in the order of
		/// the switch, where ы (27) comes before ъ (28). A blank, or any string not listed such as
		/// an uppercase letter, maps to 0. For example, "к" at Board[2,0] becomes index 11 at (45,
		/// 99).
		/// </summary>
		public void calc(ref SelvoLin.Displays.Base gx, ref GameBoard gb) {
			for (int i = 0; i < gb.Board.GetLength(0); i++)
			{
				for (int j = 0; j < gb.Board.GetLength(1); j++)
				{
					string letter = gb.Board[i,j];
					switch(letter)
					{
						case " ":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 0);
							break;
						case "а":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 1);
							break;
						case "б":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 2);
							break;
						case "в":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 3);
							break;
						case "г":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 4);
							break;
						case "д":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 5);
							break;
						case "е":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 6);
							break;
						case "ж":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 7);
							break;
						case "з":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 8);
							break;
						case "и":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 9);
							break;
						case "й":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 10);
							break;
						case "к":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 11);
							break;
						case "л":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 12);
							break;
						case "м":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 13);
							break;
						case "н":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 14);
							break;
						case "о":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 15);
							break;
						case "п":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 16);
							break;
						case "р":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 17);
							break;
						case "с":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 18);
							break;
						case "т":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 19);
							break;
						case "у":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 20);
							break;
						case "ф":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 21);
							break;
						case "х":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 22);
							break;
						case "ц":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 23);
							break;
						case "ч":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 24);
							break;
						case "ш":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 25);
							break;
						case "щ":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 26);
							break;
						case "ы":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 27);
							break;
						case "ъ":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 28);
							break;
						case "ь":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 29);
							break;
						case "э":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 30);
							break;
						case "ю":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 31);
							break;
						case "я":
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 32);
							break;
						default:
							onscreen[i,j] = new CyrLetter(ref gx, xcoords[j], ycoords[i], 0);
							break;
							
					}
					// Runs a full collection after each cell, which makes 25 collections per call
					// on a 5×5 board.
					GC.Collect();
				}
			}
		}

		/// <summary>
		/// Each entry must have been filled by calc, or the call fails on null. Blending is reset
		/// to 255 afterwards, so later drawing is opaque.
		/// </summary>
		public void draw(ref SelvoLin.Displays.Base gx) {
			for (int i = 0; i < onscreen.GetLength(0); i++)
			{
				for (int j = 0; j < onscreen.GetLength(1); j++)
				{
					onscreen[i,j].draw(ref gx);
				}
			}
			gx.SetBlending(255);
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Steps of 15 take blend from 255 to 0 in 17 calls. Mode is cleared only when blend is
		/// exactly 255, so after a fade-out mode 1 stays set at 0. Starting a fade-out from 255
		/// works because the subtraction comes before the check.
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
	}
}
