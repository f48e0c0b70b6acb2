/*
 * Runs a continue prompt with a countdown from 9 and a Yes/No menu. Activate switches the game to
 * the CONTINUE state and schedules a one-second tick. Update moves the cursor from keyboard,
 * gamepad, mouse movement or scroll wheel, then acts on a confirm input or on the countdown
 * running out. Yes restarts the game, while No unloads the scene and returns to the main menu.
 * Mouse stepping shares MainMenu's static countdown.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class ContinueScreen
    {
        public Menu menu;
        int seconds = 9;

        Timer timer = new Timer();

        public ContinueScreen()
        {
            // The menu is centered by the width of "  Yes" with its two leading spaces, so X is
            // 640 minus half that width and Y is fixed at 450.
            var pos = new Vector2(640 - (float)TextureManager.scoreFontBig.MeasureString("  Yes").X / 2, 450);
            menu = new Menu(null, new string[] { "Yes", "No" }, TextureManager.scoreFontBig, pos, true, StarGame.graphics);
            menu.offset = 64;
        }
        public void Update(GameTime gameTime)
        {
            timer.Update(gameTime);

            KeyboardState k = Keyboard.GetState();

            // && binds tighter than ||, so each key test is a press edge: the key is down now and
            // was up in the previous frame's state.
            if (AnyGamePad.OnButtonDown(Buttons.DPadDown) || AnyGamePad.OnThumbstickDown(Buttons.DPadDown) || k.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down))
                menu.Down();
            else if (AnyGamePad.OnButtonDown(Buttons.DPadUp) || AnyGamePad.OnThumbstickDown(Buttons.DPadUp) || k.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up))
                menu.Up();

            MainMenu.countdown -= gameTime.ElapsedGameTime.Milliseconds;

            // Mouse steps are rate-limited. The shared countdown drops by the elapsed ms each
            // frame and is set to 15 times MOUSE_MENU_MOVE_DELAY_MS after a step. The pointer must
            // sit more than MINIMAL_MOUSE_MOVE beyond the screen's vertical middle.
            if (MainMenu.countdown <= 0)
            {
                var mstate = Mouse.GetState();
                if (mstate.Y > Misc.screenHeight / 2 + MainMenu.MINIMAL_MOUSE_MOVE && !menu.cursor.IsMax())
                {
                    menu.Down();
                    MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 15;
                }
            }
            // The countdown is checked again because a Down step above resets it, which keeps an
            // Up step from following in the same frame.
            if (MainMenu.countdown <= 0)
            {
                var mstate = Mouse.GetState();
                if (mstate.Y < Misc.screenHeight / 2 - MainMenu.MINIMAL_MOUSE_MOVE && !menu.cursor.IsMin())
                {
                    menu.Up();
                    MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 15;
                }
            }

            MainMenu.ResetMousePosition();
            {
                var mstate = Mouse.GetState();
                int delta = mstate.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;
                if (delta < 0 && !menu.cursor.IsMax())
                    menu.Down();
                else if (delta > 0 && !menu.cursor.IsMin())
                    menu.Up();
            }

            bool pressedLeftMouse = false;

            pressedLeftMouse = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;

            // Once seconds falls below zero this fires with no input and takes whichever option
            // the cursor is on.
            if (StarGame.OnKeyDown(Keys.Y) || pressedLeftMouse || seconds < 0 || AnyGamePad.OnRightTriggerDown() || AnyGamePad.OnButtonDown(Buttons.A) || AnyGamePad.OnButtonDown(Buttons.Start) ||
                ( k.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter) || k.IsKeyDown(Keys.Space) && StarGame.oldKeyboardState.IsKeyUp(Keys.Space) || k.IsKeyDown(Keys.Z) && StarGame.oldKeyboardState.IsKeyUp(Keys.Z)))
            {
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                if (menu.getSelectedMenuOption().Equals("Yes"))
                {
                    StarGame.GetInstance().RestartGame();
                }
                else if (menu.getSelectedMenuOption().Equals("No"))
                {
                    SceneManager.UnloadCurrentScene();
                    StarGame.GetInstance().gameState = StarGame.GameState.MAIN_MENU;
                    StarGame.highScore.goBackState = StarGame.GameState.MAIN_MENU;
                }
            }
        }
        public void Draw(Camera camera)
        {
            camera.Draw(TextureManager.whitePixel, Misc.titleSafeArea, MainMenu.BG_COLOR);

            Color color = MainMenu.TEXT_COLOR;
            Vector2 shadowDelta = new Vector2(6);
            Vector2 pos = Vector2.Zero;
            SpriteFont font = TextureManager.scoreFontBig;
            string s = seconds.ToString();
            var size = font.MeasureString(s);
            pos.X = 640 - size.X / 2;
            pos.Y = 360 - size.Y / 2;
            camera.DrawString(font, s, pos + shadowDelta, MainMenu.SHADOW_COLOR);
            camera.DrawString(font, s, pos, color);

            s = "CONTINUE?";
            size = font.MeasureString(s);
            pos.X = 640 - size.X / 2;
            pos.Y = 360 - size.Y / 2 - size.Y * 2;
            camera.DrawString(font, s, pos + shadowDelta, MainMenu.SHADOW_COLOR);
            camera.DrawString(font, s, pos, color);


            // This is the shadow pass: the menu is drawn shifted 6 pixels in Level.shadowColor,
            // then start and color are put back before the real pass. Without the subtraction the
            // menu would drift 6 pixels every frame.
            menu.color = Level.shadowColor;
            menu.start += shadowDelta;
            menu.Draw(camera);
            menu.color = color;
            menu.start -= shadowDelta;
            menu.Draw(camera);
        }
        public void Activate()
        {
            MediaPlayer.Stop();
            SoundEffect tickSnd = AudioManager.coin;
            StarGame.GetInstance().gameState = StarGame.GameState.CONTINUE;
            seconds = 9;
            timer.Clear();
            menu.cursor.SetValue(0);
            // The tick plays the sound only while seconds stays above zero. With the immediate
            // sound below, 9 sounds play in total, and the tenth tick takes seconds to -1, which
            // confirms in Update.
            timer.ScheduleAction(() =>
            {
                seconds--;
                if (seconds > 0)
                    AudioManager.PlaySound(tickSnd);
            }, 1000, true);
            AudioManager.PlaySound(tickSnd);
            MainMenu.ResetMousePosition();
        }
    }
}
