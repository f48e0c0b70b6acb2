/*
 * Tracks bursts of kills and pays a score bonus when enough of them land close together. Each
 * Update compares score.killed with the count seen on the previous call. The first new kill
 * schedules a payout on timer, and later kills, while that payout is still pending, set its
 * countdown back and add to the accumulator. When the payout runs with at least
 * KILLING_SPREE_MIN_KILLS, the bonus goes to Level.ship.score and showMsgTimer keeps the banner up
 * for twice the window. Draw and isShowingMsg read the same accumulator and flag, so they show the
 * live count during a qualifying spree and the paid count afterwards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class KillingSpree
    {
        /// <summary>
        /// Holds the pending payout, which is only scheduled when the timer reports empty;
        /// spreeAction keeps a handle to it so later kills can reset its countdown.
        /// </summary>
        public Timer timer = new Timer();
        private Timer showMsgTimer = new Timer();
        public Timer.PlannedAction spreeAction;

        public Score score;

        public static int KILLING_SPREE_TIME = 700;
        public static int KILLING_SPREE_MIN_KILLS = 10;
        public static int KILLING_SPREE_SCORE_BONUS_PER_KILL = 100;

        /// <summary>
        /// Kill count seen at the end of the previous Update; its difference from score.killed is
        /// the number of kills made since then.
        /// </summary>
        private int killed_last_update = 0;
        private int killing_spree_acc = 0;

        private Boolean showMsg = false;

        /// <summary>
        /// Size of the last paid spree, drawn while showMsg is set, because killing_spree_acc is
        /// zeroed at payout.
        /// </summary>
        private int last_acc_zaschitan = 0;

        public void Update(GameTime gameTime)
        {
           

            showMsgTimer.Update(gameTime);
            
            if (killed_last_update < score.killed)
            {
                if (timer.IsEmpty())
                {
                    // A new window starts, so anything left from an earlier spree that ended below
                    // the minimum is dropped.
                    killing_spree_acc = 0;
                    spreeAction = 
                        timer.ScheduleAction(
                            () => {
                                spreeAction = null;
                                if (killing_spree_acc >= KILLING_SPREE_MIN_KILLS)
                                {
                                    // With the defaults, a 12-kill spree adds 12 * 100 = 1200.
                                    Level.ship.score += killing_spree_acc * KILLING_SPREE_SCORE_BONUS_PER_KILL;
                                    last_acc_zaschitan = killing_spree_acc;
                                    killing_spree_acc = 0;
                                    showMsg = true;

                                    showMsgTimer.ScheduleAction(() => { showMsg = false; }, KILLING_SPREE_TIME * 2);


                                    AudioManager.PlaySound(AudioManager.kill_done);  
                                }
                            }
                          , KILLING_SPREE_TIME
                        );
                }
                else
                {
                    // Kills arriving while the payout is pending put its timeToExecute back to the
                    // full window, which keeps the spree going.
                    spreeAction.timeToExecute = KILLING_SPREE_TIME;
                    if (killing_spree_acc >= KILLING_SPREE_MIN_KILLS)
                        AudioManager.PlaySound(AudioManager.kill_tick);   
                }
                // Added after scheduling, so the kills that opened the window count too, and
                // before timer.Update, so a payout firing this frame already includes them.
                killing_spree_acc += score.killed-killed_last_update;
            }

            timer.Update(gameTime);

            // Must run last, so the next call's delta covers only kills made after this check.
            killed_last_update = score.killed;
        }

        public Boolean isShowingMsg()
        {
            return killing_spree_acc >= KILLING_SPREE_MIN_KILLS || showMsg;
        }

        public void Draw(Camera camera)
        {
            if(killing_spree_acc >= KILLING_SPREE_MIN_KILLS || showMsg)  
            {
                int killCount = killing_spree_acc;
                Color kc = Color.Pink;

                if (showMsg)
                {
                    // After payout the live accumulator is zero, so the paid count is drawn
                    // instead, in a different colour.
                    killCount = last_acc_zaschitan;
                    kc = new Color(190, 18, 18);
                }
                Vector2 pos = new Vector2(136, 64);
                // The shadow is offset by 4 pixels and drawn first, so the main text lands on top
                // of it.
                Vector2 posShadow = new Vector2(pos.X + 4, pos.Y + 4);

                String s = "Multikill: " + killCount;

                   

                camera.DrawString(StarGame.monoFont, s, posShadow,
                                        Level.shadowColor);
                camera.DrawString(StarGame.monoFont, s, pos,
                                        kc);
            }

        }
    }
}
