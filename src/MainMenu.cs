/*
 * Runs the title screen: builds a vertical list of localized menu entries, moves the selection
 * from keyboard, gamepad, mouse movement and scroll wheel input, and switches the game state when
 * an entry is confirmed. Update reads the mouse relative to the screen centre and then re-centres
 * the pointer, so each frame sees only that frame's movement. MainMenuCursor follows the menu
 * through GoTo calls with the Y position of the selected row. Draw renders every piece twice,
 * first as an offset shadow and then in the normal colours.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

namespace StarAttack
{
    public class MainMenu
    {
        public Menu menu;
        public bool isPlayingMenuMusic = false;
        /// <summary>
        /// Shared font for the menu entries. It must be assigned before the constructor runs,
        /// because the constructor passes it to Menu.
        /// </summary>
        public static SpriteFont menuFont;
        MainMenuCursor cursor;
        /// <summary>
        /// Pixels the pointer must move away from the screen centre in one frame before the
        /// selection steps up or down.
        /// </summary>
        public static readonly float MINIMAL_MOUSE_MOVE = 3;
        public static readonly int MOUSE_MENU_MOVE_DELAY_MS = 20;
        /// <summary>
        /// Milliseconds left before mouse movement can step the selection again. It is static, so
        /// all instances share it, and it carries over between frames.
        /// </summary>
        public static long countdown = 0;


        private Vector2 txtPos = new Vector2(590, 80);
        private String title = "STEAM AND METAL";

        public static Color TEXT_COLOR = new Color(229, 141, 73);
        public static Color TEXT_HIGHLIGHT = new Color(254, 204, 108);
        public static Color SHADOW_COLOR = new Color(33, 17, 55);
        public static Color BG_COLOR = new Color(91, 63, 67);

        public MainMenu()
        {
            Viewport vp = StarGame.graphics.GraphicsDevice.Viewport;
            // Places the list a little left of centre and 140 pixels above the vertical centre. On
            // a 1280x720 viewport this gives (590, 220).
            Vector2 pos = new Vector2(vp.Width / 2 - 50, (int)(StarGame.graphics.GraphicsDevice.Viewport.Height / 2) - 200 + 60);
            List<String> items = new List<string>();
            items.Add(Bundle.GetText("Menu.Main.NewGame"));
            items.Add(Bundle.GetText("Menu.Main.Options"));
            items.Add(Bundle.GetText("Menu.Main.Help"));
            items.Add("High scores");
            // Confirming an entry compares the selected text with these same strings, so each
            // label here must match the text tested in Update.
            items.Add(Bundle.GetText("Menu.Main.Credits"));
            // Force add for demo version
            if (Settings.isDemoPc)
            {
                items.Add("Purchase");
            }
            items.Add(Bundle.GetText("Menu.Main.Exit"));
            menu = new Menu(null, items.ToArray(), menuFont, pos, false, StarGame.graphics);
            menu.addPfeil = false;
            menu.color = TEXT_COLOR;
            menu.moveSnd = AudioManager.cep;
            // The cursor graphic starts on the row Menu has selected and is told how many rows
            // exist.
            cursor = new MainMenuCursor(menu.GetCursorY(), items.Count);
            // Centres the pointer now so that the first Update measures no movement.
            ResetMousePosition();
        }

        public void Update(GameTime gameTime)
        {

            KeyboardState key = Keyboard.GetState();
            cursor.Update(gameTime);
            // Starts the looping menu track only once and remembers that it did, so the track does
            // not restart every frame.
            if (!isPlayingMenuMusic)
            {
                MediaPlayer.Stop();
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Play(StarGame.audioManager.menu_music);
                isPlayingMenuMusic = true;
            }
            // When the cursor is inactive, all input is ignored. The pointer is also not
            // re-centred in that case.
            if (!cursor.active)
            {
                return;
            }

            if (AnyGamePad.OnButtonDown(Buttons.DPadDown)
                || AnyGamePad.OnThumbstickDown(Buttons.DPadDown)
                || (key.IsKeyDown(Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down)))
            {
                menu.Down();
                cursor.GoTo(menu.GetCursorY());
            }
            else if (AnyGamePad.OnButtonDown(Buttons.DPadUp)
                  || AnyGamePad.OnThumbstickDown(Buttons.DPadUp)
                  || (key.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up)))
            {
                menu.Up();
                cursor.GoTo(menu.GetCursorY());
            }
            // ElapsedGameTime.Milliseconds is the millisecond part of the frame time. At 16 ms
            // frames, a countdown of 20 becomes 4 and then -12, so the next mouse step is allowed
            // on the second frame.
            countdown -= gameTime.ElapsedGameTime.Milliseconds;
            if (countdown <= 0)
            {
                MouseState mouse = Mouse.GetState();
                // Moving the pointer more than 3 pixels below the centre counts as a downward
                // move. A move sets the countdown, which blocks the upward check below in the same
                // frame.
                if (mouse.Y > Misc.screenHeight / 2 + MINIMAL_MOUSE_MOVE)
                {
                    if (!menu.cursor.IsMax())
                    {
                        menu.Down();
                        cursor.GoTo(menu.GetCursorY());
                        countdown = MOUSE_MENU_MOVE_DELAY_MS;
                    }
                }
            }
            if (countdown <= 0)
            {
                MouseState mouse = Mouse.GetState();
                if (mouse.Y < Misc.screenHeight / 2 - MINIMAL_MOUSE_MOVE)
                {
                    if (!menu.cursor.IsMin())
                    {
                        menu.Up();
                        cursor.GoTo(menu.GetCursorY());
                        countdown = MOUSE_MENU_MOVE_DELAY_MS;
                    }
                }
            }
            // Re-centring after the reads makes the next frame's mouse.Y a fresh offset from the
            // centre.
            ResetMousePosition();
            {
                MouseState ms = Mouse.GetState();
                // A negative wheel change since the last frame moves down a row, and a positive
                // one moves up. The IsMax and IsMin checks stop at the ends instead of going past
                // them.
                int scrolled = ms.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;

                if (scrolled < 0)
                {
                    if (!menu.cursor.IsMax())
                    {
                        menu.Down();
                        cursor.GoTo(menu.GetCursorY());
                    }
                }
                else if (scrolled > 0)
                {
                    if (!menu.cursor.IsMin())
                    {
                        menu.Up();
                        cursor.GoTo(menu.GetCursorY());
                    }
                }

                bool mouseButtonPressed = false;
                // A mouse click counts only on the frame the left button changes from released to
                // pressed.
                mouseButtonPressed = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;
                if (
                        mouseButtonPressed || AnyGamePad.OnButtonDown(Buttons.A, out StarGame.playerIndexWhoPressedStart)
                        || AnyGamePad.OnButtonDown(Buttons.Start, out StarGame.playerIndexWhoPressedStart)
                        || (key.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter))
                        || StarGame.OnKeyDown(Keys.Z) || StarGame.OnKeyDown(Keys.Y) || StarGame.OnKeyDown(Keys.Space))
                {
                    if (menu.getSelectedMenuOption().Equals(Bundle.GetText("Menu.Main.NewGame")))
                    {
                        StarGame.playerMode = StarGame.PlayerMode.SINGLE;
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                        // A fresh IntroComic and a reset difficulty screen mean every new game
                        // starts these screens from the beginning.
                        StarGame.GetInstance().introComic = new IntroComic();
                        StarGame.GetInstance().gameState = StarGame.GameState.DIFFICULTY;
                        StarGame.GetInstance().difficultyScreen.Reset();
                        return;
                    }
                    else if (menu.getSelectedMenuOption().Equals(Bundle.GetText("Menu.Main.TwoPlayers")))
                    {
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                        StarGame.GetInstance().introComic = new IntroComic();
                        StarGame.GetInstance().gameState = StarGame.GameState.DIFFICULTY;
                        StarGame.GetInstance().difficultyScreen.Reset();
                        return;
                    }
                    else if (menu.getSelectedMenuOption().Equals(Bundle.GetText("Menu.Main.Credits")))
                    {
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                        StarGame.GetInstance().gameState = StarGame.GameState.CREDITS;
                        return;
                    }
                    else if (menu.getSelectedMenuOption().Equals(Bundle.GetText("Menu.Main.Options")))
                    {
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                        StarGame.GetInstance().gameState = StarGame.GameState.OPTIONS;
                        // The options screen is told to return here and opens with its first row
                        // selected.
                        StarGame.optionsMenu.goBackState = StarGame.GameState.MAIN_MENU;
                        StarGame.optionsMenu.menu.cursor.SetValue(0);
                        return;
                    }
                    else if (menu.getSelectedMenuOption().Equals(Bundle.GetText("Menu.Main.Help")))
                    {
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                        StarGame.GetInstance().gameState = StarGame.GameState.HELP;
                        StarGame.help.goBackState = StarGame.GameState.MAIN_MENU;
                        return;
                    }
                    else if (menu.getSelectedMenuOption().Equals("High scores"))
                    {
                        AudioManager.PlaySound(AudioManager.menuSelectSnd);
                        StarGame.GetInstance().gameState = StarGame.GameState.HIGH_SCORE;
                        return;
                    }
                    else if (menu.getSelectedMenuOption().Equals(Bundle.GetText("Menu.Main.Exit")))
                    {
                        // In trial mode, Exit leads to the purchase screen, with this menu as its
                        // back target, instead of closing the game.
                        if (Guide.IsTrialMode)
                        {
                            AudioManager.PlaySound(AudioManager.menuSelectSnd);
                            StarGame.GetInstance().gameState = StarGame.GameState.BUY;
                            StarGame.purchase.goBackState = StarGame.GameState.MAIN_MENU;
                            StarGame.purchase.ResetExitDelay();
                        }
                        else
                        {
                            StarGame.GetInstance().ExitGame();
                        }
                        return;
                    }
                    else if (menu.getSelectedMenuOption().Equals(Bundle.GetText("Menu.Main.Purchase")))
                    {
                        PurchaseScreen.TryDoPurchase();
                    }
                }
            }
        }

        public void Draw(Camera camera)
        {
            // First pass: the menu is drawn shifted by (4, 4) in the shadow colour, with the
            // selected row in the normal text colour. Colours and position are then restored, so
            // the second pass draws on top in the real colours and the saved state is left
            // unchanged.
            Color menuOldColor = menu.color;
            Color menuSelectedOldColor = menu.selectedColor;
            menu.color = SHADOW_COLOR;
            menu.selectedColor = TEXT_COLOR;
            menu.start += new Vector2(4, 4);
            menu.Draw(camera);
            menu.color = menuOldColor;
            menu.selectedColor = menuSelectedOldColor;
            menu.start -= new Vector2(4, 4);
            menu.Draw(camera);
            cursor.Draw(camera);
            // The title uses the same 4-pixel shadow offset as the menu.
            camera.DrawString(StarGame.titleFont, title, txtPos + new Vector2(4), SHADOW_COLOR);
            camera.DrawString(StarGame.titleFont, title, txtPos, TEXT_COLOR);
            if (Settings.isDemoPc)
            {
                camera.DrawString(StarGame.titleFont, "(demo)", txtPos + new Vector2(4) + new Vector2(350, 60), SHADOW_COLOR);
                camera.DrawString(StarGame.titleFont, "(demo)", txtPos + new Vector2(350, 60), Color.WhiteSmoke);
            }
        }

        public static void ResetMousePosition()
        {
            // The pointer is only moved while the game window is active.
            if (StarGame.GetInstance().IsActive)
            {
                Mouse.SetPosition(Misc.screenWidth / 2, Misc.screenHeight / 2);
            }
        }
    }
}
