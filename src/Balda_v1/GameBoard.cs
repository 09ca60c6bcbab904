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
                if(((string)Dictionary[i]).Length == Columns)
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
		/// Whether word can be made by adding one letter: a path of side-by-side cells, none
		/// twice, that spells it and takes exactly one empty cell (for two letters or more, the
		/// path itself puts a filled cell beside it). If so, RootWord, Letter, LetterCoord and
		/// Jail[DictIndex], the path, tell the move.
		/// </summary>
		public bool FindWord(string word)
		{
			Dict[DictIndex] = word;
			// (0, 0) is a real cell, so the path left by an earlier search is cleared first.
			for (int i = 0; i < Jail[DictIndex].Length; i++)
			{
				Jail[DictIndex][i] = new Point(-1, -1);
			}
			if (word.Length > Jail[DictIndex].Length) return false;
			Letter = null;
			for (int i = 0; i < Rows; i++)
			{
				for (int j = 0; j < Columns; j++)
				{
					Depth = 0;
					if (PathFrom(i, j))
					{
						RootWord = word;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Tries to go on with letter Depth of the word at the cell, then with the next letters
		/// at its four neighbours.
		/// </summary>
		private bool PathFrom(int Row, int Column)
		{
			if (Row < 0 || Row >= Rows || Column < 0 || Column >= Columns || IsInJail(Row, Column)) return false;
			string word = Dict[DictIndex];
			string letter = word[Depth].ToString();
			bool empty = Board[Row, Column] == " ";
			if (empty)
			{
				if (Letter != null) return false;
				Letter = letter;
				LetterCoord = new Point(Row, Column);
			}
			else if (Board[Row, Column] != letter) return false;

			Jail[DictIndex][Depth] = new Point(Row, Column);
			Depth++;
			if (Depth == word.Length ? Letter != null
				: PathFrom(Row - 1, Column) || PathFrom(Row + 1, Column) || PathFrom(Row, Column - 1) || PathFrom(Row, Column + 1))
				return true;
			Depth--;
			Jail[DictIndex][Depth] = new Point(-1, -1);
			if (empty) Letter = null;
			return false;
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
