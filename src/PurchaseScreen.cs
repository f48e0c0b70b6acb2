/*
 * Shows a purchase prompt made of a background, animated screenshots, shadowed text lines and
 * button images. An exit option appears only after a delay. Update advances the delay timer and
 * reads input: Enter, a fresh left click or gamepad A opens the purchase page and quits, while
 * Escape quits only once canExit is set. The constructor schedules nothing and canExit starts
 * false, so ResetExitDelay must be called to start the delay.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    using Keys = Microsoft.Xna.Framework.Input.Keys;

    public class PurchaseScreen
    {
        #region vars

        private Animation screenshotsAnim;
        private static Vector2 screenshots_pos = new Vector2(192, 160);
        private Vector2 pos = new Vector2(Misc.titleSafeArea.Location.X, Misc.titleSafeArea.Location.Y);
        public static SpriteFont font;

        private Animation bgAnim;

        /// <summary>
        /// Static list of text lines with their screen positions, filled by lolka and shared by
        /// every instance.
        /// </summary>
        static List<KeyValuePair<Vector2, string>> txt = new List<KeyValuePair<Vector2, string>>();

        private static Vector2 steamAndMetalPos = new Vector2(432, 48);
        public StarGame.GameState goBackState = StarGame.GameState.MAIN_MENU;

        /// <summary>
        /// Delay handed to exitButtonTimer before Escape and the exit prompt become available.
        /// </summary>
        public static int EXIT_DELAY = 3000;

        private bool canExit = false;
        private static string strExtTxt = "  - Exit";
        private static Vector2 extTextPos = new Vector2(870, 260);
        private Vector2 posExitButton = new Vector2(800, 500);

        private static Vector2 bPos = new Vector2(850, 220);
        private static Vector2 xPos = new Vector2(850, 170);
        private static Vector2 aPos = new Vector2(850, 270);

        private static Color nlp = new Color(192, 192, 192, 256);

        private Animation a, b, x;

        private Timer exitButtonTimer = new Timer();
        #endregion

        public PurchaseScreen()
        {
            // txt is static, so it is cleared first; otherwise each new screen would append
            // another copy of every line.
            txt.Clear();
            bgAnim = TextureManager.purchaseBg.MakeAnim();
            screenshotsAnim = TextureManager.screens_promo.MakeAnim();

            lolka(870, 160, "  - Purchase");

            lolka(223, 600, "Thank you for playing");
            lolka(223, 638, "              Steam and Metal!");
            a = TextureManager.buttonA.MakeAnim();
            b = TextureManager.buttonB.MakeAnim();
            x = TextureManager.buttonX.MakeAnim();
        }

        public void ResetExitDelay()
        {
            // Clears exitButtonTimer and hides the exit option again. It then schedules one action
            // that re-enables the option after EXIT_DELAY; the timer only advances inside Update.
            exitButtonTimer.Clear();

            canExit = false;
            exitButtonTimer.ScheduleAction(
                delegate()
                {
                    canExit = true;
                },
                EXIT_DELAY);
        }

        static void lolka(int x, int y, string str)
        {
            txt.Add(new KeyValuePair<Vector2, string>(new Vector2(x, y), str));
        }

        public void Draw(Camera camera)
        {
            camera.Draw(bgAnim, pos);
            camera.Draw(screenshotsAnim, screenshots_pos);

            // Each string is drawn twice: first at shadowOffset in the shadow colour, then in
            // place, so the text sits on its shadow. The title below follows the same pattern.
            foreach (KeyValuePair<Vector2, string> p in txt)
            {
                camera.DrawString(font, p.Value, p.Key + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
                camera.DrawString(font, p.Value, p.Key, MainMenu.TEXT_COLOR);
            }
            camera.DrawString(MainMenu.menuFont, "Steam and Metal", steamAndMetalPos + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
            camera.DrawString(MainMenu.menuFont, "Steam and Metal", steamAndMetalPos, MainMenu.TEXT_COLOR);
            {
                // Both rectangles pick 64 by 64 cells in column 7 of the sprite sheet: r_a at
                // (448, 0) and r_b one row lower at (448, 64).
                int dd = 64;
                Rectangle r_a = new Rectangle(dd * 7, 0, dd, dd);
                Rectangle r_b = new Rectangle(dd * 7, dd, dd, dd);

                Vector2 cp_a = new Vector2(821, 155);
                camera.Draw(TextureManager.klava.images[0],
                    cp_a,
                    r_a, Color.White);
                // This local copy hides the static nlp field. It takes the menu shadow colour with
                // alpha 189 and tints the shadow image drawn 8 pixels down and to the right of the
                // main one.
                Color nlp = MainMenu.SHADOW_COLOR;
                nlp.A = 189;

                camera.DrawDirect(StarGame.gg_buy_shdw, StarGame.gg_pos + new Vector2(8), nlp);
                camera.DrawDirect(StarGame.gg_buy, StarGame.gg_pos, Color.White);

                // The exit text and its button image appear only after the scheduled delay has set
                // canExit.
                if (canExit)
                {
                    camera.DrawString(font, strExtTxt, extTextPos + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
                    camera.DrawString(font, strExtTxt, extTextPos, MainMenu.TEXT_COLOR);

                    dd = 64;
                    r_b = new Rectangle(dd * 7, dd, dd, dd);

                    Vector2 c_b = new Vector2(821, 255);
                    camera.Draw(TextureManager.klava.images[0],
                        c_b,
                        r_b, Color.White);
                }
            }
        }

        public static void TryDoPurchase()
        {
            try
            {
                // UseShellExecute lets the operating system open the address with its default
                // handler.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(@"http://www.purchase-page.example") { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                // A failure is reported with a sound and a log entry and is not rethrown, so
                // Update still exits the game afterwards.
                AudioManager.PlaySound(AudioManager.no);
                Misc.Log(ex);
            }
        }

        public void Update(GameTime gameTime)
        {
            exitButtonTimer.Update(gameTime);

            screenshotsAnim.Update(gameTime);

            if (StarGame.OnKeyDown(Microsoft.Xna.Framework.Input.Keys.Escape) && canExit)
            {
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                StarGame.GetInstance().ExitGame();
            }

            bool _btn = false;
            // True only when the left button is down now and StarGame.oldMouseState has it
            // released, so holding the button does not repeat the action.
            _btn = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;

            // Unlike the Escape branch, this path does not wait for canExit.
            if (StarGame.OnKeyDown(Keys.Enter) || _btn || AnyGamePad.OnButtonDown(Buttons.A))
            {
                TryDoPurchase();
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                StarGame.GetInstance().ExitGame();
            }
        }
    }

}
