/*
 * Runs a drop-down debug console. While active, the panel slides down from y = -200 to 0 at 400
 * pixels per second, and it reads keys into a line buffer only once fully open. Enter logs the
 * line and runs it as a command against the shared StarGame, scene and Misc state, and Up recalls
 * the newest log entry. Draw shows the input line, a blinking cursor and the seven newest log
 * entries whenever any part of the panel is on screen. Switch toggles between sliding down and
 * sliding back up.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
	public class GameConsole
	{
		private bool isActive;

		// position of background rectangle
		private float speedInSek = 400f;

		// offscreen
		private int HIDE_POS_Y = -200;
		/// <summary>
		/// Top of the panel. Update keeps Y within HIDE_POS_Y..0, and Draw places every line
		/// relative to it.
		/// </summary>
		private Vector2 bgPos;

		// blink cursor
		private int blinkTime;
		/// <summary>
		/// Full blink cycle in milliseconds: the cursor is visible for the first half and hidden
		/// for the second.
		/// </summary>
		private int BLINK_LOOP_TIME = 1000;
		private bool showBlinker;

		// oldKeyboardState used for keyboard input
		private KeyboardState oldKeyboardState;

		// chars used insteed of String.replace(), replace is a bit slow
		private char ENTER_CHAR = '°';
		/// <summary>
		/// Sentinel meaning no key this frame; ReadInput writes nothing while c still holds it.
		/// </summary>
		private char EMPTY_CHAR = '^';
		private char BACKSPACE_CHAR = '<';
		/// <summary>
		/// The UP, ENTER and BACKSPACE sentinels are characters that no mapped key produces, so
		/// WriteChar can tell them from typed text with a single comparison.
		/// </summary>
		private char UP_CHAR = '▲';

		// used for blinking cursor x offset, depending on text size
		private float cursorOffsetX;

		// contains console strings
		private List<string> log;

		// collect keyboard text here
		private StringBuilder dataBuffer;

		public GameConsole()
		{
			this.isActive = false;
			this.showBlinker = true;
			this.blinkTime = 0;
			this.bgPos = new Vector2(0f, this.HIDE_POS_Y);
			this.oldKeyboardState = default(KeyboardState);
			this.dataBuffer = new StringBuilder();
			this.cursorOffsetX = 0f;
			this.log = new List<string>();
		}

		public void Draw(Camera camera)
		{
			// Drawing is skipped only when the panel is fully hidden, so it is drawn during both
			// slides.
			if (this.bgPos.Y > this.HIDE_POS_Y)
			{
				camera.DrawDirect(StarGame.textureManager.console, this.bgPos, Color.White);
				for (int i = 0; i < 7; i++)
				{
					// i = 0 is the newest entry. Its y is bgPos.Y + 151 - 23*i, so when the panel
					// is open the newest entry sits at 151 and the seventh at 13, both above the
					// input line at 172.
					int logIndex = this.log.Count - i - 1;
					if (logIndex >= 0)
					{
						camera.DrawString(StarGame.monoFont, this.log[logIndex], new Vector2(28f, this.bgPos.Y + 200f - 14f - 14f - 14f - 23 * i - 7f), Color.Gray);
					}
				}
				camera.DrawString(StarGame.monoFont, ">", new Vector2(14f, this.bgPos.Y + 200f - 14f - 14f), Color.White);
				if (this.showBlinker)
				{
					camera.DrawString(StarGame.monoFont, "_", new Vector2(28f + this.cursorOffsetX, this.bgPos.Y + 200f - 14f - 14f), Color.White);
				}
				camera.DrawString(StarGame.monoFont, this.dataBuffer.ToString(), new Vector2(28f, this.bgPos.Y + 200f - 14f - 14f), Color.White);
			}
		}

		public void Update(GameTime gameTime)
		{
			// The blink timer runs even while the console is inactive. Milliseconds is the
			// millisecond component of the frame time, so a frame of about 16.7 ms adds 16.
			this.blinkTime += gameTime.ElapsedGameTime.Milliseconds;
			if (this.blinkTime > this.BLINK_LOOP_TIME / 2)
			{
				this.showBlinker = false;
			}
			if (this.blinkTime > this.BLINK_LOOP_TIME)
			{
				this.blinkTime = 0;
				this.showBlinker = true;
			}
			if (this.isActive)
			{
				if (this.bgPos.Y < 0f)
				{
					// At 16 ms per frame this moves the panel 6.4 pixels, so a full 200-pixel
					// slide takes about half a second.
					this.bgPos.Y = this.bgPos.Y + gameTime.ElapsedGameTime.Milliseconds * this.speedInSek / 1000f;
				}
				// Clamping to exactly 0 is what lets the equality test below succeed and start
				// reading input.
				if (this.bgPos.Y > 0f)
				{
					this.bgPos.Y = 0f;
				}
				if (this.bgPos.Y == 0f)
				{
					// Input is read only once the panel is fully open.
					this.ReadInput();
					return;
				}
			}
			else
			{
				if (this.bgPos.Y > this.HIDE_POS_Y)
				{
					this.bgPos.Y = this.bgPos.Y - gameTime.ElapsedGameTime.Milliseconds * this.speedInSek / 1000f;
				}
				if (this.bgPos.Y < this.HIDE_POS_Y)
				{
					this.bgPos.Y = this.HIDE_POS_Y;
				}
			}
		}

		public void Switch()
		{
			this.isActive = !this.isActive;
		}

		public bool IsActive()
		{
			return this.isActive;
		}

		private void ReadInput()
		{
			char c = this.EMPTY_CHAR;
			KeyboardState state = Keyboard.GetState();
			// Each check fires only on the frame a key goes from up to down, using this console's
			// own previous state. The checks do not stop early, so when several keys go down in
			// the same frame the last match in this order wins: pressing A and Enter together
			// yields Enter.
			if (this.oldKeyboardState.IsKeyUp(Keys.A) && state.IsKeyDown(Keys.A))
			{
				c = 'a';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.B) && state.IsKeyDown(Keys.B))
			{
				c = 'b';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.C) && state.IsKeyDown(Keys.C))
			{
				c = 'c';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D) && state.IsKeyDown(Keys.D))
			{
				c = 'd';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.E) && state.IsKeyDown(Keys.E))
			{
				c = 'e';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.F) && state.IsKeyDown(Keys.F))
			{
				c = 'f';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.G) && state.IsKeyDown(Keys.G))
			{
				c = 'g';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.H) && state.IsKeyDown(Keys.H))
			{
				c = 'h';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.I) && state.IsKeyDown(Keys.I))
			{
				c = 'i';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.J) && state.IsKeyDown(Keys.J))
			{
				c = 'j';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.K) && state.IsKeyDown(Keys.K))
			{
				c = 'k';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.L) && state.IsKeyDown(Keys.L))
			{
				c = 'l';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.M) && state.IsKeyDown(Keys.M))
			{
				c = 'm';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.N) && state.IsKeyDown(Keys.N))
			{
				c = 'n';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.O) && state.IsKeyDown(Keys.O))
			{
				c = 'o';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.P) && state.IsKeyDown(Keys.P))
			{
				c = 'p';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.Q) && state.IsKeyDown(Keys.Q))
			{
				c = 'q';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.R) && state.IsKeyDown(Keys.R))
			{
				c = 'r';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.S) && state.IsKeyDown(Keys.S))
			{
				c = 's';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.T) && state.IsKeyDown(Keys.T))
			{
				c = 't';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.U) && state.IsKeyDown(Keys.U))
			{
				c = 'u';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.V) && state.IsKeyDown(Keys.V))
			{
				c = 'v';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.W) && state.IsKeyDown(Keys.W))
			{
				c = 'w';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.X) && state.IsKeyDown(Keys.X))
			{
				c = 'x';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.Y) && state.IsKeyDown(Keys.Y))
			{
				c = 'y';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.Z) && state.IsKeyDown(Keys.Z))
			{
				c = 'z';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D0) && state.IsKeyDown(Keys.D0))
			{
				c = '0';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D1) && state.IsKeyDown(Keys.D1))
			{
				c = '1';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D2) && state.IsKeyDown(Keys.D2))
			{
				c = '2';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D3) && state.IsKeyDown(Keys.D3))
			{
				c = '3';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D4) && state.IsKeyDown(Keys.D4))
			{
				c = '4';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D5) && state.IsKeyDown(Keys.D5))
			{
				c = '5';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D6) && state.IsKeyDown(Keys.D6))
			{
				c = '6';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D7) && state.IsKeyDown(Keys.D7))
			{
				c = '7';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D8) && state.IsKeyDown(Keys.D8))
			{
				c = '8';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.D9) && state.IsKeyDown(Keys.D9))
			{
				c = '9';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.OemMinus) && state.IsKeyDown(Keys.OemMinus))
			{
				c = '-';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.OemComma) && state.IsKeyDown(Keys.OemComma))
			{
				c = ',';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.Space) && state.IsKeyDown(Keys.Space))
			{
				c = ' ';
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.Enter) && state.IsKeyDown(Keys.Enter))
			{
				c = this.ENTER_CHAR;
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.Back) && state.IsKeyDown(Keys.Back))
			{
				c = this.BACKSPACE_CHAR;
			}
			if (this.oldKeyboardState.IsKeyUp(Keys.Up) && state.IsKeyDown(Keys.Up))
			{
				c = this.UP_CHAR;
			}
			if (c != this.EMPTY_CHAR)
			{
				// ToUpper turns letters into capitals but leaves digits, space, comma and minus
				// unchanged, so comma and minus are shifted by hand.
				if (state.IsKeyDown(Keys.RightShift) || state.IsKeyDown(Keys.LeftShift))
				{
					c = c.ToString().ToUpper().ToCharArray()[0];
					if (c == ',')
					{
						c = ';';
					}
					if (c == '-')
					{
						c = '_';
					}
				}
				this.WriteChar(c);
			}
			// Saved after every read so the next call can detect fresh presses.
			this.oldKeyboardState = state;
		}

		private void WriteChar(char c)
		{
			if (c == this.ENTER_CHAR)
			{
				this.EnterCommand();
				return;
			}
			// Backspace on an empty buffer does nothing.
			if (c == this.BACKSPACE_CHAR)
			{
				if (this.dataBuffer.Length > 0)
				{
					this.dataBuffer.Remove(this.dataBuffer.Length - 1, 1);
					this.cursorOffsetX = StarGame.monoFont.MeasureString(this.dataBuffer.ToString()).X;
					return;
				}
			}
			else if (c == this.UP_CHAR)
			{
				// Replaces the buffer with the newest log entry. That is the last output line
				// rather than the last command whenever the command logged something; after help,
				// Up recalls the help text.
				this.dataBuffer = new StringBuilder();
				if (this.log.Count > 0)
				{
					this.dataBuffer.Append(this.log[this.log.Count - 1]);
				}
				this.cursorOffsetX = StarGame.monoFont.MeasureString(this.dataBuffer.ToString()).X;
				return;
			}
			else
			{
				this.dataBuffer.Append(c);
				// The cursor is drawn at the measured pixel width of the buffer, so it follows the
				// text however wide its characters are.
				this.cursorOffsetX = StarGame.monoFont.MeasureString(this.dataBuffer.ToString()).X;
			}
		}

		private void EnterCommand()
		{
			// The line is logged before it runs, so any output the command logs appears after it;
			// an unrecognised line is only logged.
			this.Log(this.dataBuffer.ToString());
			this.ParseCommand(this.dataBuffer.ToString());
			this.dataBuffer.Remove(0, this.dataBuffer.Length);
			this.cursorOffsetX = 0f;
		}

		private void ParseCommand(string command)
		{
			// Commands match by exact, case-sensitive equality with no trimming, so "Pause" or "
			// pause" match nothing.
			if (command.Equals("fullscreen"))
			{
				StarGame.globalSettings.graphicsDeviceManager.ToggleFullScreen();
				return;
			}
			if (command.Equals("desc"))
			{
				int objectNumber = 1;
				// The capacity allows 9 characters per object as a starting size; the
				// StringBuilder grows beyond it when needed.
				StringBuilder logLine = new StringBuilder(StarGame.sceneManager.scene.GetGameObjectNumber() * 9);
				foreach (GameObject gameObject in StarGame.sceneManager.scene.GetGameLayer())
				{
					logLine.Append(string.Concat(new object[]
					{
						"[",
						objectNumber++,
						"]",
						gameObject,
						";"
					}));
					// objectNumber is already incremented here, so the first flush holds 2 objects and each
					// later one holds 3.
					if (objectNumber % 3 == 0)
					{
						this.Log(logLine.ToString());
						logLine.Remove(0, logLine.Length);
					}
				}
				if (logLine.Length > 0)
				{
					this.Log(logLine.ToString());
				}
				logLine.Remove(0, logLine.Length);
				this.Log("Total Objects #: " + StarGame.sceneManager.scene.GetGameObjectNumber());
				return;
			}
			if (command.Equals("pause"))
			{
				// Toggles only between GO and PAUSE; in any other state the command does nothing.
				if (StarGame.GetInstance().gameState == StarGame.GameState.GO)
				{
					StarGame.GetInstance().gameState = StarGame.GameState.PAUSE;
					return;
				}
				if (StarGame.GetInstance().gameState == StarGame.GameState.PAUSE)
				{
					StarGame.GetInstance().gameState = StarGame.GameState.GO;
					return;
				}
			}
			else
			{
				if (command.Equals("exit") || command.Equals("quit") || command.Equals("bb"))
				{
					Misc.WriteLine("bie!");
					StarGame.GetInstance().ExitGame();
					return;
				}
				if (command.Equals("help"))
				{
					this.Log("Commands available: pause, desc, fullscreen, exit, spawn [chainn, sputnik]");
					return;
				}
				if (command.Equals("coloraabb"))
				{
					// Any color other than White becomes White.
					Misc.dbgDrawColor = ((Misc.dbgDrawColor == Color.White) ? Color.Red : Color.White);
					return;
				}
				if (command.Equals("wallnoscroll"))
				{
					Misc.dontScrollWallsAnymore = !Misc.dontScrollWallsAnymore;
					return;
				}
				if (command.Equals("restart"))
				{
					SceneManager.UnloadCurrentScene();
					StarGame.GetInstance().BeginGame();
					return;
				}
				if (command.Equals("spawn chain"))
				{
					StarGame.sceneManager.scene.GetGameLayer().Add(new ChainEnemy(new Vector2(Misc.screenWidth / 4, 0f), TextureManager.snakeHeadAnim, TextureManager.snakeLinkAnim, 10));
					return;
				}
				if (command.Equals("spawn sputnik"))
				{
					// Adds 14 Sputniks at x = 128, 256, ... 1792 along y = 0; spawn ambush below
					// uses the same spacing.
					for (int i = 1; i < 15; i++)
					{
						StarGame.sceneManager.scene.GetGameLayer().Add(new Sputnik(new Vector2(i * 128, 0f), 16f, -1));
					}
					return;
				}
				if (command.Equals("spawn ambush"))
				{
					for (int j = 1; j < 15; j++)
					{
						StarGame.sceneManager.scene.GetGameLayer().Add(new AmbushEnemy(new Vector2(j * 128, 0f)));
					}
					return;
				}
				if (command.Equals("cls"))
				{
					// Empties the log, including the "cls" line itself, so Draw shows no entries
					// and Up recalls an empty line until something new is logged.
					this.log.Clear();
				}
			}
		}

		public void Log(object str)
		{
			// Stores the object's ToString text at call time; a null argument throws
			// NullReferenceException. The log is never trimmed, so it grows until cls.
			this.log.Add(str.ToString());
		}
	}
}
