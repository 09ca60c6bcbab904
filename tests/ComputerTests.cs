/*
 * Checks the computer's side: FindWord on hand-built boards, where a success leaves the move in
 * GameBoard's static fields and its path in Jail, and a game driven through GameDriver in which
 * the computer answers the player's passes.
 */
using System.Drawing;
using System.Linq;
using Xunit;
using static Balda_v1.Tests.GameDriver;

namespace Balda_v1.Tests
{
    public class ComputerTests
    {
        /// <summary>
        /// Five rows of five cells, '.' for an empty one.
        /// </summary>
        private static GameBoard Board(params string[] rows)
        {
            GameBoard gb = new GameBoard();
            for (int i = 0; i < 5; i++)
                for (int j = 0; j < 5; j++)
                    gb.Board[i, j] = rows[i][j] == '.' ? " " : rows[i][j].ToString();
            return gb;
        }

        [Fact]
        public void FindWordGivesTheMoveThatAddsOneLetter()
        {
            GameBoard gb = Board(".....", ".....", "сокол", ".....", ".....");
            Assert.True(gb.FindWord("ток"));
            Assert.Equal("ток", GameBoard.RootWord);
            Assert.Equal("т", GameBoard.Letter);
            Assert.Equal(new Point(1, 1), GameBoard.LetterCoord);
            // Reading points as (row, column), the path runs from the new т at (1, 1) to о at (2,
            // 1) and к at (2, 2) of сокол.
            Assert.Equal(new[] { new Point(1, 1), new Point(2, 1), new Point(2, 2) }, gb.Jail[GameBoard.DictIndex].Take(3));

            // The only way starts at (0, 0), and the search before must not leave it taken.
            gb = Board("ко...", ".....", ".....", ".....", ".....");
            Assert.True(gb.FindWord("кот"));
            Assert.True(gb.FindWord("кот"));
            Assert.Equal(new[] { new Point(0, 0), new Point(0, 1), new Point(1, 1) }, gb.Jail[GameBoard.DictIndex].Take(3));
        }

        [Theory]
        [InlineData("кол", ".ьььь|ььььь|сокол|ььььь|ььььь")]  // no new letter
        [InlineData("утка", ".....|.....|сокол|.....|.....")]  // two new letters
        [InlineData("кит", ".....|.....|сокол|...и.|.....")]   // к to и is a diagonal step
        [InlineData("кок", ".ьььь|ььььь|сокол|ььььь|ььььь")]  // only by taking к twice
        public void FindWordRefusesAPathThatBreaksTheRules(string word, string rows)
        {
            // Each case splits on '|' into five rows; in the 'ь' boards the only free cell is (0,
            // 0), which touches no letter of сокол.
            Assert.False(Board(rows.Split('|')).FindWord(word));
        }

        [Fact]
        public void PassingTheTurnLetsTheComputerMoveAndItPassesWhenNothingFits()
        {
            Play(new[] { "сокол", "лом" },
                NewGame, ExitButton, ExitMenuPass, TurnIsBack,
                Check(game =>
                {
                    Assert.Equal(new object[] { "лом" }, GameBoard.CompWords.ToArray());
                    Assert.Equal(3, GameBoard.CompScore);
                    // л at (2, 4) and о at (2, 3) reach the new м above at (1, 3), and the score
                    // of 3 matches the word's length.
                    Assert.Equal("м", game.Board[1, 3]);
                    Assert.Equal(3, game.Get<System.Collections.ArrayList>("SelectedCells").Count);
                }),
                Tap(120, 200),
                Check(game => Assert.Empty(game.Get<System.Collections.ArrayList>("SelectedCells"))),
                // "лом" is played and "сокол" is the start word: the computer passes.
                ExitButton, ExitMenuPass, TurnIsBack,
                Check(game =>
                {
                    Assert.Equal(3, GameBoard.CompScore);
                    // 19 empty cells is 25 minus the five start letters minus м, so the second
                    // pass added no letter.
                    Assert.Equal(19, game.Board.Cast<string>().Count(letter => letter == " "));
                }),
                ExitButton, ExitMenuExit);
        }
    }
}
