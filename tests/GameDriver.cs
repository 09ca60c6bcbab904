using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Balda_v1.Tests
{
    /// <summary>
    /// Runs the real Form1 under Application.Run, as Main does, on an STA thread, and steps a
    /// script from a Windows Forms timer on that thread: each step is a tap, or a wait that is
    /// tried again on the next tick until it holds. The game's own loops pump the timer.
    /// </summary>
    public class GameDriver : Form1
    {
        public static readonly string Folder = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
        public static readonly string DictionaryFile = Path.Combine(Path.Combine(Folder, "dic"), "bdic.slv");

        private readonly Func<GameDriver, bool>[] script;
        private int next;
        private bool posted;
        private Exception error;

        private GameDriver(Func<GameDriver, bool>[] script)
        {
            this.script = script;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate { Step(); };
            timer.Start();
        }

        private void Step()
        {
            if (posted || next >= script.Length || error != null) return;
            posted = true;
            // Posted rather than run here, so that a tap that opens one of the game's own loops
            // leaves the timer free to step the taps inside it.
            BeginInvoke((MethodInvoker)delegate
            {
                posted = false;
                int at = next++;
                try
                {
                    if (!script[at](this)) next = at;
                }
                catch (Exception e)
                {
                    error = e;
                    Set("exit", true);
                }
            });
        }

        /// <summary>
        /// Plays the script on a new game whose word list is the given words, and returns once the
        /// program has ended.
        /// </summary>
        public static void Play(string[] words, params Func<GameDriver, bool>[] script)
        {
            File.WriteAllLines(DictionaryFile, words);
            GameDriver game = null;
            Exception crash = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    game = new GameDriver(script);
                    Application.Run(game);
                }
                catch (Exception e)
                {
                    crash = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            bool ended = thread.Join(TimeSpan.FromSeconds(120));
            if (crash != null) throw new Exception("the game crashed", crash);
            if (game.error != null) throw new Exception("step " + (game.next - 1) + " failed", game.error);
            Assert.True(ended, "the game did not end; it stopped at step " + game.next);
            Assert.Equal(script.Length, game.next);
        }

        public static Func<GameDriver, bool> Tap(int x, int y)
        {
            return game =>
            {
                game.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                return true;
            };
        }

        /// <summary>
        /// Taps the middle of a board cell.
        /// </summary>
        public static Func<GameDriver, bool> TapCell(int row, int column)
        {
            return Tap(60 + 30 * column, 58 + 27 * row);
        }

        public static Func<GameDriver, bool> Until(Func<GameDriver, bool> condition)
        {
            return condition;
        }

        public static Func<GameDriver, bool> Check(Action<GameDriver> check)
        {
            return game =>
            {
                check(game);
                return true;
            };
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
        }

        public void Set(string field, object value)
        {
            typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, value);
        }

        public string[,] Board { get { return Get<GameBoard>("gb").Board; } }

        // Hit boxes of the game screen, the menus and the keyboard, as Form1 and Keyboard set them.
        public static readonly Func<GameDriver, bool> NewGame = Tap(100, 75);
        public static readonly Func<GameDriver, bool> KeyboardButton = Tap(215, 295);
        public static readonly Func<GameDriver, bool> Ok = Tap(170, 238);
        public static readonly Func<GameDriver, bool> Cancel = Tap(65, 238);
        public static readonly Func<GameDriver, bool> ExitButton = Tap(25, 295);
        public static readonly Func<GameDriver, bool> ExitMenuPass = Tap(125, 80);
        public static readonly Func<GameDriver, bool> ExitMenuEndGame = Tap(120, 130);
        public static readonly Func<GameDriver, bool> ExitMenuExit = Tap(120, 188);

        public static Func<GameDriver, bool> Key(char letter)
        {
            int i = "абвгдежзийклмнопрстуфхцчшщыъьэюя".IndexOf(letter);
            return i < 30 ? Tap(31 + 35 * (i % 6), 52 + 36 * (i / 6)) : Tap(101 + 35 * (i - 30), 231);
        }

        public static readonly Func<GameDriver, bool> TurnIsBack = Until(game => !game.Get<bool>("CompTurn") && game.Get<ScoreBoard>("scbrd").Y == 0);
    }
}
