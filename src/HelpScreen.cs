/*
 * Help page that lays out, at fixed pixel positions, the bonus icons with their labels, the
 * movement keys, three gun-power examples and the steps for launching air torpedoes. The
 * constructor fills two shared label lists and precomputes the icon positions. Draw paints the
 * background, icons, power bars and DrawMisslesHint, then prints the labels with a drop shadow.
 * DrawMisslesHint is public, prints its own list txt2, and draws the extra key images only when
 * its flag is false. Update animates the icons and switches to goBackState on almost any button,
 * key or left click.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public class HelpScreen
    {
        /// <summary>
        /// State that Update switches to when the page is dismissed. It is public, so a caller can
        /// point the exit somewhere other than the main menu.
        /// </summary>
        public StarGame.GameState goBackState = StarGame.GameState.MAIN_MENU;
        Vector2 pos = new Vector2(Misc.titleSafeArea.Location.X, Misc.titleSafeArea.Location.Y);
        /// <summary>
        /// These label lists are static, so all instances share them. Each entry pairs a screen
        /// position with its text, and the constructor clears txt before refilling it.
        /// </summary>
        static List<KeyValuePair<Vector2, string>> txt = new List<KeyValuePair<Vector2, string>>();
        static List<KeyValuePair<Vector2, string>> txt2 = new List<KeyValuePair<Vector2, string>>();
        Animation pwr;
        Animation torpedo;
        Animation points;
        Animation helz;
        Animation lif3;
        Animation pwrr;
        Vector2 pwr_p;
        Vector2 torpedo_p;
        Vector2 points_p;
        Vector2 helz_p;
        Vector2 lif3_p;
        Vector2 pwrr_p;

        /// <summary>
        /// Appends a label at (x, y) to txt, the list Draw prints. lolka2 does the same for txt2,
        /// which DrawMisslesHint prints.
        /// </summary>
        static void lolka(int x, int y, string str)
        {
            txt.Add(new KeyValuePair<Vector2, string>(new Vector2(x, y), str));
        }
        static void lolka2(int x, int y, string str)
        {
            txt2.Add(new KeyValuePair<Vector2, string>(new Vector2(x, y), str));
        }

        Animation proj;
        Animation missle;
        Vector2 shoot1_pos, shoot2_pos, shoot3_pos;
        Animation shipAnim;
        ClockBar powerClock;
        Vector2 leftBottomPowerLevelPos1;
        Vector2 leftBottomPowerLevelPos2;
        Vector2 leftBottomPowerLevelPos3;
        Animation bgAnim;

        public HelpScreen()
        {
            bgAnim = TextureManager.helpBg.MakeAnim();

            txt.Clear();
            lolka(144, 390, "BONUS:");
            int Y_OFFSET = 36;
            // Bonus rows start one step below 395. With i starting at 1, the labels land at y 431,
            // 467, 503, 539, 575 and 611.
            int y = 390+5;
            int i = 1;
            int x = 192;
            lolka(x, y + Y_OFFSET * i++, "- Air Torpedo");
            lolka(x, y + Y_OFFSET * i++, "- Extra Points");
            lolka(x, y + Y_OFFSET * i++,"- Health");
            lolka(x, y + Y_OFFSET * i++, "- Life");
            lolka(x, y + Y_OFFSET * i++, "- Gun Power (Big)");
            lolka(x, y + Y_OFFSET * i++, "- Gun Power (Little)");
            lolka(420, 390, "MOVE:");
            lolka(1280-308, 390, "Have a fun:3");
            lolka(760, 390, "SHOOT:");
            lolka(650, 460, "Collect      to increase the gunpower.");

            pwr = StarGame.textureManager.GetBonusAnimation(Bonus.BonusType.LITTLE_POWER);
            pwrr = StarGame.textureManager.GetBonusAnimation(Bonus.BonusType.POWER);
            torpedo = StarGame.textureManager.GetBonusAnimation(Bonus.BonusType.MISSLE);
            points = StarGame.textureManager.GetBonusAnimation(Bonus.BonusType.SCORE);
            helz = StarGame.textureManager.GetBonusAnimation(Bonus.BonusType.HP);
            lif3 = StarGame.textureManager.GetBonusAnimation(Bonus.BonusType.LIFE);

            // Icon rows repeat the same y sequence, in the same order as the labels, 48 pixels
            // left at x 144, so each icon sits beside its text. Reordering one list without the
            // other mismatches them.
            y = 390 + 5;
            i = 1;
            x = 192;
            torpedo_p = new Vector2(x - 48, y + Y_OFFSET * i++);
            points_p = new Vector2(x - 48, y + Y_OFFSET * i++);
            helz_p = new Vector2(x - 48, y + Y_OFFSET * i++);
            lif3_p = new Vector2(x - 48, y + Y_OFFSET * i++);
            pwrr_p = new Vector2(x - 48, y + Y_OFFSET * i++);
            pwr_p = new Vector2(x - 48, y + Y_OFFSET * i++);

            shipAnim = TextureManager.shipStayAnim.MakeAnim();
            // Three ship examples sit 160 pixels apart at x 650, 810 and 970. Each power-bar
            // anchor is 115 to the right of and 30 above its ship.
            int spaceBetweenShoots = 160;
            shoot1_pos = new Vector2(650, 600);
            shoot2_pos = new Vector2(650 + spaceBetweenShoots, 600);
            shoot3_pos = new Vector2(650 + spaceBetweenShoots * 2, 600);
            leftBottomPowerLevelPos1 = new Vector2(765, 570);
            leftBottomPowerLevelPos2 = new Vector2(765 + spaceBetweenShoots, 570);
            leftBottomPowerLevelPos3 = new Vector2(765 + spaceBetweenShoots * 2, 570);
            proj = TextureManager.simpleProjectileAnim.MakeAnim();
            missle = TextureManager.missleProjectileAnim.MakeAnim();

            lolka(144, 70, "TO LAUNCH AIR TARPEDOES:");

            string step_1, step_2, step_3;
            step_1 = "1) Press and hold RT";
            step_2 = "2) Keep RT pressed until MAX";
            step_3 = "3) Release RT to launch";
            //actual
            step_1 = "1) Press and hold Ctrl";
            step_2 = "2) Keep Ctrl pressed until MAX";
            step_3 = "3) Release Ctrl to launch";
                
            // The three steps stair-step right and down: (144, 206), (421, 270), (762, 334).
            lolka(144, 206, step_1);
            lolka(144 + 277, 270, step_2);
            lolka(144 + 618, 334, step_3);
            lolka(621, 174, "->");
            // A single ClockBar that DrawMisslesHint repositions and draws twice. Its last
            // argument is the reload time that DrawMisslesHint sets for the full clock.
            powerClock = new ClockBar(Vector2.Zero, TextureManager.hpClockBg, TextureManager.hpClockArr, 0, Balance.SHIP_MISSLES_RELOAD_TIME);

            // txt2 repeats the torpedo labels so DrawMisslesHint can print them on its own.
            lolka2(144, 70, "TO LAUNCH AIR TARPEDOES:");
            lolka2(144, 206, step_1);
            lolka2(144 + 277, 270, step_2);
            lolka2(144 + 618, 334, step_3);
            lolka2(621, 174, "->");
        }
        
        public void Draw(Camera camera)
        {
            camera.Draw(bgAnim, pos);

            camera.Draw(torpedo, torpedo_p);
            camera.Draw(points, points_p);
            camera.Draw(helz, helz_p);
            camera.Draw(lif3, lif3_p);
            camera.Draw(pwrr, pwrr_p);
            camera.Draw(pwr, pwr_p);
            // The little-power icon is drawn a second time at x 760, which lands in the run of
            // spaces inside the label at (650, 460).
            camera.Draw(pwr, pwr_hint);

            camera.Draw(shipAnim, shoot1_pos);
            camera.Draw(shipAnim, shoot2_pos);
            camera.Draw(shipAnim, shoot3_pos);
            
            //1
            int lol = 12;
            if (lol > 96) lol = 96;
            int offset = 96 - lol;
            camera.Draw(StarGame.textureManager.pwrBar, leftBottomPowerLevelPos1 + new Vector2(0, offset),
                            new Rectangle(0, 0, 16, lol), Color.White, 0, Vector2.Zero, Vector2.One, SpriteEffects.FlipVertically, 1f);
            // bloodBarBg is drawn at the anchor after the fill, so it lies over it.
            camera.DrawDirect(StarGame.textureManager.bloodBarBg, leftBottomPowerLevelPos1, Color.White);

            Misc.DrawStampObjectsVertical(camera, powerLevelAnim, leftBottomPowerLevelPos1 + new Vector2(0, 96), Color.White, 1);
            Misc.DrawStampObjectsVertical(camera, proj, leftBottomPowerLevelPos1 + new Vector2(-71, 28), Color.White, 6);
            //2
            lol = 64;
            if (lol > 96) lol = 96;
            offset = 96 - lol;
            camera.Draw(StarGame.textureManager.pwrBar, leftBottomPowerLevelPos2 + new Vector2(0, offset),
                            new Rectangle(0, 0, 16, lol), Color.White, 0, Vector2.Zero, Vector2.One, SpriteEffects.FlipVertically, 1f);
            camera.DrawDirect(StarGame.textureManager.bloodBarBg, leftBottomPowerLevelPos2, Color.White);

            Misc.DrawStampObjectsVertical(camera, powerLevelAnim, leftBottomPowerLevelPos2 + new Vector2(0, 96), Color.White, 2);
            Misc.DrawStampObjectsVertical(camera, proj, leftBottomPowerLevelPos2 + new Vector2(-89, 51), Color.White, 8);
            Misc.DrawStampObjectsVertical(camera, proj, leftBottomPowerLevelPos2 + new Vector2(-53, 51), Color.White, 8);
            //3
            lol = 96;
            if (lol > 96) lol = 96;
            offset = 96 - lol;
            camera.Draw(StarGame.textureManager.pwrBar, leftBottomPowerLevelPos3 + new Vector2(0, offset),
                            new Rectangle(0, 0, 16, lol), Color.White, 0, Vector2.Zero, Vector2.One, SpriteEffects.FlipVertically, 1f);
            camera.DrawDirect(StarGame.textureManager.bloodBarBg, leftBottomPowerLevelPos3, Color.White);

            Misc.DrawStampObjectsVertical(camera, powerLevelAnim, leftBottomPowerLevelPos3 + new Vector2(0, 96), Color.White, 3);
            Misc.DrawStampObjectsVertical(camera, proj, leftBottomPowerLevelPos3 + new Vector2(-89, 51), Color.White, 8);
            Misc.DrawStampObjectsVertical(camera, proj, leftBottomPowerLevelPos3 + new Vector2(-53, 51), Color.White, 8);
            Misc.DrawStampObjectsVertical(camera, proj, leftBottomPowerLevelPos3 + new Vector2(-71, 28), Color.White, 6);

            // Called with false so the key images are drawn as well.
            DrawMisslesHint(camera, false);

            // Each label is drawn twice: shadow first at DialogItem.shadowOffset, then the text on
            // top. Reversing the order would bury the text under its shadow.
            foreach (var s in txt)
            {
                camera.DrawString(StarGame.monoPixelFont, s.Value, s.Key + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
                camera.DrawString(StarGame.monoPixelFont, s.Value, s.Key, MainMenu.TEXT_COLOR);
            }
        }

        static Vector2 shipLaunchTorpedoPos = new Vector2(930, 258);
        /// <summary>
        /// Static, so it is built once from TextureManager.powerLevelHudAnim and shared by all
        /// instances.
        /// </summary>
        static Animation powerLevelAnim = new Animation(TextureManager.powerLevelHudAnim);
        static Vector2 pwr_clcl_pos_1 = new Vector2(485, 142);
        static readonly Vector2 pwr_hint = new Vector2(760, 462);
        static Vector2 buttonRtPos = new Vector2(248, 113);

        public void DrawMisslesHint(Camera camera, bool drawRtButton)
        {
            // Both clocks come from the same ClockBar, so value and position are set before each
            // Draw. The first is empty at (485, 142), the second full 192 pixels to the right.
            // Each Draw must follow its own settings, because the next set overwrites them.
            powerClock.smoother.Value = 0;
            powerClock.pos = pwr_clcl_pos_1;
            powerClock.Draw(camera);
            powerClock.smoother.Value = Balance.SHIP_MISSLES_RELOAD_TIME;
            powerClock.pos = pwr_clcl_pos_1 + new Vector2(192, 0);
            powerClock.Draw(camera);

            camera.Draw(shipAnim, shipLaunchTorpedoPos);
            // Two missile columns, 76 and 20 pixels right of the torpedo ship, each passing 6.
            Misc.DrawStampObjectsVertical(camera, missle, shipLaunchTorpedoPos + new Vector2(76, 0), Color.White, 6);
            Misc.DrawStampObjectsVertical(camera, missle, shipLaunchTorpedoPos + new Vector2(20, 0), Color.White, 6);

            int W = 64;
            int xx = 1;
            int yy = 0;
            // klava is a sheet of 64x64 cells picked by column xx and row yy; for example, xx 5
            // reads from x 320. Cell 1 is drawn at (260, 128) whatever the flag.
            Rectangle rt = new Rectangle(W * xx, W * yy, W, W);
            camera.Draw(TextureManager.klava.images[0], rt, new Vector2(260, 128));

            // When the flag is false, cell 0 is drawn near the third step and cells 5, 4, 3 and 2
            // form a cross around (450, 500): center, right, left and above.
            if (drawRtButton == false)
            {
                xx = 0;
                yy = 0;
                rt = new Rectangle(W * xx, W * yy, W, W);
                camera.Draw(TextureManager.klava.images[0], rt, new Vector2(567 + 294, 128 + 258));

                Rectangle rtt = new Rectangle(13, 61, 8, 8);
                Color c = new Color(96, 66, 71);
                // An 8x8 source region at (13, 61) is stretched to the 192x128 destination at
                // (427, 470) and tinted (96, 66, 71).
                camera.Draw(TextureManager.button_rt.images[0],
                    new Rectangle(47 + 380, 470, 192, 128), rtt, c);

                xx = 5;
                yy = 0;
                rt = new Rectangle(W * xx, W * yy, W, W);
                camera.Draw(TextureManager.klava.images[0], rt, new Vector2(450, 500));
                xx = 4;
                yy = 0;
                rt = new Rectangle(W * xx, W * yy, W, W);
                camera.Draw(TextureManager.klava.images[0], rt, new Vector2(520, 500));
                xx = 3;
                yy = 0;
                rt = new Rectangle(W * xx, W * yy, W, W);
                camera.Draw(TextureManager.klava.images[0], rt, new Vector2(380, 500));
                xx = 2;
                yy = 0;
                rt = new Rectangle(W * xx, W * yy, W, W);
                camera.Draw(TextureManager.klava.images[0], rt, new Vector2(450, 430));
            }

            // Same shadow-then-text order as in Draw.
            foreach (var s in txt2)
            {
                camera.DrawString(StarGame.monoPixelFont, s.Value, s.Key + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
                camera.DrawString(StarGame.monoPixelFont, s.Value, s.Key, MainMenu.TEXT_COLOR);
            }
        }

        public void Update(GameTime gameTime)
        {
            // Advances the six bonus icons and the ship; this method does not advance the missile,
            // projectile or power HUD animations.
            pwr.Update(gameTime);
            pwrr.Update(gameTime);
            torpedo.Update(gameTime);
            points.Update(gameTime);
            helz.Update(gameTime);
            lif3.Update(gameTime);
            shipAnim.Update(gameTime);

            bool mouseCheck = false;
            MouseState stateMouse = Mouse.GetState();
            mouseCheck = stateMouse.LeftButton == ButtonState.Pressed
                && StarGame.oldMouseState.LeftButton == ButtonState.Released;

            // Any listed gamepad button, any of the listed keys (LeftControl included), or a fresh
            // left click dismisses the page with the select sound.
            if (AnyGamePad.OnButtonDown(Buttons.A) || AnyGamePad.OnButtonDown(Buttons.B) ||
                AnyGamePad.OnButtonDown(Buttons.X) || AnyGamePad.OnButtonDown(Buttons.Y) ||
                AnyGamePad.OnButtonDown(Buttons.Start) ||
                AnyGamePad.OnButtonDown(Buttons.Back) ||
                StarGame.OnKeyDown(Keys.Escape) || StarGame.OnKeyDown(Keys.Enter) ||
                StarGame.OnKeyDown(Keys.Space) ||
                StarGame.OnKeyDown(Keys.LeftControl) || StarGame.OnKeyDown(Keys.X) ||
                StarGame.OnKeyDown(Keys.Z) || StarGame.OnKeyDown(Keys.Y) || mouseCheck)
            {
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                StarGame.GetInstance().gameState = goBackState;
            }
        }
    }
}
