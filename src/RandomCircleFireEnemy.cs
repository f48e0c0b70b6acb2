/*
 * RandomCircleFireEnemy descends to a fixed height, then loops through CIRCLE, WAIT_BEFORE_TARAN,
 * TARAN and GOTOCENTER: it sprays rotating bullet rings, pauses, charges at the ship, then flies
 * to a fixed point. Each state's setup runs once per entry behind a done flag, and the timed
 * callback that leaves the state resets that flag. All transitions are delayed actions on the
 * default timer, which most states clear on entry to drop the previous schedule. Vertical
 * background scrolling stops for the fight and is restored in OnDeath.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace StarAttack
{
    public class RandomCircleFireEnemy : Enemy
    {
        Vector2 ziel = Vector2.Zero;
        bool trash;

        bool doneCircleInit;
        bool doneTaranInit;

        bool doneWaitTaranInit;

        bool doneDeathInit;

        bool doneGoToCenterInit;

        /// <summary>
        /// Grows during CIRCLE so that each volley is rotated further than the last, forming a
        /// spiral.
        /// </summary>
        float circleShootAngle;

        FightState fstate = FightState.HELLO;

        public RandomCircleFireEnemy(Vector2 pos) : base(pos, 10, new Rectangle(0, 0, 128, 128), 300, 1)
        {
            baseAnim = new Animation(TextureManager.randomCircleFireEnemy);
            deathAnim = baseAnim;

            SetCollisionRadius(64f);

            // Vertical background scrolling stays off while this enemy fights; OnDeath turns it
            // back on.
            Background.dontScrollPosY = true;
        }

        protected override int GetHeadCostValue()
        {
            return 33;
        }

        protected override void PlayDeathSound()
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            GetTimer().Update(gameTime);

            // Checked before the switch on every frame, so dying overrides any state.
            if (hp < 1)
            {
                fstate = FightState.DIYING;
            }

            switch (fstate)
            {
                case FightState.HELLO:
                    pos.Y += GetMoveOffsetForTime(gameTime);
                    // Held at y 236; CIRCLE begins 100 ms later.
                    if (pos.Y > 236)
                    {
                        pos.Y = 236;
                        GetTimer().ScheduleAction(() => fstate = FightState.CIRCLE, 100);
                    }
                    break;
                case FightState.CIRCLE:
                    circleShootAngle += Misc.GetOffsetPro100Ms(gameTime, 0.06f);
                    if (!doneCircleInit)
                    {
                        // Fire is queued every 100 ms with the flag set to true; after 10000 ms
                        // the state moves to WAIT_BEFORE_TARAN and doneCircleInit is reset for the
                        // next round.
                        GetTimer().ScheduleAction(Fire, 100, true);
                        GetTimer().ScheduleAction(() => { fstate = FightState.WAIT_BEFORE_TARAN; doneCircleInit = false; }, 10000);
                        doneCircleInit = true;
                    }
                    break;
                case FightState.WAIT_BEFORE_TARAN:
                    if (!doneWaitTaranInit)
                    {
                        // Clearing the timer here stops the repeated Fire queued in CIRCLE.
                        GetTimer().Clear();
                        GetTimer().ScheduleAction(() => { fstate = FightState.TARAN; doneWaitTaranInit = false; }, 3000);
                        doneWaitTaranInit = true;
                    }

                    break;
                case FightState.GOTOCENTER:
                    if (!doneGoToCenterInit)
                    {
                        GetTimer().Clear();
                        GetTimer().ScheduleAction(() => { fstate = FightState.CIRCLE; doneGoToCenterInit = false; }, 3000);
                        // Heads for (800, 300) and stops once within 12 px; 3000 ms after entry it
                        // returns to CIRCLE whether or not it has arrived.
                        ziel = new Vector2(800f, 300f);
                        doneGoToCenterInit = true;
                    }

                    if (Vector2.Distance(ziel, GetCenter()) > 12f)
                    {
                        Vector2 delta = ziel - GetCenter();
                        delta.Normalize();

                        pos += delta * Misc.GetOffsetPro100Ms(gameTime, 40f);
                    }
                    break;
                case FightState.TARAN:
                    if (!doneTaranInit)
                    {
                        GetTimer().Clear();   
                        // The charge direction is fixed on entry from the ship's centre at that
                        // moment, so later ship movement is not followed; the charge lasts 1000
                        // ms.
                        ziel = Level.ship.GetCenter() - GetCenter();
                        ziel.Normalize();
                        GetTimer().ScheduleAction(() => { fstate = FightState.GOTOCENTER; doneTaranInit = false; }, 1000);
                        doneTaranInit = true;
                    }

                    pos += ziel * Misc.GetOffsetPro100Ms(gameTime, 40f);
                    
                    break;
                case FightState.DIYING:
                    if (!doneDeathInit)
                    {
                        GetTimer().Clear();
                        // After the clear, 100 explosions go off every 50 ms, from 0 to 4950 ms,
                        // at random points in a 256 px square around pos; at 5000 ms the enemy is
                        // marked as trash.
                        GetTimer().ScheduleAction(() => { trash = true; }, 5000);

                        for (int i = 0; i < 100; i++)
                        {
                            GetTimer().ScheduleAction(() =>
                            {
                                Explosion exp = new Explosion(pos + new Vector2(-128, -128) + new Vector2(Misc.rand.Next(256), Misc.rand.Next(256)), TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                                StarGame.sceneManager.Add(exp);
                                AudioManager.PlaySound(AudioManager.explosion2);
                            }, i*50);
                        }

                        doneDeathInit = true;
                    }
                    break;
            }
        }

        public void Fire()
        {
            // Nine circular directions, each rotated by circleShootAngle and fired at 15 times its
            // vector.
            foreach (Vector2 v in Misc.GetVectorsCircularFromCenter(9))
            {
                Vector2 grams = Geom2DHelper.RotatePoint(v, circleShootAngle);
                EnemyProjectile p = new EnemyProjectile(GetCenter(), new Rectangle(0, 0, 8, 8), new Animation(StarGame.textureManager.ktulhuProj), 1, grams * 15f, true, 6);
                StarGame.sceneManager.Add(p);
            }
        }

        public override bool IsTrash()
        {
            // Removal needs both hp below 1 and the end of the 5000 ms death sequence.
            return hp < 1 && trash;
        }

        public override void OnDeath()
        {
            base.OnDeath();

            Background.dontScrollPosY = false;
        }

        enum FightState
        {
            HELLO,
            RAND,
            CIRCLE,
            TARAN,
            WAIT_BEFORE_TARAN,
            GOTOCENTER,
            DIYING
        }
    }
}
