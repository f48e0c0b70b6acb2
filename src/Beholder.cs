/*
 * A boss enemy built from separately drawn parts that all rotate together around its center. It
 * descends to a Y barrier, then runs attack cycles started through StartSimpleAi. Each cycle
 * charges a laser, swings its rotation and sweeps sideways across the screen. While the laser is
 * at full power it spawns invisible projectiles along the lens direction, which give the beam its
 * hits. Three timers drive this: the object timer sequences the cycle, aimTimer sequences the
 * charge and laser phases, and aimTimer2 repeats the projectile spawning.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using ProjectMercury;
using ProjectMercury.Emitters;
using ProjectMercury.Modifiers;
using ProjectMercury.Renderers;

namespace StarAttack
{
    public class Beholder : Enemy
    {
        /// <summary>
        /// Drives both what is drawn and what is spawned. LITTLE is the charging phase: sparks and
        /// laser particles are emitted, but only the sparks are rendered. BIG also renders the
        /// laser, lights the lamp and spawns hitting projectiles.
        /// </summary>
        enum SparksState
        {
            NO_SPARKS,
            LITTLE,
            BIG
        }

        Animation eye;
        Animation lamp;
        Animation lampLight;
        Animation lampLightOreol;
        Animation linse;
        Animation obod;
        Animation tale;
        Animation wing;

        SparksState sparksState;
        Timer aimTimer = new Timer();
        Timer aimTimer2 = new Timer();

        ParticleEffect sparks_emmiter;
        Renderer sparks_renderer;
        ParticleEffect laser_emmiter;
        Renderer laser_renderer;

        /// <summary>
        /// This stays null until the third step of StartSimpleAi. Until then the X position is
        /// never driven.
        /// </summary>
        Range xRange;

        public Beholder(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle(0, 0, 192, 256), Balance.BEHOLDER_HP, Balance.BEHOLDER_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.voidAnim.MakeAnim();
            deathAnim = TextureManager.voidDeathAnim.MakeAnim();
            eye = TextureManager.lvl4_beholder_eye.MakeAnim();
            lamp = TextureManager.lvl4_beholder_lamp.MakeAnim();
            lampLight = TextureManager.lvl4_beholder_lamp_light.MakeAnim();
            lampLightOreol = TextureManager.lvl4_beholder_lamp_light_oreol.MakeAnim();
            linse = TextureManager.lvl4_beholder_linse.MakeAnim();
            obod = TextureManager.lvl4_beholder_obod.MakeAnim();
            tale = TextureManager.lvl4_beholder_tale.MakeAnim();
            wing = TextureManager.lvl4_beholder_wing.MakeAnim();
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(32, 16, 128, 224)));

            // A rotation of Pi turns the sprite upside down, so it faces down the screen. Every
            // part offset below is rotated by this angle.
            _rotation = MathHelper.Pi;

            rotPulser.growState = Range.GrowState.FIX;

            sparks_emmiter = TextureManager.lvl4_beholder_sparks_emmiter;
            sparks_renderer = TextureManager.r;

            laser_emmiter = TextureManager.lvl4_beholder_laser_emmiter;
            laser_renderer = TextureManager.lvl4_beholder_laser_renderer;

            // Raising the barrier far out of reach makes the movement in Update push the boss
            // downward for good once this delay has passed.
            GetTimer().ScheduleAction(() => { yBarrier += 100500; }, 30000);

            // Touching a ship does not kill the boss.
            diesOnShipCollision = false;
        }

        protected override int GetHeadCostValue()
        {
            return Balance.BEHOLDER_POINTS;
        }

        /// <summary>
        /// This is an offset added to Pi in Update. It stays fixed until StartSimpleAi makes it
        /// swing down to its minimum and back up.
        /// </summary>
        Range rotPulser = new Range(-0.001f, -MathHelper.PiOver2, 0, 0.06f);
        /// <summary>
        /// The boss moves down only while pos.Y is below this value, so it stops at 64 until the
        /// scheduled raise.
        /// </summary>
        float yBarrier = 64;

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // A dead boss stops its timers, movement and particle updates here.
            if (state == State.DEAD)
                return;

            rotPulser.Update(gameTime);
            _rotation = MathHelper.Pi + rotPulser;

            // The object timer is updated here as well as in base.Update may or may not do; the
            // scheduled steps of this class rely on this call running each frame.
            GetTimer().Update(gameTime);
            aimTimer.Update(gameTime);
            aimTimer2.Update(gameTime);

            eye.Update(gameTime);
            wing.Update(gameTime);

            if (xRange != null)
            {
                xRange.Update(gameTime);
                pos.X = xRange;
            }

            // The downward move uses the base move speed. It runs every frame while the boss is
            // above the barrier.
            if (pos.Y < yBarrier)
            {
                pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
            }

            // Particles are emitted every frame in both LITTLE and BIG.
            if (sparksState != SparksState.NO_SPARKS)
            {
                sparks_emmiter.Trigger(GetSparksPos());
                laser_emmiter.Trigger(GetEyePuppile());
            }

            // The emitters are updated even with no sparks, so particles already emitted keep
            // moving and fade out. Setting Angle to _rotation makes the emitted lines follow the
            // body's turn.
            sparks_emmiter.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
            ((LineEmitter)sparks_emmiter[0]).Angle = _rotation;

            laser_emmiter.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
            ((LineEmitter)laser_emmiter[0]).Angle = _rotation;
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            // The parts are drawn only in the BASE state and not when the debug mode shows
            // polygons only.
            if (state != State.BASE || Misc.dbgDraw == Misc.DbgDraw.ONLYPOLY)
                return;

            if (sparksState == SparksState.BIG)
                camera.Draw(lampLight, GetLampPos(), drawColor, _rotation, new Vector2(32, 48));
            else
                camera.Draw(lamp, GetLampPos(), drawColor, _rotation, new Vector2(32, 48));
            camera.Draw(eye, GetEyePos(), drawColor, _rotation, new Vector2(56, 80));
            camera.Draw(linse, GetLinsePos(), drawColor, _rotation, new Vector2(56, 48));
            camera.Draw(obod, GetObodPos(), drawColor, _rotation, new Vector2(64, 48));
            camera.Draw(tale, GetTalePos(), drawColor, _rotation, new Vector2(48, 24));

            camera.Draw(wing, GetLeftWingPos(), drawColor, _rotation, new Vector2(32, 48));
            camera.Draw(wing, GetRightWingPos(), drawColor, _rotation, new Vector2(32, 48), SpriteEffects.FlipHorizontally);

            // The camera's sprite batch is ended so the particle renderer can draw. It is reopened
            // afterwards for the halo drawn below.
            if (sparksState != SparksState.NO_SPARKS)
            {
                camera.End();
                sparks_renderer.RenderEffect(sparks_emmiter);
                if (sparksState == SparksState.BIG)
                    sparks_renderer.RenderEffect(laser_emmiter);
                camera.Begin();
            }

            // The halo is drawn unrotated, on top of the particles.
            if (sparksState == SparksState.BIG)
                camera.Draw(lampLightOreol, GetLampPos(), drawColor, 0);
        }

        /// <summary>
        /// Each part position is a fixed offset in the sprite's own frame, rotated by _rotation and
        /// added to the center. At the resting rotation of Pi, (0, -16) maps to about (0, 16),
        /// which is below the center.
        /// </summary>
        Vector2 GetEyePos()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(0, -16), _rotation);
        }

        Vector2 GetLampPos()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(0, 48), _rotation);
        }

        Vector2 GetLeftWingPos()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(-64, 0), _rotation);
        }

        Vector2 GetRightWingPos()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(64, 0), _rotation);
        }

        Vector2 GetTalePos()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(0, 128), _rotation);
        }

        Vector2 GetObodPos()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(0, 80), _rotation);
        }

        Vector2 GetLinsePos()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(0, -64), _rotation);
        }

        Vector2 GetSparksPos()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(-6, 144), _rotation);
        }

        Vector2 GetEyePuppile()
        {
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(0, -32), _rotation);
        }

        /// <summary>
        /// The effect starts at once with LITTLE sparks. After chargeTime it switches to BIG:
        /// projectiles spawn every 30 and the spark scale grows by 18. After chargeTime +
        /// laserDuration everything stops and the scale shrinks by the same 18. The +18 and -18
        /// must stay paired, or the spark size drifts with each aim.
        /// </summary>
        void Aim(int chargeTime, int laserDuration)
        {
            sparksState = SparksState.LITTLE;
            aimTimer.ScheduleAction(() => 
            {
                sparksState = SparksState.BIG;
                aimTimer2.ScheduleAction(AimForCollDetection, 30, true);

                ((ScaleInterpolatorModifier)((LineEmitter)sparks_emmiter[0]).Modifiers[0]).FinalScale += 18;
            }, chargeTime);
            aimTimer.ScheduleAction(() => 
            {
                sparksState = SparksState.NO_SPARKS;
                aimTimer2.Clear();

                ((ScaleInterpolatorModifier)((LineEmitter)sparks_emmiter[0]).Modifiers[0]).FinalScale -= 18;
            }, chargeTime + laserDuration);
        }

        /// <summary>
        /// The direction runs from the center toward the lens, so it follows the current rotation.
        /// Subtracting 8 centers the 16x16 projectile on the lens point. The void animation makes
        /// each projectile invisible, so only the rendered laser particles show.
        /// </summary>
        void AimForCollDetection()
        {
            Vector2 offsetVector = GetLinsePos() - GetCenter();
            offsetVector.Normalize();
            offsetVector *= Balance.BEHOLDER_PROJECTILE_SPEED;

            EnemyProjectile p = new EnemyProjectile(GetLinsePos() - new Vector2(8), new Rectangle(0, 0, 16, 16), TextureManager.voidAnim.MakeAnim(),
                Balance.BEHOLDER_PROJECTILE_DAMAGE, offsetVector, false, 8);
            p.drawColor = Color.White;
            StarGame.sceneManager.Add(p);
        }

        protected override void PlayDeathSound()
        {
        }

        /// <summary>
        /// One explosion is placed slightly lower and four more are scattered within 48 units, each
        /// with its own sound. After these, a life bonus is dropped.
        /// </summary>
        public override void OnDeath()
        {
            base.OnDeath();
            StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() +
                new Vector2(-48) + new Vector2(0, 24), 0, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
            for (int j = 0; j < 4; j++)
            {
                StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() +
                    new Vector2(-48), 48, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                AudioManager.PlaySound(AudioManager.xpl);
            }
            DropBonusDown(Bonus.BonusType.LIFE);
        }

        /// <summary>
        /// The steps are scheduled relative to now, at 1, 1 + chargeTime and 1 + chargeTime +
        /// laserDuration. The last step starts repeated short aims, every 1050 with 9 as the final
        /// argument. It also sweeps X from the current position to the right edge of the title-safe
        /// area and back. When the sweep reaches its minimum, the whole sequence is scheduled
        /// again, so the cycle repeats for as long as the boss lives.
        /// </summary>
        public void StartSimpleAi(int wait, int chargeTime, int laserDuration)
        {
            GetTimer().ScheduleAction(() => { Aim(chargeTime, laserDuration); }, 1);
            GetTimer().ScheduleAction(() => 
            {
                rotPulser.growState = Range.GrowState.GROW_DOWN;
                // On reaching its minimum, the rotation offset turns around and grows back toward
                // its maximum.
                rotPulser.OnMin(() => { rotPulser.growState = Range.GrowState.GROW_UP; });
            }, 1 + chargeTime);
            GetTimer().ScheduleAction(() =>
            {
                GetTimer().ScheduleAction(() => { Aim(500, 500); }, 1050, true, 9);

                // The sweep ends at Right - bounds.Width so the 192-wide body stays inside the
                // safe area.
                xRange = new Range(pos.X + 0.0001f, pos.X, Misc.titleSafeArea.Right - bounds.Width, 15);
                xRange.growState = Range.GrowState.GROW_UP;
                xRange.OnMax(() => { xRange.growState = Range.GrowState.GROW_DOWN; });
                xRange.OnMin(() => { StartSimpleAi(wait, chargeTime, laserDuration); });
            }, 1 + chargeTime + laserDuration);
        }
    }
}
