/*
 * Runs a two-player word game against the computer on a 240 by 320 form. The player places a
 * letter on a 5 by 5 grid next to a filled cell and traces a word through adjacent cells that
 * includes it; the computer then searches the dictionary for a word of its own. Form1_Load,
 * started by the Shown event, loads images and the word list from the application folder, shows a
 * splash screen and the main menu, and then enters Cycle. Cycle is a loop that pumps messages,
 * advances animations, runs the computer's search a slice at a time and draws each frame. Taps
 * arrive through Form1_MouseDown during those pumps and are interpreted through a set of boolean
 * fields that together encode which screen and which step of a move is active. Menus, the score
 * table and the end-of-game animations are blocking loops that pump messages until a tap clears
 * their flag, so they nest inside whichever loop called them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using SelvoLin.Displays;
using System.Reflection;
using System.IO;
using System.Text;
using System.Threading;

namespace Balda_v1
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private bool drawNextFrame=true;
		private bool exit=false;
		/// <summary>
		/// Checked before a tap adds its batch of 10 particles, so the queue can hold up to 309 at
		/// once.
		/// </summary>
		private const int maxparticles=300;
		/// <summary>
		/// True while the letter keyboard is shown; board taps and the OK/Cancel logic are skipped
		/// while it is set.
		/// </summary>
		private bool kbOn=false;
		/// <summary>
		/// True while both OK and Cancel are offered; cleared before OnlyCancel is tested again on
		/// the same tap.
		/// </summary>
		private bool OkCancel=false;
		/// <summary>
		/// True once any cell is tapped in the word-tracing stage, so that the move can be
		/// abandoned with Cancel alone.
		/// </summary>
		private bool OnlyCancel=false;
		/// <summary>
		/// Set by the first OK after a letter is placed; while true, taps on cells extend the
		/// traced word instead of placing a letter.
		/// </summary>
		private bool ReadyToListenWord=false;
		/// <summary>
		/// Becomes true only when the traced path includes the cell holding the newly placed
		/// letter; OK for a word requires it.
		/// </summary>
		private bool GoodWord=false;
		/// <summary>
		/// Set when the tapped empty cell has at least one filled orthogonal neighbour; reset when
		/// a move is cancelled or completed.
		/// </summary>
		private bool GoodPlaceToAddLetter=false;
		/// <summary>
		/// Lets several changes in one tap or frame share a single letterboard.calc call in Cycle.
		/// </summary>
		private bool NeedToCalcLetterBoard=false;
		/// <summary>
		/// Gates the keyboard button; false from the moment the player commits a word until the
		/// computer finishes its turn.
		/// </summary>
		private bool KeyboardAble=true;
		/// <summary>
		/// While true, Cycle checks dictionary words against the board in slices of up to 40 per
		/// frame.
		/// </summary>
		private bool CompTurn=false;
		/// <summary>
		/// Set when the player's traced word is not in the dictionary; the next OK adds it to the
		/// list and scores it.
		/// </summary>
		private bool AddWordToDictionary=false;

		private GameBoard gb;
        private bool ScoreTableOn=false;
		/// <summary>
		/// Set after the computer plays; the computer's word stays highlighted until the next tap,
		/// which only clears it.
		/// </summary>
		private bool ReadyToDelCompWord=false;
        /// <summary>
        /// Holds the end-of-game animation loops open; a tap that reaches the play-screen branch of
        /// Form1_MouseDown clears it.
        /// </summary>
        private bool IsGameOver=false;
		private bool ExitMenuOn=false;
        private bool MainMenuOn=false;

		private int cyclesCount;
        private SelvoLin.Displays.Base gx;
        /// <summary>
        /// Set by the exit menu's end-game choice and read by ExitMenuShow once its loop ends.
        /// </summary>
        private bool GOneed=false;
		private bool LetsGo=false;
		/// <summary>
		/// Stops the board-full check from starting a second game over while the end animation is
		/// still running.
		/// </summary>
		private bool GOShowed=false;
		private bool RulesMenuOn=false;
		private bool SettingsMenuOn=false;
        /// <summary>
        /// Current frame shown by the end-of-game animations; it starts as a 1 by 1 image until
        /// frame 20 loads the first picture.
        /// </summary>
        private SelvoLin.Displays.Base.Image sap;
		private bool GraphicsEnabled=true;
		/// <summary>
		/// When false, the dictionary is cut to words of at most 5 letters; the settings screen
		/// toggles it.
		/// </summary>
		private bool HardGame=true;
		

		private SelvoLin.Displays.Base.Image splash;
		private SelvoLin.Displays.Base.Image buffer3;
		private Bitmap back;
		private Bitmap Offscreen;
		private ScoreBoard scbrd;
		private Background bground;
		/// <summary>
		/// Main-menu choice: 1 new game, 2 settings, 3 rules, 4 exit, -1 none yet.
		/// </summary>
		private int MainMenuReturn=-1;
		private whisp[] whisps;

		private BorderDiamond diamond0;
        private BorderDiamond diamond1;
        private BorderDiamond diamond2;
        private BorderDiamond diamond3;
        /// <summary>
        /// Screen cells indexed by the same pair as gb.Board; the first index moves x by 30 pixels
        /// and the second moves y by 27.
        /// </summary>
        private Cell[,] cells;
        /// <summary>
        /// The pending letter the player has placed but not yet committed; a row of -1 means there
        /// is none.
        /// </summary>
        private AddedCell addedCell;
        private Keyboard kbrd;
        private LetterBoard letterboard;
        /// <summary>
        /// SelectedCell objects in tap order; a new tap must be orthogonally next to the last
        /// entry.
        /// </summary>
        private ArrayList SelectedCells;
        /// <summary>
        /// Position in GameBoard.Dictionary where the computer's search resumes on the next frame;
        /// reset to 0 when a turn ends.
        /// </summary>
        private int DictIterator=0;
		Random rnd;

		private SelvoLin.Displays.Base.Color color;
		private SelvoLin.Displays.Base.Color blackcolor;


        private button bExit;
        private button bKbrd;
        private button bOk;
        private button bCancel;

        private LetterToAdd letterToAdd;

		/// <summary>
		/// Tap sparks, enqueued in time order so that the oldest are always at the front.
		/// </summary>
		private Queue particles;

		/// <summary>
		/// Lead indicator compared with oldemo so that the background is told only on a change: 1
		/// player ahead, 2 computer ahead, 0 level.
		/// </summary>
		private int emo=0;
		private int oldemo=0;

		/// <summary>
		/// Only sizes the form and attaches handlers; every image and game object is created in
		/// Form1_Load after the form is shown.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
		}
	
		/// <summary>
		/// Adds nothing of its own to the base disposal; gx is disposed by Cycle when its loop
		/// ends.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		/// <summary>
		/// Sets the 240 by 320 client size that the hard-coded coordinates in this class assume,
		/// and attaches the tap handlers; Form1_Load is hooked to Shown rather than Load, so it
		/// runs after the form first appears.
		/// </summary>
		private void InitializeComponent()
		{
			this.ClientSize=new Size(240, 320);
			this.Location=new Point(0, 0);
			this.Text="Balda";
			this.WindowState=FormWindowState.Maximized;
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseUp);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
			this.Shown += new System.EventHandler(this.Form1_Load);
		}

		/// <summary>
		/// The single-threaded apartment attribute is what WinForms expects on the UI thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this form; the game's own loop is started from inside the
			// Shown handler and does not return while play continues.
			System.Windows.Forms.Application.Run(new Form1());
		}

		
		/// <summary>
		/// Builds all game state in a fixed order: the drawing back end, then the splash screen,
		/// then static images that instances share, then the board objects, then the dictionary and
		/// the first word. After that it blocks in the main menu and finally enters Cycle.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{

            this.WindowState=FormWindowState.Maximized;

			Utility.InitSinCosTable();

            cyclesCount =0;

            // Every image load and draw call below goes through gx, so it has to be created before
            // any of them.
            gx=new SelvoLin.Displays.PfNet(this);
            // textures.
            buffer3 =new SelvoLin.Displays.PfNet.Image(240,320);
            // The splash is the only image loaded before SplashShow, which blocks for its 208
            // frames before the remaining assets load.
            splash=gx.loadImage("scrn.jpg", false);
			blackcolor= new SelvoLin.Displays.PfNet.Color(0, 0, 0);
			
			SplashShow();

			// Kept as a plain Bitmap because ShowScoretable draws it through GDI+ Graphics, not
			// through gx.
			back=Utility.LoadFromAppFolder("\\images\\scoretable.jpg");
			bground=new Background(gx);
		
			// These images go into static fields, so every instance of the class shares one copy
			// and they must be set before those objects draw.
			ScoreBoard.scorebrd=gx.loadImage("score.jpg", false);
			ScoreBoard.sapfir=gx.loadImage("sapphir.gif", true);
			scbrd=new ScoreBoard();

			Cell.image=gx.loadImage("cell.png", true);
			CompThink.image=gx.loadImage("comix_think.gif", true);
			CompMem.image=gx.loadImage("comix_mem.gif", true);

			// Ten decorative whisps, stepped every frame and drawn only when GraphicsEnabled is
			// true.
			whisps=new whisp[10];
			for(int i=0;i<whisps.Length;i++) whisps[i]=new whisp(gx);

			Particle.LoadImages(gx);
			particles=new Queue();

            // Cell (i, j) sits at x = 45 + 30·i, y = 45 + 27·j; for example, cells[2,3] is at
            // (105, 126). The same table is rebuilt in InitializeGame.
            cells=new Cell[5,5];
			cells[0,0]=new Cell(gx, 45, 45, 0, 0);
			cells[1,0]=new Cell(gx, 75, 45, 1, 0);
			cells[2,0]=new Cell(gx, 105, 45, 2, 0);
			cells[3,0]=new Cell(gx, 135, 45, 3, 0);
			cells[4,0]=new Cell(gx, 165, 45, 4, 0);

			cells[0,1]=new Cell(gx, 45, 72, 0, 1);
			cells[1,1]=new Cell(gx, 75, 72, 1, 1);
			cells[2,1]=new Cell(gx, 105, 72, 2, 1);
			cells[3,1]=new Cell(gx, 135, 72, 3, 1);
			cells[4,1]=new Cell(gx, 165, 72, 4, 1);

			cells[0,2]=new Cell(gx, 45, 99, 0, 2);
			cells[1,2]=new Cell(gx, 75, 99, 1, 2);
			cells[2,2]=new Cell(gx, 105, 99, 2, 2);
			cells[3,2]=new Cell(gx, 135, 99, 3, 2);
			cells[4,2]=new Cell(gx, 165, 99, 4, 2);

			cells[0,3]=new Cell(gx, 45, 126, 0, 3);
			cells[1,3]=new Cell(gx, 75, 126, 1, 3);
			cells[2,3]=new Cell(gx, 105, 126, 2, 3);
			cells[3,3]=new Cell(gx, 135, 126, 3, 3);
			cells[4,3]=new Cell(gx, 165, 126, 4, 3);

			cells[0,4]=new Cell(gx, 45, 153, 0, 4);
			cells[1,4]=new Cell(gx, 75, 153, 1, 4);
			cells[2,4]=new Cell(gx, 105, 153, 2, 4);
			cells[3,4]=new Cell(gx, 135, 153, 3, 4);
			cells[4,4]=new Cell(gx, 165, 153, 4, 4);
			// Holds the path the player traces, or the computer's word while it is highlighted.
			SelectedCells=new ArrayList();


            AddedCell.image=gx.loadImage("celladded.png", true);
            AddedCell.letImg=gx.loadImage("font\\0.gif", true);
			
			SelectedCell.image=gx.loadImage("cellactive.png", true);

            // The four corner ornaments; their mode is switched together with the cells so that
            // they fade along with the board.
            diamond0=new BorderDiamond(gx, 35, 40, 0);
            diamond1=new BorderDiamond(gx, 205, 40, 1);
            diamond2=new BorderDiamond(gx, 35, 185, 2);
            diamond3=new BorderDiamond(gx, 205, 185, 3);

			kbrd=new Keyboard(gx);

            letterboard=new LetterBoard();

			rnd=new Random();

			color = new SelvoLin.Displays.PfNet.Color(255, 20, 255);

            // Each button's rect is what Form1_MouseDown hit-tests; for example, bExit covers x 5
            // to 45 and y 275 to 315 inclusive.
            bExit=new button(gx, 5, 275, 40, 40, 0);
            bKbrd=new button(gx, 195, 275, 40, 40, 1);
            bOk=new button(gx, 150, 218, 40, 40, 3);
            bCancel=new button(gx, 45, 218, 40, 40, 4);

            letterToAdd=new LetterToAdd(gx);

			// Thirty-three letter images, loaded from font files named 0.gif to 32.gif.
			LetterToAdd.alphabet=new SelvoLin.Displays.Base.Image [33];
			for (int i=0; i<LetterToAdd.alphabet.Length; i++)
			{
				LetterToAdd.alphabet[i]=gx.loadImage("font\\"+i.ToString()+".gif", true);
			}

            // Row and column -1 mark that no letter is pending, which Cycle checks before drawing
            // it.
            addedCell=new AddedCell(-1, -1, -1, -1);
            gb=new GameBoard();

			// One word per line of the file; if the file cannot be opened or read, the exception
			// is swallowed and the game runs with whatever was read, possibly nothing.
			GameBoard.Dictionary=new ArrayList();
				
			try
			{
				// The dictionary path is built from the folder of the running module plus a
				// backslash-separated relative path.
				string folder=System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
				FileStream f=new FileStream(folder+"\\dic\\bdic.slv", FileMode.Open, FileAccess.Read, FileShare.None);
				StreamReader sr=new StreamReader(f, System.Text.Encoding.UTF8 );
				while (sr.Peek() >= 0) 
					GameBoard.Dictionary.Add(sr.ReadLine());
				sr.Close(); 
				// Sorted by word length through LengthComparer; the word search and SetNewWord may
				// depend on this order, so words that OK adds later stay unsorted until the next
				// reload.
				GameBoard.Dictionary.Sort(new LengthComparer());
			}
			catch(Exception)
			{
			}
			
			// Needs the loaded, sorted dictionary, so it must follow the read above.
			gb.SetNewWord();

			// Recomputes the letter board from gb's current board, which SetNewWord has just
			// filled.
			letterboard.calc(ref gx, ref gb);
			// Blocks here until the player starts a game or quits; choosing exit sets exit, so
			// Cycle's loop body never runs and the form closes at once.
			MainMenuShow();
			LetsGo=true;

			// When New game was chosen, InitializeGame has already trimmed the list the same way,
			// so this finds nothing left to remove.
			if (!HardGame)
			{
				// With easy play, any word longer than 5 letters is removed and the index is
				// stepped back so that the element shifted into its slot is still checked.
				for (int i=0; i<GameBoard.Dictionary.Count; i++)
					if (GameBoard.Dictionary[i].ToString().Length>5)
					{
						GameBoard.Dictionary.RemoveAt(i);
						i--;
					}
			}

			// This handler runs once the form is shown; Cycle is called from inside it and does not
			// return here while the game runs.
			this.Cycle();
		}

		/// <summary>
		/// The game's main loop: each pass takes the taps, steps the fades and animations and
		/// draws one frame, until exit is set.
		/// </summary>
		private void Cycle()
		{
			while (!exit)
			{
				// Form1_MouseDown and every menu loop it opens run inside this call, so a tap that
				// opens the score table or an end animation suspends this frame until that screen
				// closes.
				Application.DoEvents();

				// The fade states are static, so one instance steps each class.
				cells[0,0].calcBlend();
				addedCell.calcBlend();
				if (SelectedCells.Count!=0) ((SelectedCell)SelectedCells[0]).calcBlend();
				bOk.calcBlend();
				kbrd.calcBlend();
				letterboard.calcBlend();
				letterToAdd.calcBlend();
				diamond0.fly();
				diamond1.fly();
				diamond2.fly();
				diamond3.fly();
				// Called every frame with both totals, so the score board keeps in step with any
				// score change.
				scbrd.move(GameBoard.CompScore, GameBoard.PlayerScore);
				// After moving all particles, expired ones are taken off the front only, stopping
				// at the first whose t is 20 or less.
				foreach (Particle p in particles) p.move();
				while (particles.Count>0 && ((Particle)particles.Peek()).t>20) particles.Dequeue();
				for (int i=0; i<whisps.Length; i++) whisps[i].doTurn();

				if (CompTurn)
				{
					// A bounded number of words a pass, longest first, so that the loop keeps
					// drawing while the computer thinks.
					bool moved=false;
					// Example: with 20,000 words at 40 a frame, a full search takes 500 frames,
					// which is at least 17.5 seconds of the 35 ms sleeps alone.
					for (int n=0; n<40 && !moved && DictIterator<GameBoard.Dictionary.Count; n++)
					{
						// The post-increment means the next slice resumes just after this word,
						// even when this one is accepted.
						string word=(string)GameBoard.Dictionary[DictIterator++];
						// The main word and words either side has already played are never reused;
						// FindWord runs last, so the cheaper list checks filter first.
						if (word==GameBoard.MainWord || GameBoard.CompWords.Contains(word)
							|| GameBoard.PlayerWords.Contains(word) || !gb.FindWord(word)) continue;
						// After a true FindWord, the code writes GameBoard.Letter at
						// GameBoard.LetterCoord, so the letter the search chose is committed to
						// the board before the word is scored by its length.
						gb.Board[GameBoard.LetterCoord.X, GameBoard.LetterCoord.Y]=GameBoard.Letter;
						GameBoard.CompWords.Add(word);
						GameBoard.CompScore+=word.Length;
						NeedToCalcLetterBoard=true;
						SelectedCells.Clear();
						for (int i=0; i<word.Length; i++)
						{
							// Path points are read as [Y, X] into cells, so a point's Y is the
							// cells' first index.
							Cell cl=cells[gb.Jail[GameBoard.DictIndex][i].Y, gb.Jail[GameBoard.DictIndex][i].X];
							SelectedCells.Add(new SelectedCell(cl.X, cl.Y, cl.crow, cl.ccol));
						}
						// The computer's word stays lit through ReadyToDelCompWord until the
						// player's next tap clears it.
						SelectedCell.mode=2;
						ReadyToDelCompWord=true;
						moved=true;
					}
					// When no word fits anywhere, the computer passes.
					if (moved || DictIterator>=GameBoard.Dictionary.Count)
					{
						// The player gets the turn back whether the computer found a word or ran
						// out of dictionary, and the board pieces are switched back to mode 2
						// together.
						CompTurn=false;
						KeyboardAble=true;
						DictIterator=0;
						Cell.mode=2;
						diamond0.mode=2;
						diamond1.mode=2;
						diamond2.mode=2;
						diamond3.mode=2;
						LetterBoard.mode=2;
						scbrd.mode=2;
					}
				}

				if (NeedToCalcLetterBoard)
				{
					// Runs at most once a frame no matter how many changes set the flag since the
					// last one.
					letterboard.calc(ref gx, ref gb);
					NeedToCalcLetterBoard=false;
				}

				// The mood picture changes only when the lead does.
				emo=GameBoard.PlayerScore>GameBoard.CompScore ? 1 : GameBoard.PlayerScore<GameBoard.CompScore ? 2 : 0;
				if (emo!=oldemo)
				{
					bground.emotion=emo;
					oldemo=emo;
				}

				// Draw order is back to front: background, score board, ornaments, cells,
				// selection, pending letter, letter board, keyboard, buttons, overlays, and then
				// the particles and whisps on top.
				gx.beginDraw();
				bground.draw(ref gx);
				scbrd.draw(ref gx);
				diamond0.draw(ref gx);
				diamond1.draw(ref gx);
				diamond2.draw(ref gx);
				diamond3.draw(ref gx);
				// Each class keeps one shared blend value, so a single SetBlending covers every
				// cell drawn in the loop that follows.
				gx.SetBlending((byte)Cell.blend);
				foreach (Cell cl in cells) cl.draw(ref gx);
				gx.SetBlending((byte)SelectedCell.blend);
				foreach (SelectedCell sc in SelectedCells) sc.draw(ref gx);
				// The pending letter is drawn only while addedCell holds a real position.
				if (addedCell.crow!=-1)
				{
					gx.SetBlending((byte)AddedCell.blend);
					addedCell.draw(ref gx);
				}
				gx.SetBlending((byte)LetterBoard.blend);
				letterboard.draw(ref gx);
				// The keyboard is skipped entirely once its blend reaches 0, and the blend is put
				// back to 255 for the items that follow.
				if (Keyboard.blend>0)
				{
					gx.SetBlending((byte)Keyboard.blend);
					kbrd.draw(ref gx);
					gx.SetBlending(255);
				}
				if (letterToAdd.image!=null) letterToAdd.draw(ref gx);
				bExit.draw(ref gx);
				bKbrd.draw(ref gx);
				// These pictures are shown while the computer searches and while the game waits to
				// add an unknown word.
				if (CompTurn) CompThink.draw(ref gx);
				if (AddWordToDictionary) CompMem.draw(ref gx);
				// The OK and Cancel pair share button.blend, so they fade in and out together.
				if (OkCancel)
				{
					gx.SetBlending((byte)button.blend);
					bOk.draw(ref gx);
					bCancel.draw(ref gx);
					gx.SetBlending(255);
				}
				// OK fades the buttons out before Cancel alone is offered, so it is drawn in full.
				else if (OnlyCancel) bCancel.draw(ref gx);
				// Particles and whisps are still moved every frame when graphics are off; only
				// their drawing is skipped.
				if (GraphicsEnabled)
				{
					foreach (Particle p in particles)
					{
						// Each particle changes its look once its t reaches 10.
						if (p.t<10) p.draw1(ref gx);
						else p.draw2(ref gx);
					}
					// Each whisp is drawn in three passes at blend levels 255, 128 and 64, and the
					// blend is reset to 255 afterwards.
					for (int i=0; i<whisps.Length; i++)
					{
						whisps[i].drawAlpha255(ref gx);
						gx.SetBlending(128);
						whisps[i].drawAlpha64(ref gx);
						gx.SetBlending(64);
						whisps[i].drawAlpha32(ref gx);
						gx.SetBlending(255);
					}
				}
				gx.finishDraw();
				// Together with the work of the frame, this sleep caps the loop at under about 29
				// frames a second.
				Thread.Sleep(35);
			}
			// Reached only after exit is set, from the exit menu or from the main menu's exit
			// choice.
			gx.dispose();
			this.Close();
		}

		private void Form1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
		}

		/// <summary>
		/// Handles every tap, running inside whichever loop last pumped messages. Checks run in
		/// order: main-menu hits, any tap closing the rules, settings toggles that take the tap
		/// alone, clearing the computer's highlighted word, closing the score table, exit-menu
		/// choices, and finally the play screen. The handler never returns early, so a tap that
		/// closes one screen can still reach later checks. After all of that, the board is tested
		/// for being full.
		/// </summary>
		private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (MainMenuOn)
			{
				// The four main-menu bands from top to bottom set choices 1 to 4; MainMenuShow
				// acts on the value once its loop sees MainMenuOn cleared.
				if (PointInRect(e.X, e.Y, 48, 67, 145, 20)) 
				{
					this.MainMenuReturn=1;
					MainMenuOn=false;
				}
				if (PointInRect(e.X, e.Y, 59, 120, 122, 21)) 
				{
					this.MainMenuReturn=2;
					MainMenuOn=false;
				}
				if (PointInRect(e.X, e.Y, 73, 174, 96, 20)) 
				{
					this.MainMenuReturn=3;
					MainMenuOn=false;
				}
				if (PointInRect(e.X, e.Y, 82, 226, 75, 25)) 
				{
					this.MainMenuReturn=4;
					MainMenuOn=false;
				}
			}
			// Any tap at all closes the rules screen.
			if (RulesMenuOn)
			{
				RulesMenuOn=false;
			}
			if (SettingsMenuOn)
			{
				// The upper band toggles easy play and the middle band toggles effects; only the
				// bottom band closes the settings screen.
				if (PointInRect(e.X, e.Y, 32, 61, 181, 57)) 
				{
					HardGame=!HardGame;
				}
				if (PointInRect(e.X, e.Y, 32, 134, 181, 57)) 
				{
					GraphicsEnabled=!GraphicsEnabled;
				}
				if (PointInRect(e.X, e.Y, 52, 260, 135, 33)) 
				{
					SettingsMenuOn=false;
				}
			}
			else if (ReadyToDelCompWord && SelectedCells.Count!=0)
			{
				// This tap is used up on removing the computer's highlight and does nothing else.
				SelectedCells.Clear();
				ReadyToDelCompWord=false;
			}
			else
			{
				if (ScoreTableOn)
				{
					// Closes the score table; ShowScoretable's loop ends on its next pass.
					ScoreTableOn=false;
				}
				else
				{
					if (ExitMenuOn)
					{
						// Gives the turn to the computer without a word: the pending letter and
						// the selection are dropped and CompTurn starts the search. This is
						// refused while the keyboard is open or the computer is already moving.
						if (PointInRect(e.X, e.Y, 75, 70, 100, 20) && !CompTurn && !kbOn)
						{
							addedCell=new AddedCell(-1, -1, -1, -1);
							AddedCell.mode=1;
							SelectedCells.RemoveRange(0, SelectedCells.Count);
							SelectedCell.mode=1;
							SelectedCell.wordToAdd="";
							KeyboardAble=false;
							GoodWord=false;
							CompTurn=true;
							Cell.mode=1;
							diamond0.mode=1;
							diamond1.mode=1;
							diamond2.mode=1;
							diamond3.mode=1;
							LetterBoard.mode=1;
							OnlyCancel=false;
							ReadyToListenWord=false;
							GoodPlaceToAddLetter=false;
							scbrd.mode=1;

							ExitMenuOn=false;
						}
						else if (PointInRect(e.X, e.Y, 33, 120, 172, 20) && !CompTurn)
						{
							// Only flags the end; ExitMenuShow runs GameOver and the main menu
							// after its own loop ends.
							GOneed=true;
							ExitMenuOn=false;
						}
						else if (PointInRect(e.X, e.Y, 28, 177, 183, 22))
						{
							ExitMenuOn=false;
							// Closes the menu and sets exit; Cycle stops at its next loop test.
							exit=true;
						}
						else if (PointInRect(e.X, e.Y, 70, 230, 98, 20))
						{
							ExitMenuOn=false;
						}
					}
					else
					{
						// A tap on the top 20 pixels opens the score table, but only while the
						// score board sits at Y 0.
						if (PointInRect(e.X, e.Y, 0, 0, 240, 20) && scbrd.Y==0 && !MainMenuOn && !ScoreTableOn && !ExitMenuOn)
						{
                            ShowScoretable();
						}
						else if (e.X>=bExit.rect.x && e.X<=bExit.rect.x+bExit.rect.width &&
							e.Y>=bExit.rect.y && e.Y<=bExit.rect.y+bExit.rect.height &&
							!MainMenuOn && !ExitMenuOn && !ScoreTableOn)
						{
							// Blocks in the exit menu loop until one of its four choices clears
							// ExitMenuOn.
							ExitMenuShow();
						}
						else if (!OkCancel && !ReadyToListenWord && KeyboardAble)
						{
							// The keyboard button works only when no OK/Cancel is pending, no word
							// is being traced and the player has the turn.
							if (e.X>=bKbrd.rect.x && e.X<=bKbrd.rect.x+bKbrd.rect.width &&
								e.Y>=bKbrd.rect.y && e.Y<=bKbrd.rect.y+bKbrd.rect.height)
							{
								if (diamond1.mode==0) LetterToAdd.mode=1;
								KBTransition();
							}
						}

						if (IsGameOver) 
						{
							// This is what ends the PlWin, PlLose and PlNone loops.
							IsGameOver=false;
						} 
					
						if (!ScoreTableOn && !MainMenuOn && !ExitMenuOn)
						{
							if (GraphicsEnabled)
							{
								// Every tap on the play screen adds a burst of 10 particles while
								// the queue is below its cap.
								if (particles.Count<maxparticles)
									for (int i=0; i<10; i++)
									{
										particles.Enqueue(new Particle(e.X, e.Y));
									}
							}
							// Placement mode: a letter chosen on the keyboard waits to be dropped
							// on an empty cell.
							if (letterToAdd.active && !kbOn)
							{
                                foreach (Cell cl in cells)
								{
									if (PointInRect(e.X, e.Y, cl.X, cl.Y, cl.width, cl.height) 
										&& !ReadyToListenWord
										&& gb.Board[cl.crow, cl.ccol]==" ")
									{


										try
										{
											// A neighbour index outside 0..4 throws, and the catch
											// simply skips that side; for example, a cell at row 0
											// has no neighbour at row -1.
											if (gb.Board[cl.crow, cl.ccol+1]!=" ") GoodPlaceToAddLetter=true;
										}
										catch (IndexOutOfRangeException)
										{/*издержки*/}
										try
										{
											if (gb.Board[cl.crow, cl.ccol-1]!=" ") GoodPlaceToAddLetter=true;
										}
										catch (IndexOutOfRangeException)
										{/*издержки*/}
										try
										{
											if (gb.Board[cl.crow+1, cl.ccol]!=" ") GoodPlaceToAddLetter=true;
										}
										catch (IndexOutOfRangeException)
										{/*издержки*/}
										try
										{
											if (gb.Board[cl.crow-1, cl.ccol]!=" ") GoodPlaceToAddLetter=true;
										}
										catch (IndexOutOfRangeException)
										{/*издержки*/}

										// On a valid spot, the letter is copied into addedCell,
										// the floating letter is switched off, and OK/Cancel is
										// offered to confirm it.
										if (GoodPlaceToAddLetter)
										{
											addedCell=new AddedCell(cl.X, cl.Y, cl.crow, cl.ccol);
											AddedCell.mode=2;
											addedCell.letter=(string)letterToAdd.letter.Clone();
											addedCell.loadLetterImage();
											letterToAdd.active=false;
											LetterToAdd.mode=1;
											OkCancel=true;
											button.mode=2;
										}
									}
							    }
							}

							// Tracing mode: each tap on a cell may extend the word, and the first
							// such tap also offers Cancel on its own.
							if (!kbOn && ReadyToListenWord)
							{
                                foreach (Cell cl in cells)
								{
									if (PointInRect(e.X, e.Y, cl.X, cl.Y, cl.width, cl.height))
									{
										OnlyCancel=true;
										if (gb.Board[cl.crow, cl.ccol]!=" ")
										{
											// The first cell of a path may be any filled cell;
											// later cells must be new and next to the last one.
											if (SelectedCells.Count==0) 
											{
												SelectedCells.Add(new SelectedCell(cl.X, cl.Y, cl.crow, cl.ccol));
												SelectedCell.wordToAdd+=gb.Board[cl.crow, cl.ccol];
												SelectedCell.mode=2;
											}
											else
											{
												SelectedCell prevSelCell=(SelectedCell)SelectedCells[SelectedCells.Count-1];
												SelectedCell newSelCell=new SelectedCell(cl.X, cl.Y, cl.crow, cl.ccol);

												if (!InSelectedCells(ref newSelCell))
												{
													// Orthogonal neighbours only; a diagonal tap or a
													// repeated cell is ignored without any message.
													if (prevSelCell.ccol==cl.ccol+1 && prevSelCell.crow==cl.crow ||
														prevSelCell.ccol==cl.ccol-1 && prevSelCell.crow==cl.crow ||
														prevSelCell.ccol==cl.ccol && prevSelCell.crow==cl.crow-1 ||
														prevSelCell.ccol==cl.ccol && prevSelCell.crow==cl.crow+1)
													{
														SelectedCells.Add(newSelCell);
														SelectedCell.wordToAdd+=gb.Board[cl.crow, cl.ccol];
														// OK appears for a filled cell only once the path is
														// at least 2 letters long and already passes through
														// the new letter.
														if (SelectedCell.wordToAdd.Length>1 && GoodWord)
														{
															OkCancel=true;
															button.mode=2;
														}
													}
												}
											}
										}
										else if (addedCell.ccol==cl.ccol && addedCell.crow==cl.crow)
										{
											// The pending letter's cell is empty on gb.Board, so
											// it has its own branch, and reaching it is what sets
											// GoodWord.
											if (SelectedCells.Count==0) 
											{
												SelectedCells.Add(new SelectedCell(cl.X, cl.Y, cl.crow, cl.ccol));
												SelectedCell.wordToAdd+=addedCell.letter;
												SelectedCell.mode=2;
												GoodWord=true;
											}
											else
											{
												SelectedCell prevSelCell=(SelectedCell)SelectedCells[SelectedCells.Count-1];
												SelectedCell newSelCell=new SelectedCell(cl.X, cl.Y, cl.crow, cl.ccol);
											
												if (!InSelectedCells(ref newSelCell))
												{
													if (prevSelCell.ccol==cl.ccol+1 && prevSelCell.crow==cl.crow ||
														prevSelCell.ccol==cl.ccol-1 && prevSelCell.crow==cl.crow ||
														prevSelCell.ccol==cl.ccol && prevSelCell.crow==cl.crow-1 ||
														prevSelCell.ccol==cl.ccol && prevSelCell.crow==cl.crow+1)
													{
														SelectedCells.Add(newSelCell);
														SelectedCell.wordToAdd+=addedCell.letter;
														GoodWord=true;
														// For example, a path of two filled cells followed
														// by the new letter reaches length 3 with GoodWord
														// true, so OK is offered on that third tap.
														if (SelectedCell.wordToAdd.Length>1)
														{
															OkCancel=true;
															button.mode=2;
														}
													}
												}
											}
										}
									}

								}
							}
							// Cancel while only Cancel is shown drops the whole move; because it
							// clears OkCancel, the block below cannot handle the same tap a second
							// time.
							if (OnlyCancel && PointInRect(e.X, e.Y, bCancel.rect.x, bCancel.rect.y, bCancel.rect.width, bCancel.rect.height))
							{
								addedCell=new AddedCell(-1, -1, -1, -1);
								AddedCell.mode=1;
								addedCell.letter=" ";
								addedCell.loadLetterImage();
								OkCancel=false;
								OnlyCancel=false;
								SelectedCells.Clear();
								button.mode=1;
								KeyboardAble=true;
								if (ReadyToListenWord)
								{
									ReadyToListenWord=false;
									SelectedCell.wordToAdd="";
									SelectedCells.RemoveRange(0, SelectedCells.Count);
									SelectedCell.mode=1;
								}
								scbrd.mode=2;
								GoodPlaceToAddLetter=false;
								GoodWord=false;
							}
							if (OkCancel)
							{
								// Cancel with OK/Cancel shown undoes the pending letter and any
								// traced path, including a pending offer to add an unknown word.
								if (PointInRect(e.X, e.Y, bCancel.rect.x, bCancel.rect.y, bCancel.rect.width, bCancel.rect.height))
								{
									addedCell=new AddedCell(-1, -1, -1, -1);
									AddedCell.mode=1;
									addedCell.letter=" ";
									addedCell.loadLetterImage();
									OkCancel=false;
									button.mode=1;
									KeyboardAble=true;
									if (ReadyToListenWord)
									{
										ReadyToListenWord=false;
										SelectedCell.wordToAdd="";
										SelectedCells.Clear();
										SelectedCell.mode=1;
									}
									if (AddWordToDictionary)
									{
										SelectedCell.wordToAdd="";
										SelectedCells.Clear();
										AddWordToDictionary=false;
										SelectedCell.mode=1;
									}
									GoodPlaceToAddLetter=false;
									GoodWord=false;
									scbrd.mode=2;
								}
								// One OK button serves several steps, chosen by state: confirming
								// an unknown word, confirming the letter's position, or submitting
								// the traced word.
								if (PointInRect(e.X, e.Y, bOk.rect.x, bOk.rect.y, bOk.rect.width, bOk.rect.height))
								{
									OkCancel=false;
									button.mode=1;
									if (AddWordToDictionary)
									{
										// The word is appended to the in-memory list unsorted;
										// InitializeGame's write-back saves it to the file later.
										GameBoard.Dictionary.Add(SelectedCell.wordToAdd);
										GameBoard.PlayerWords.Add(SelectedCell.wordToAdd);
										GameBoard.PlayerScore+=SelectedCell.wordToAdd.Length;
										gb.Board[addedCell.crow, addedCell.ccol]=addedCell.letter;
										NeedToCalcLetterBoard=true;

										addedCell=new AddedCell(-1, -1, -1, -1);
										AddedCell.mode=1;
										SelectedCells.RemoveRange(0, SelectedCells.Count);
										SelectedCell.mode=1;
										SelectedCell.wordToAdd="";
										KeyboardAble=false;
										CompTurn=true;
										GoodWord=false;
										DictIterator=0;
										Cell.mode=1;
										diamond0.mode=1;
										diamond1.mode=1;
										diamond2.mode=1;
										diamond3.mode=1;
										LetterBoard.mode=1;
										AddWordToDictionary=false;
										OnlyCancel=false;
										GoodPlaceToAddLetter=false;
										scbrd.mode=1;
									}
									else if (!ReadyToListenWord)
									{
										// The first OK confirms where the letter goes and moves on
										// to tracing the word.
										ReadyToListenWord=true;
										OnlyCancel=true;
										GoodPlaceToAddLetter=false;
									}
									else
										if (!GameBoard.Dictionary.Contains(SelectedCell.wordToAdd))
									{
										// An unknown word is not rejected; the game shows the
										// thinking picture and waits for OK to add it, or for
										// Cancel.
										AddWordToDictionary=true;
										OkCancel=true;
										button.mode=2;
										OnlyCancel=false;
										ReadyToListenWord=false;
										GoodPlaceToAddLetter=false;
									}
									else if (!GameBoard.CompWords.Contains(SelectedCell.wordToAdd)
										&& !GameBoard.PlayerWords.Contains(SelectedCell.wordToAdd)
										&& SelectedCell.wordToAdd!=GameBoard.MainWord)
									{
										// An accepted word scores its letter count; for example, 4
										// letters add 4 to PlayerScore. Only then is the pending
										// letter written to the board and the turn passed.
										GameBoard.PlayerWords.Add(SelectedCell.wordToAdd);
										GameBoard.PlayerScore+=SelectedCell.wordToAdd.Length;
										gb.Board[addedCell.crow, addedCell.ccol]=addedCell.letter;
										NeedToCalcLetterBoard=true;

										addedCell=new AddedCell(-1, -1, -1, -1);
										AddedCell.mode=1;
										SelectedCells.RemoveRange(0, SelectedCells.Count);
										SelectedCell.mode=1;
										SelectedCell.wordToAdd="";
										KeyboardAble=false;
										GoodWord=false;
										CompTurn=true;
										Cell.mode=1;
										diamond0.mode=1;
										diamond1.mode=1;
										diamond2.mode=1;
										diamond3.mode=1;
										LetterBoard.mode=1;
										OnlyCancel=false;
										ReadyToListenWord=false;
										GoodPlaceToAddLetter=false;
										scbrd.mode=1;
									}
									else
									{
										// A word that is the main word or has already been played
										// undoes the whole move, including the placed letter, and
										// the player keeps the turn.
										addedCell=new AddedCell(-1, -1, -1, -1);
										AddedCell.mode=1;
										SelectedCells.RemoveRange(0, SelectedCells.Count);
										SelectedCell.mode=1;
										SelectedCell.wordToAdd="";
										KeyboardAble=true;
										GoodWord=false;
										Cell.mode=2;
										diamond0.mode=2;
										diamond1.mode=2;
										diamond2.mode=2;
										diamond3.mode=2;
										LetterBoard.mode=2;
										OnlyCancel=false;
										ReadyToListenWord=false;
										scbrd.mode=2;
									}
								}
							}
							if (kbOn)
							{
								// Each of the 32 keyboard buttons sets one letter, starts its fade
								// from blend 15, and calls KBTransition, which also closes the
								// keyboard.
								if (e.X>=kbrd.buttons[0].rect.x && e.X<=kbrd.buttons[0].rect.x+kbrd.buttons[0].rect.width 
									&& e.Y>=kbrd.buttons[0].rect.y && e.Y<=kbrd.buttons[0].rect.y+kbrd.buttons[0].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="а";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[1].rect.x && e.X<=kbrd.buttons[1].rect.x+kbrd.buttons[1].rect.width 
									&& e.Y>=kbrd.buttons[1].rect.y && e.Y<=kbrd.buttons[1].rect.y+kbrd.buttons[1].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="б";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[2].rect.x && e.X<=kbrd.buttons[2].rect.x+kbrd.buttons[2].rect.width 
									&& e.Y>=kbrd.buttons[2].rect.y && e.Y<=kbrd.buttons[2].rect.y+kbrd.buttons[2].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="в";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[3].rect.x && e.X<=kbrd.buttons[3].rect.x+kbrd.buttons[3].rect.width 
									&& e.Y>=kbrd.buttons[3].rect.y && e.Y<=kbrd.buttons[3].rect.y+kbrd.buttons[3].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="г";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[4].rect.x && e.X<=kbrd.buttons[4].rect.x+kbrd.buttons[4].rect.width 
									&& e.Y>=kbrd.buttons[4].rect.y && e.Y<=kbrd.buttons[4].rect.y+kbrd.buttons[4].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="д";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[5].rect.x && e.X<=kbrd.buttons[5].rect.x+kbrd.buttons[5].rect.width 
									&& e.Y>=kbrd.buttons[5].rect.y && e.Y<=kbrd.buttons[5].rect.y+kbrd.buttons[5].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="е";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[6].rect.x && e.X<=kbrd.buttons[6].rect.x+kbrd.buttons[6].rect.width 
									&& e.Y>=kbrd.buttons[6].rect.y && e.Y<=kbrd.buttons[6].rect.y+kbrd.buttons[6].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ж";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[7].rect.x && e.X<=kbrd.buttons[7].rect.x+kbrd.buttons[7].rect.width 
									&& e.Y>=kbrd.buttons[7].rect.y && e.Y<=kbrd.buttons[7].rect.y+kbrd.buttons[7].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="з";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[8].rect.x && e.X<=kbrd.buttons[8].rect.x+kbrd.buttons[8].rect.width 
									&& e.Y>=kbrd.buttons[8].rect.y && e.Y<=kbrd.buttons[8].rect.y+kbrd.buttons[8].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="и";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[9].rect.x && e.X<=kbrd.buttons[9].rect.x+kbrd.buttons[9].rect.width 
									&& e.Y>=kbrd.buttons[9].rect.y && e.Y<=kbrd.buttons[9].rect.y+kbrd.buttons[9].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="й";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[10].rect.x && e.X<=kbrd.buttons[10].rect.x+kbrd.buttons[10].rect.width 
									&& e.Y>=kbrd.buttons[10].rect.y && e.Y<=kbrd.buttons[10].rect.y+kbrd.buttons[10].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="к";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[11].rect.x && e.X<=kbrd.buttons[11].rect.x+kbrd.buttons[11].rect.width 
									&& e.Y>=kbrd.buttons[11].rect.y && e.Y<=kbrd.buttons[11].rect.y+kbrd.buttons[11].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="л";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[12].rect.x && e.X<=kbrd.buttons[12].rect.x+kbrd.buttons[12].rect.width 
									&& e.Y>=kbrd.buttons[12].rect.y && e.Y<=kbrd.buttons[12].rect.y+kbrd.buttons[12].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="м";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[13].rect.x && e.X<=kbrd.buttons[13].rect.x+kbrd.buttons[13].rect.width 
									&& e.Y>=kbrd.buttons[13].rect.y && e.Y<=kbrd.buttons[13].rect.y+kbrd.buttons[13].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="н";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[14].rect.x && e.X<=kbrd.buttons[14].rect.x+kbrd.buttons[14].rect.width 
									&& e.Y>=kbrd.buttons[14].rect.y && e.Y<=kbrd.buttons[14].rect.y+kbrd.buttons[14].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="о";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[15].rect.x && e.X<=kbrd.buttons[15].rect.x+kbrd.buttons[15].rect.width 
									&& e.Y>=kbrd.buttons[15].rect.y && e.Y<=kbrd.buttons[15].rect.y+kbrd.buttons[15].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="п";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[16].rect.x && e.X<=kbrd.buttons[16].rect.x+kbrd.buttons[16].rect.width 
									&& e.Y>=kbrd.buttons[16].rect.y && e.Y<=kbrd.buttons[16].rect.y+kbrd.buttons[16].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="р";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[17].rect.x && e.X<=kbrd.buttons[17].rect.x+kbrd.buttons[17].rect.width 
									&& e.Y>=kbrd.buttons[17].rect.y && e.Y<=kbrd.buttons[17].rect.y+kbrd.buttons[17].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="с";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[18].rect.x && e.X<=kbrd.buttons[18].rect.x+kbrd.buttons[18].rect.width 
									&& e.Y>=kbrd.buttons[18].rect.y && e.Y<=kbrd.buttons[18].rect.y+kbrd.buttons[18].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="т";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[19].rect.x && e.X<=kbrd.buttons[19].rect.x+kbrd.buttons[19].rect.width 
									&& e.Y>=kbrd.buttons[19].rect.y && e.Y<=kbrd.buttons[19].rect.y+kbrd.buttons[19].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="у";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[20].rect.x && e.X<=kbrd.buttons[20].rect.x+kbrd.buttons[20].rect.width 
									&& e.Y>=kbrd.buttons[20].rect.y && e.Y<=kbrd.buttons[20].rect.y+kbrd.buttons[20].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ф";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[21].rect.x && e.X<=kbrd.buttons[21].rect.x+kbrd.buttons[21].rect.width 
									&& e.Y>=kbrd.buttons[21].rect.y && e.Y<=kbrd.buttons[21].rect.y+kbrd.buttons[21].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="х";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[22].rect.x && e.X<=kbrd.buttons[22].rect.x+kbrd.buttons[22].rect.width 
									&& e.Y>=kbrd.buttons[22].rect.y && e.Y<=kbrd.buttons[22].rect.y+kbrd.buttons[22].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ц";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[23].rect.x && e.X<=kbrd.buttons[23].rect.x+kbrd.buttons[23].rect.width 
									&& e.Y>=kbrd.buttons[23].rect.y && e.Y<=kbrd.buttons[23].rect.y+kbrd.buttons[23].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ч";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[24].rect.x && e.X<=kbrd.buttons[24].rect.x+kbrd.buttons[24].rect.width 
									&& e.Y>=kbrd.buttons[24].rect.y && e.Y<=kbrd.buttons[24].rect.y+kbrd.buttons[24].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ш";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[25].rect.x && e.X<=kbrd.buttons[25].rect.x+kbrd.buttons[25].rect.width 
									&& e.Y>=kbrd.buttons[25].rect.y && e.Y<=kbrd.buttons[25].rect.y+kbrd.buttons[25].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="щ";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								// Buttons 26 and 27 carry ы and then ъ, so button indexes do not
								// follow alphabetical order here.
								if (e.X>=kbrd.buttons[26].rect.x && e.X<=kbrd.buttons[26].rect.x+kbrd.buttons[26].rect.width 
									&& e.Y>=kbrd.buttons[26].rect.y && e.Y<=kbrd.buttons[26].rect.y+kbrd.buttons[26].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ы";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[27].rect.x && e.X<=kbrd.buttons[27].rect.x+kbrd.buttons[27].rect.width 
									&& e.Y>=kbrd.buttons[27].rect.y && e.Y<=kbrd.buttons[27].rect.y+kbrd.buttons[27].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ъ";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[28].rect.x && e.X<=kbrd.buttons[28].rect.x+kbrd.buttons[28].rect.width 
									&& e.Y>=kbrd.buttons[28].rect.y && e.Y<=kbrd.buttons[28].rect.y+kbrd.buttons[28].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ь";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[29].rect.x && e.X<=kbrd.buttons[29].rect.x+kbrd.buttons[29].rect.width 
									&& e.Y>=kbrd.buttons[29].rect.y && e.Y<=kbrd.buttons[29].rect.y+kbrd.buttons[29].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="э";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[30].rect.x && e.X<=kbrd.buttons[30].rect.x+kbrd.buttons[30].rect.width 
									&& e.Y>=kbrd.buttons[30].rect.y && e.Y<=kbrd.buttons[30].rect.y+kbrd.buttons[30].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="ю";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
								if (e.X>=kbrd.buttons[31].rect.x && e.X<=kbrd.buttons[31].rect.x+kbrd.buttons[31].rect.width 
									&& e.Y>=kbrd.buttons[31].rect.y && e.Y<=kbrd.buttons[31].rect.y+kbrd.buttons[31].rect.height)
								{
									letterToAdd.active=true;
									LetterToAdd.blend=15;
									letterToAdd.letter="я";
									LetterToAdd.mode=2;
									letterToAdd.loadLetterImage();
									KBTransition();
								}
							}
						}
					}
				}
				
			}

			// Runs after every tap, whatever screen is showing: when no board cell holds a single
			// space, the game ends once, and GOShowed stops taps during the animation from
			// starting it again.
			if (!GOShowed)
			{
				int gameover=0;
				//checking board
				for (int i=0; i<gb.Rows; i++)
				{
					for (int j=0; j<gb.Columns; j++)
					{
						if (gb.Board[i,j]==" ") gameover++;
					}
				}
				if (gameover==0) GameOver();
			}
			
		} 

		/// <summary>
		/// Opening the keyboard fades out the board pieces and clears the pending letter's text,
		/// the OK/Cancel state and the selection; closing it fades the board back in. The keyboard
		/// button and every letter key call it.
		/// </summary>
		public void KBTransition()
		{
			if (!kbOn)
			{
				diamond0.mode=1;
				diamond1.mode=1;
				diamond2.mode=1;
				diamond3.mode=1;
				Cell.mode=1;
				Keyboard.mode=2;
				LetterBoard.mode=1;
				kbOn=true;
				AddedCell.mode=1;
				addedCell.letter=" ";
				button.mode=1;
				OkCancel=false;
				SelectedCells.Clear();
				scbrd.mode=1;
			}
			else
			{
				diamond0.mode=2;
				diamond1.mode=2;
				diamond2.mode=2;
				diamond3.mode=2;
				Cell.mode=2;
				Keyboard.mode=1;
				LetterBoard.mode=2;
				kbOn=false;
				scbrd.mode=2;
			}
		} // Обработка нажатия на клавишу переключения на клавиатуру

		/// <summary>
		/// Both edges count as inside, so a rectangle 40 wide at x 5 accepts x from 5 to 45, which
		/// is 41 pixels.
		/// </summary>
		public bool PointInRect(int pointX, int pointY,
				int rectX, int rectY, int rectWidth, int rectHeight)
		{
			if (pointX>=rectX && pointX<=rectX+rectWidth &&  pointY>=rectY && pointY<=rectY+rectHeight) return true;
			return false;
		}

		/// <summary>
		/// Writes two lines to the given writer: the text passed in and the current cyclesCount.
		/// </summary>
		public void SaveLog(string FuncArgs, StreamWriter writer)
		{
			writer.WriteLine(FuncArgs);		//Func(func params)\n

			writer.WriteLine(cyclesCount.ToString());
		}

		public void SplashShow()
		{
			// Redraws the same picture 208 times with 30 ms sleeps, about 6.2 seconds, without
			// pumping messages in between.
			for (int ch=0; ch<208; ch++) //loading splash
			{
				gx.beginDraw();
				gx.drawImage(splash, 0, 0);
				gx.finishDraw();
				Thread.Sleep(30);
			}
		}

		/// <summary>
		/// Blocking score screen: each pass draws both players' word lists and scores into an
		/// off-screen bitmap, copies it to the form, and pumps messages until a tap clears
		/// ScoreTableOn.
		/// </summary>
		public void ShowScoretable()
		{
			ScoreTableOn=true;
			Offscreen= new Bitmap(240, 320);
			Graphics offscreenGraphics = Graphics.FromImage(Offscreen);
			while (ScoreTableOn)
			{
				offscreenGraphics.DrawImage(back, 0, 0);
				
				int ypos=40; 
				// Up to 10 words go in the left column at y 40, 51, 62 and so on; the rest start
				// again at y 40 in a second column at x 120. For example, 13 words leave 3 in the
				// right column.
				if (GameBoard.PlayerWords.Count<=10)
				{
					for (int i=0; i<GameBoard.PlayerWords.Count; i++)
					{
						offscreenGraphics.DrawString(GameBoard.PlayerWords[i].ToString(), 
							new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular),
							new SolidBrush(Color.AntiqueWhite),
							new Rectangle(20, ypos, 200, 20));
						ypos+=11;
					}
				}
				else
				{
					for (int i=0; i<10; i++)
					{
						offscreenGraphics.DrawString(GameBoard.PlayerWords[i].ToString(), 
							new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular),
							new SolidBrush(Color.AntiqueWhite),
							new Rectangle(20, ypos, 200, 20));
						ypos+=11;
					}
					ypos=40; 
					for (int i=10; i<GameBoard.PlayerWords.Count; i++)
					{
						offscreenGraphics.DrawString(GameBoard.PlayerWords[i].ToString(), 
							new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular),
							new SolidBrush(Color.AntiqueWhite),
							new Rectangle(120, ypos, 200, 20));
						ypos+=11;
					}
				}
				offscreenGraphics.DrawString(GameBoard.PlayerScore.ToString(), 
					new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold),
					new SolidBrush(Color.DarkOrange),
					new Rectangle(200, 140, 40, 20));
				
				ypos=180; 
				if (GameBoard.CompWords.Count<=10)
				{
					for (int i=0; i<GameBoard.CompWords.Count; i++)
					{
						offscreenGraphics.DrawString(GameBoard.CompWords[i].ToString(), 
							new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular),
							new SolidBrush(Color.AntiqueWhite),
							new Rectangle(20, ypos, 200, 20));
						ypos+=11;
					}
				}
				else
				{
					for (int i=0; i<10; i++)
					{
						offscreenGraphics.DrawString(GameBoard.CompWords[i].ToString(), 
							new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular),
							new SolidBrush(Color.AntiqueWhite),
							new Rectangle(20, ypos, 200, 20));
						ypos+=11;
					}
					ypos=180; 
					for (int i=10; i<GameBoard.CompWords.Count; i++)
					{
						offscreenGraphics.DrawString(GameBoard.CompWords[i].ToString(), 
							new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular),
							new SolidBrush(Color.AntiqueWhite),
							new Rectangle(120, ypos, 200, 20));
						ypos+=11;
					}
				}
				offscreenGraphics.DrawString(GameBoard.CompScore.ToString(), 
					new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold),
					new SolidBrush(Color.DarkOrange),
					new Rectangle(200, 290, 40, 20));

				// A fresh Graphics is taken and released each pass, because the form surface is
				// drawn directly here rather than through gx.
				Graphics g=this.CreateGraphics();
				
				g.DrawImage(Offscreen, 0, 0);

				g.Dispose();

				Thread.Sleep(33);

				// The tap that closes this screen is handled during this call.
				Application.DoEvents(); 
			}
			offscreenGraphics.Dispose();
			Offscreen.Dispose();
		}

		public bool InSelectedCells(ref SelectedCell newcell)	//проверяем содержится ли ячейка в векторе
		{
			// Cells are compared by row and column because every tap creates a new SelectedCell
			// object.
			foreach (SelectedCell sc in SelectedCells)
				if (newcell.ccol==sc.ccol && newcell.crow==sc.crow) return true;
			return false;
		}

		public void GameOver()	//считаем кто победил
		{
			// GOShowed is set before the animation so that the board-full check run by taps during
			// it cannot start another game over. Every outcome ends by starting a new game.
			GOShowed=true;
			if (GameBoard.PlayerScore>GameBoard.CompScore)
			{
				PlWin();
				InitializeGame();
			}
			else if (GameBoard.PlayerScore<GameBoard.CompScore)
			{
				PlLose();
				InitializeGame();
			}
			else
			{
				PlNone();
				InitializeGame();
			}
		}

		/// <summary>
		/// Resets every flag and rebuilds the board objects with the same layout as Form1_Load,
		/// reusing the static images already loaded. It may save the word list to disk before
		/// reloading it in hard play or trimming it in easy play, then picks a new start word.
		/// </summary>
		public void InitializeGame() //инициализация игры
		{
			cyclesCount =0;

			drawNextFrame=true;
			exit=false;
			kbOn=false;
			OkCancel=false;
			OnlyCancel=false;
			ReadyToListenWord=false;
			GoodWord=false;
			GoodPlaceToAddLetter=false;
			NeedToCalcLetterBoard=false;
			KeyboardAble=true;
			CompTurn=false;
			AddWordToDictionary=false;
	
			ScoreTableOn=false;
			ReadyToDelCompWord=false;
			GOShowed=false;
			DictIterator=0;

			emo=0;
			oldemo=0;
			bground.emotion=0;
			MainMenuReturn=-1;

			// New score board, particle queue, cells, ornaments, keyboard, buttons and game board
			// replace the previous game's objects.
			scbrd=new ScoreBoard();

			
			
			particles=new Queue();

            cells=new Cell[5,5];
			cells[0,0]=new Cell(gx, 45, 45, 0, 0);
			cells[1,0]=new Cell(gx, 75, 45, 1, 0);
			cells[2,0]=new Cell(gx, 105, 45, 2, 0);
			cells[3,0]=new Cell(gx, 135, 45, 3, 0);
			cells[4,0]=new Cell(gx, 165, 45, 4, 0);

			cells[0,1]=new Cell(gx, 45, 72, 0, 1);
			cells[1,1]=new Cell(gx, 75, 72, 1, 1);
			cells[2,1]=new Cell(gx, 105, 72, 2, 1);
			cells[3,1]=new Cell(gx, 135, 72, 3, 1);
			cells[4,1]=new Cell(gx, 165, 72, 4, 1);

			cells[0,2]=new Cell(gx, 45, 99, 0, 2);
			cells[1,2]=new Cell(gx, 75, 99, 1, 2);
			cells[2,2]=new Cell(gx, 105, 99, 2, 2);
			cells[3,2]=new Cell(gx, 135, 99, 3, 2);
			cells[4,2]=new Cell(gx, 165, 99, 4, 2);

			cells[0,3]=new Cell(gx, 45, 126, 0, 3);
			cells[1,3]=new Cell(gx, 75, 126, 1, 3);
			cells[2,3]=new Cell(gx, 105, 126, 2, 3);
			cells[3,3]=new Cell(gx, 135, 126, 3, 3);
			cells[4,3]=new Cell(gx, 165, 126, 4, 3);

			cells[0,4]=new Cell(gx, 45, 153, 0, 4);
			cells[1,4]=new Cell(gx, 75, 153, 1, 4);
			cells[2,4]=new Cell(gx, 105, 153, 2, 4);
			cells[3,4]=new Cell(gx, 135, 153, 3, 4);
			cells[4,4]=new Cell(gx, 165, 153, 4, 4);
			SelectedCells=new ArrayList();

			diamond0=new BorderDiamond(gx, 35, 40, 0);
			diamond1=new BorderDiamond(gx, 205, 40, 1);
			diamond2=new BorderDiamond(gx, 35, 185, 2);
            diamond3=new BorderDiamond(gx, 205, 185, 3);

			kbrd=new Keyboard(gx);

            letterboard=new LetterBoard();

			rnd=new Random();

			color = new SelvoLin.Displays.PfNet.Color(255, 20, 255);

            bExit=new button(gx, 5, 275, 40, 40, 0);
            bKbrd=new button(gx, 195, 275, 40, 40, 1);
            bOk=new button(gx, 150, 218, 40, 40, 3);
            bCancel=new button(gx, 45, 218, 40, 40, 4);

            addedCell=new AddedCell(-1, -1, -1, -1);
            letterToAdd=new LetterToAdd(gx);
            gb=new GameBoard();


			// At startup the file and list counts match, so this also rewrites the file in the
			// list's current length-sorted order.
			if (IsDictGrows())
			{
				try
				{
					string folder=System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
					// Every in-memory word is written, one per line in UTF-8; any I/O exception is
					// swallowed and the game goes on.
					FileStream f=new FileStream(folder+"\\dic\\bdic.slv", FileMode.Open, FileAccess.Write, FileShare.None);
					StreamWriter sw=new StreamWriter(f, System.Text.Encoding.UTF8);
					foreach (string str in GameBoard.Dictionary)
					{
						sw.WriteLine(str);
					}
					sw.Close();
					GameBoard.Dictionary.Sort(new LengthComparer());
				}

				catch(Exception)
					{}

			}
			
			
			//перебандить словарь-------------------------------------
            if (HardGame)
            {
                // Hard play reloads the full file, so words written back just above are included
                // and sorted again.
                GameBoard.Dictionary.Clear();
                try
                {
                    string folder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                    FileStream f = new FileStream(folder + "\\dic\\bdic.slv", FileMode.Open, FileAccess.Read, FileShare.None);
                    StreamReader sr = new StreamReader(f, System.Text.Encoding.UTF8);
                    while (sr.Peek() >= 0)
                        GameBoard.Dictionary.Add(sr.ReadLine());
                    sr.Close();
                    GameBoard.Dictionary.Sort(new LengthComparer());
                }
                catch (Exception)
                {
                }
            }
            if (!HardGame)
            {
                // Easy play removes words over 5 letters, stepping i back after each removal so
                // that no word is skipped.
                for (int i = 0; i < GameBoard.Dictionary.Count; i++)
                    if (GameBoard.Dictionary[i].ToString().Length > 5)
                    {
                        GameBoard.Dictionary.RemoveAt(i);
                        i--;
                    }
            }
			//--------------------------------------

			gb.SetNewWord();
			// Computed after SetNewWord so that it reflects the new board.
			letterboard.calc(ref gx, ref gb);
			IsGameOver=false;

			// Forces a collection straight after the previous game's objects have been dropped.
			GC.Collect();
		}

		/// <summary>
		/// Blocking win screen: a fade-in, a short picture sequence, then the result picture with
		/// fireworks, repeated until a tap clears IsGameOver.
		/// </summary>
		public void PlWin() //показ анимации окончания игры
		{
			whisp[] fworks=new whisp[7];
			for (int lx=0; lx<fworks.Length; lx++) fworks[lx]=new whisp(gx);

			IsGameOver=true;
			// Frame counter that times the fade and each picture change.
			int go=0;
			SelvoLin.Displays.Base.Image outcome=gx.loadImage("plwin.gif", false);
			sap =new SelvoLin.Displays.PfNet.Image(1, 1);
			while (IsGameOver)
			{
				// One picture every second frame from 20 to 30; after frame 30, sap keeps the last
				// one.
				if (go==20) sap=gx.loadImage("s0000.jpg", false);
				if (go==22) sap=gx.loadImage("s0002.jpg", false);
				if (go==24) sap=gx.loadImage("s0004.jpg", false);
				if (go==26) sap=gx.loadImage("s0006.jpg", false);
				if (go==28) sap=gx.loadImage("s0008.jpg", false);
				if (go==30) sap=gx.loadImage("s0010.jpg", false);

				// The fireworks are advanced from the first frame but drawn only after frame 30.
				for (int j=0; j<fworks.Length; j++) fworks[j].doTurn();
				gx.beginDraw();
				// Fade-in blend is go times 8 for frames 0 to 18, reaching 144 at frame 18, then
				// full 255.
				if (go<19) gx.SetBlending((byte)(go*8));
				else gx.SetBlending(255);
				gx.clear(blackcolor);
				gx.drawImageRotated(sap, 120, 100, 0f);
				if (go>30) 
				{
					gx.drawImageRotated(outcome, 120, 200, 0f);
					for (int j=0; j<fworks.Length; j++)
					{
						fworks[j].drawAlpha255(ref gx);
						gx.SetBlending(128);
						fworks[j].drawAlpha64(ref gx);
						gx.SetBlending(64);
						fworks[j].drawAlpha32(ref gx);
						gx.SetBlending(255);
					}
				}
				gx.SetBlending(255);
				gx.finishDraw();
				Thread.Sleep(35);
				Application.DoEvents();
				go++;
			}
		}

		/// <summary>
		/// Blocking loss screen: the same opening as PlWin, followed by 18 further pictures one per
		/// frame from 31 to 48, repeated until a tap clears IsGameOver.
		/// </summary>
		public void PlLose() //показ анимации окончания игры
		{
			IsGameOver=true;
			int go=0;
			SelvoLin.Displays.Base.Image outcome=gx.loadImage("pllose.gif", false);
			sap =new SelvoLin.Displays.PfNet.Image(1, 1);
			while (IsGameOver)
			{
				if (go==20) sap=gx.loadImage("s0000.jpg", false);
				if (go==22) sap=gx.loadImage("s0002.jpg", false);
				if (go==24) sap=gx.loadImage("s0004.jpg", false);
				if (go==26) sap=gx.loadImage("s0006.jpg", false);
				if (go==28) sap=gx.loadImage("s0008.jpg", false);
				if (go==30) sap=gx.loadImage("s0010.jpg", false);

				// After frame 48, sap stays on its last picture.
				if (go==31) sap=gx.loadImage("ch0000.jpg", false);
				if (go==32) sap=gx.loadImage("ch0001.jpg", false);
				if (go==33) sap=gx.loadImage("ch0002.jpg", false);
				if (go==34) sap=gx.loadImage("ch0003.jpg", false);
				if (go==35) sap=gx.loadImage("ch0004.jpg", false);
				if (go==36) sap=gx.loadImage("ch0005.jpg", false);
				if (go==37) sap=gx.loadImage("ch0006.jpg", false);
				if (go==38) sap=gx.loadImage("ch0007.jpg", false);
				if (go==39) sap=gx.loadImage("ch0008.jpg", false);
				if (go==40) sap=gx.loadImage("ch0009.jpg", false);
				if (go==41) sap=gx.loadImage("ch0010.jpg", false);
				if (go==42) sap=gx.loadImage("ch0011.jpg", false);
				if (go==43) sap=gx.loadImage("ch0012.jpg", false);
				if (go==44) sap=gx.loadImage("ch0013.jpg", false);
				if (go==45) sap=gx.loadImage("ch0014.jpg", false);
				if (go==46) sap=gx.loadImage("ch0015.jpg", false);
				if (go==47) sap=gx.loadImage("ch0016.jpg", false);
				if (go==48) sap=gx.loadImage("ch0017.jpg", false);

				gx.beginDraw();
				if (go<19) gx.SetBlending((byte)(go*8));
				else gx.SetBlending(255);
				gx.clear(blackcolor);
				
				// Only the clear uses the fade blend; the picture is always drawn at full
				// strength.
				gx.SetBlending(255);
				gx.drawImageRotated(sap, 120, 100, 0f);
				if (go>30) 
					gx.drawImageRotated(outcome, 120, 200, 0f);
				gx.finishDraw();
				Thread.Sleep(35);
				Application.DoEvents();
				go++;
			}
		}

		/// <summary>
		/// Blocking draw screen: after the shared opening sequence, the picture flickers by
		/// changing its blend each frame while the result picture and fireworks show, until a tap
		/// clears IsGameOver.
		/// </summary>
		public void PlNone() //показ анимации окончания игры
		{
			whisp[] fworks;
			// alpha is a byte, so it wraps around on overflow. It starts at 255 and the bounce
			// begins only after go 31, so the early adds wrap it from 255 to 4.
			byte alpha=255;
			int alphaStep=5;
			fworks=new whisp[3];
			for (int lx=0; lx<fworks.Length; lx++) fworks[lx]=new whisp(gx);

			IsGameOver=true;
			int go=0;
			SelvoLin.Displays.Base.Image outcome=gx.loadImage("plnone.gif", false);
			sap =new SelvoLin.Displays.PfNet.Image(1, 1);
			while (IsGameOver)
			{
				if (go==20) sap=gx.loadImage("s0000.jpg", false);
				if (go==22) sap=gx.loadImage("s0002.jpg", false);
				if (go==24) sap=gx.loadImage("s0004.jpg", false);
				if (go==26) sap=gx.loadImage("s0006.jpg", false);
				if (go==28) sap=gx.loadImage("s0008.jpg", false);
				if (go==30) sap=gx.loadImage("s0010.jpg", false);

				if (go==31) sap=gx.loadImage("ch0000.jpg", false);

				for (int j=0; j<fworks.Length; j++) fworks[j].doTurn();
				gx.beginDraw();
				if (go<19) gx.SetBlending((byte)(go*8));
				else gx.SetBlending(255);
				gx.clear(blackcolor);
				
				//fliker
				if (alpha>220 || alpha<10)
				{
					// Reversal is held back until after frame 31, so before that alpha just keeps
					// wrapping upward in steps of 5.
					if (go>31) alphaStep=-alphaStep;
				}
				// In the default unchecked context, (byte)(-5) is 251, and adding 251 to a byte
				// subtracts 5 modulo 256; for example, 225 becomes 220.
				alpha+=(byte)alphaStep;

				gx.SetBlending(alpha);
				gx.drawImageRotated(sap, 120, 100, 0f);
				gx.SetBlending(255);
				if (go>30) 
				{
					gx.drawImageRotated(outcome, 120, 200, 0f);
					for (int j=0; j<fworks.Length; j++)
					{
						fworks[j].drawAlpha255(ref gx);
						gx.SetBlending(128);
						fworks[j].drawAlpha64(ref gx);
						gx.SetBlending(64);
						fworks[j].drawAlpha32(ref gx);
						gx.SetBlending(255);
					}
				}
				gx.finishDraw();
				Thread.Sleep(35);
				Application.DoEvents();
				go++;
			}
		}

		/// <summary>
		/// Blocking exit menu, drawn straight onto the form until one of its choices clears
		/// ExitMenuOn. Choosing to end the game then runs GameOver, which starts a new game, and
		/// shows the main menu.
		/// </summary>
		public void ExitMenuShow()
		{
			ExitMenuOn=true;

			Bitmap ExMenu=Utility.LoadFromAppFolder("\\images\\ExitMenu.jpg");
			while (ExitMenuOn)
			{
				Graphics g=this.CreateGraphics();
				g.DrawImage(ExMenu, 0, 0);
				g.Dispose();
				Application.DoEvents();
				Thread.Sleep(35);
			}

			if (GOneed)
			{
				GOneed=false;
				GameOver();
				MainMenuShow();
			}
		}

		/// <summary>
		/// Blocking main menu that repeats after settings or rules and returns after a new game or
		/// exit; when called from Form1_Load, the game loop starts only after it returns.
		/// </summary>
		public void MainMenuShow()
		{
			MainMenuOn=true;
			Bitmap Menu=Utility.LoadFromAppFolder("\\images\\MainMenu.jpg");

			// The inner loop waits for a menu tap; the switch then decides whether to show another
			// screen or leave.
			while (true)
			{
				while (MainMenuOn)
				{
					Graphics g=this.CreateGraphics();
					
					g.DrawImage(Menu, 0, 0);

					g.Dispose();
					Application.DoEvents();
					Thread.Sleep(35);
				}
				switch (MainMenuReturn)
				{
					// Exit sets exit so that Cycle ends, or is never entered at startup, and
					// paints a new 240 by 320 bitmap over the form before returning.
					case 4:
						MainMenuReturn=-1;
						exit=true;
						Graphics gg=CreateGraphics();
						gg.DrawImage(new Bitmap(240, 320), 0, 0);
						gg.Dispose();
						return;

					// A new game goes through InitializeGame, with its dictionary write-back and
					// reload or trim.
					case 1:
						MainMenuReturn=-1;
						InitializeGame();
						return;

					// Settings and rules return here, and MainMenuOn is set again so that the menu
					// reappears.
					case 2:
						MainMenuReturn=-1;
						SettingsShow();
						MainMenuOn=true;
						break;

					case 3:
						MainMenuReturn=-1;
						RulesShow();
						MainMenuOn=true;
						break;
					// Any other value returns without doing anything.
					default:
						return;
				}
			}
		}

		/// <summary>
		/// Blocking rules screen, redrawn every 35 ms until any tap clears RulesMenuOn; the image
		/// is released afterwards.
		/// </summary>
		public void RulesShow()
		{
			RulesMenuOn=true;
			Bitmap Rules=Utility.LoadFromAppFolder("\\images\\Rules.jpg");
			while (RulesMenuOn)
			{
				Graphics g=this.CreateGraphics();
				g.DrawImage(Rules, 0, 0);
				g.Dispose();
				Application.DoEvents();
				Thread.Sleep(35);
			}
			Rules.Dispose();
		}

		/// <summary>
		/// Blocking settings screen: each pass draws the base image, plus an overlay for each
		/// option that is switched off, into an off-screen bitmap, until the close band is tapped.
		/// </summary>
		public void SettingsShow()
		{
			SettingsMenuOn=true;
			Bitmap Settings=Utility.LoadFromAppFolder("\\images\\Settings.jpg");
			Bitmap act1=Utility.LoadFromAppFolder("\\images\\act1.jpg");
			Bitmap act2=Utility.LoadFromAppFolder("\\images\\act2.jpg");

			Bitmap offscreen=new Bitmap(240, 320);
			Graphics offscreenG=Graphics.FromImage(offscreen);

			while (SettingsMenuOn)
			{
				offscreenG.DrawImage(Settings, 0, 0);
				// The act1 overlay marks easy play and act2, drawn 125 pixels lower, marks effects
				// off.
				if (!HardGame) offscreenG.DrawImage(act1, 0, 0);
				if (!GraphicsEnabled) offscreenG.DrawImage(act2, 0, 125);
				Graphics g=this.CreateGraphics();
				

				g.DrawImage(offscreen, 0, 0);
				g.Dispose();
				Application.DoEvents();
				Thread.Sleep(35);
			}
			offscreenG.Dispose();
			offscreen.Dispose();
			Settings.Dispose();
			act1.Dispose();
			act2.Dispose();
		}

		/// <summary>
		/// Counts the lines in the dictionary file and returns false only when the file holds more
		/// lines than the in-memory list holds words.
		/// </summary>
		bool IsDictGrows() //проверка сокращения словаря
		{
			int c=0;
			try
			{
				string folder=System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
				FileStream f=new FileStream(folder+"\\dic\\bdic.slv", FileMode.Open, FileAccess.Read, FileShare.None);
				StreamReader sr=new StreamReader(f, System.Text.Encoding.UTF8 );
				// Lines are only counted, not kept; if the file cannot be read, c stays 0.
				while (sr.Peek() >= 0) { sr.ReadLine(); c++;}
				sr.Close(); 
			}
			catch(Exception)
			{} 
			// For example, a 1000-line file with an easy-play list of 600 words gives false, so
			// the trimmed list is not written over the file; a read failure gives true.
			if (c>GameBoard.Dictionary.Count) return false;
			else return true;
		}
	}

}
