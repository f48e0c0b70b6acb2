/*
 * An enemy that flies through a list of waypoints and stops at each one to fire. On arrival it
 * removes the waypoint, records its X and schedules a repeating fire pattern on its timer. The
 * pattern alternates between AimSinus and AimWide from one stop to the next. It also schedules a
 * one-shot action that later clears the timer, restores movement and swings the side gatlings.
 * While stopped it sways around the recorded X and animates its guns and sparks. With no waypoints
 * left it simply moves down. On death, GetHeadCostValue schedules a chain of explosions and drops
 * bonuses.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    /// <summary>
    /// Стреляющий и другое
    /// </summary>
    public class Nagibatel : Enemy
    {
        /// <summary>
        /// Points are removed from the front as each one is reached, so the list passed in is
        /// emptied over time.
        /// </summary>
        private List<Vector2> waypoints;

        private Animation screwAnim;
        private Animation gatlingAnim;
        private Animation gatlingAnim2;

        private Animation gearAnim;
        private Animation gear2Anim;

        private Animation proj1Anim;
        private Animation proj2Anim;

        private Animation sparksAnim;

        /// <summary>
        /// Accumulated angle for the top gear (negated) and the four screws (doubled), growing by
        /// rrr_sp33d through GetOffsetPro100Ms each frame.
        /// </summary>
        private float rrr;
        private float rrr_sp33d = 0.2f;

        /// <summary>
        /// The X where the current stop began. While stopped, pos.X is this plus xPulser's value,
        /// so the sway stays centred on the stop.
        /// </summary>
        private float axeX;
        /// <summary>
        /// Shared angle of the two side gatlings and their gears, drawn mirrored with +angle on the
        /// left and −angle on the right; its growState is set each time a stop ends.
        /// </summary>
        private Range gatling_angle = new Range(-0.15f, -0.15f, 0.15f, 0.02f);
        private Range centerGatlingOffset = new Range(0, 0, 64, 5);

        private bool move = true;

        /// <summary>
        /// Selects the pattern for the next stop, with true meaning AimSinus. It starts true, so
        /// the first stop fires the sinus pattern.
        /// </summary>
        private bool sinusWideSwitch = true;

        private Pulser xPulser = new Pulser(0, -6, 6, 0.9f);
        float range = 80;

        public Nagibatel(Vector2 pos, List<Vector2> waypoints)
            : base (pos, Balance.NAGIBATEL_SPEED, new Rectangle(0, 0, 128, 128),
            Balance.NAGIBATEL_HP, Balance.NAGIBATEL_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.lvl5_nagibatel_base.MakeAnim();
            deathAnim = TextureManager.explosionAnim.MakeAnim();

            screwAnim = TextureManager.lvl5_nagibatel_screw.MakeAnim();
            gatlingAnim = TextureManager.lvl5_nagibatel_gatling.MakeAnim();
            gatlingAnim2 = TextureManager.lvl5_nagibatel_gatling.MakeAnim();

            gearAnim = TextureManager.lvl5_nagibatel_gear.MakeAnim();
            gear2Anim = TextureManager.asterix64.MakeAnim();

            proj1Anim = TextureManager.lvl5_nagibatel_proj_1.MakeAnim();
            proj2Anim = TextureManager.lvl5_nagibatel_proj_2.MakeAnim();

            sparksAnim = TextureManager.lvl5_nagibatel_sparks.MakeAnim();

            SetCollisionRadius(64);

            this.waypoints = waypoints;

            scrolledDownSafetyOffset = 512;
        }

        protected override int GetHeadCostValue()
        {
            // Schedules four actions with the same 70, true, 5 arguments. Each plays an explosion
            // sound and adds a random explosion near the center, shifted by (−48, −48). They run
            // because Update keeps updating the timer after death.
            for (int i = 0; i < 4; i++)
            {
                GetTimer().ScheduleAction(delegate(){
                    AudioManager.PlaySound(AudioManager.xpl2);
                    StarGame.sceneManager.Add(
                        Misc.GetRandomExplosion(GetCenter() + new Vector2(-48),
                        64, TextureManager.explosionAnim, TextureManager.explosionChunkAnim)
                        );
                }, 
                70,
                true,
                5);
            }

            if (hp <= 0)
            {
                Bonus.BonusExplosion(GetCenter(), 16, Bonus.BonusType.LITTLE_POWER, 24);
                // Besides the 16 little-power bonuses there is a 50% chance of a missile bonus,
                // 30% (0.5 × 0.6) of health, and the remaining 20% gives a life if the ship has at
                // most 2 lives, otherwise health.
                if (Misc.rand.NextDouble() < 0.5)
                    Bonus.BonusExplosion(GetCenter(), 4, Bonus.BonusType.MISSLE);
                else
                {
                    if (Misc.rand.NextDouble() < 0.6)
                        Bonus.BonusExplosion(GetCenter(), 0, Bonus.BonusType.HP);
                    else
                    {
                        if (Level.ship.lifes <= 2)
                            Bonus.BonusExplosion(GetCenter(), 0, Bonus.BonusType.LIFE);
                        else
                            Bonus.BonusExplosion(GetCenter(), 0, Bonus.BonusType.HP);
                    }
                }
            }

            // Points are returned even when hp is above zero; only the bonuses depend on it.
            return Balance.NAGIBATEL_POINTS;
        }

        /// <summary>
        /// Left empty because the explosion sounds come from the actions scheduled in
        /// GetHeadCostValue.
        /// </summary>
        protected override void PlayDeathSound()
        {
        }

        public override void Update(GameTime gameTime)
        {            
            base.Update(gameTime);
            // The timer runs every frame with no early return for DEAD, which is why AimSinus and
            // AimWide check the state themselves.
            GetTimer().Update(gameTime);

            rrr += Misc.GetOffsetPro100Ms(gameTime, rrr_sp33d);
            centerGatlingOffset.Update(gameTime);
            gatling_angle.Update(gameTime);
            gatlingAnim2.Update(gameTime);

            if (move)
            {
                if (waypoints.Count > 0)
                {
                    // MoveTo reports arrival once the center is within 3 units. The block runs
                    // once per waypoint because move is cleared at once.
                    if (MoveTo(gameTime, waypoints[0])) 
                    {
                        waypoints.RemoveAt(0);
                        move = false;

                        axeX = pos.X;
                        // The aim action repeats at the pattern's rate, and the wide pattern also
                        // gets NAGIBATEL_WIDE_AIM_NO as a further argument.
                        if (sinusWideSwitch)
                            GetTimer().ScheduleAction(AimSinus, Balance.NAGIBATEL_SIN_AIM_RATE, true);
                        else
                            GetTimer().ScheduleAction(AimWide, Balance.NAGIBATEL_WIDE_AIM_RATE, true, Balance.NAGIBATEL_WIDE_AIM_NO);

                        sinusWideSwitch = !sinusWideSwitch;

                        // Holds the flag after the toggle. If it is false, the pattern that just
                        // started was sinus, so the pause length and the next gatling swing
                        // direction follow from it.
                        bool upperOldState = sinusWideSwitch;

                        // Resume action; its GetTimer().Clear() also removes the repeating aim
                        // action scheduled above. On the first stop the switch goes from true to
                        // false, so the pause is NAGIBATEL_SIN_AIM_LENGHT and the gatlings then
                        // grow up.
                        GetTimer().ScheduleAction(delegate(){
                            move = true;
                            drawColor = Color.White;
                            GetTimer().Clear();

                            if (!upperOldState)
                            {
                                gatling_angle.growState = Range.GrowState.GROW_UP;
                            }
                            else
                            {
                                gatling_angle.growState = Range.GrowState.GROW_DOWN;
                            }
                        }, sinusWideSwitch ? Balance.NAGIBATEL_WIDE_AIM_LENGHT : Balance.NAGIBATEL_SIN_AIM_LENGHT);
                    }
                }
                else
                {
                    MoveDownWithMySp33d(gameTime);
                }
            }

            else
            {
                // The side gatlings and sparks animate only while stopped, whereas the center
                // gatling animates every frame.
                gatlingAnim.Update(gameTime);
                sparksAnim.Update(gameTime);
                xPulser.Update(gameTime);
                pos.X = axeX + xPulser.Value;
            }
        }

        public override void Draw(Camera camera)
        {
            if (state != State.DEAD)
            {
                // Gears and gatlings are drawn under the body and the screws over it; once dead
                // only base.Draw runs.
                camera.Draw(gearAnim, pos + Misc.v64 + new Vector2(0, -72), drawColor, -rrr, Misc.v48);

                camera.Draw(gear2Anim, pos + Misc.v64 + new Vector2(-range, 16), drawColor, gatling_angle, Misc.v32);
                camera.Draw(gear2Anim, pos + Misc.v64 + new Vector2(range, 16), drawColor, -gatling_angle, Misc.v32);

                camera.Draw(gatlingAnim, pos + Misc.v64 + new Vector2(-range, 16), drawColor, gatling_angle, new Vector2(16, 48));
                camera.Draw(gatlingAnim, pos + Misc.v64 + new Vector2(range, 16), drawColor, -gatling_angle, new Vector2(16, 48));
                camera.Draw(gatlingAnim2, pos + Misc.v64 + new Vector2(0, centerGatlingOffset), drawColor, 0, new Vector2(16, 48));                
            }

            base.Draw(camera);

            if (state != State.DEAD)
            {
                camera.Draw(screwAnim, pos + Misc.v64 + new Vector2(-32, -32), drawColor, rrr * 2 + (float)Math.PI / 4, Misc.v32);
                camera.Draw(screwAnim, pos + Misc.v64 + new Vector2(32, -32), drawColor, -rrr * 2, Misc.v32);
                camera.Draw(screwAnim, pos + Misc.v64 + new Vector2(-32, 32), drawColor, -rrr * 2, Misc.v32);
                camera.Draw(screwAnim, pos + Misc.v64 + new Vector2(32, 32), drawColor, rrr * 2 + (float)Math.PI / 4, Misc.v32);

                // While stopped, sparks sit at the side gun muzzles, offset along each gun's angle
                // by MakeTentakle with −48 and turned half a turn.
                if (!move)
                {                                       
                    camera.Draw(sparksAnim, pos + Misc.v64 + new Vector2(-range, 16) + 
                        Geom2DHelper.MakeTentakle(gatling_angle, -48), drawColor, gatling_angle + (float)Math.PI, new Vector2(16, 16));
                    camera.Draw(sparksAnim, pos + Misc.v64 + new Vector2(range, 16) + 
                        Geom2DHelper.MakeTentakle(-gatling_angle, -48), drawColor, -gatling_angle + (float)Math.PI, new Vector2(16, 16));
                }
            }

        }

        /// <summary>
        /// Measures from the center but moves pos, so the center is what reaches dest. Each call
        /// steps by moveSpeedPro100Ms scaled through GetOffsetPro100Ms, and within 3 units it
        /// returns true without moving.
        /// </summary>
        private bool MoveTo(GameTime gameTime, Vector2 dest)
        {
            float delta = 3;
            Vector2 direct = dest - GetCenter();

            if (direct.Length() > delta)
            {
                direct.Normalize();
                direct *= Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
                pos += direct;
                return false;
            }

            return true;
        }

        public override bool IsTrash()
        {
            return IsScrolledDown(256) || deathAnim.IsEnded();
        }

        public override void DrawShadow(Camera camera)
        {
            // Shadows for the body, side gears and gatlings are drawn only in the BASE state,
            // using shadowOffset, shadowColor and shadowScale.
            if (state == State.BASE)
            {
                base.DrawShadow(camera);

                camera.Draw(gear2Anim.Image, pos + Misc.v64 + new Vector2(-range, 16) + shadowOffset,
                    null, shadowColor, gatling_angle, Misc.v32, shadowScale, SpriteEffects.None, 1);
                camera.Draw(gear2Anim.Image, pos + Misc.v64 + new Vector2(range, 16) + shadowOffset,
                    null, shadowColor, -gatling_angle, Misc.v32, shadowScale, SpriteEffects.None, 1);

                camera.Draw(gatlingAnim.Image, pos + Misc.v64 + new Vector2(-range, 16) + shadowOffset,
                    null, shadowColor, gatling_angle, new Vector2(16, 48), shadowScale, SpriteEffects.None, 1);
                camera.Draw(gatlingAnim.Image, pos + Misc.v64 + new Vector2(range, 16) + shadowOffset,
                    null, shadowColor, -gatling_angle, new Vector2(16, 48), shadowScale, SpriteEffects.None, 1);
            }
        }

        private void AimSinus()
        {
            if (state == State.DEAD) return;

            // Two purple shots go straight down from (−80, 64) and (64, 64) relative to the
            // center. Their Pulsers are mirrored: 0 to 54 on the left and −54 to 0 on the right,
            // both with period 14.
            float ambitus = 54;
            float period = 14;

            Vector2 direct = new Vector2(0, 1);
            direct.Normalize();
            direct *= Balance.NAGIBATEL_PROJECTILE_SPEED_SIN;
            EnemyProjectile proj = new EnemyProjectile(GetCenter() + new Vector2(-64, 64) + new
                Vector2(-16, 0), new Rectangle(0, 0, 16, 16),
                TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(),
                Balance.NAGIBATEL_PROJECTILE_DAMAGE_SIN, direct, false, 8);
            proj.SetSinusoid(new Pulser(0, 0, ambitus, period));
            proj.drawColor = Color.White;
            StarGame.sceneManager.Add(proj);

            direct = new Vector2(0, 1);
            direct.Normalize();
            direct *= Balance.NAGIBATEL_PROJECTILE_SPEED_SIN;
            proj = new EnemyProjectile(GetCenter() + new Vector2(64, 64) + new
                Vector2(0, 0), new Rectangle(0, 0, 16, 16),
                TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(),
                Balance.NAGIBATEL_PROJECTILE_DAMAGE_SIN, direct, false, 8);
            proj.SetSinusoid(new Pulser(0, -ambitus, 0, period));
            proj.drawColor = Color.White;
            StarGame.sceneManager.Add(proj);

            AudioManager.PlaySound(AudioManager.shoot);
        }

        /// <summary>
        /// Works like AimSinus, but with green shots placed wider at (−96, 64) and (80, 64) and a
        /// period of 3. The ambitus bounds are the other way round: the left shot gets −ambitus to
        /// 0 and the right gets 0 to ambitus.
        /// </summary>
        private void AimWide()
        {
            if (state == State.DEAD) return;

            float ambitus = 100500;
            float period = 3;

            Vector2 direct = new Vector2(0, 1);
            direct.Normalize();
            direct *= Balance.NAGIBATEL_PROJECTILE_SPEED_WIDE;
            EnemyProjectile proj = new EnemyProjectile(GetCenter() + new Vector2(-64, 64) + new
                Vector2(-32, 0), new Rectangle(0, 0, 16, 16),
                TextureManager.bullet_circle_16[TextureManager.BULLET_GREEN].MakeAnim(),
                Balance.NAGIBATEL_PROJECTILE_DAMAGE_WIDE, direct, false, 8);
            proj.SetSinusoid(new Pulser(0, -ambitus, 0, period));
            proj.drawColor = Color.White;
            StarGame.sceneManager.Add(proj);

            direct = new Vector2(0, 1);
            direct.Normalize();
            direct *= Balance.NAGIBATEL_PROJECTILE_SPEED_WIDE;
            proj = new EnemyProjectile(GetCenter() + new Vector2(64, 64) + new
                Vector2(16, 0), new Rectangle(0, 0, 16, 16),
                TextureManager.bullet_circle_16[TextureManager.BULLET_GREEN].MakeAnim(),
                Balance.NAGIBATEL_PROJECTILE_DAMAGE_WIDE, direct, false, 8);
            proj.SetSinusoid(new Pulser(0, 0, ambitus, period));
            proj.drawColor = Color.White;
            StarGame.sceneManager.Add(proj);

            AudioManager.PlaySound(AudioManager.shoot);
        }
    }
}
