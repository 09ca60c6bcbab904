using System;
using System.Collections;
using System.Drawing;
using Balda_v1.Properties;
using SelvoLin;

namespace Balda_v1
{
	public class GameBoard
	{
		private const int R = 5;
		private const int C = 5;

        public static ArrayList Dictionary;
		public int Rows, Columns;
		public string[] Dict;
		public Point[][] Jail;
		public static int DictIndex;
		private static int Depth;
    	public static string RootWord;
    	public static string Letter;
		public static Point LetterCoord;

		public static ArrayList CompWords;
		public static int CompScore;

		public static ArrayList PlayerWords;
		public static int PlayerScore;

		public static string MainWord;

		public string[,] Board;

		/// <summary>
		/// Scores, word lists and DictIndex are static, so building a new board resets them for
		/// every holder of the old one.
		/// </summary>
		public GameBoard() {
			Rows = R;
			Columns = C;

			Board = new string[Rows, Columns];
			for (int i = 0; i < Rows; i++)
			{
				for (int j = 0; j < Columns; j++)
				{
					Board[i,j] = " ";
				}
			}

			Dict = new string[1];
		
			Jail = new Point[1][];
			Jail[0] = new Point[16];
			CompWords = new ArrayList();
			PlayerWords = new ArrayList();
			CompScore = 0;
			PlayerScore = 0;

			DictIndex = 0;
			Depth = 0;
		}

		/// <summary>
		/// Throws if Dictionary holds no five-letter word: Next(0) returns 0 and indexing an empty
		/// list fails.
		/// </summary>
		public void SetNewWord()
		{
			//выбор пятибуквенного слова
            ArrayList fiveLetter = new ArrayList();
            for (int i = 0; i < Dictionary.Count; i++)
            {
                if(((string)Dictionary[i]).Length == 5)
                    fiveLetter.Add(((string)Dictionary[i]).Clone());
            }

			int r = Utilities.random.Next(fiveLetter.Count);
			string begWord = (string)fiveLetter[r];
			MainWord = begWord.Clone().ToString();

            for (int i = 0; i < Rows; i++)
            {
                for (int j = 0; j < Columns; j++)
                {
                    Board[i, j] = " ";
                }
            }


			// The start word fills the middle row (row 2), one letter per column, so the word must
			// have exactly Columns letters.
			for (int i = 0; i < Columns; i++)
			{
				Board[2,i] = begWord[i].ToString();
			}
		}

		/// <summary>
		/// The Point stores the row in X and the column in Y, so Jail entries must be built the
		/// same way.
		/// </summary>
		private bool IsInJail(int Row, int Column) {
			Point coord = new Point(Row, Column);
			for (int i = 0; i < Jail[DictIndex].Length; i++)
			{
				if(coord.X == Jail[DictIndex][i].X && coord.Y == Jail[DictIndex][i].Y)
					return true;
			}
			return false;
		}
	}
}
