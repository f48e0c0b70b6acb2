/*
 * Builds and shows the end-of-level score screen. Per-category totals count up from zero on Range
 * objects and are drawn as dash-padded rows. Update advances those counters and the blink/coin
 * Timer. The first confirm input, real or the automatic one given once every counter has reached
 * its maximum, jumps all counters to their end values and shows the prompt; IsEnded turns true
 * after the second. InitCounters has to be called again after the counters are filled in, because
 * each Range's end value is computed from them at that moment.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class Score
    {
        /// <summary>
        /// Points per unit or flat bonus amounts; InitCounters, Draw and GetTotalScore all read
        /// them.
        /// </summary>
        public static int KILL_PRICE = 100;
        public static int BONUS_PRICE = 500;
        public static int LIFE_PRICE = 3000;
        public static int MISSLE_PRICE = 700;
        public static int NO_MISSLES_BONUS = 7000;
        public static int NO_LIFE_BONUS = 10000;
        public static int NO_DAMAGE_BONUS = 20000;
        public static int SHOOTING_ACCURANCY_PRICE = 10000;

        /// <summary>
        /// When set, the heading reads FIASCO instead of SCORE, and the prompt offers to continue.
        /// </summary>
        public bool gameOver;

        public int score;
        public int killed;
        /// <summary>
        /// Grown by CountSpawnStatistic for each scored enemy spawned; it is the denominator in
        /// GetRang.
        /// </summary>
        public int max_killed;

        public int bonus_collected;
        public int max_bonus;

        public int lives;

        public int missles;
        public int deaths;

        /// <summary>
        /// Hits and misses; GetShootAccuracy uses them to compute the percentage.
        /// </summary>
        public int bullets_VOLLTREFFER;
        public int bullets_wasted;

        public static float SHOW_DURATION_MS = 3000;

        /// <summary>
        /// Animated counters whose current values are drawn and summed into the total; SetOnMax
        /// moves them straight to their end values.
        /// </summary>
        private Range killedScore;
        private Range bonusScore;
        private Range livesScore;
        private Range misslesScore;

        private Range misslesBonusScore;
        private Range lifesBonusScore;
        private Range hpBonusScore;

        private Range shootingAccurencyScore;

        /// <summary>
        /// Integer percentage of hits among all shots, truncated: 7 hits and 3 wasted give 700 / 10
        /// = 70. With zero wasted bullets it returns 100, even when nothing was fired, which also
        /// keeps the division away from zero.
        /// </summary>
        public int GetShootAccuracy()
        {
            if (bullets_wasted == 0)
            {
                return 100;
            }

            int totalShotsNum = (bullets_VOLLTREFFER + bullets_wasted);
            return (bullets_VOLLTREFFER * 100) / totalShotsNum;
        }



        /// <summary>
        /// Confirm presses counted so far, including the one automatic press; 0 means counting up,
        /// 1 means counters done and prompt shown, and above 1 means the screen has ended.
        /// </summary>
        private int inputNo;

        /// <summary>
        /// Makes sure the automatic press is added at most once.
        /// </summary>
        private bool fakeInputDone;

        private bool showPressAnyButtMsg = true;
        private Timer timer = new Timer();
        private int BLINK_DELAY = 450;


        /// <summary>
        /// InitCounters runs here while every count is zero. Per-unit ranges therefore end at 0
        /// until it is called again, while the flat bonuses end at their constants, and accuracy
        /// ends at 10000 because 100 percent is returned for zero wasted bullets.
        /// </summary>
        public Score()
        {
            InitCounters();

            // Flips the prompt's visibility every BLINK_DELAY, which gives the blinking "press"
            // line.
            timer.ScheduleAction(() => {
                showPressAnyButtMsg = !showPressAnyButtMsg;
            }, BLINK_DELAY, true);

            // Plays the coin sound each time it fires, but only while nothing has been confirmed
            // yet, so the ticking stops after the first press.
            timer.ScheduleAction(() => {
                if (inputNo == 0)
                {
                    AudioManager.PlaySound(AudioManager.coin);
                }
            }, 33, true);
        }

        /// <summary>
        /// Each Range ends at count times price. Its last argument is 100 times that end value over
        /// SHOW_DURATION_MS: 10 kills end at 1000, with 100 * 1000 / 3000 ≈ 33.3.
        /// </summary>
        public void InitCounters()
        {
            killedScore = new Range(0,0, killed * KILL_PRICE, 100f * killed * KILL_PRICE/SHOW_DURATION_MS);
            bonusScore = new Range(0,0, bonus_collected * BONUS_PRICE, 100f * bonus_collected * BONUS_PRICE / SHOW_DURATION_MS);
            livesScore = new Range(0, 0, lives * LIFE_PRICE, 100f * lives * LIFE_PRICE / SHOW_DURATION_MS);
            misslesScore = new Range(0, 0, missles * MISSLE_PRICE, 100f * missles * MISSLE_PRICE / SHOW_DURATION_MS);
            misslesBonusScore = new Range(0, 0, Score.NO_MISSLES_BONUS, 100f * Score.NO_MISSLES_BONUS/ SHOW_DURATION_MS);
            lifesBonusScore = new Range(0, 0, Score.NO_LIFE_BONUS, 100f * Score.NO_LIFE_BONUS / SHOW_DURATION_MS);
            hpBonusScore = new Range(0, 0, Score.NO_DAMAGE_BONUS, 100f * Score.NO_DAMAGE_BONUS / SHOW_DURATION_MS);
            // Accuracy points are percent times price over 100, so 70 percent gives 70 * 10000 /
            // 100 = 7000.
            shootingAccurencyScore = new Range(0, 0, (GetShootAccuracy() * SHOOTING_ACCURANCY_PRICE)/100, 100f *( GetShootAccuracy() * SHOOTING_ACCURANCY_PRICE) / 100/ SHOW_DURATION_MS);

            killedScore.growState = Range.GrowState.GROW_UP;
            bonusScore.growState = Range.GrowState.GROW_UP;
            livesScore.growState = Range.GrowState.GROW_UP;
            misslesScore.growState = Range.GrowState.GROW_UP;
            misslesBonusScore.growState = Range.GrowState.GROW_UP;
            lifesBonusScore.growState = Range.GrowState.GROW_UP;
            hpBonusScore.growState = Range.GrowState.GROW_UP;
            shootingAccurencyScore.growState = Range.GrowState.GROW_UP;
        }

        public void Draw(Camera camera)
        {
            Color color = new Color(255, 245, 200);
            SpriteFont font = TextureManager.scoreFontBig;
            Vector2 shadow = new Vector2(6);


            // The big font's Spacing is a shared SpriteFont setting; it is widened for the heading
            // and set back by the matching subtraction below.
            font.Spacing += 5;
            Vector2 pos = new Vector2(0, 50);

            string str = SceneManager.sceneID == SceneManager.SceneID.LEVEL_6 ? "FINAL SCORE " : "SCORE ";
            if(gameOver)
              str = "FIASCO ";

             str += Misc.FillWithZeroLead(GetTotalScore().ToString(), 6);
            Vector2 size = font.MeasureString(str);


            // 640 minus half the width centres the text on a 1280-wide layout.
            pos.X = 640 - size.X / 2;
            camera.DrawString(font, str, pos + shadow, MainMenu.SHADOW_COLOR);
            camera.DrawString(font, str, pos, MainMenu.TEXT_HIGHLIGHT);

            pos = new Vector2(0, 50);

            str = "KILLED " + killed + "/" + max_killed + " x " + KILL_PRICE;
            str = addDots(str, ((int)killedScore.GetValue()).ToString());
            size = TextureManager.scoreFont.MeasureString(str);

            // Every row below reuses this X, taken from centring the KILLED row, so the rows line
            // up on the left instead of each being centred.
            pos.X = 640 - size.X / 2;
            font.Spacing -= 5;

            font = TextureManager.scoreFont;
            pos.Y += 65;
            // Rows are 45 apart, starting below the heading; the shadow copy is offset by 3
            // pixels.
            shadow = new Vector2(3);
            int ystep = 45;

            pos.Y += ystep;
            str = "RANK ";
            str = addDots(str, GetRang());
            camera.DrawString(font, str, pos + shadow, Level.shadowColor);
            camera.DrawString(font, str, pos, color);

            pos.Y += ystep;
            str = "SHOOTING ACCURANCY " + GetShootAccuracy() + "% x " + SHOOTING_ACCURANCY_PRICE;
            str = addDots(str, ((int)shootingAccurencyScore.GetValue()).ToString());
            camera.DrawString(font, str, pos + shadow, Level.shadowColor);
            camera.DrawString(font, str, pos, color);

            pos.Y += ystep;
            str = "KILLED " + killed + "/" + max_killed + " x " + KILL_PRICE;
            str = addDots(str, ((int)killedScore.GetValue()).ToString());
            camera.DrawString(font, str, pos + shadow, Level.shadowColor);
            camera.DrawString(font, str, pos, color);

            pos.Y += ystep;
            str = "BONUS " + bonus_collected + "/" + max_bonus + " x " + BONUS_PRICE;
            str = addDots(str, ((int)bonusScore.GetValue()).ToString());
            camera.DrawString(font, str, pos + shadow, Level.shadowColor);
            camera.DrawString(font, str, pos, color);

            pos.Y += ystep;
            str = "LIVES " + lives + " x " + LIFE_PRICE;
            str = addDots(str, ((int)livesScore.GetValue()).ToString());
            camera.DrawString(font, str, pos + shadow, Level.shadowColor);
            camera.DrawString(font, str, pos, color);



            pos.Y += ystep;
            str = "AIR TORPEDOES " + missles + " x " + MISSLE_PRICE;
            str = addDots(str, ((int)misslesScore.GetValue()).ToString());
            camera.DrawString(font, str, pos + shadow, Level.shadowColor);
            camera.DrawString(font, str, pos, color);

            // Bonus rows are drawn in violet, and each appears only when the level has that bonus
            // flag set.
            color = Color.Violet;

            if (StarGame.GetLevel().isBonusMisslesUnboxed)
            {
                pos.Y += ystep;
                str = "[BONUS] NO AIR TORPEDOES USED";
                str = addDots(str, ((int)misslesBonusScore.GetValue()).ToString());
                camera.DrawString(font, str, pos + shadow, Level.shadowColor);
                camera.DrawString(font, str, pos, color);
            }
           
            if (StarGame.GetLevel().isBonusLifesUnboxed)
            {
                pos.Y += ystep;
                str = "[BONUS] NO LIFE WASTED";
                str = addDots(str, ((int)lifesBonusScore.GetValue()).ToString());
                camera.DrawString(font, str, pos + shadow, Level.shadowColor);
                camera.DrawString(font, str, pos, color);
            }

            if (StarGame.GetLevel().isBonusHpUnboxed)
            {
                pos.Y += ystep;
                str = "[BONUS] NO SINGLE SCRATCH";
                str = addDots(str, ((int)hpBonusScore.GetValue()).ToString());
                camera.DrawString(font, str, pos + shadow, Level.shadowColor);
                camera.DrawString(font, str, pos, color);
            }


            // The prompt shows only after the first confirm and only in the visible half of the
            // blink. It is centred on its own width, two row steps below the last row.
            if (showPressAnyButtMsg && inputNo > 0)
            {
                pos.Y += ystep * 2;

                if (!gameOver)
                {
                    if (SceneManager.sceneID != SceneManager.SceneID.LEVEL_6)
                    {
                        str = "PRESS FIRE BUTTON TO GO NEXT LEVEL";
                    }
                    else
                    {
                        str = "PRESS X TO WIN";
                    }
                }
                else
                {
                    str = "PRESS FIRE BUTTON TO CONTINUE";
                }


                size = font.MeasureString(str);
                pos.X = 640 - size.X / 2;

                camera.DrawString(font, str, pos + shadow, Level.shadowColor);
                camera.DrawString(font, str, pos, Color.White);
            }


            // Fixed position: 115 + 45 * 11 = 610, whatever the number of bonus rows drawn.
            pos = new Vector2(140, 115 + ystep * 11);
            camera.DrawString(font, Balance.DIFF_STRING, pos + shadow, Level.shadowColor);
            camera.DrawString(font, Balance.DIFF_STRING, pos, MainMenu.TEXT_HIGHLIGHT);

        }


        /// <summary>
        /// Pads with dashes so that prefix, dashes and value together take 40 characters, then adds
        /// " pts." except on the RANK row. "RANK " with "A" gets 40 - 1 - 5 = 34 dashes. When
        /// prefix plus value is already 40 or longer, no dashes are added.
        /// </summary>
        private string addDots(string prefix, string postfix)
        {

            string ret = prefix;
            for(int i = 0; i < 40 - postfix.Length-prefix.Length; ++i)
            {
                ret += "-";
            }

            if (!(prefix.ToUpper().Equals("RANK ")))
            {
                postfix += " pts.";
            }

            return ret + postfix;
        }

        /// <summary>
        /// The counters and the Timer step before input is read, so a press in this frame takes
        /// effect on the next Update.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            killedScore.Update(gameTime);
            bonusScore.Update(gameTime);
            livesScore.Update(gameTime);
            misslesScore.Update(gameTime);
            lifesBonusScore.Update(gameTime);
            misslesBonusScore.Update(gameTime);
            hpBonusScore.Update(gameTime);
            shootingAccurencyScore.Update(gameTime);
            timer.Update(gameTime);

            // Once anything has been confirmed, every counter jumps to its end value, so the first
            // press skips the count-up.
            if (inputNo > 0)
            {
                killedScore.SetOnMax();
                bonusScore.SetOnMax();
                livesScore.SetOnMax();
                misslesScore.SetOnMax();
                misslesBonusScore.SetOnMax();
                lifesBonusScore.SetOnMax();
                hpBonusScore.SetOnMax();
                shootingAccurencyScore.SetOnMax();
            }


            // When every counter reaches its maximum by itself, one press is counted for the
            // player. The prompt then shows, and the next real press ends the screen.
            if(!fakeInputDone && inputNo == 0 && killedScore.IsMax() && bonusScore.IsMax() && livesScore.IsMax() && lifesBonusScore.IsMax() && hpBonusScore.IsMax() && misslesBonusScore.IsMax() && shootingAccurencyScore.IsMax() && misslesScore.IsMax())
            {
                fakeInputDone = true;
                inputNo++;
            }

            // Each input below adds one on its own, so two confirm inputs pressed in the same
            // frame add two and can end the screen at once.
            if (Misc.OnButtonDown(Level.ship.playerIndex, Buttons.A))
            {
                ++inputNo;
                AudioManager.PlaySound(AudioManager.yes);
            }
            if (Misc.OnButtonDown(Level.ship.playerIndex, Buttons.B))
            {
                ++inputNo;
                AudioManager.PlaySound(AudioManager.yes);
            }
            if (Misc.OnButtonDown(Level.ship.playerIndex, Buttons.X))
            {
                ++inputNo;
                AudioManager.PlaySound(AudioManager.yes);
            }
            if (Misc.OnButtonDown(Level.ship.playerIndex, Buttons.Y))
            {
                ++inputNo;
                AudioManager.PlaySound(AudioManager.yes);
            }

            if (Keyboard.GetState().IsKeyDown(Keys.Space) && StarGame.oldKeyboardState.IsKeyUp(Keys.Space))
            {
                ++inputNo;
                AudioManager.PlaySound(AudioManager.yes);
            }
            if (Keyboard.GetState().IsKeyDown(Keys.Enter) && StarGame.oldKeyboardState.IsKeyUp(Keys.Enter))
            {
                ++inputNo;
                AudioManager.PlaySound(AudioManager.yes);
            }
            if (Keyboard.GetState().IsKeyDown(Keys.Escape) && StarGame.oldKeyboardState.IsKeyUp(Keys.Escape))
            {
                ++inputNo;
                AudioManager.PlaySound(AudioManager.yes);
            }


            // A left click counts only on the frame the button goes from released to pressed, the
            // same edge check used for the keys.
            bool clicked = false;
            clicked = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;
            if (clicked || (Keyboard.GetState().IsKeyDown(Keys.Z) && StarGame.oldKeyboardState.IsKeyUp(Keys.Z)))
            {
                ++inputNo;
                AudioManager.PlaySound(AudioManager.yes);
            }
        }

        /// <summary>
        /// Needs two presses: the first finishes the counters, the second leaves. The automatic
        /// press counts as one of them.
        /// </summary>
        public bool IsEnded()
        {
            return inputNo > 1;
        }

        /// <summary>
        /// The running counter values are summed, so the total climbs while they count up. Bonuses
        /// that apply are added as their full constants, not from their animated ranges.
        /// </summary>
        public int GetTotalScore()
        {
            int ret = (int)(score + killedScore + bonusScore + livesScore + misslesScore + shootingAccurencyScore);
            if (StarGame.GetLevel().isBonusMisslesUnboxed)
            {
                ret += NO_MISSLES_BONUS;
            }
            if (StarGame.GetLevel().isBonusLifesUnboxed)
            {
                ret += NO_LIFE_BONUS;
            }
            if (StarGame.GetLevel().isBonusHpUnboxed)
            {
                ret += NO_DAMAGE_BONUS;
            }

            return ret;
        }

        /// <summary>
        /// Adds one to the current level's max_killed for each Enemy in the list that is not
        /// flagged ignoreScore; non-enemies are skipped, and passing the same objects twice counts
        /// them twice.
        /// </summary>
        public static void CountSpawnStatistic(List<GameObject> spawned)
        {
            foreach(GameObject obj in spawned)
            {
                if(obj is Enemy)
                {
                    Enemy enemy = (Enemy)obj;
                    if (!enemy.ignoreScore)
                    {
                        StarGame.GetLevel().score.max_killed++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns "" when nothing scored was spawned, which also keeps the division away from
        /// zero.
        /// </summary>
        public string GetRang()
        {
            float rang = 0;
            if (max_killed == 0)
                return "";

            // Kill ratio minus 0.07 per death: 45 of 50 kills with 2 deaths gives 0.9 - 0.14 =
            // 0.76, which is "B". Thresholds are strict, so exactly 0.8 is still "B", and any
            // value of 0.4 or below is "F".
            float part = killed*1.0f / max_killed;
            rang = part - deaths * 0.07f;

            if (rang > 0.8)
            {
                return "A";
            }
            if (rang > 0.7)
            {
                return "B";
            }
            if (rang > 0.6)
            {
                return "C";
            }
            if (rang > 0.5)
            {
                return "D";
            }
            if (rang > 0.4)
            {
                return "E";
            }

            return "F";
        }


    }
}
