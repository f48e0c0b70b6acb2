/*
 * Runs the options screen. It builds a Menu of six labels and, every frame, turns keyboard,
 * gamepad and mouse input into cursor moves and setting changes. Up and down move the cursor.
 * Left, right and confirm change the setting under the cursor, found by comparing the selected
 * label text. B, Back, Escape or confirming "Back" set the game state to goBackState and save. The
 * mouse delay is the static MainMenu.countdown, shared with the main menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public class OptionsMenu
    {
        public Menu menu;
        /// <summary>
        /// The state that leaving this screen switches to. It is public, so the opener can point it
        /// somewhere other than the main menu.
        /// </summary>
        public StarGame.GameState goBackState = StarGame.GameState.MAIN_MENU;

        public OptionsMenu()
        {
            Vector2 v = new Vector2(435, 250);

            // Music and Sound come from Bundle and the rest are literals. The literals must match
            // the strings Update compares with Equals, so renaming one here silently disconnects
            // its handler.
            List<String> l = new List<String>
            {
                Bundle.GetText("Menu.Audio.Music"),
                Bundle.GetText("Menu.Audio.Sound"),
                "Vibration",
                "Background",
                "Fullscreen",
                "Back"
            };

            this.menu = new Menu(null,
                l.ToArray(),
                MainMenu.menuFont,
                v, true, StarGame.graphics);
            menu.color = MainMenu.TEXT_COLOR;
        }

        public void Draw(Camera camera)
        {
            // Draws twice: first a shadow pass shifted 4 px right and down in SHADOW_COLOR, then
            // the real menu. The color and the start offset are put back, so the shift does not
            // build up from frame to frame.
            Color copy = menu.color;
            menu.color = MainMenu.SHADOW_COLOR;
            menu.start += new Vector2(4);
            menu.Draw(camera);
            menu.color = copy;
            menu.start -= new Vector2(4);
            menu.Draw(camera);
        }


        public void Update(GameTime gameTime)
        {
            KeyboardState keyboardState = Keyboard.GetState();
            // A key counts only on the frame it goes down (down now, up in oldKeyboardState), so
            // holding it moves one step. The else-if chain handles at most one direction per
            // frame.
            if (AnyGamePad.OnButtonDown(Buttons.DPadDown) || AnyGamePad.OnThumbstickDown(Buttons.DPadDown) || (keyboardState.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down))) {
                menu.Down();
            } else if (AnyGamePad.OnButtonDown(Buttons.DPadUp) || AnyGamePad.OnThumbstickDown(Buttons.DPadUp) || (keyboardState.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up))) {
               menu.Up();

            }else if (AnyGamePad.OnButtonDown(Buttons.DPadLeft) || AnyGamePad.OnThumbstickDown(Buttons.DPadLeft) || (keyboardState.IsKeyDown(Keys.Left) && StarGame.oldKeyboardState.IsKeyUp(Keys.Left))) {
                menu.Left();

                if (menu.getSelectedMenuOption().Equals("Vibration"))
                {
                    Settings.SetVibration(Settings.IsVibration());
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
                else if (menu.getSelectedMenuOption().Equals("Background"))
                {
                    // Left steps the background color mode backwards and right steps it forwards.
                    // Left has no Fullscreen case.
                    Background.PrevBgColorMode();
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
            } else if (AnyGamePad.OnButtonDown(Buttons.DPadRight) || AnyGamePad.OnThumbstickDown(Buttons.DPadRight) || (keyboardState.IsKeyDown(Keys.Right) && StarGame.oldKeyboardState.IsKeyUp(Keys.Right))) {
                menu.Right();

                if (menu.getSelectedMenuOption().Equals("Vibration"))
                {
                    Settings.SetVibration(!Settings.IsVibration());
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
                else if (menu.getSelectedMenuOption().Equals("Background"))
                {
                    Background.NextBgColorMode();
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
                else if (menu.getSelectedMenuOption().Equals("Fullscreen"))
                {
                    // Fullscreen toggles on right and on confirm.
                    StarGame.graphics.ToggleFullScreen();
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
            }

             MouseState mouseState;

            // mouse
            {
                // Reduced by this frame's elapsed ms. After a mouse-driven move it is set to five
                // times MOUSE_MENU_MOVE_DELAY_MS, so a delay of 100 allows at most one mouse step
                // per 500 ms.
                MainMenu.countdown -= gameTime.ElapsedGameTime.Milliseconds;
                if (MainMenu.countdown <= 0)
                {
                    mouseState = Mouse.GetState();
                    // A down move needs the pointer more than MINIMAL_MOUSE_MOVE below the
                    // vertical middle of the screen. The IsMax check skips the move when the
                    // cursor is already on the last entry.
                    if (mouseState.Y > Misc.screenHeight / 2 + MainMenu.MINIMAL_MOUSE_MOVE
                        && !menu.cursor.IsMax())
                    {
                        menu.Down();
                        MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 5;
                    }
                }
                // Checked again, so an up move is skipped in a frame where a down move has just
                // reset the countdown.
                if (MainMenu.countdown <= 0)
                {
                    mouseState = Mouse.GetState();
                    if (mouseState.Y < Misc.screenHeight / 2 - MainMenu.MINIMAL_MOUSE_MOVE
                        && !menu.cursor.IsMin())
                    {
                        menu.Up();
                        MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 5;
                    }
                }
                
                // Called after both position checks, so they read this frame's pointer before the
                // reset.
                MainMenu.ResetMousePosition();

                mouseState = Mouse.GetState();   
                // Wheel change since last frame. A negative value moves down and a positive one
                // moves up, for example +120 moves up one entry.
                int scroll = mouseState.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;
                if (scroll < 0 && !menu.cursor.IsMax())
                {
                    menu.Down();
                } else if(scroll > 0 && !menu.cursor.IsMin())
                {
                    menu.Up();
                }
                mouseState = Mouse.GetState();
                // A fresh left click calls menu.Right and a fresh right click calls menu.Left. The
                // setting changes for clicks happen in the confirm block below, where either
                // button counts as a press.
                if (mouseState.LeftButton == ButtonState.Pressed &&
                    StarGame.oldMouseState.LeftButton == ButtonState.Released)
                {
                    menu.Right();
                }
                mouseState = Mouse.GetState();
                if (mouseState.RightButton == ButtonState.Pressed &&
                    StarGame.oldMouseState.RightButton == ButtonState.Released)
                {
                    menu.Left();
                }

                // Leaving this way ignores the selection. Every exit path plays the select sound,
                // sets goBackState and saves through SaveGameHDD.
                if (AnyGamePad.OnButtonDown(Buttons.B) || AnyGamePad.OnButtonDown(Buttons.Back))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    StarGame.GetInstance().gameState = goBackState;
                    SaveGameHDD.Save();
                }

                // escape
                if (StarGame.OnKeyDown(Keys.Escape))
                {
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    StarGame.GetInstance().gameState = goBackState;
                    SaveGameHDD.Save();
                }

                // True only on the frame a mouse button goes from released to pressed.
                bool press = false;
                mouseState = Mouse.GetState();
                press = mouseState.LeftButton == ButtonState.Pressed 
                    && StarGame.oldMouseState.LeftButton == ButtonState.Released;
                press |= Mouse.GetState().RightButton == ButtonState.Pressed 
                    && StarGame.oldMouseState.RightButton == ButtonState.Released;
                if (press
                    || AnyGamePad.OnButtonDown(Buttons.Start) || AnyGamePad.OnButtonDown(Buttons.A)
                            || (keyboardState.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter))
                            || StarGame.OnKeyDown(Keys.Z) || StarGame.OnKeyDown(Keys.Y) 
                            || StarGame.OnKeyDown(Keys.Space)
                    )
                {
                    // Confirm behaves like right for Vibration, Background and Fullscreen. On
                    // Music or Sound nothing happens here.
                    if (menu.getSelectedMenuOption().Equals("Vibration"))
                    {
                        Settings.SetVibration(!Settings.IsVibration());
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    }
                    else if (menu.getSelectedMenuOption().Equals("Back"))
                    {
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                        StarGame.GetInstance().gameState = goBackState;
                        SaveGameHDD.Save();
                    }
                    else if (menu.getSelectedMenuOption().Equals("Background"))
                    {
                        Background.NextBgColorMode();
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                    }
                    else if (menu.getSelectedMenuOption().Equals("Fullscreen"))
                    {
                        StarGame.graphics.ToggleFullScreen();
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                        
                    }

                }
            }
        }

    }
}
