/*
 * Runs the in-game pause screen: a five-entry list, and a No/Yes confirmation that replaces the
 * list while areYouSureMode is set. Update hands control to UpdateAreYouSure in that mode. Both
 * read the keyboard, game pads, mouse position and wheel, move a cursor, and act on the selected
 * label text. Restart and Exit only open the confirmation, storing in restartOnYesSure which of
 * the two a Yes will perform. Leaving the screen means changing StarGame's gameState, and both
 * update paths share MainMenu's static mouse countdown.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class PauseMenu
    {
        /// <summary>
        /// The labels are compared by exact text in Update, so renaming an entry here also requires
        /// changing the matching Equals check.
        /// </summary>
        public Menu menu;
        public Menu areYouSureMenu;
        public bool areYouSureMode = false;
        public bool restartOnYesSure = false;

        public PauseMenu()
        {
            // Both menus sit at the same place, and only one of them is drawn at a time.
            Vector2 pos = new Vector2(563, 250);
            string[] pauseMenu = { "Resume", "Options", "Help", "Restart", "Exit" };
            menu = new Menu(null, pauseMenu, MainMenu.menuFont, pos, true, StarGame.graphics);
            menu.color = MainMenu.TEXT_COLOR;

            // Are you sure?
            string[] areYouSureMenuArr = { "No", "Yes" };
            areYouSureMenu = new Menu(null, areYouSureMenuArr, MainMenu.menuFont, pos, true, StarGame.graphics);
            areYouSureMenu.color = MainMenu.TEXT_COLOR;
            areYouSureMenu.title = "Are you sure?";
        }

        public void Draw(Camera camera)
        {
            if (areYouSureMode)
            {
                // Each menu is drawn twice. The first draw uses the shadow color, shifted by (4,
                // 4), for example from (563, 250) to (567, 254). The second draw is at its real
                // place, after its own color has been restored.
                Color originalColor = areYouSureMenu.color;
                areYouSureMenu.color = MainMenu.SHADOW_COLOR;
                areYouSureMenu.start += new Vector2(4);
                areYouSureMenu.Draw(camera);
                areYouSureMenu.color = originalColor;
                areYouSureMenu.start -= new Vector2(4);
                areYouSureMenu.Draw(camera);
                // Returning here keeps the pause list from being drawn over the confirmation.
                return;
            }
            Color origColor = menu.color;
            menu.color = MainMenu.SHADOW_COLOR;
            menu.start += new Vector2(4);
            menu.Draw(camera);
            menu.color = origColor;
            menu.start -= new Vector2(4);
            menu.Draw(camera);
        }

        public void UpdateAreYouSure(GameTime gameTime)
        {
            KeyboardState ks = Keyboard.GetState();
            // A key counts only on the frame it goes down, found by comparing with last frame's
            // keyboard state, so holding a key moves the cursor once.
            if (AnyGamePad.OnButtonDown(Buttons.DPadDown) || AnyGamePad.OnThumbstickDown(Buttons.DPadDown) ||
                ks.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down))
            {
                areYouSureMenu.Down();
            }
            else if (AnyGamePad.OnButtonDown(Buttons.DPadUp) || AnyGamePad.OnThumbstickDown(Buttons.DPadUp) ||
                ks.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up))
            {
                areYouSureMenu.Up();
            }

            // Under influence of mouse
            MainMenu.countdown -= gameTime.ElapsedGameTime.Milliseconds;
            if (MainMenu.countdown <= 0)
            {
                MouseState mouse = Mouse.GetState();
                if (mouse.Y > Misc.screenHeight / 2 + MainMenu.MINIMAL_MOUSE_MOVE)
                {
                    // At the last entry, no step is taken and the countdown is not restarted.
                    if (!areYouSureMenu.cursor.IsMax())
                    {
                        areYouSureMenu.Down();
                        MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 15;
                    }
                }
            }
            // The countdown is checked again, so after a downward step the upward check cannot
            // also fire in the same frame.
            if (MainMenu.countdown <= 0)
            {
                MouseState mouse = Mouse.GetState();
                if (mouse.Y < Misc.screenHeight / 2 - MainMenu.MINIMAL_MOUSE_MOVE)
                {
                    if (!areYouSureMenu.cursor.IsMin())
                    {
                        areYouSureMenu.Up();
                        MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 15;
                    }
                }
            }
            // This is called after both position checks, which must read this frame's mouse
            // position first.
            MainMenu.ResetMousePosition();
            MouseState m = Mouse.GetState();
            // The wheel value is cumulative, so its change since last frame gives the direction. A
            // negative change moves down and a positive one moves up, by one entry per frame
            // however far the wheel turned.
            int diffMouseScroll = m.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;
            if (diffMouseScroll < 0)
            {
                if (!areYouSureMenu.cursor.IsMax())
                {
                    areYouSureMenu.Down();
                }
            }
            else if (diffMouseScroll > 0)
            {
                if (!areYouSureMenu.cursor.IsMin())
                {
                    areYouSureMenu.Up();
                }
            }
            // Disable AYS mode
            if (AnyGamePad.OnButtonDown(Buttons.B) || AnyGamePad.OnButtonDown(Buttons.Start))
            {
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                areYouSureMode = false; 
            }
            bool btn = false;
            // A click counts only on the frame the left button goes from released to pressed.
            btn = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;
            // Apply menu action
            if (StarGame.OnKeyDown(Keys.Y) || btn ||
                AnyGamePad.OnButtonDown(Buttons.A)
                || (ks.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter))
                || (ks.IsKeyDown(Keys.Z) && StarGame.oldKeyboardState.IsKeyUp(Keys.Z)))
            {
                if (areYouSureMenu.getSelectedMenuOption().Equals("No"))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    areYouSureMode = false;
                }
                else if (areYouSureMenu.getSelectedMenuOption().Equals("Yes"))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    if (restartOnYesSure)
                    {
                        StarGame.GetInstance().gameState = StarGame.GameState.GO;
                        StarGame.GetInstance().RestartGame();
                    }
                    else
                    {
                        // Exit to the main menu. The music is stopped and the menu music flag is
                        // cleared to match, the scene is unloaded, the scene ID is reset to level
                        // 1, and the high score screen is set to go back to the main menu.
                        StarGame.GetInstance().gameState = StarGame.GameState.MAIN_MENU;
                        MediaPlayer.Stop();
                        StarGame.mainMenu.isPlayingMenuMusic = false;
                        SceneManager.UnloadCurrentScene();
                        SceneManager.sceneID = SceneManager.SceneID.LEVEL_1;
                        StarGame.highScore.goBackState = StarGame.GameState.MAIN_MENU;
                    }

                    // Either Yes outcome leaves confirmation mode, so the next pause opens on the
                    // list.
                    areYouSureMode = false;
                }
            }
        }

        public void Update(GameTime gameTime)
        {
            KeyboardState ks = Keyboard.GetState();
            if (areYouSureMode)
            {
                UpdateAreYouSure(gameTime);
                return;
            }
            if (AnyGamePad.OnButtonDown(Buttons.DPadDown) || AnyGamePad.OnThumbstickDown(Buttons.DPadDown) ||
                ks.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down))
            {
                menu.Down();
            }
            else if (AnyGamePad.OnButtonDown(Buttons.DPadUp) || AnyGamePad.OnThumbstickDown(Buttons.DPadUp) ||
                ks.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up))
            {
                menu.Up();
            }
            // Under influence of mouse
            MainMenu.countdown -= gameTime.ElapsedGameTime.Milliseconds;
            if (MainMenu.countdown <= 0)
            {
                MouseState mouse = Mouse.GetState();
                if (mouse.Y > Misc.screenHeight / 2 + MainMenu.MINIMAL_MOUSE_MOVE)
                {
                    if (!menu.cursor.IsMax())
                    {
                        menu.Down();
                        MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 5;
                    }
                }
            }
            if (MainMenu.countdown <= 0)
            {
                MouseState mouse = Mouse.GetState();
                if (mouse.Y < Misc.screenHeight / 2 - MainMenu.MINIMAL_MOUSE_MOVE)
                {
                    if (!menu.cursor.IsMin())
                    {
                        menu.Up();
                        MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 5;
                    }
                }
            }
            MainMenu.ResetMousePosition();
            MouseState m = Mouse.GetState();
            int diffMouseScroll = m.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;
            if (diffMouseScroll < 0)
            {
                if (!menu.cursor.IsMax())
                {
                    menu.Down();
                }
            }
            else if (diffMouseScroll > 0)
            {
                if (!menu.cursor.IsMin())
                {
                    menu.Up();
                }
            }
            // Resume
            if (AnyGamePad.OnButtonDown(Buttons.B) || AnyGamePad.OnButtonDown(Buttons.Start))
            {
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                StarGame.GetInstance().gameState = StarGame.GameState.GO;
                MediaPlayer.Resume();
            }
            bool btn = false;
            if (StarGame.OnKeyDown(Keys.Escape))
            {
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                StarGame.GetInstance().gameState = StarGame.GameState.GO;
                MediaPlayer.Resume();
            }
            btn = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;
            // Apply menu action
            if (StarGame.OnKeyDown(Keys.Y) || btn ||
                AnyGamePad.OnButtonDown(Buttons.A)
                || (ks.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter))
                || (ks.IsKeyDown(Keys.Z) && StarGame.oldKeyboardState.IsKeyUp(Keys.Z)))
            {
                if (menu.getSelectedMenuOption().Equals("Resume"))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    StarGame.GetInstance().gameState = StarGame.GameState.GO;
                    MediaPlayer.Resume();
                }
                else if (menu.getSelectedMenuOption().Equals("Help"))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    StarGame.GetInstance().gameState = StarGame.GameState.HELP;
                    // Help and Options get PAUSE as their return state, so backing out of them
                    // lands here again.
                    StarGame.help.goBackState = StarGame.GameState.PAUSE;
                }
                else if (menu.getSelectedMenuOption().Equals("Options"))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    StarGame.GetInstance().gameState = StarGame.GameState.OPTIONS;
                    StarGame.optionsMenu.goBackState = StarGame.GameState.PAUSE;
                    // Options always opens with its cursor on the first entry.
                    StarGame.optionsMenu.menu.cursor.SetValue(0);
                }
                else if (menu.getSelectedMenuOption().Equals("Restart"))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    // The confirmation always opens on No, at index 0, so confirming right away
                    // answers No.
                    areYouSureMenu.cursor.SetValue(0);
                    areYouSureMode = true;
                    restartOnYesSure = true;
                }
                else if (menu.getSelectedMenuOption().Equals("Exit"))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    areYouSureMenu.cursor.SetValue(0);
                    areYouSureMode = true;
                    restartOnYesSure = false;
                }
            }
        }
    }
}
