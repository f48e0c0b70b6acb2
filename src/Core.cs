/*
 * Core runs a boss fight as a state machine that Update steps each frame. In DOGONIM it moves
 * upward and spawns a ring of CoreOption enemies. In XOROVOD_START it turns its body while the
 * ring shrinks. XOROVOD and TARAN then alternate: in XOROVOD the core and the ring orbit the
 * screen centre while firing danmaku, and in TARAN the core fires a laser fan, swings along a
 * second angle and drops bombs. Most transitions happen in Range callbacks (OnMax, OnMin, GoTo),
 * not in the switch itself, and the "taran" and "options" timers advance only in their own states,
 * so their pending actions pause elsewhere. At zero hp the core enters DEAD, schedules a long
 * explosion chain, drops bonuses and sinks until it is discarded.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{

    public class Core : Enemy
    {

        /// <summary>
        /// DOGONIM leads to XOROVOD_START, then XOROVOD, which alternates with TARAN; DEAD can be
        /// entered from any state because the hp check runs before the switch.
        /// </summary>
        public enum CoreState
        {
            DOGONIM,
            XOROVOD_START,
            XOROVOD,
            TARAN,
            DEAD
        }

        /// <summary>
        /// Count passed to Misc.GetVectorsCircularFromCenter by every ring placement loop; each
        /// loop indexes options by vector order, so the list must be filled (in DOGONIM) before any
        /// later state runs.
        /// </summary>
        static int OPTIONS_NO = 10;
        List<CoreOption> options = new List<CoreOption>();

        public CoreState coreState;
        
        /// <summary>
        /// Multiplies the circular offsets into ring positions; GROW_DOWN pulls the ring in,
        /// GROW_UP pushes it out, and XOROVOD holds its orbit until this Range is at its minimum.
        /// </summary>
        private Range optionsOffset = new Range(734f, 320f, 734f, 16f);
        private float SCREW_ROTATION_SPEED = 0.5f;
        /// <summary>
        /// Accumulated blade angle, advanced only while the core is alive; Draw applies half of it
        /// to the blades.
        /// </summary>
        private float screwAngle;
        /// <summary>
        /// Body rotation used only in XOROVOD_START, where driving it to 0 ends that state.
        /// </summary>
        private Range baseAngle = new Range(MathHelper.Pi, -MathHelper.Pi, MathHelper.Pi, 0.075f);
        /// <summary>
        /// Ring rotation during XOROVOD; its OnMax callback switches to TARAN.
        /// </summary>
        private Range optionsAngle = new Range(0, MathHelper.TwoPi,0.04f);
        /// <summary>
        /// Angle the core follows around the screen centre during TARAN; SwitchToTaran resets it to
        /// TwoPi, and its OnMin callback ends TARAN.
        /// </summary>
        private Range taranAngle = new Range(MathHelper.TwoPi,0f,MathHelper.TwoPi,0.08f);

        /// <summary>
        /// Set once the boss track has started, so DOGONIM starts it only once.
        /// </summary>
        private bool music;
        /// <summary>
        /// Keeps the death sequence to a single run, since hp stays at or below zero on every later
        /// frame.
        /// </summary>
        private bool doDieExpl;

        Animation axeAnim;
        Animation lopastAnim;
        Animation king_anim;
        Animation king_cannon_anim;
        Animation garpun_proj;
        Animation sponson_proj;

        Animation baseBugfix;

        /// <summary>
        /// Kept apart from the inherited timers so the blade sound stops with the blades: Update
        /// advances it only while the core is not DEAD.
        /// </summary>
        Timer screwTimer = new Timer();

        public Core(Vector2 pos)
            : base(pos, 10, new Rectangle(0, 0, 384, 384), Balance.CORE_HP, Balance.CORE_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.lvl6_turtle_middle.MakeAnim();
            baseBugfix = TextureManager.lvl6_turtle_middle.MakeAnim();
            deathAnim = TextureManager.voidDeathAnim.MakeAnim();

            king_anim = TextureManager.lvl6_turtle_king.MakeAnim();
            king_cannon_anim = TextureManager.lvl6_turtle_king_cannon.MakeAnim();

            axeAnim = TextureManager.lvl6_turtle_lokot.MakeAnim();
            lopastAnim = TextureManager.lvl6_turtle_lopast.MakeAnim();
            sponson_proj = TextureManager.bullet_cannon_16[TextureManager.BULLET_GREEN].MakeAnim();
            garpun_proj = TextureManager.bullet_cannon_32[TextureManager.BULLET_PURPLE].MakeAnim();


            diesOnShipCollision = false;

            // Starts turned by Pi; XOROVOD_START later brings the body to 0 through baseAngle.
            _rotation = MathHelper.Pi;

            SetCollisionRadius(160f);

            StarGame.sceneManager.Add(new Alarm(new Vector2(GetCenter().X, 528f), MathHelper.PiOver2, true));

            // Queued on screwTimer with a 3000 ms delay and the flag set to true, so it can only
            // fire while the core is alive.
            screwTimer.ScheduleAction(() =>
            {
                AudioManager.PlaySound(AudioManager.s40["lopasti krutyatsya medlenno.wav"]);
                AudioManager.PlaySound(AudioManager.s40["lopasti krutyatsya medlenno.wav"]);
            },3000,true);
        }

        protected override int GetHeadCostValue()
        {
            return 1000;
        }

        protected override void PlayDeathSound()
        {
            
        }

        /// <summary>
        /// The core is removed only once it is DEAD and has sunk below y 1024, so the explosions
        /// and the sinking stay visible until then.
        /// </summary>
        public override bool IsTrash()
        {
            return coreState == CoreState.DEAD && pos.Y > 1024f;
        }

        /// <summary>
        /// Called from optionsAngle's OnMax. The "taran" timer is cleared first, dropping anything
        /// left from an earlier round before this round's schedule is queued. All delays below
        /// count on that timer, which Update advances only in TARAN.
        /// </summary>
        private void SwitchToTaran()
        {
            coreState = CoreState.TARAN;
            GetTimer("taran").Clear();

            optionsOffset.growState = Range.GrowState.GROW_UP;
            // When the ring reaches its widest, the ring rotation is reset to 0 for the next
            // orbit.
            optionsOffset.OnMax(() =>
            {
                optionsAngle.SetValue(0f);
            });
            
            // The laser fan fires on entry. The swing begins after
            // Balance.CORE_OPTION_TIME_BEFORE_TARAN, and eight bombs follow at 2000, 3000 and so
            // on up to 8000, then 8500 ms past that delay.
            AimLaser();
            GetTimer("taran").ScheduleAction(() => taranAngle.growState = Range.GrowState.GROW_DOWN, Balance.CORE_OPTION_TIME_BEFORE_TARAN);
            GetTimer("taran").ScheduleAction(AimBomb, Balance.CORE_OPTION_TIME_BEFORE_TARAN + 2000);
            GetTimer("taran").ScheduleAction(AimBomb, Balance.CORE_OPTION_TIME_BEFORE_TARAN + 3000);
            GetTimer("taran").ScheduleAction(AimBomb, Balance.CORE_OPTION_TIME_BEFORE_TARAN + 4000);
            GetTimer("taran").ScheduleAction(AimBomb, Balance.CORE_OPTION_TIME_BEFORE_TARAN + 5000);
            GetTimer("taran").ScheduleAction(AimBomb, Balance.CORE_OPTION_TIME_BEFORE_TARAN + 6000);
            GetTimer("taran").ScheduleAction(AimBomb, Balance.CORE_OPTION_TIME_BEFORE_TARAN + 7000);
            GetTimer("taran").ScheduleAction(AimBomb, Balance.CORE_OPTION_TIME_BEFORE_TARAN + 8000);
            GetTimer("taran").ScheduleAction(AimBomb, Balance.CORE_OPTION_TIME_BEFORE_TARAN + 8500);

            // At TwoPi the placement angle −Pi + TwoPi equals the angle XOROVOD uses when
            // optionsAngle is at TwoPi, so the core's orbit position carries over between the two
            // states.
            taranAngle.SetValue(MathHelper.TwoPi);
            // The fight then returns to XOROVOD and the ring shrinks again, which holds the next
            // orbit back until optionsOffset is at its minimum.
            taranAngle.OnMin(() =>
                {
                    SwitchToXorovod();
                    optionsOffset.growState = Range.GrowState.GROW_DOWN;
                });

            Misc.WriteLine("Switch to Taran");
        }

        /// <summary>
        /// Resetting optionsAngle to 0 and registering OnMax gives exactly one sweep before TARAN.
        /// The "options" timer is cleared before the repeating AimDanmaku is queued, and taranAngle
        /// is fixed so it stays still outside TARAN.
        /// </summary>
        private void SwitchToXorovod()
        {
            coreState = CoreState.XOROVOD;
            optionsAngle.growState = Range.GrowState.GROW_UP;
            GetTimer("options").Clear();
            GetTimer("options").ScheduleAction(AimDanmaku, Balance.CORE_OPTION_DANMAKU_AIM_RATE, true);

            optionsAngle.SetValue(0f);

            optionsAngle.OnMax(SwitchToTaran);

            taranAngle.growState = Range.GrowState.FIX;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (coreState != CoreState.DEAD)
            {
                screwAngle += Misc.GetOffsetPro100Ms(gameTime, SCREW_ROTATION_SPEED);
                screwTimer.Update(gameTime);
            }
            // The default timer runs in every state, including DEAD, where it carries the
            // explosion chain.
            GetTimer().Update(gameTime);

            if (hp <= 0 && !doDieExpl)
            {
                AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
                AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
                AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);

                // The lambda is created on the first loop pass by the ?? assignment, and that same
                // instance is reused for all 1024 entries.
                Action explodeAction = null;
                for (int i = 0; i < 1024; i++)
                {
                    // Delays are 1 + i * 16 ms, so explosions go off every 16 ms from 1 ms to
                    // 16369 ms; each uses the large explosion animation with a 0.7 chance.
                    GetTimer().ScheduleAction(explodeAction ?? (explodeAction = () =>
                        {
                            AnimationFlyweight expAnim = Misc.rand.NextDouble() < 0.7 ? TextureManager.explosionAnim : TextureManager.littleExplosionAnim;
                            Explosion exp = Misc.GetRandomExplosion(GetCenter() - Misc.v64, 256, expAnim, TextureManager.explosionChunkAnim);
                            StarGame.sceneManager.Add(exp);
                            double r = Misc.rand.NextDouble();
                            if (r < 0.5)
                            {
                                AudioManager.PlaySound(AudioManager.xpl2);
                            }
                            else if (r < 0.1f)
                            {
                                AudioManager.PlaySound(AudioManager.xpl);
                            }
                            else if (r < 0.15f)
                            {
                                AudioManager.PlaySound(AudioManager.explosion3);
                            }
                        }
                        ), 1 + i * 16);
                }

                // Three bursts of LITTLE_POWER bonuses, 200 px above the centre and 192 px to
                // either side.
                Bonus.BonusMultiExplosion(GetCenter()
                    + new Vector2(0f, -200f), 12, Bonus.BonusType.LITTLE_POWER, 24f,
                    16, 220);
                Bonus.BonusMultiExplosion(GetCenter()
                    + new Vector2(64 + 128, -200f), 12, Bonus.BonusType.LITTLE_POWER, 24f,
                    18, 240);
                Bonus.BonusMultiExplosion(GetCenter()
                    + new Vector2(-64 - 128, -200f), 12, Bonus.BonusType.LITTLE_POWER, 24f,
                    16, 220);
                coreState = CoreState.DEAD;
                doDieExpl = true;
            }

            switch (coreState)
            {
                // DEAD: the core sinks by 6 through GetOffsetPro100Ms, takes the blink colour,
                // pushes the ring outward, spins slowly and calls Level.TransformAllBulletsInBonus
                // on every frame.
                case CoreState.DEAD:
                    pos.Y += Misc.GetOffsetPro100Ms(gameTime, 6f);
                    drawColor = blinkColor;

                    optionsOffset.growState = Range.GrowState.GROW_UP;
                    optionsOffset.Update(gameTime);
                    int optionIndex = 0;
                    // Ring placement shared by DEAD, TARAN and XOROVOD. Each circular vector is
                    // rotated by optionsAngle, its X is stretched 1.4 times to form an ellipse,
                    // and it is scaled by optionsOffset around the screen centre, shifted by
                    // Misc.v64. At an offset of 100, the vector (1, 0) lands 140 px right and (0,
                    // 1) lands 100 px below.
                    foreach (var item in Misc.GetVectorsCircularFromCenter(OPTIONS_NO))
                    {
                        Vector2 t = item;
                        t = Geom2DHelper.RotatePoint(t, (float)optionsAngle);
                        t.X *= 1.4f;
                        options[optionIndex].pos = ((t * (float)optionsOffset) + Misc.GetScreenCenter()) - Misc.v64;
                        optionIndex++;
                    }

                    _rotation += Misc.GetOffsetPro100Ms(gameTime, 0.05f);
                    Level.TransformAllBulletsInBonus();
                    break;
                case CoreState.TARAN:

                    // optionsAngle keeps updating here so that its reset to 0 from optionsOffset's
                    // OnMax takes effect during the swing.
                    optionsAngle.Update(gameTime);
                    optionsOffset.Update(gameTime);
                    taranAngle.Update(gameTime);
                    GetTimer("taran").Update(gameTime);

                    int i = 0;
                    foreach (var item in Misc.GetVectorsCircularFromCenter(OPTIONS_NO))
                    {
                        Vector2 t = item;
                        t = Geom2DHelper.RotatePoint(t, (float)optionsAngle);
                        t.X *= 1.4f;
                        options[i].pos = ((t * (float)optionsOffset) + Misc.GetScreenCenter()) - Misc.v64 ;
                        i++;
                    }

                    // The core sits on a −324 tentacle from the screen centre, at angle −Pi plus
                    // taranAngle.
                    SetCenterIn(Misc.GetScreenCenter() + Geom2DHelper.MakeTentakle((-MathHelper.Pi) + ((float)taranAngle), -324f));
                    break;
                case CoreState.XOROVOD:

                    optionsOffset.Update(gameTime);

                    int i3 = 0;
                    foreach (var item in Misc.GetVectorsCircularFromCenter(OPTIONS_NO))
                    {
                        Vector2 t = item;
                        t = Geom2DHelper.RotatePoint(t, (float)optionsAngle);
                        t.X *= 1.4f;
                        options[i3].pos = ((t * (float)optionsOffset) + Misc.GetScreenCenter()) - Misc.v64 ;
                        i3++;
                    }

                    // Until the ring has fully shrunk, only the ring is placed; the danmaku timer,
                    // the orbit and the core's movement wait.
                    if (!optionsOffset.IsMin()) break;

                    GetTimer("options").Update(gameTime);
                    optionsAngle.Update(gameTime);
                    SetCenterIn(Misc.GetScreenCenter() + Geom2DHelper.MakeTentakle((-MathHelper.Pi) + ((float)optionsAngle), -324f));
                    // Turns the core to the angle toward the screen centre, minus Pi.
                    _rotation = Misc.AngleToTarget(GetCenter(), Misc.GetScreenCenter()) - MathHelper.Pi;
                    break;

                case CoreState.XOROVOD_START:
                    // XOROVOD_START: turns the body toward 0, and GoTo's callback switches to
                    // XOROVOD. The ring is placed without rotation while it shrinks.
                    baseAngle.Update(gameTime);
                    baseAngle.GoTo(0, () =>
                    {
                        SwitchToXorovod();
                    });
                    _rotation = (float)baseAngle;

                    optionsOffset.Update(gameTime);
                    int i1 = 0;
                    foreach (var item in Misc.GetVectorsCircularFromCenter(OPTIONS_NO))
                    {
                        Vector2 t = item;
                        t.X *= 1.4f;
                        options[i1].pos = ((t * (float)optionsOffset) + Misc.GetScreenCenter()) - Misc.v64 ;
                        i1++;
                    }
                    break;
                case CoreState.DOGONIM:

                    // DOGONIM: moves upward at Balance.CORE_DOGONIM_SPEED; OnCollision ignores
                    // collisions during this state.
                    pos.Y -= Misc.GetOffsetPro100Ms(gameTime, Balance.CORE_DOGONIM_SPEED);

                    // Once above y 720, the current music stops and the boss track plays.
                    if (pos.Y < 720f && !music)
                    {
                        MediaPlayer.Stop();
                        MediaPlayer.Play(AudioManager.bossBattle);
                        music = true;
                    }

                    // Once above y −160, the ring is built at the unrotated circular positions
                    // scaled by the starting optionsOffset. Odd indices spin their screws the
                    // other way, and indices 7 and 8 go into options but are not added to the
                    // scene.
                    if (pos.Y < -160)
                    {
                        coreState = CoreState.XOROVOD_START;

                        int i4 = 0;
                        foreach (var item in Misc.GetVectorsCircularFromCenter(OPTIONS_NO))
                        {
                            CoreOption co = new CoreOption((item * (float)optionsOffset) + Misc.GetScreenCenter() - Misc.v64);
                            if (i4 % 2 == 1)
                            {
                                co.SCREW_ROTATION_SPEED *= -1;
                            }
                            if (i4 != 7 && i4 != 8)
                            {
                                StarGame.sceneManager.Add(co);
                            }
                            options.Add(co);
                            i4++;
                        }

                        optionsOffset.growState = Range.GrowState.GROW_DOWN;
                    }
                    break;
            }

        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            if (hp < 1)
            {
                camera.Draw(baseBugfix, GetCenter(), _rotation, drawColor);
            }
            // The king sprite and both cannons, the left-hand one mirrored, are positioned through
            // GetRotatedFromCenter so they turn with the body.
            camera.Draw(king_anim, GetRotatedFromCenter(new Vector2(0, 64)), drawColor, _rotation);
            camera.Draw(king_cannon_anim, GetRotatedFromCenter(new Vector2(72, 96)), drawColor, _rotation, new Vector2(32, 64), SpriteEffects.FlipHorizontally);
            camera.Draw(king_cannon_anim, GetRotatedFromCenter(new Vector2(-72, 96)), drawColor, _rotation,  new Vector2(32, 64));

            // Three blades placed 2π/3 apart, each turned by _rotation minus half of screwAngle
            // around origin (64, 272).
            int n = 3;
            for (int i = 0; i < n; i++)
            {
                camera.Draw(lopastAnim, GetRotatedFromCenter(
                    new Vector2(0, -32)
                    ), drawColor, _rotation - screwAngle / 2 + i * MathHelper.TwoPi / n, new Vector2(64, 128 + 128 + 16));
            }

            camera.Draw(axeAnim, GetRotatedFromCenter(new Vector2(0, -32)
                    ), drawColor, _rotation);

        }

        /// <summary>
        /// Rotates a body-local offset by _rotation and adds the centre. At rotation 0, (72, 96) is
        /// 72 right and 96 below the centre; at Pi it is 72 left and 96 above.
        /// </summary>
        private Vector2 GetRotatedFromCenter(Vector2 v)
        {
            return GetCenter() + Geom2DHelper.RotatePoint(v, _rotation);
        }

        /// <summary>
        /// The two picks are independent, so one option may fire twice; options is non-empty once
        /// DOGONIM has built the ring.
        /// </summary>
        private void AimDanmaku()
        {
            options[Misc.rand.Next(options.Count)].AimDanmaku();
            options[Misc.rand.Next(options.Count)].AimDanmaku();
        }

        /// <summary>
        /// Fires 11 directions by 8 speeds, 88 shots from each cannon and 176 in total. Each fire
        /// point lies 80 px from its cannon, and the base direction runs from the cannon to that
        /// point.
        /// </summary>
        private void AimLaser()
        {
            AudioManager.PlaySound(AudioManager.s40["vistrel bolshim yadrom.wav"]);
            AudioManager.PlaySound(AudioManager.s40["vistrel bolshim yadrom.wav"]);
            AudioManager.PlaySound(AudioManager.s40["vistrel bolshim yadrom.wav"]);

            float a = 0.34147748f;

            for (int i = 0; i < 11;i++)
            {
                for (int k = 0; k < 8;k++)
                {
                    Vector2 firePoint = GetRotatedFromCenter(new Vector2(72, 96)) + Geom2DHelper.MakeTentakle(_rotation, 80, MathHelper.PiOver2);
                    Vector2 uj = firePoint - GetRotatedFromCenter(new Vector2(72, 96));
                    uj.Normalize();
                    // Rotating by −5a and then by i·a spreads the 11 directions evenly, with i = 5
                    // on the base direction. Adding k (0 to 7) to the speed turns each direction
                    // into a line of eight bullets that spread apart as they fly.
                    uj = Geom2DHelper.RotatePoint(uj, -a *5);
                    uj = Geom2DHelper.RotatePoint(uj, a * i);
                    uj *= Balance.CORE_OPTION_LASER_SPEED + k;

                    EnemyProjectile p = new EnemyProjectile(firePoint - Misc.v16, new Rectangle(0, 0, 16, 16), sponson_proj, Balance.CORE_OPTION_LASER_DAMAGE, uj, false, 8);
                    p.drawColor = Color.White;
                    StarGame.sceneManager.Add(p);
                }
            }

            for (int i = 0; i < 11; i++)
            {
                for (int k = 0; k < 8; k++)
                {
                    Vector2 firePoint = GetRotatedFromCenter(new Vector2(-72, 96)) + Geom2DHelper.MakeTentakle(_rotation, 80, MathHelper.PiOver2);
                    Vector2 uj = firePoint - GetRotatedFromCenter(new Vector2(-72, 96));
                    uj.Normalize();
                    uj = Geom2DHelper.RotatePoint(uj, -a * 5);
                    uj = Geom2DHelper.RotatePoint(uj, a * i);
                    uj *= Balance.CORE_OPTION_LASER_SPEED + k;

                    EnemyProjectile p = new EnemyProjectile(firePoint - Misc.v16, new Rectangle(0, 0, 16, 16), sponson_proj, Balance.CORE_OPTION_LASER_DAMAGE, uj, false, 8);
                    p.drawColor = Color.White;
                    StarGame.sceneManager.Add(p);
                }
            }
        }

        private void AimBomb()
        {
            // The bomb falls straight down at speed 3 with a max distance of 32; new Vector2(−12)
            // shifts both axes to centre the 24 by 24 box.
            EnemyProjectile proj = new EnemyProjectile(GetCenter() + new Vector2(-12), new Rectangle(0, 0, 24, 24), garpun_proj, Balance.TURTLE_BOMB_PROJECTILE_DAMAGE, new Vector2(0f, 3f), false, 12);
            proj.SetMaxDist(32);
            // On the bomb's death: one explosion plus 14 directions, each at full chunk speed and
            // at that speed divided by 1.5, for 28 chunks. The explosion is moved by −64 and the
            // chunks start at exp.pos + 64, which is where the explosion was created before the
            // shift.
            proj.deathAction = () =>
            {
                Explosion exp = Misc.GetRandomExplosion(proj.GetCenter(), 1, TextureManager.explosionAnim, TextureManager.voidAnim);
                exp.pos -= new Vector2(64);
                StarGame.sceneManager.Add(exp);

                AudioManager.PlaySound(AudioManager.xpl);

                foreach (Vector2 v in Misc.GetVectorsCircularFromCenter(14))
                {
                    Vector2 grams = v;
                    grams.Normalize();
                    grams *= Balance.TURTLE_BOMB_CHUNK_PROJECTILE_SPEED;

                    StarGame.sceneManager.Add(
                        new EnemyProjectile(exp.pos + new Vector2(64), new Rectangle(0, 0, 16, 16),
                        TextureManager.bullet_circle_16[TextureManager.BULLET_RED].MakeAnim(),
                        Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, grams, true, 8)
                        );
                    StarGame.sceneManager.Add(
                        new EnemyProjectile(exp.pos + new Vector2(64), new Rectangle(0, 0, 16, 16),
                        TextureManager.bullet_circle_16[TextureManager.BULLET_RED].MakeAnim(),
                        Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, grams / 1.5f, true, 8)
                        );
                }

            };
            StarGame.sceneManager.Add(proj);
        }

        public override void OnDeath()
        {
            base.OnDeath();
            // A core death ends the level as a win and adds a background speed change.
            Level.Win();

            StarGame.sceneManager.Add(new BgSpeedManipulator(1, 0.175f, 30));
        }

        public override void OnCollision(GameObject go)
        {
            // Enemy's collision handling is skipped during DOGONIM, so nothing touches the core
            // before the fight starts.
            if (coreState != CoreState.DOGONIM)
            {
                base.OnCollision(go);
            }
        }

    }
}
