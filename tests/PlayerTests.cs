using System.IO;
using System.Linq;
using Xunit;
using static Balda_v1.Tests.GameDriver;

namespace Balda_v1.Tests
{
    /// <summary>
    /// The player's side of a game, tapped through the real Form1. "сокол" is the only five-letter
    /// word, so it is always the start word, in row 2.
    /// </summary>
    public class PlayerTests
    {
        [Fact]
        public void KnownWordScoresItsLengthAndAPlayedWordIsRefused()
        {
            Play(new[] { "сокол", "кот", "лом" },
                NewGame,
                KeyboardButton, Key('т'),
                // No filled cell beside (0, 0): the letter is not placed there.
                TapCell(0, 0),
                Check(game => Assert.False(game.Get<bool>("OkCancel"))),
                TapCell(1, 1), Ok,
                // A path through the new letter, cancelled, does not count for the next path.
                TapCell(1, 1), Cancel, KeyboardButton, Key('т'), TapCell(1, 1), Ok,
                // (2, 4) is not beside (2, 2), and OK waits for the path to take the new letter.
                TapCell(2, 2), TapCell(2, 4), TapCell(2, 1),
                Check(game => Assert.False(game.Get<bool>("OkCancel"))),
                TapCell(1, 1), Ok,
                Check(game =>
                {
                    Assert.Equal(new object[] { "кот" }, GameBoard.PlayerWords.ToArray());
                    Assert.Equal(3, GameBoard.PlayerScore);
                    Assert.Equal("т", game.Board[1, 1]);
                }),
                TurnIsBack, Tap(120, 200),
                // The score table opens from the top strip and a tap closes it.
                Tap(120, 10), Until(game => game.Get<bool>("ScoreTableOn")), Tap(120, 200),
                Until(game => !game.Get<bool>("ScoreTableOn")),
                // "кот" again, through (3, 3), which the computer left empty.
                KeyboardButton, Key('т'), TapCell(3, 3), Ok, TapCell(2, 2), TapCell(2, 3), TapCell(3, 3), Ok,
                Check(game =>
                {
                    Assert.Equal(3, GameBoard.PlayerScore);
                    Assert.Equal(" ", game.Board[3, 3]);
                    Assert.False(game.Get<bool>("CompTurn"));
                }),
                ExitButton, ExitMenuExit);
        }

        [Fact]
        public void UnknownWordIsOfferedAndAnAddedWordIsSavedForTheNextGame()
        {
            Play(new[] { "сокол", "кот" },
                NewGame,
                KeyboardButton, Key('к'), TapCell(1, 1), Ok, TapCell(2, 2), TapCell(2, 1), TapCell(1, 1), Ok,
                Check(game => Assert.True(game.Get<bool>("AddWordToDictionary"))),
                Cancel,
                Check(game =>
                {
                    Assert.Equal(0, GameBoard.PlayerScore);
                    Assert.DoesNotContain("кок", GameBoard.Dictionary.Cast<string>());
                    Assert.Equal(" ", game.Board[1, 1]);
                }),
                KeyboardButton, Key('к'), TapCell(1, 1), Ok, TapCell(2, 2), TapCell(2, 1), TapCell(1, 1), Ok, Ok,
                Check(game =>
                {
                    Assert.Equal(3, GameBoard.PlayerScore);
                    Assert.Contains("кок", GameBoard.Dictionary.Cast<string>());
                }),
                // The computer answers "кот"; a tap clears its path.
                TurnIsBack, Tap(120, 200),
                // End the game; a tap ends its animation and the main menu opens.
                ExitButton, ExitMenuEndGame, Until(game => game.Get<bool>("IsGameOver")), Tap(120, 200),
                Until(game => game.Get<bool>("MainMenuOn")), NewGame,
                Check(game =>
                {
                    Assert.Contains("кок", File.ReadAllLines(DictionaryFile));
                    Assert.Contains("кок", GameBoard.Dictionary.Cast<string>());
                    Assert.Equal(0, GameBoard.PlayerScore);
                }),
                ExitButton, ExitMenuExit);
        }

        [Fact]
        public void EasyModeDropsLongWordsAndKeepsThemInTheFile()
        {
            Play(new[] { "колокол", "сокол", "кот" },
                // Rules opens and a tap closes it.
                Tap(120, 184), Until(game => game.Get<bool>("RulesMenuOn")), Tap(120, 184),
                Until(game => game.Get<bool>("MainMenuOn")),
                // Settings: the hard game toggle, then back.
                Tap(120, 130), Until(game => game.Get<bool>("SettingsMenuOn")), Tap(120, 90), Tap(120, 276),
                Until(game => game.Get<bool>("MainMenuOn")), NewGame,
                Check(game =>
                {
                    Assert.Equal(new object[] { "сокол", "кот" }, GameBoard.Dictionary.ToArray());
                    Assert.Contains("колокол", File.ReadAllLines(DictionaryFile));
                }),
                ExitButton, ExitMenuExit);
        }

        [Fact]
        public void FullBoardEndsTheGameAndATapStartsANewOne()
        {
            Play(new[] { "сокол", "кот" },
                NewGame,
                Check(game =>
                {
                    for (int i = 0; i < 5; i++)
                        for (int j = 0; j < 5; j++)
                            if (game.Board[i, j] == " " && (i != 1 || j != 1)) game.Board[i, j] = "ь";
                }),
                KeyboardButton, Key('т'), TapCell(1, 1), Ok, TapCell(2, 2), TapCell(2, 1), TapCell(1, 1), Ok,
                Until(game => game.Get<bool>("IsGameOver")), Tap(120, 200),
                Check(game =>
                {
                    Assert.Equal(0, GameBoard.PlayerScore);
                    Assert.Equal(20, game.Board.Cast<string>().Count(letter => letter == " "));
                }),
                ExitButton, ExitMenuExit);
        }

        [Fact]
        public void ExitInTheMainMenuEndsTheProgram()
        {
            Play(new[] { "сокол" }, Tap(120, 238));
        }
    }
}
