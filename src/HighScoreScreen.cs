/*
 * Shows the high-score table and, when a new score qualifies, an on-screen keyboard for typing a
 * name, plus a Yes/No dialog for leaving without saving. SetInputMode prepares a name entry by
 * storing the score, the state to return to and a cleared buffer, with the cursor on the first
 * key. Each frame, Update advances the smoke effects and then runs exactly one mode: the dialog,
 * name entry, or plain viewing. Draw renders the same three modes from the flags that Update
 * changes. On Enter, a new entry goes to RecordTable and is saved; leaving always hands control
 * back through goBackState, which then resets to MAIN_MENU.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    /// <summary>
    /// Three flags, inputMode, areYouSureMode and capsLock, decide what Update reads and what Draw
    /// shows. Update must run before Draw in a frame so both see the same mode.
    /// </summary>
    public class HighScoreScreen
    {
        /// <summary>
        /// Longest name either input path accepts: at 20 characters, on-screen and physical keys
        /// play the "no" sound and add nothing.
        /// </summary>
        public static int MAX_NAME_LENGTH = 20;
        /// <summary>
        /// Destination for the background picture. Draw scales a 640x360 source strip into this
        /// 1280x720 area, doubling it in each direction.
        /// </summary>
        public static Rectangle doubled = new Rectangle(0, 0, 1280, 720);
        /// <summary>
        /// Sprite drawn beside each of the first three table rows. It is taken from the bonus
        /// animations.
        /// </summary>
        private Animation top3;
        private Animation x_button;
        private Animation y_button;
        private int score = 91110;
        /// <summary>
        /// Game state entered on exit. It is set back to MAIN_MENU after every exit, so a later
        /// SetInputMode call or caller must supply it again.
        /// </summary>
        public StarGame.GameState goBackState = StarGame.GameState.MAIN_MENU;
        public bool capsLock = true;
        /// <summary>
        /// Smoke emitters created in the constructor. They are updated at the top of Update before
        /// any mode check, so they keep moving while the dialog is open.
        /// </summary>
        public List<MyParticleEffect> effects = new List<MyParticleEffect>();
        /// <summary>
        /// Selects the vertical strip of the background image: the source rectangle starts at y =
        /// 360 * img, so 1 gives y = 360.
        /// </summary>
        private int img = 1;

        public HighScoreScreen()
        {
        // Builds the confirm dialog. Its option text must stay exactly "No" and "Yes", because
        // UpdateAreYouSure compares the selected string against these literals.
        List<string> menuOptions = new List<string>();
            menuOptions.Add("No");
            menuOptions.Add("Yes");
            Vector2 menuPosition = new Vector2(563, 250);
            areYouSureMenu = new Menu(null, menuOptions.ToArray(), MainMenu.menuFont, menuPosition, true, StarGame.graphics);
            areYouSureMenu.color = MainMenu.TEXT_COLOR;
            areYouSureMenu.title = "Are you sure?";
            effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_little_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(350, 728), false, false));
            effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_little_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(932, 728), false, false));
            effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_w_emmiter, TextureManager.pipe_smoke_w_renderer, new Vector2(1149, 100), true, false));
            effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_e_emmiter, TextureManager.pipe_smoke_e_renderer, new Vector2(124, 100), true, false));
            top3 = StarGame.textureManager.GetBonusAnimation(Bonus.BonusType.MISSLE);
            x_button = TextureManager.buttonX.MakeAnim();
            y_button = TextureManager.buttonY.MakeAnim();
        }
        public bool inputMode = false;
        public Menu areYouSureMenu = null;
        public bool areYouSureMode = false;
        /// <summary>
        /// Tint for the background picture. Each component is 0.6, which dims the image and makes
        /// it partly transparent behind the table.
        /// </summary>
        private static Color alphaBg = new Color(0.6f, 0.6f, 0.6f, 0.6f);
        /// <summary>
        /// Runs the "Are you sure?" dialog in place of name entry while areYouSureMode is set. It
        /// handles cursor moves from pad, keys, mouse position and scroll wheel, closes on pad B or
        /// Start, and acts on the selected option. Keys and buttons are edge-triggered by comparing
        /// against StarGame's previous keyboard and mouse states.
        /// </summary>
        public void UpdateAreYouSure(GameTime gameTime)
        {
            KeyboardState kbstate = Keyboard.GetState();
            if (AnyGamePad.OnButtonDown(Buttons.DPadDown) ||
                AnyGamePad.OnThumbstickDown(Buttons.DPadDown) ||
                (kbstate.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down)))
            {
                areYouSureMenu.Down();
            }
            else if (AnyGamePad.OnButtonDown(Buttons.DPadUp) ||
                AnyGamePad.OnThumbstickDown(Buttons.DPadUp) ||
                (kbstate.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up)))
            {
                areYouSureMenu.Up();
            }
            // MainMenu.countdown is a shared timer: elapsed milliseconds are subtracted each
            // frame, and each mouse-driven move sets it to 15 times the menu delay. This stops a
            // mouse held off-centre from moving the cursor every frame.
            MainMenu.countdown -= gameTime.ElapsedGameTime.Milliseconds;
            if (MainMenu.countdown <= 0)
            {
                MouseState mouseState = Mouse.GetState();
                // The mouse counts as pointing down only when it is more than MINIMAL_MOUSE_MOVE
                // pixels below the vertical middle of the screen. IsMax stops the move at the last
                // option.
                if (mouseState.Y > Misc.screenHeight / 2 + MainMenu.MINIMAL_MOUSE_MOVE
                    && !areYouSureMenu.cursor.IsMax())
                {
                    areYouSureMenu.Down();
                    MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 15;
                }
            }
            // Checked separately from the block above, so when the timer is already expired only
            // one of the two mouse directions can fire. A down move reloads the timer and blocks
            // the up check in the same frame.
            if (MainMenu.countdown <= 0)
            {
                MouseState mouseState = Mouse.GetState();
                if (mouseState.Y < Misc.screenHeight / 2 - MainMenu.MINIMAL_MOUSE_MOVE
                    && !areYouSureMenu.cursor.IsMin())
                {
                    areYouSureMenu.Up();
                    MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 15;
                }
            }
            MainMenu.ResetMousePosition();
            MouseState state = Mouse.GetState();
            // A positive difference means the wheel turned away from the user since last frame.
            // That moves up, and a negative one moves down, both bounded by the cursor limits.
            int scrollValue = state.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;
            if (scrollValue < 0 && !areYouSureMenu.cursor.IsMax())
            {
                areYouSureMenu.Down();
            }
            else if (scrollValue > 0 && !areYouSureMenu.cursor.IsMin())
            {
                areYouSureMenu.Up();
            }
            // Pad B or Start cancels the dialog with a sound but keeps inputMode, so the keyboard
            // reappears with the typed name intact.
            if (AnyGamePad.OnButtonDown(Buttons.B) || AnyGamePad.OnButtonDown(Buttons.Start))
            {
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                areYouSureMode = false;
            }

            bool leftClick = false;
            leftClick = (Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released);
            // Confirm accepts keyboard Y, Enter or Z, a fresh left click, or pad A. The action
            // depends on the highlighted option, not on which input was used.
            if (StarGame.OnKeyDown(Keys.Y) || leftClick ||
                AnyGamePad.OnButtonDown(Buttons.A) ||
                (kbstate.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter)) ||
                (kbstate.IsKeyDown(Keys.Z) && StarGame.oldKeyboardState.IsKeyUp(Keys.Z)))
            {
                if (areYouSureMenu.getSelectedMenuOption().Equals("No"))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    areYouSureMode = false;
                    return;
                }
                // "Yes" leaves without adding a record. The name buffer is simply abandoned, and
                // SetInputMode clears it the next time.
                if (areYouSureMenu.getSelectedMenuOption().Equals("Yes"))
                {
                    StarGame.GetInstance().gameState = goBackState;
                    if (goBackState == StarGame.GameState.CONTINUE)
                    {
                        // Returning to CONTINUE also activates the continue screen so it starts
                        // fresh; other target states are only assigned.
                        StarGame.GetInstance().continueScreen.Activate();
                    }
                    goBackState = StarGame.GameState.MAIN_MENU;
                    inputMode = false;
                    areYouSureMode = false;
                }
            }
        }
        /// <summary>
        /// Per-frame logic. Effects update first, then the dialog takes over if it is open.
        /// Otherwise, in viewing mode a wide set of keys and buttons exits. In input mode, the
        /// on-screen keyboard is driven by the pad/arrow cursor and physical keys also type
        /// directly. Both typing paths can act in one frame.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            foreach (MyParticleEffect effect in effects)
            {
                effect.Update(gameTime, Vector2.Zero);
            }

            if (areYouSureMode)
            {
                UpdateAreYouSure(gameTime);
                return;
            }
            // A left click is counted only on the frame the button goes from released to pressed.
            // That keeps one click from repeating while held.
            bool leftClick = false;
            leftClick = (Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released);
            if (!inputMode)
            {
                // In plain viewing mode any listed button, key or click leaves the table. It does
                // not check the pointer position.
                if (AnyGamePad.OnButtonDown(Buttons.A) ||
                    AnyGamePad.OnButtonDown(Buttons.B) ||
                    AnyGamePad.OnButtonDown(Buttons.Start) ||
                    AnyGamePad.OnButtonDown(Buttons.Back) ||
                    AnyGamePad.OnButtonDown(Buttons.X) ||
                    AnyGamePad.OnButtonDown(Buttons.Y) ||
                    AnyGamePad.OnRightTriggerDown() ||
                    StarGame.OnKeyDown(Keys.Escape) ||
                    StarGame.OnKeyDown(Keys.Enter) ||
                    StarGame.OnKeyDown(Keys.Space) ||
                    StarGame.OnKeyDown(Keys.LeftControl) ||
                    StarGame.OnKeyDown(Keys.X) ||
                    StarGame.OnKeyDown(Keys.Z) ||
                    StarGame.OnKeyDown(Keys.Y) ||
                    leftClick)
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    StarGame.GetInstance().gameState = goBackState;
                    if (goBackState == StarGame.GameState.CONTINUE)
                    {
                        StarGame.GetInstance().continueScreen.Activate();
                    }
                    goBackState = StarGame.GameState.MAIN_MENU;
                }
            }
            else
            {
                KeyboardState state = Keyboard.GetState();
                // pad left/right/up/down
                if (AnyGamePad.OnButtonDown(Buttons.DPadDown) ||
                    AnyGamePad.OnThumbstickDown(Buttons.DPadDown) ||
                    (state.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down)))
                {
                    yCursor.Increment();
                }
                else if (AnyGamePad.OnButtonDown(Buttons.DPadUp) ||
                    AnyGamePad.OnThumbstickDown(Buttons.DPadUp) ||
                    (state.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up)))
                {
                    yCursor.Decrement();
                }
                else if (AnyGamePad.OnButtonDown(Buttons.DPadLeft) ||
                    AnyGamePad.OnThumbstickDown(Buttons.DPadLeft) ||
                    (state.IsKeyDown(Keys.Left) && StarGame.oldKeyboardState.IsKeyUp(Keys.Left)))
                {
                    xCursor.Decrement();
                }
                else if (AnyGamePad.OnButtonDown(Buttons.DPadRight) ||
                    AnyGamePad.OnThumbstickDown(Buttons.DPadRight) ||
                    (state.IsKeyDown(Keys.Right) && StarGame.oldKeyboardState.IsKeyUp(Keys.Right)))
                {
                    xCursor.Increment();
                }

                // Pad left-stick click jumps to column 9, row 2 and forces a press. This lands on
                // the caps toggle handled further down.
                if (AnyGamePad.OnButtonDown(Buttons.LeftStick))
                {
                    yCursor.SetValue(2);
                    xCursor.SetValue(9);
                    leftClick = true;
                }
                // Pad Start jumps to column 10, row 3, the Enter cell, and also counts as a press.
                // Start is therefore a one-button submit.
                if (AnyGamePad.OnButtonDown(Buttons.Start))
                {
                    yCursor.SetValue(3);
                    xCursor.SetValue(10);
                    leftClick = true;
                }

                // pressed a
                if (AnyGamePad.OnButtonDown(Buttons.A) ||
                    AnyGamePad.OnButtonDown(Buttons.X) ||
                    AnyGamePad.OnButtonDown(Buttons.Y) ||
                    AnyGamePad.OnButtonDown(Buttons.Start) ||
                    AnyGamePad.OnRightTriggerDown() ||
                    StarGame.OnKeyDown(Keys.Enter) ||
                    StarGame.OnKeyDown(Keys.LeftControl) ||
                    leftClick
                )
                {
                    // Pad Y and X also press, but first move the cursor: Y to column 4, row 2,
                    // which types a space, and X to column 10, row 2, which is backspace.
                    if (AnyGamePad.OnButtonDown(Buttons.Y))
                    {
                        xCursor.SetValue(4);
                        yCursor.SetValue(2);
                    }
                    if (AnyGamePad.OnButtonDown(Buttons.X))
                    {
                        xCursor.SetValue(10);
                        yCursor.SetValue(2);
                    }
                    char c = 'A';
                    // Cells are numbered row by row from 'A', 11 per row. For example, column 3,
                    // row 1 gives 'A' + 11*1 + 3 = 'O'. Rows 0–1 and row 2 columns 0–3 cover 'A'
                    // to 'Z'; higher cells are remapped below.
                    c = (char)(c + (KEYBOARD_X_SIZE * yCursor.GetValue() + xCursor.GetValue()));

                    // Row 2, columns 4 to 8, would produce the characters after 'Z', so they are
                    // replaced with space, underscore, hyphen, comma and period. Draw labels the
                    // same cells with the same characters.
                    if (yCursor.GetValue() == 2)
                    {
                        if (xCursor.GetValue() == 4)
                        {
                            c = ' ';
                        }
                        if (xCursor.GetValue() == 5)
                        {
                            c = '_';
                        }
                        if (xCursor.GetValue() == 6)
                        {
                            c = '-';
                        }
                        if (xCursor.GetValue() == 7)
                        {
                            c = ',';
                        }
                        if (xCursor.GetValue() == 8)
                        {
                            c = '.';
                        }
                    }
                    if (yCursor.GetValue() == 3 && xCursor.GetValue() != 11)
                    {
                        // Row 3 is the digit row, where the column number itself is the digit,
                        // e.g. column 7 gives '7'. Column 10 of this row is Enter, handled next
                        // before c is used.
                        c = (char)('0' + xCursor.GetValue());
                    }

                    // Enter
                    if (yCursor.GetValue() == 3 && xCursor.GetValue() == 10)
                    {
                        // An empty name cannot be submitted; it plays the "no" sound and stays in
                        // input mode.
                        if (usernameBuffer.Length == 0)
                        {
                            AudioManager.PlaySound(AudioManager.no);
                        }
                        else
                        {
                            AudioManager.PlaySound(AudioManager.yes);
                            inputMode = false;
                            RecordTableEntry rte = new RecordTableEntry();
                            rte.name = usernameBuffer;
                            rte.score = score;
                            // The difficulty is stored lowercased. "easy" and "hard" get two
                            // trailing spaces, and Draw prints this string as is between the score
                            // and the title.
                            rte.difficulty = Balance.DIFF_STRING.ToLower();
                            if (rte.difficulty == "easy")
                            {
                                rte.difficulty += "  ";
                            }
                            if (rte.difficulty == "hard")
                            {
                                rte.difficulty += "  ";
                            }
                            // The record is added and written out immediately. inputMode is
                            // already false, so the next frame shows the plain table and waits for
                            // an exit key.
                            RecordTable.AddRecord(rte);
                            RecordTable.Save();
                        }
                    }
                    // Bksp
                    else if (yCursor.GetValue() == 2 && xCursor.GetValue() == 10)
                    {
                        if (usernameBuffer.Length > 0)
                        {
                            usernameBuffer = usernameBuffer.Remove(usernameBuffer.Length - 1);
                        }
                        else
                        {
                            AudioManager.PlaySound(AudioManager.no);
                        }
                    }
                    // Caps
                    else if (yCursor.GetValue() == 2 && xCursor.GetValue() == 9)
                    {
                        // Toggling caps changes both the case of characters typed afterwards and
                        // the case of the key labels Draw shows.
                        capsLock = !capsLock;
                    }
                    else
                    {
                        // Any other cell types c in the case chosen by capsLock only; Shift is not
                        // consulted on this path.
                        if (usernameBuffer.Length < MAX_NAME_LENGTH)
                        {
                            string letter;
                            if (capsLock)
                            {
                                letter = c.ToString().ToUpper();
                            }
                            else
                            {
                                letter = c.ToString().ToLower();
                            }
                            usernameBuffer += letter;
                            AudioManager.PlaySound(AudioManager.yes);
                        }
                        else
                        {
                            AudioManager.PlaySound(AudioManager.no);
                        }
                    }
                }
                // Keyboard B and X type their letters in the checks below, so only pad B and
                // Escape open the dialog here.
                if (AnyGamePad.OnButtonDown(Buttons.B) ||
                    StarGame.OnKeyDown(Keys.Escape)
                    )
                {
                    areYouSureMode = true;
                }
                // The physical Caps Lock key flips the same capsLock field as the on-screen
                // toggle. It does not read the operating system's caps state.
                if (StarGame.OnKeyDown(Keys.CapsLock))
                {
                    capsLock = !capsLock;
                }
                // Physical typing. Each key pressed this frame overwrites letter2, so if several
                // arrive together the one tested last wins, e.g. Space over a digit, or D-row
                // digits over keypad digits.
                char? letter2 = null;
                if (StarGame.OnKeyDown(Keys.A))
                {
                    letter2 = 'a';
                }
                if (StarGame.OnKeyDown(Keys.B))
                {
                    letter2 = 'b';
                }
                if (StarGame.OnKeyDown(Keys.C))
                {
                    letter2 = 'c';
                }
                if (StarGame.OnKeyDown(Keys.D))
                {
                    letter2 = 'd';
                }
                if (StarGame.OnKeyDown(Keys.E))
                {
                    letter2 = 'e';
                }
                if (StarGame.OnKeyDown(Keys.F))
                {
                    letter2 = 'f';
                }
                if (StarGame.OnKeyDown(Keys.G))
                {
                    letter2 = 'g';
                }
                if (StarGame.OnKeyDown(Keys.H))
                {
                    letter2 = 'h';
                }
                if (StarGame.OnKeyDown(Keys.I))
                {
                    letter2 = 'i';
                }
                if (StarGame.OnKeyDown(Keys.J))
                {
                    letter2 = 'j';
                }
                if (StarGame.OnKeyDown(Keys.K))
                {
                    letter2 = 'k';
                }
                if (StarGame.OnKeyDown(Keys.L))
                {
                    letter2 = 'l';
                }
                if (StarGame.OnKeyDown(Keys.N))
                {
                    letter2 = 'n';
                }
                if (StarGame.OnKeyDown(Keys.M))
                {
                    letter2 = 'm';
                }
                if (StarGame.OnKeyDown(Keys.O))
                {
                    letter2 = 'o';
                }
                if (StarGame.OnKeyDown(Keys.P))
                {
                    letter2 = 'p';
                }
                if (StarGame.OnKeyDown(Keys.Q))
                {
                    letter2 = 'q';
                }
                if (StarGame.OnKeyDown(Keys.R))
                {
                    letter2 = 'r';
                }
                if (StarGame.OnKeyDown(Keys.S))
                {
                    letter2 = 's';
                }
                if (StarGame.OnKeyDown(Keys.T))
                {
                    letter2 = 't';
                }
                if (StarGame.OnKeyDown(Keys.U))
                {
                    letter2 = 'u';
                }
                if (StarGame.OnKeyDown(Keys.V))
                {
                    letter2 = 'v';
                }
                if (StarGame.OnKeyDown(Keys.W))
                {
                    letter2 = 'w';
                }
                if (StarGame.OnKeyDown(Keys.X))
                {
                    letter2 = 'x';
                }
                if (StarGame.OnKeyDown(Keys.Y))
                {
                    letter2 = 'y';
                }
                if (StarGame.OnKeyDown(Keys.Z))
                {
                    letter2 = 'z';
                }
                if (StarGame.OnKeyDown(Keys.NumPad0))
                {
                    letter2 = '0';
                }
                if (StarGame.OnKeyDown(Keys.NumPad1))
                {
                    letter2 = '1';
                }
                if (StarGame.OnKeyDown(Keys.NumPad2))
                {
                    letter2 = '2';
                }
                if (StarGame.OnKeyDown(Keys.NumPad3))
                {
                    letter2 = '3';
                }
                if (StarGame.OnKeyDown(Keys.NumPad4))
                {
                    letter2 = '4';
                }
                if (StarGame.OnKeyDown(Keys.NumPad5))
                {
                    letter2 = '5';
                }
                if (StarGame.OnKeyDown(Keys.NumPad6))
                {
                    letter2 = '6';
                }
                if (StarGame.OnKeyDown(Keys.NumPad7))
                {
                    letter2 = '7';
                }
                if (StarGame.OnKeyDown(Keys.NumPad8))
                {
                    letter2 = '8';
                }
                if (StarGame.OnKeyDown(Keys.NumPad9))
                {
                    letter2 = '9';
                }
                if (StarGame.OnKeyDown(Keys.D0))
                {
                    letter2 = '0';
                }
                if (StarGame.OnKeyDown(Keys.D1))
                {
                    letter2 = '1';
                }
                if (StarGame.OnKeyDown(Keys.D2))
                {
                    letter2 = '2';
                }
                if (StarGame.OnKeyDown(Keys.D3))
                {
                    letter2 = '3';
                }
                if (StarGame.OnKeyDown(Keys.D4))
                {
                    letter2 = '4';
                }
                if (StarGame.OnKeyDown(Keys.D5))
                {
                    letter2 = '5';
                }
                if (StarGame.OnKeyDown(Keys.D6))
                {
                    letter2 = '6';
                }
                if (StarGame.OnKeyDown(Keys.D7))
                {
                    letter2 = '7';
                }
                if (StarGame.OnKeyDown(Keys.D8))
                {
                    letter2 = '8';
                }
                if (StarGame.OnKeyDown(Keys.D9))
                {
                    letter2 = '9';
                }
                if (StarGame.OnKeyDown(Keys.Space))
                {
                    letter2 = ' ';
                }
                // Physical keys run after the on-screen press in the same frame. A pad press and a
                // key press together therefore add two characters, each checked against
                // MAX_NAME_LENGTH on its own.
                if (letter2 != null)
                {
                    if (usernameBuffer.Length < MAX_NAME_LENGTH)
                    {
                        string letter = letter2.ToString();
                        // Left Shift inverts the caps state for this one character: with capsLock
                        // on, Shift gives lowercase; with it off, Shift gives uppercase. Right
                        // Shift is not checked.
                        if (capsLock)
                        {
                            KeyboardState state2 = Keyboard.GetState();
                            if (state2.IsKeyDown(Keys.LeftShift))
                            {
                                letter = letter.ToLower();
                            }
                            else
                            {
                                letter = letter.ToUpper();
                            }
                        }
                        else
                        {
                            KeyboardState state2 = Keyboard.GetState();
                            if (state2.IsKeyDown(Keys.LeftShift))
                            {
                                letter = letter.ToUpper();
                            }
                            else
                            {
                                letter = letter.ToLower();
                            }
                        }
                        usernameBuffer += letter;
                        AudioManager.PlaySound(AudioManager.yes);
                    }
                    else
                    {
                        AudioManager.PlaySound(AudioManager.no);
                    }
                }
                // Backspace and Delete both remove the last character. On an empty buffer they
                // play the "no" sound and change nothing.
                if (StarGame.OnKeyDown(Keys.Back) ||
                    StarGame.OnKeyDown(Keys.Delete))
                {
                    if (usernameBuffer.Length > 0)
                    {
                        usernameBuffer = usernameBuffer.Remove(usernameBuffer.Length - 1);
                    }
                    else
                    {
                        AudioManager.PlaySound(AudioManager.no);
                    }
                }
            }
        }
        /// <summary>
        /// Top-left of the first table row. Row n is drawn at y = 170 + 40*(n-1), and the top-three
        /// sprites are placed from this point too.
        /// </summary>
        private static readonly Vector2 startPos = new Vector2(160, 170);
        /// <summary>
        /// Draws the background, the title, the record table, then the keyboard overlay or the
        /// dialog, and the smoke effects last so they sit on top. Each text item is drawn twice,
        /// first shifted in the shadow colour, then in place.
        /// </summary>
        public void Draw(Camera camera)
        {
            camera.Draw(TextureManager.whitePixel, Misc.titleSafeArea, MainMenu.BG_COLOR);
            camera.GetSpriteBatch().Draw(TextureManager.intro_comic, doubled, new Rectangle(0, 360 * img, 640, 360), alphaBg);
            pos = new Vector2(0, 50);
            SpriteFont f;
            f = TextureManager.scoreFontBig;
            string s = "HIGH SCORES";
            Vector2 size = f.MeasureString(s);
            // Centres the text on x = 640, half of the 1280 width. A 300-pixel-wide title starts
            // at x = 490.
            pos.X = 640 - size.X / 2;
            camera.DrawString(f, s, pos + Misc.v6, MainMenu.SHADOW_COLOR);
            camera.DrawString(f, s, pos, MainMenu.TEXT_HIGHLIGHT);

            pos = startPos;
            int count = 1;
            
			f = TextureManager.scoreFont2;

            string str;
            foreach (RecordTableEntry rte in RecordTable.rt.records)
            {
                pos.X = startPos.X;
                // Ranks below 10 get a leading space so their dots line up with "10.", e.g. " 9.
                // name" and "10. name". Ranks 1–3 are drawn gold and the rest in the menu text
                // colour.
                str = ((count==10)?"":" ")+count + ". " + rte.name;
                camera.DrawString(f, str, pos + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
                camera.DrawString(f, str, pos, (count>=4?MainMenu.TEXT_COLOR:Color.Gold));
                // The score column starts at a fixed x of 590, so long names can run into it.
                // GetScoreAsString(7) is used for the score text.
                pos.X = 590;
                str = rte.GetScoreAsString(7) + " " + rte.difficulty + " (" + rte.GetTitle() + ")";
                camera.DrawString(f, str, pos + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
                camera.DrawString(f, str, pos, (count >= 4 ? MainMenu.TEXT_COLOR : Color.Gold));
                pos.Y += Y_STEP;
                count++;
            }
            // Draws the sprite at three fixed rows, one per top-three entry, whether or not the
            // table holds that many records.
            Vector2 ps = startPos + new Vector2(-24,4);
            camera.Draw(top3, ps);
            ps.Y += Y_STEP;
            camera.Draw(top3, ps);
            ps.Y += Y_STEP;
            camera.Draw(top3, ps);

            // The keyboard is hidden while the dialog is open, even though inputMode stays set
            // underneath it.
            if (inputMode)
            {
                if (!areYouSureMode)
                {
                    camera.Draw(TextureManager.whitePixel, Misc.titleSafeArea, outgray);
                    int KLAVA_BLOCK = 64;


                    // Source cells in the keyboard sprite sheet, each 64x64. Ordinary keys use the
                    // cell at column 6, row 7; the three special keys use cells from the top row.
                    Rectangle rec = new Rectangle(KLAVA_BLOCK * 6, KLAVA_BLOCK * 7, KLAVA_BLOCK, KLAVA_BLOCK);
                    Rectangle caps = new Rectangle(KLAVA_BLOCK * 7, 0, KLAVA_BLOCK, KLAVA_BLOCK);
                    Rectangle shift = new Rectangle(KLAVA_BLOCK * 3, 0, KLAVA_BLOCK, KLAVA_BLOCK);
                    Rectangle enter = new Rectangle(KLAVA_BLOCK * 2, 0, KLAVA_BLOCK, KLAVA_BLOCK);
                    Rectangle backs = new Rectangle(KLAVA_BLOCK * 5, 0, KLAVA_BLOCK, KLAVA_BLOCK);

                    Vector2 klavaPos = klavaStartPos;
                    char c = 'A';
                    for (int i = 0; i < KEYBOARD_Y_SIZE; i++)
                    {

                        for (int j = 0; j < KEYBOARD_X_SIZE; j++)
                        {
                            Rectangle rec2 = rec;
                            // Cells are 64 pixels with a 4-pixel gap, so each step is 68. Column
                            // 2, row 1 lands at (266+136, 356+68) = (402, 424).
                            klavaPos.X = klavaStartPos.X + (KLAVA_BLOCK+4) * j;
                            klavaPos.Y = klavaStartPos.Y + (KLAVA_BLOCK+4) * i;
                            Color clr = Color.White;
                            // The three special cells get their own sprite and tint: column 10 of
                            // row 3, and columns 10 and 9 of row 2. The last one swaps its sprite
                            // with capsLock. The highlighted cell is then turned gray over any
                            // tint.
                            if (j == 10 && i == 3)
                            {
                                clr = Color.LightGreen;
                                rec2 = caps;
                            }
                            if (j == 10 && i == 2)
                            {
                                clr = Color.LightSalmon;
                                rec2 = shift;
                            }
                            if (j == 9 && i == 2)
                            {
                                clr = Color.LightYellow;
                                rec2 = (capsLock ? enter : backs);
                            }
                            if (j == xCursor.GetValue() && i == yCursor.GetValue())
                            {
                                clr = Color.Gray;
                            }
                            camera.Draw(TextureManager.klava.images[0], klavaPos, rec2, clr);
                            char letter = c;
                            // c runs from 'A' across all 44 cells, so values past 'Z' ('[' onward)
                            // are renamed here into the labels Update types. For example, row 3,
                            // column 0 is 'A'+33 = 'b', shown as '0'. The special cells get a
                            // blank label.
                            if (c >= '[')
                            {
                                    switch(c)
                                    {
                                        case '[':
                                            {
                                                letter = ' ';
                                            }
                                            break;
                                        case '\\':
                                            {
                                                letter = '_';
                                            }
                                            break;
                                        case ']':
                                            {
                                                letter = '-';
                                            }
                                            break;
                                        case '^':
                                            {
                                                letter = ',';
                                            }
                                            break;
                                        case '_':
                                            {
                                                letter = '.';
                                            }
                                            break;
                                        case '`':
                                            {
                                                letter = ' ';
                                            }
                                            break;
                                        case 'a':
                                            {
                                                letter = ' ';
                                            }
                                            break;
                                        case 'b':
                                            {
                                                letter = '0';
                                            }
                                            break;
                                        case 'c':
                                            {
                                                letter = '1';
                                            }
                                            break;
                                        case 'd':
                                            {
                                                letter = '2';
                                            }
                                            break;
                                        case 'e':
                                            {
                                                letter = '3';
                                            }
                                            break;
                                        case 'f':
                                            {
                                                letter = '4';
                                            }
                                            break;
                                        case 'g':
                                            {
                                                letter = '5';
                                            }
                                            break;
                                        case 'h':
                                            {
                                                letter = '6';
                                            }
                                            break;
                                        case 'i':
                                            {
                                                letter = '7';
                                            }
                                            break;
                                        case 'j':
                                            {
                                                letter = '8';
                                            }
                                            break;
                                        case 'k':
                                            {
                                                letter = '9';
                                            }
                                            break;
                                        case 'l':
                                            {
                                                letter = ' ';
                                            }
                                            break;
                                    }
                            }
                            string dl = letter.ToString();
                            // Labels follow capsLock, so the keyboard shows the case the on-screen
                            // keys will type.
                            if (capsLock)
                            {
                                dl = dl.ToUpper();
                            }
                            else
                            {
                                dl = dl.ToLower();
                            }
                            camera.DrawString(TextureManager.scoreFont2, dl, klavaPos + DialogItem.shadowOffset + charOffset, MainMenu.SHADOW_COLOR);
                            Color newClr = MainMenu.TEXT_HIGHLIGHT;
                            if (j == xCursor.GetValue() && i == yCursor.GetValue())
                            {
                                newClr = Color.Gold;
                            }
                            camera.DrawString(TextureManager.scoreFont2, dl, klavaPos + charOffset, newClr);
                            c++;
                        }
                    }
                    
                    // With an empty buffer a prompt showing the score is drawn instead. Either
                    // text is re-centred on x = 640 every frame.
                    string btnStr = usernameBuffer;
                    if (btnStr.Length == 0)
                    {
                        btnStr = "<YOUR SCORE: " + (score) + ", ENTER NAME>";
                    }
                    Vector2 tp = usernamePos;
                    f = TextureManager.scoreFont2;
                    size = f.MeasureString(btnStr);
                    tp.X = 640 - size.X / 2;
                    camera.DrawString(f, btnStr, tp + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
                    camera.DrawString(f, btnStr, tp, MainMenu.TEXT_COLOR);
                }
            }
            if (areYouSureMode)
            {
                // A 90%-opaque dark overlay hides the table behind the dialog.
                camera.Draw(TextureManager.whitePixel, Misc.titleSafeArea, new Color(0.1f, 0.1f, 0.1f, 0.9f));
                Color clr = areYouSureMenu.color;
                areYouSureMenu.color = MainMenu.SHADOW_COLOR;
                // The menu has no separate shadow call, so it is drawn twice: first shifted 4
                // pixels in the shadow colour, then restored. Both color and start must be set
                // back before the second draw, or the offset would add up frame by frame.
                areYouSureMenu.start += new Vector2(4);
                areYouSureMenu.Draw(camera);
                areYouSureMenu.color = clr;
                areYouSureMenu.start -= new Vector2(4);
                areYouSureMenu.Draw(camera);
            }
            foreach (MyParticleEffect effect in effects)
            {
                effect.Draw(camera);
            }
        }
        /// <summary>
        /// Vertical spacing in pixels between table rows and between the top-three sprites.
        /// </summary>
        const int Y_STEP = 40;
        /// <summary>
        /// Grid size of the on-screen keyboard: 11 columns by 4 rows. Both Update's character
        /// arithmetic and Draw's layout loop rely on the 11-column row width.
        /// </summary>
        private static int KEYBOARD_X_SIZE = 11;
        private static int KEYBOARD_Y_SIZE = 4;
        Vector2 pos = new Vector2();
        private string usernameBuffer = "";
        /// <summary>
        /// Half-transparent black overlay drawn under the keyboard to dim the table.
        /// </summary>
        private Color outgray = new Color(0.0f, 0.0f, 0.0f, 0.5f);
        private Vector2 klavaStartPos = new Vector2(266, 356);
        private Vector2 usernamePos = new Vector2(200, 306);
        /// <summary>
        /// Offset of each label within its 64-pixel cell.
        /// </summary>
        private Vector2 charOffset = new Vector2(24, 5);
        private readonly Ring xCursor = new Ring(KEYBOARD_X_SIZE);
        private readonly Ring yCursor = new Ring(KEYBOARD_Y_SIZE);
        /// <summary>
        /// Starts, or turns off, name entry for a given score. It puts the cursor on the first cell
        /// (column 0, row 0, shown as 'A'), empties the buffer and records where to go afterwards.
        /// Update's input branch and Draw's prompt read these values.
        /// </summary>
        public void SetInputMode(bool inputMode, int score, StarGame.GameState goBackState)
        {
            this.inputMode = inputMode;
            this.score = score;
            this.xCursor.SetValue(0);
            this.yCursor.SetValue(0);
            this.goBackState = goBackState;
            this.usernameBuffer = "";
        }
    }
}
