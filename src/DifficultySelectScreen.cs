/*
 * Menu where the player picks easy, normal or hard, drawn as three stacked images over a randomly
 * chosen strip of the intro comic. A three-slot Ring holds the choice (0 easy, 1 normal, 2 hard).
 * Update moves it from the D-pad, thumbstick, arrow keys, mouse wheel and vertical mouse position,
 * and Draw highlights the held slot in white with a short horizontal shake from the Pulser.
 * Confirming sets the Balance difficulty and switches the game state, and cancelling returns to
 * the main menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public class DifficultySelectScreen
    {
        static int gray = 30;
        Animation easyAnim;
        Animation normalAnim;
        Animation hardAnim;
        /// <summary>
        /// Destination for the comic strip, so each 640x360 source row is stretched to 1280x720.
        /// </summary>
        public static Rectangle doubled = new Rectangle(0, 0, 1280, 720);
        static Color alphaBg = new Color(0.6f, 0.6f, 0.6f, 0.6f);

        /// <summary>
        /// Row of the intro_comic sheet shown behind the menu; Draw reads the strip starting at y =
        /// 360 * img.
        /// </summary>
        int img = 1;

        public DifficultySelectScreen()
        {
            easyAnim = TextureManager.difficultyEasyAnim.MakeAnim();
            normalAnim = TextureManager.difficultyNormalAnim.MakeAnim();
            hardAnim = TextureManager.difficultyHardAnim.MakeAnim();

            // ring already exists here because instance field initializers, including those
            // declared below Draw, run before the constructor body.
            ring.SetValue(1);
        }

        public void Reset()
        {
            ring.SetValue(1);
            // Picks a row from 0 to 9, then maps 7 and 8 to 1. Row 1 therefore comes up 3 times in
            // 10, and rows 7 and 8 never show.
            img = Misc.rand.Next(10);
            if (img == 7 || img == 8) img = 1;
        }

        public void Draw(Camera camera)
        {
            int Y_OFFSET = 32;
            // Centers the column of three images. The total height is three image heights plus two
            // 32-pixel gaps, so 100-pixel images give 364 and the top starts 182 above screen
            // center. Each row step uses easyAnim's height.
            Vector2 startPos = new Vector2(Misc.screenWidth / 2 - easyAnim.Image.Width / 2, Misc.screenHeight / 2 - (easyAnim.Image.Height * 3 + Y_OFFSET * 2) / 2);
            camera.Draw(TextureManager.whitePixel, Misc.titleSafeArea, MainMenu.BG_COLOR);
            camera.GetSpriteBatch().Draw(TextureManager.intro_comic, doubled, new Rectangle(0, 360 * img, 640, 360), alphaBg);
            // Only the slot equal to the ring's value is drawn white and shifted by the pulser's
            // current value. The others use outgrayColor, a dark translucent gray.
            camera.Draw(easyAnim, startPos + ((ring.GetValue() != 0) ? Vector2.Zero : new Vector2(selectionShakePulser, 0)), ring.GetValue() == 0 ? Color.White : outgrayColor);
            startPos.Y += Y_OFFSET + easyAnim.Image.Height;
            camera.Draw(normalAnim, startPos + ((ring.GetValue() != 1) ? Vector2.Zero : new Vector2(selectionShakePulser, 0)), ring.GetValue() == 1 ? Color.White : outgrayColor);
            startPos.Y += Y_OFFSET + easyAnim.Image.Height;
            camera.Draw(hardAnim, startPos + ((ring.GetValue() != 2) ? Vector2.Zero : new Vector2(selectionShakePulser, 0)), ring.GetValue() == 2 ? Color.White : outgrayColor);

            
        }

        Color outgrayColor = new Color(gray, gray, gray, 155);
        Ring ring = new Ring(3);
        Pulser selectionShakePulser = new Pulser(0, -4, 4, 12.0f);

        public void Update(GameTime gameTime)
        {
            // The shake oscillates between -4 and 4 and keeps advancing only while its count is
            // below 2. Each ResetCount on a move restarts a brief shake that then stops.
            if (selectionShakePulser.GetCount() < 2)
                selectionShakePulser.Update(gameTime);

            KeyboardState keyboard = Keyboard.GetState();

            // Move the current selection
            if (AnyGamePad.OnButtonDown(Buttons.DPadDown) || AnyGamePad.OnThumbstickDown(Buttons.DPadDown) || (keyboard.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down)))
            {
                ring.Increment();
                selectionShakePulser.ResetCount();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
            }
            else if (AnyGamePad.OnButtonDown(Buttons.DPadUp) || AnyGamePad.OnThumbstickDown(Buttons.DPadUp) || (keyboard.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up)))
            {
                ring.Decrement();
                selectionShakePulser.ResetCount();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
            }

            // on mouse scroll
            int wheelDelta;
            MouseState state = Mouse.GetState();
            // Wheel change since the last frame. Scrolling down (negative) moves the selection
            // down and scrolling up moves it up, but unlike the other moves this does not restart
            // the shake.
            wheelDelta = state.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;
            if (wheelDelta < 0)
            {
                ring.Increment();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
            }
            else if (wheelDelta > 0)
            {
                ring.Decrement();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
            }


            // Vertical mouse position works like a held direction. Once the countdown runs out, a
            // cursor more than MINIMAL_MOUSE_MOVE below or above screen center steps the
            // selection. The countdown is then rearmed to ten times the menu delay, so the next
            // step has to wait.
            MainMenu.countdown -= gameTime.ElapsedGameTime.Milliseconds;
            if (MainMenu.countdown <= 0 && Mouse.GetState().Y > Misc.screenHeight / 2 + MainMenu.MINIMAL_MOUSE_MOVE)
            {
                ring.Increment();
                selectionShakePulser.ResetCount();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
                MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 10;
            }
            else if (MainMenu.countdown <= 0 && Mouse.GetState().Y < Misc.screenHeight / 2 - MainMenu.MINIMAL_MOUSE_MOVE)
            {
                ring.Decrement();
                selectionShakePulser.ResetCount();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
                MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 10;
            }
            MainMenu.ResetMousePosition();

            {


                bool mouseCheck = false;
                MouseState stateMouse = Mouse.GetState();
                // A right click counts only on the frame the button goes from released to pressed.
                mouseCheck = stateMouse.RightButton == ButtonState.Pressed
                    && StarGame.oldMouseState.RightButton == ButtonState.Released;

                // Go back to first screen
                if (StarGame.OnKeyDown(Keys.X) || StarGame.OnKeyDown(Keys.Escape) || mouseCheck ||
                    AnyGamePad.OnButtonDown(Buttons.B, out StarGame.playerIndexWhoPressedStart) ||
                    AnyGamePad.OnButtonDown(Buttons.Back, out StarGame.playerIndexWhoPressedStart) ||
                    (keyboard.IsKeyDown(Keys.B) && StarGame.oldKeyboardState.IsKeyUp(Keys.B)) )
                {
                    
                    // Only the state changes here; the selection and difficulty stay as they are.
                    // If confirm also fires in this frame, its later assignment below is the one
                    // that stands.
                    StarGame.GetInstance().gameState = StarGame.GameState.MAIN_MENU;
                }


                mouseCheck = false;
                mouseCheck = Mouse.GetState().LeftButton == ButtonState.Pressed
                    && StarGame.oldMouseState.LeftButton == ButtonState.Released;

                // Open next menu screen
                if (StarGame.OnKeyDown(Keys.Y) || StarGame.OnKeyDown(Keys.Z) || mouseCheck ||
                    AnyGamePad.OnButtonDown(Buttons.A, out StarGame.playerIndexWhoPressedStart) ||
                    AnyGamePad.OnButtonDown(Buttons.Start, out StarGame.playerIndexWhoPressedStart) ||
                    (keyboard.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter)))
                {


                    // With the debug setting, the game goes to level select with that screen's
                    // ring on its first entry. Otherwise the intro comic starts and the music
                    // switches to the dialog track.
                    if (Settings.dbgSelectLevel)
                    {
                        StarGame.GetInstance().gameState = StarGame.GameState.LEVEL_SELECT;
                        StarGame.GetInstance().levelSelectScreen.ring.SetValue(0);
                    }
                    else
                    {
                        StarGame.GetInstance().gameState = StarGame.GameState.INTRO_COMIC;
                        MediaPlayer.Stop();
                        MediaPlayer.Play(AudioManager.dialog);
                    }
                    

                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    // Difficulty is applied from the ring after the state switch. For ring values
                    // 0 to 2, exactly one of these calls runs.
                    if (ring.GetValue() == 0) Balance.SetEasy();
                    if (ring.GetValue() == 1) Balance.SetNormal();
                    if (ring.GetValue() == 2) Balance.SetHard();


                }
            }
        }
    }
}
