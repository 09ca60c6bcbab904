/*
 * Draws the score panel at height Y and a marker whose x offset from 120 grows with the player's
 * lead. It also slides the panel between Y = 0 and Y = −20.
 */
using System;
using Image = SelvoLin.Displays.Base.Image;

namespace Balda_v1
{
	public class ScoreBoard
	{
		private const int rsapX = 120;
		public static Image scorebrd, sapfir;
		public int Y;
		private int sapX;
		public int mode;
		public ScoreBoard()
		{
			Y = 0;
			mode = 0;
			sapX = rsapX;
		}
		public void draw(ref SelvoLin.Displays.Base gx)
		{
			gx.drawImage(scorebrd, 0, Y);
			gx.drawImageRotated(sapfir, sapX, Y+10, 0);
		}

		/// <summary>
		/// A lead of 7 gives 7 × 4 = 28, which puts the marker at 148. Mode 1 moves Y toward −20,
		/// mode 2 moves it toward 0, and the clamps clear the mode.
		/// </summary>
		public void move(int CompScore, int PlayerScore)
		{
			int delta = PlayerScore-CompScore;
			int absDelta = Math.Abs(delta);
			if(absDelta < 6)
				delta *= 8;
			else if(6 <= absDelta && absDelta < 25)
				delta *= 4;
			else
				delta *= 2;

			sapX = rsapX+delta;
			if(mode == 1)
			{
				Y-=5;
			}
			if(Y >= 0)
			{
				Y = 0; mode = 0;
			}
			if(mode == 2)
			{
				Y+=5;
			}
			if(Y <= -20)
			{
				Y = -20; mode = 0;
			}
		}
	}
}
