/*
 * Defines pickups that drift down the screen, get pulled toward a nearby living ship, and apply
 * their effect to the ship on contact. Each Bonus adds itself to the level's max_bonus when
 * constructed and to bonus_collected when picked up, so the two counters track spawned versus
 * collected pickups. The static helpers spawn groups of pickups: one at a centre plus a ring,
 * several rings on a timer, or a chosen subset of ring slots. Every pickup they spawn scrolls with
 * the background, moves outward and falls.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class Bonus : GameObject
    {
        public enum BonusType
        {
            MISSLE = 0, 
            HP, 
            LIFE, 
            SCORE,
            OPTION,
            POWER,
            LITTLE_POWER
        }

        static int BONUS_MOVE_SPEED = 20;

        public BonusType bonusType;
        /// <summary>
        /// Extra motion per 100 ms: Update adds moveVector * ms / 100, so (4, 0) over a 16 ms frame
        /// moves 0.64 px right.
        /// </summary>
        public Vector2 moveVector = Vector2.Zero;

        public bool scrollWithBg = false;

        public bool fallDown;
        /// <summary>
        /// Its current value is read as a float and, multiplied by ms / 10, added to Y each frame
        /// while fallDown is set; the constructor switches it to grow upward.
        /// </summary>
        private Range fallDownForce = new Range(-27, -3, 3, 0.7f);

        public Bonus(Vector2 pos, BonusType bonusType)
            : base(pos, BONUS_MOVE_SPEED, new Rectangle(0, 0, 32, 32), 0)
        {
            this.bonusType = bonusType;
            this.baseAnim = StarGame.textureManager.GetBonusAnimation(bonusType);
            
            SetCollisionRadius(24);

            // Every constructed bonus, including each one spawned by the explosion helpers, raises
            // the level's total bonus count.
            StarGame.GetLevel().score.max_bonus++;

            fallDownForce.growState = Range.GrowState.GROW_UP;
        }

        public override void Update(GameTime gameTime)
        {
            this.baseAnim.Update(gameTime);

            // Magnet: while the flag is false, a bonus within 80 px of a ship with hp above zero
            // moves toward the ship's centre at 60 units per 100 ms. It then returns, so
            // scrolling, moveVector and falling are all skipped that frame.
            if (!Level.kostylDialogUpdatedInLevel)
            {
                int catch_range = 80;
                float catch_speed = 60;
                if (Vector2.Distance(GetCenter(), Level.ship.GetCenter()) < catch_range && Level.ship.hp > 0)
                {
                    Vector2 vec = Level.ship.GetCenter() - this.GetCenter();
                    vec.Normalize();
                    this.pos += vec * Misc.GetOffsetPro100Ms(gameTime, catch_speed);

                    return;
                }
            }

            if (!scrollWithBg)
            {
                pos.Y += GetMoveOffsetForTime(gameTime);
            }
            else
            {
                ScrollDownAsBg(gameTime);
            }

            pos += moveVector * ((float)gameTime.ElapsedGameTime.Milliseconds / 100);

            if (fallDown)
            {
                fallDownForce.Update(gameTime);
                this.pos.Y += this.fallDownForce * ((float)gameTime.ElapsedGameTime.Milliseconds / 10);
            }      
        }

        public override bool IsTrash()
        {
            return IsScrolledDown();
        }
        
        public override void Draw(Camera camera)
        {
            // The LITTLE_POWER sprite is drawn shifted by Misc.v32 by moving pos temporarily; pos
            // is restored afterwards, so later updates see the unshifted position.
            Vector2 orig_pos = this.pos;

            if (this.bonusType == BonusType.LITTLE_POWER)
            {
                this.pos += Misc.v32;
            }

            base.Draw(camera);

            if (this.bonusType == BonusType.LITTLE_POWER)
            {
                this.pos = orig_pos;
            }
        }

        public override void DrawDbgInfo(Camera camera)
        {
            Color col = Misc.dbgDrawColor;
            Misc.dbgDrawColor = Color.Olive;

            base.DrawDbgInfo(camera);

            Misc.dbgDrawColor = col;
        }

        public override void DrawShadow(Camera camera)
        {
            if (this.bonusType != BonusType.LITTLE_POWER)
            {
                base.DrawShadow(camera);

                return;
            }

            // LITTLE_POWER draws its own shadow with the Misc.v16 shift, rotated about the image
            // centre, instead of using the base shadow.
            Vector2 pos = GetCenter() + shadowOffset + Misc.v16;
            Vector2 origin = new Vector2(baseAnim.Image.Width / 2, baseAnim.Image.Height / 2);

            camera.Draw(baseAnim.Image, pos, baseAnim.GetSourceRectangle(), this.shadowColor, this._rotation, origin, this.shadowScale, SpriteEffects.None, 1);
        }

        public override void OnCollision(GameObject go)
        {
            if (go is Ship)
            {
                Ship ship = (Ship)go;

                switch (this.bonusType)
                {
                    case BonusType.MISSLE:
                        // A missile pickup adds one charge-weapon ammo until Ship.MAX_MISSLES is
                        // reached; at the cap it converts to score instead.
                        int no_missles = ship.chargeWeapon.GetAmmo();

                        if (no_missles < Ship.MAX_MISSLES)
                        {
                            ship.chargeWeapon.SetAmmo(no_missles + 1);
                        }
                        else
                        {
                            ship.score += Balance.SHIP_MISSLE_SCORE_ERSATZ;
                        }

                        break;

                    case BonusType.LIFE:
                        if (ship.lifes < Ship.MAX_LIVES)
                        {
                            ship.lifes += 1;
                        }
                        else
                        {
                            ship.score += Balance.SHIP_LIFE_SCORE_ERSATZ;
                        }

                        break;

                    case BonusType.SCORE:
                        ship.score += Balance.SHIP_SCORE_BONUS;

                        break;

                    // The first option goes on the left at (-64, 0) and the second on the right at
                    // (32, 0); with both present the pickup gives 50 points. isTilesExtractionDone
                    // is reset whenever an option is added.
                    case Bonus.BonusType.OPTION:
                        if (ship.leftOption == null)
                        {
                            ship.leftOption = new Option(ship, new Vector2(-64, 0));
                            ship.isTilesExtractionDone = false;
                        }
                        else if (ship.rightOption == null)
                        {
                            ship.rightOption = new Option(ship, new Vector2(32, 0));
                            ship.isTilesExtractionDone = false;
                        }
                        else
                            ship.score += 50;

                        break;


                    case BonusType.POWER:
                        ship.power.Increment(Balance.SHIP_LITTLE_POWER_STEP);
                        // Score is added when the weapon's power level reads 0 after the
                        // increment.
                        if ((int)ship.GetWeapon().GetPowerLevel() == 0)
                        {
                            ship.score += Balance.SHIP_POWER_SCORE_ERSATZ;
                        }
                        break;

                    case BonusType.LITTLE_POWER:
                        // The max check runs before Increment, so a ship already at full power
                        // gets the score and still gets the increment call.
                        if (ship.power.IsMax())
                        {
                            ship.score += Balance.SHIP_LITTLE_POWER_SCORE_ERSATZ;
                        }
                        
                        ship.power.Increment();
                        break;

                    // HP pickups change nothing on the ship here; they still play a sound and
                    // count as collected.
                    case BonusType.HP:
                        break;

                    default:
                        throw new Exception("Default zweig in switch Bonus.OnCollision");
                }

                if (this.bonusType == BonusType.LITTLE_POWER)
                {
                    AudioManager.PlaySound(AudioManager.coin);
                }
                else if (this.bonusType == BonusType.LIFE)
                {
                    AudioManager.PlaySound(AudioManager.hp);
                }
                else
                {
                    AudioManager.PlaySound(AudioManager.bonus_pickup);
                }

                // Instead of being removed directly, the bonus is moved three screen heights down,
                // far out of view.
                this.pos.Y = Misc.screenHeight * 3;

                StarGame.GetLevel().score.bonus_collected++;
            }
        }

        public static void BonusExplosion(Vector2 center, int no, BonusType t)
        {
            BonusExplosion(center, no, t, 32);
        }

        /// <summary>
        /// Spawns one bonus on the centre and one for each direction from
        /// Misc.GetVectorsCircularFromCenter(no). Each ring bonus is placed abstand along its
        /// direction and given moveVector = direction * 4; all of them scroll with the background
        /// and fall.
        /// </summary>
        public static void BonusExplosion(Vector2 center, int no, BonusType t, float abstand)
        {
            Bonus bonus;

            bonus = new Bonus(center, t);
            bonus.SetCenterIn(center);
            bonus.scrollWithBg = true;
            bonus.fallDown = true;
            StarGame.sceneManager.Add(bonus);

            foreach (Vector2 points_rot in Misc.GetVectorsCircularFromCenter(no))
            {
                bonus = new Bonus(center, t);
                bonus.SetCenterIn(center + points_rot * abstand);
                bonus.scrollWithBg = true;
                bonus.moveVector = points_rot * 4.0f;
                bonus.fallDown = true;
                StarGame.sceneManager.Add(bonus);
            }
        }

        /// <summary>
        /// Schedules rings explosions on the level timer, the i-th after time_abstand * i; rings 3
        /// and time_abstand 200 give explosions at 0, 200 and 400.
        /// </summary>
        public static void BonusMultiExplosion(Vector2 center, int no, BonusType t, float abstand, int rings, int time_abstand)
        {
            for (int i = 0; i < rings; i++)
            {
                StarGame.GetLevel().timer.ScheduleAction(() => { Bonus.BonusExplosion(center, no, t, abstand); }, time_abstand * i);
            }
        }

        /// <summary>
        /// Walks the circular directions with a running index p and spawns only at indices listed
        /// in i. Unlike BonusExplosion, there is no bonus on the centre and the distance is fixed
        /// at 32.
        /// </summary>
        public static void BonusBurst(Vector2 center, int no, BonusType t, List<int> i)
        {
            Bonus bonus;
            int p = 0;

            foreach (Vector2 points_rot in Misc.GetVectorsCircularFromCenter(no))
            {
                if (i.Contains(p++))
                {
                    bonus = new Bonus(center, t);
                    bonus.SetCenterIn(center + points_rot * 32);
                    bonus.scrollWithBg = true;
                    bonus.moveVector = points_rot * 4.0f;
                    bonus.fallDown = true;
                    StarGame.sceneManager.Add(bonus);
                }
            }
        } 

        /// <summary>
        /// Odds: 50% a missile explosion with no = 4, 30% (0.5 × 0.6) an HP pickup. The remaining
        /// 20% gives LIFE when the ship has at most two lives, otherwise HP.
        /// </summary>
        public static void BigRandomReward(Vector2 center)
        {
            if (Misc.rand.NextDouble() < 0.5)
            {
                Bonus.BonusExplosion(center, 4, BonusType.MISSLE);

                return;
            }

            if (Misc.rand.NextDouble() < 0.6)
            {
                Bonus.BonusExplosion(center, 0, BonusType.HP);

                return;
            }

            if (Level.ship.lifes <= 2)
            {
                Bonus.BonusExplosion(center, 0, BonusType.LIFE);

                return;
            }

            Bonus.BonusExplosion(center, 0, BonusType.HP);
        }

        /// <summary>
        /// Picks three of seven circular slots: below 0.25 slots 3, 4, 5; below 0.5 slots 0, 6, 5;
        /// otherwise 1 and 2, plus 0 above 0.75 or 3 up to and including 0.75.
        /// </summary>
        public static void BurstThreeRand(Vector2 center, BonusType t)
        {
            double number = Misc.rand.NextDouble();
            List<int> q = new List<int>();

             if (number < 0.25)
             {
                 q.Add(3);
                 q.Add(4);
                 q.Add(5);              
             }
             else if (number < 0.5)
             {
                 q.Add(0); 
                 q.Add(6);
                 q.Add(5);
             }
             else 
             {
                 q.Add(1);
                 q.Add(2);

                 if (number > 0.75)
                 {
                     q.Add(0);
                 }
                 else
                 {
                     q.Add(3);
                 }
             }

             Bonus.BonusBurst(center, 7, t, q);   
        }

    }
}
