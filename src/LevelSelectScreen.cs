/*
 * Runs the level selection menu: six entries driven by a six-slot Ring cursor. Update moves the
 * cursor from keyboard, gamepad, mouse wheel or vertical mouse position. B, Escape or a right
 * click returns to the difficulty screen. Confirming starts the selected level if saved progress
 * unlocks it, switching to the intro comic, setting SceneManager.sceneID and the world map
 * destination. Draw lists "LEVEL n" labels with boss avatars and a lock icon on locked entries.
 * Edge detection compares against StarGame.oldKeyboardState and oldMouseState, so those must still
 * hold the previous frame's input when Update runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{

    public class LevelSelectScreen
    {
        /// <summary>
        /// The easy image's size sets the layout of the whole list in Draw.
        /// </summary>
        private Animation easyAnim;
        private Animation normalAnim;
        private Animation hardAnim;

        /// <summary>
        /// Cursor values 0 to 5 match both list rows and boss avatars.
        /// </summary>
        public Ring ring = new Ring(6);

        private int Y_OFFSET = 96;
        /// <summary>
        /// The static gray is initialized before any instance field, so this color is built from
        /// 30.
        /// </summary>
        private Color outgrayColor = new Color(gray, gray, gray, 155);
        /// <summary>
        /// Plays plus or minus 4 at step 12. Update runs it only until its count reaches 2, and
        /// every cursor move restarts the count.
        /// </summary>
        private Pulser selectionShakePulser;

        /// <summary>
        /// Avatar i belongs to level i + 1, in the same order as the Ring values.
        /// </summary>
        private List<Animation> bossAvatars = new List<Animation>();

        public LevelSelectScreen()
        {
            easyAnim = TextureManager.difficultyEasyAnim.MakeAnim();
            normalAnim = TextureManager.difficultyNormalAnim.MakeAnim();
            hardAnim = TextureManager.difficultyHardAnim.MakeAnim();

            bossAvatars.Add(TextureManager.boss_1_anim.MakeAnim());
            bossAvatars.Add(TextureManager.boss_2_anim.MakeAnim());
            bossAvatars.Add(TextureManager.boss_3_anim.MakeAnim());
            bossAvatars.Add(TextureManager.boss_4_anim.MakeAnim());
            bossAvatars.Add(TextureManager.boss_5_anim.MakeAnim());
            bossAvatars.Add(TextureManager.boss_6_anim.MakeAnim());

            selectionShakePulser = new Pulser(0, -4f, 4f, 12f);

        }


        static int gray = 30;
        /// <summary>
        /// The avatar sits left of each label, the lock to its right.
        /// </summary>
        static readonly Vector2 avaOffset = new Vector2(-64, 44);
        static readonly Vector2 lockOffset = new Vector2(320, 38);

        public void Draw(Camera camera)
        {
            // The title-safe area is filled with the menu background before the world map is drawn
            // over it.
            camera.Draw(TextureManager.whitePixel, Misc.titleSafeArea, MainMenu.BG_COLOR);

            SceneManager.worldMap.DrawBg(camera);


            String levelNoText = "LEVEL ";
            // Centers on the easy image width. Vertically it centers three image heights plus two
            // gaps, then raises 20. With height 64 and gap 96: y = screenHeight / 2 - 192 - 20.
            Vector2 drawPos = new Vector2(Misc.screenWidth / 2 - easyAnim.Image.Width / 2,
                Misc.screenHeight / 2 - ((easyAnim.Image.Height * 3 + Y_OFFSET * 2) / 2) - 20);
            
            for(int i=0; i < 6 ; i++)
            {

                Color c = ring.GetValue() == i ? MainMenu.TEXT_HIGHLIGHT : MainMenu.SHADOW_COLOR;

                // A selected but locked level is drawn mid-gray instead of highlighted.
                if (ring.GetValue() == i && !IsAllowedToStartLevel(ring.GetValue()))
                {
                    c = new Color(0.5f, 0.5f, 0.5f, 1f);
                }

                camera.DrawString(TextureManager.epicFontShaddow, levelNoText + (i+1), drawPos, c);
                Vector2 avaDrawPos = drawPos + avaOffset;
                var r = new Rectangle((int)avaDrawPos.X, (int)avaDrawPos.Y, 48, 48);
                camera.Draw(bossAvatars[i].Image, r, Color.White);

                if (!IsAllowedToStartLevel(i))
                {
                    int lockSize = 64;
                    // The lock icon is the 64-pixel cell at column 7, row 7 of the first klava
                    // texture, at (448, 448).
                    Rectangle avatarRect = new Rectangle(lockSize * 7, lockSize * 7, lockSize, lockSize);
                    avaDrawPos = lockOffset + drawPos;
                    camera.Draw(TextureManager.klava.images[0], avaDrawPos, avatarRect, Color.White);
                }

                // Each row is Y_OFFSET below the previous one.
                drawPos.Y += Y_OFFSET;
            }
        }


        /// <summary>
        /// A demo build allows only the first level. Otherwise the highest opened level is taken
        /// from saves: EASY counts progress on any difficulty, NORMAL counts normal and hard, HARD
        /// counts hard only, and an unknown difficulty leaves 1. Index i is allowed when that value
        /// exceeds i, so levelOpenedNormal 3 on NORMAL allows indices 0 to 2.
        /// </summary>
        public bool IsAllowedToStartLevel(int menuRingCursor)
        {
            if (Settings.isDemoPc)
                return menuRingCursor == 0;

            int maxOpenedLevel = 1;
            if (Balance.DIFF_STRING.Equals("EASY"))
            {
                maxOpenedLevel = Math.Max(SaveGameHDD.prefs.levelOpenedEasy, SaveGameHDD.prefs.levelOpenedNormal);
                maxOpenedLevel = Math.Max(maxOpenedLevel, SaveGameHDD.prefs.levelOpenedHard);
            }
            else if (Balance.DIFF_STRING.Equals("NORMAL"))
            {
                maxOpenedLevel = Math.Max(SaveGameHDD.prefs.levelOpenedHard, SaveGameHDD.prefs.levelOpenedNormal);
            }
            else if (Balance.DIFF_STRING.Equals("HARD"))
            {
                maxOpenedLevel = SaveGameHDD.prefs.levelOpenedHard;
            }
            return maxOpenedLevel > menuRingCursor;
        }

        public void Update(GameTime gameTime)
        {
            SceneManager.worldMap.Update(gameTime);

            if (selectionShakePulser.GetCount() < 2)
            {
                selectionShakePulser.Update(gameTime);
            }

            var kstate = Keyboard.GetState();

            // A key counts only on the frame it goes down. Because && binds tighter than ||, each
            // keyboard test is grouped as one condition.
            if (AnyGamePad.OnButtonDown(Buttons.DPadDown) || AnyGamePad.OnThumbstickDown(Buttons.DPadDown)

                || kstate.IsKeyDown(
                    Keys.Down) && StarGame.oldKeyboardState.IsKeyUp(Keys.Down))
            {
                ring.Increment();
                selectionShakePulser.ResetCount();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
            }

            else if (AnyGamePad.OnButtonDown(Buttons.DPadUp) || AnyGamePad.OnThumbstickDown(Buttons.DPadUp)

                || kstate.IsKeyDown(Keys.Up) && StarGame.oldKeyboardState.IsKeyUp(Keys.Up))
            {
                ring.Decrement();
                selectionShakePulser.ResetCount();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
            }

            MouseState mouseState = Mouse.GetState();
            // Scrolling down gives a negative difference and moves to the next entry. Only one
            // step is taken per frame, whatever the size of the scroll.
            int diff = mouseState.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;
            if (diff < 0)
            {
                ring.Increment();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
            }
            else if (diff > 0)
            {
                ring.Decrement();
                AudioManager.PlaySound(AudioManager.menuMoveSnd);
            }

            // MainMenu.countdown is shared with the main menu and counts elapsed milliseconds.
            MainMenu.countdown -= gameTime.ElapsedGameTime.Milliseconds;
            if (MainMenu.countdown <= 0)
            {
                var yCoord = Mouse.GetState().Y;
                // Mouse Y beyond a dead zone around screen center moves the cursor. The delay is
                // then set to five times the normal menu delay, so holding the mouse steps slowly.
                if (yCoord > Misc.screenHeight / 2 + MainMenu.MINIMAL_MOUSE_MOVE)
                {
                    ring.Increment();
                    selectionShakePulser.ResetCount();

                    AudioManager.PlaySound(AudioManager.menuMoveSnd);

                    MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 5;
                }
                else if (yCoord < Misc.screenHeight / 2 - MainMenu.MINIMAL_MOUSE_MOVE)
                {
                    ring.Decrement();
                    selectionShakePulser.ResetCount();

                    AudioManager.PlaySound(AudioManager.menuMoveSnd);

                    MainMenu.countdown = MainMenu.MOUSE_MENU_MOVE_DELAY_MS * 5;
                }
            }

            // Runs after the Y reading above, so that reading uses the position from before this
            // call.
            MainMenu.ResetMousePosition();


            bool leftMouseClick, rightMouseStart;
    

            //prev menu
            
            rightMouseStart = Mouse.GetState().RightButton == ButtonState.Pressed && StarGame.oldMouseState.RightButton == ButtonState.Released;

            // Conditions stop at the first true one. playerIndexWhoPressedStart is written only by
            // the gamepad calls actually evaluated.
            if (StarGame.OnKeyDown(Keys.X) || StarGame.OnKeyDown(Keys.Escape) || rightMouseStart
                || AnyGamePad.OnButtonDown(Buttons.B, out StarGame.playerIndexWhoPressedStart)
                || AnyGamePad.OnButtonDown(Buttons.Back, out StarGame.playerIndexWhoPressedStart)

                || kstate.IsKeyDown(Keys.B) && StarGame.oldKeyboardState.IsKeyUp(Keys.B))
            {
                StarGame.GetInstance().gameState = StarGame.GameState.DIFFICULTY;
                // The difficulty screen is reset as it becomes active again.
                StarGame.GetInstance().difficultyScreen.Reset();
            }

            //next menu

            leftMouseClick = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;

            if (StarGame.OnKeyDown(Keys.Y) || StarGame.OnKeyDown(Keys.Z) 
                || leftMouseClick
                || AnyGamePad.OnButtonDown(Buttons.A, out StarGame.playerIndexWhoPressedStart)
                || AnyGamePad.OnButtonDown(Buttons.Start, out StarGame.playerIndexWhoPressedStart)

                || kstate.IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter))
            {
                // A locked level plays the refusal sound and leaves Update unless devMode is on.
                if (!IsAllowedToStartLevel(ring.GetValue()) && !Settings.devMode)
                {
                    AudioManager.PlaySound(AudioManager.no);
                    return;
                }

                StarGame.GetInstance().gameState = StarGame.GameState.INTRO_COMIC;
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                // The menu music is stopped before the dialog track starts for the intro comic.
                MediaPlayer.Stop();
                MediaPlayer.Play(AudioManager.dialog);

                

                // Cursor values 0 to 5 map to LEVEL_1 through LEVEL_6. The world map destination
                // then follows the chosen sceneID.
                if (ring.GetValue() == 0)
                    SceneManager.sceneID = SceneManager.SceneID.LEVEL_1;
                if (ring.GetValue() == 1)
                    SceneManager.sceneID = SceneManager.SceneID.LEVEL_2;
                if (ring.GetValue() == 2)
                    SceneManager.sceneID = SceneManager.SceneID.LEVEL_3;
                if (ring.GetValue() == 3)
                    SceneManager.sceneID = SceneManager.SceneID.LEVEL_4;
                if (ring.GetValue() == 4)
                    SceneManager.sceneID = SceneManager.SceneID.LEVEL_5;
                if (ring.GetValue() == 5)
                    SceneManager.sceneID = SceneManager.SceneID.LEVEL_6;
                SceneManager.worldMap.SetDestLevel(SceneManager.sceneID);
            }

        }

    }
}
