/*
 * Defines a boss built from a central core and four shell plates that pulse outward along the
 * diagonals. Each frame, Update rebuilds the four shell polygons in place and runs base logic. It
 * then steps the speed from start to middle to go-away, advances the pulse, spin angle and own
 * timer, and updates the hit counter. The hit counter gates destruction: while it exists it
 * flashes on hits and keeps the shells pulsing, and once it is null a burst of explosions is
 * queued and a kill is forced. Draw paints the core, DrawAfterEffects the shells and screws, and
 * Aim fires a 16-shot volley on a timer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class Skorlupa : Enemy
    {
        private static readonly float SCREW_SPEED = 0.2f;

        private Animation skorlupaAnim;
        private Animation screwAnim;
        private Animation podporkaAnim;
        private Animation engineAnim;
        private Animation gearAnim;
        private Animation cannonAnim;
        private Animation cannonTopAnim;

        private Pulser skorlupaOffset = new Pulser(0, 0, 42, 4);
        private float screwAngle;
        /// <summary>
        /// Corner lists for the four shell quadrants. The constructor passes these same lists to
        /// AddCollisionPolygon, and the UpdateShell methods clear and refill them instead of
        /// replacing them.
        /// </summary>
        private List<Vector2> nwShell = new List<Vector2>();
        private List<Vector2> neShell = new List<Vector2>();
        private List<Vector2> swShell = new List<Vector2>();
        private List<Vector2> seShell = new List<Vector2>();
        /// <summary>
        /// Tracks hits on the boss; Update treats it becoming null as the cue to destroy the boss.
        /// </summary>
        private HitCounter hitCounter;

        public Skorlupa(Vector2 pos)
            : base(pos, Balance.SKORLUPA_START_SPEED, new Rectangle(0, 0, Balance.SKORLUPA_SIZE, Balance.SKORLUPA_SIZE), Balance.SKORLUPA_HP, 100500)
        {
            // The base sprite and death animation are the void ones; every visible part is drawn
            // by Draw and DrawAfterEffects.
            this.baseAnim = TextureManager.voidAnim.MakeAnim();
            this.deathAnim = TextureManager.voidDeathAnim.MakeAnim();
            this.skorlupaAnim = TextureManager.lvl6_skorlupa_shell.MakeAnim();
            this.screwAnim = TextureManager.lvl6_skorlupa_screw.MakeAnim();
            this.podporkaAnim = TextureManager.lvl6_skorlupa_podporka.MakeAnim();
            this.engineAnim = TextureManager.lvl6_skorlupa_engine.MakeAnim();
            this.gearAnim = TextureManager.asterix24.MakeAnim();
            this.cannonAnim = TextureManager.lvl6_skorlupa_cannon.MakeAnim();
            this.cannonTopAnim = TextureManager.asterix48.MakeAnim();

            SetCollisionType(CollisionDetector.CollisionType.POLY);
            // Each list is filled before it is registered, so the first polygons already have
            // their four corners.
            UpdateShellNW();
            AddCollisionPolygon(nwShell);
            UpdateShellNE();
            AddCollisionPolygon(neShell);
            UpdateShellSE();
            AddCollisionPolygon(seShell);
            UpdateShellSW();
            AddCollisionPolygon(swShell);

            // Each hit switches to blinkColor and schedules a reset to white after BLINK_TIME on
            // the own timer.
            hitCounter = new HitCounter(Balance.SKORLUPA_HP, 32, delegate
            {
                 drawColor = blinkColor;
                 GetTimer().ScheduleAction(delegate
                 {
                     drawColor = Color.White;
                 }, BLINK_TIME);
            }
            );
            StarGame.sceneManager.Add(hitCounter);
            GetTimer().ScheduleAction(Aim, Balance.SKORLUPA_AIM_RATE, true);
            effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(-13, -58), true, false));
            effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(13, -58), true, false));
            this.scrolledDownSafetyOffset = 512;
        }

        /// <summary>
        /// One shell texture is mirrored with SpriteEffects into each corner. Each copy is pushed
        /// out along its diagonal by the current skorlupaOffset, and the half-size shifts line the
        /// flipped sprites up with their quadrant. Screws sit 56 units out on each diagonal and
        /// alternate their spin direction.
        /// </summary>
        public void DrawAfterEffects(Camera camera)
        {
            camera.Draw(skorlupaAnim, GetCenter() + Geom2DHelper.MakeTentakle(-(float)(45 * Math.PI / 180), (float)skorlupaOffset), drawColor, 0, new Vector2(Balance.SKORLUPA_SIZE / 2));
            camera.Draw(skorlupaAnim, GetCenter() + Geom2DHelper.MakeTentakle((float)(45 * Math.PI / 180), (float)skorlupaOffset) + new Vector2(Balance.SKORLUPA_SIZE / 2, 0), drawColor, 0, new Vector2(Balance.SKORLUPA_SIZE / 2), SpriteEffects.FlipHorizontally);
            camera.Draw(skorlupaAnim, GetCenter() + Geom2DHelper.MakeTentakle((float)(-135 * Math.PI / 180), (float)skorlupaOffset) + new Vector2(0, Balance.SKORLUPA_SIZE / 2), drawColor, 0, new Vector2(Balance.SKORLUPA_SIZE / 2), SpriteEffects.FlipVertically);
            camera.Draw(skorlupaAnim, GetCenter() + Geom2DHelper.MakeTentakle((float)(135 * Math.PI / 180), (float)skorlupaOffset) + new Vector2(Balance.SKORLUPA_SIZE / 2, Balance.SKORLUPA_SIZE / 2), drawColor, 0, new Vector2(Balance.SKORLUPA_SIZE / 2), SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically);
            float k = 56;
            camera.Draw(screwAnim, GetCenter() + Geom2DHelper.MakeTentakle((float)(-45 * Math.PI / 180), (float)skorlupaOffset) + new Vector2(-k, -k), drawColor, screwAngle);
            camera.Draw(screwAnim, GetCenter() + Geom2DHelper.MakeTentakle((float)(45 * Math.PI / 180), (float)skorlupaOffset) + new Vector2(k, -k), drawColor, -screwAngle);
            camera.Draw(screwAnim, GetCenter() + Geom2DHelper.MakeTentakle((float)(-135 * Math.PI / 180), (float)skorlupaOffset) + new Vector2(-k, +k), drawColor, screwAngle);
            camera.Draw(screwAnim, GetCenter() + Geom2DHelper.MakeTentakle((float)(135 * Math.PI / 180), (float)skorlupaOffset) + new Vector2(+k, +k), drawColor, -screwAngle);
        }

        protected override int GetHeadCostValue()
        {
            return Balance.SKORLUPA_POINTS;
        }

        /// <summary>
        /// Overridden to drop bonuses instead of playing a sound: sixteen small power bonuses and
        /// one big random reward.
        /// </summary>
        protected override void PlayDeathSound()
        {
            Bonus.BonusExplosion(GetCenter(), 16, Bonus.BonusType.LITTLE_POWER);
            Bonus.BigRandomReward(GetCenter());
        }

        public override void Update(GameTime gameTime)
        {
            // Rebuilt before base.Update and movement, so the polygons use the position and pulse
            // offset from the start of the frame.
            UpdateShellNW();
            UpdateShellSE();
            UpdateShellNE();
            UpdateShellSW();
            base.Update(gameTime);

            // The speed check makes this run once: after the switch to the middle speed the
            // condition fails. The scheduled action sets the go-away speed after
            // SKORLUPA_MIDDLE_TIME.
            if (pos.Y >= 0 && moveSpeedPro100Ms == Balance.SKORLUPA_START_SPEED)
            {
                moveSpeedPro100Ms = Balance.SKORLUPA_MIDDLE_SPEED;
                GetTimer().ScheduleAction(delegate
                {
                    moveSpeedPro100Ms = Balance.SKORLUPA_GOAWAY_SPEED;
                }, Balance.SKORLUPA_MIDDLE_TIME);
            }
            MoveDownWithMySp33d(gameTime);

            // The pulse stops once the hit counter is gone, freezing the shells where they are.
            if (hitCounter != null)
            {
                skorlupaOffset.Update(gameTime);
            }
            screwAngle += Misc.GetOffsetPro100Ms(gameTime, SCREW_SPEED);
            GetTimer().Update(gameTime);


            // When the counter finishes, sixteen explosions are created at once with random
            // positions. The player ship's timer adds them at delays 1, 88, 175 and so on, up to
            // 1306.
            GameObject.UpdateHitCounter(ref hitCounter, gameTime, GetCenter(), delegate
            {
                for (int i = 0; i < 16; i++)
                {
                    Explosion explosion = Misc.GetRandomExplosion(GetCenter() - Misc.v64, 48, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    Level.ship.GetTimer().ScheduleAction(delegate
                    {
                        StarGame.sceneManager.Add(explosion);
                        AudioManager.PlaySound(AudioManager.xpl2);
                    },
                        1 + 87 * i);
                }
            }
            );
            // Runs on every Update while the counter is null. Each time, it schedules hp = -1
            // after 700 on the own timer, calls OnCollision with a newly built projectile, and
            // resets any leftover blink colour.
            if (hitCounter == null)
            {
                GetTimer().ScheduleAction(delegate
                {
                    hp = -1;
                }, 700);
                OnCollision(new Projectile(Vector2.Zero, 0, new Rectangle(), gearAnim, 100500));
                drawColor = Color.White;
            }
        }

        public override void Draw(Camera camera)
        {
            // Four supports sit 16 units out on the diagonals, each rotated ±45° to lie along its
            // diagonal. Six gears in two columns at x ±48 alternate their spin direction.
            float a = 16;
            camera.Draw(podporkaAnim, GetCenter() + new Vector2(a, a), drawColor, -(float)(45 * Math.PI / 180));
            camera.Draw(podporkaAnim, GetCenter() + new Vector2(-a, -a), drawColor, -(float)(45 * Math.PI / 180));
            camera.Draw(podporkaAnim, GetCenter() + new Vector2(-a, a), drawColor, (float)(45 * Math.PI / 180));
            camera.Draw(podporkaAnim, GetCenter() + new Vector2(a, -a), drawColor, (float)(45 * Math.PI / 180));
            camera.Draw(gearAnim, GetCenter() + new Vector2(-48, 24), drawColor, screwAngle);
            camera.Draw(gearAnim, GetCenter() + new Vector2(-48, 0), drawColor, -screwAngle);
            camera.Draw(gearAnim, GetCenter() + new Vector2(-48, -24), drawColor, screwAngle);
            camera.Draw(gearAnim, GetCenter() + new Vector2(48, 24), drawColor, -screwAngle);
            camera.Draw(gearAnim, GetCenter() + new Vector2(48, 0), drawColor, screwAngle);
            camera.Draw(gearAnim, GetCenter() + new Vector2(48, -24), drawColor, -screwAngle);
            camera.Draw(engineAnim, GetCenter(), drawColor, 0);
            // Seven cannons spaced 2π/7 apart turn with screwAngle around origin (8, 32).
            for (int i = 0; i < 7; i++)
            {
                camera.Draw(cannonAnim, GetCenter(), drawColor, i * 2 * (float)Math.PI / 7 + screwAngle, new Vector2(8, 32));
            }
            camera.Draw(cannonTopAnim, GetCenter(), drawColor, -screwAngle);
            camera.Draw(gearAnim, GetCenter(), drawColor, screwAngle * 2);
            // The core parts are drawn before base.Draw.
            base.Draw(camera);
        }

        /// <summary>
        /// Builds a quadrilateral from the centre, two half-size edge points and the corner at
        /// (−67.2, −67.2), all shifted by the same diagonal pulse offset. The other three methods
        /// mirror it with the signs swapped.
        /// </summary>
        private void UpdateShellNW()
        {
            float rot = -(float)(45 * Math.PI / 180);
            List<Vector2> l = nwShell;
            l.Clear();
            l.Add(GetCenterOffset() + new Vector2(0, 0) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(-Balance.SKORLUPA_SIZE / 2, 0) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(-67.2f, -67.2f) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(0, -Balance.SKORLUPA_SIZE / 2) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
        }

        /// <summary>
        /// Same shape mirrored into the lower-right quadrant, shifted along the 135° diagonal.
        /// </summary>
        private void UpdateShellSE()
        {
            float rot = (float)(135 * Math.PI / 180);
            List<Vector2> l = seShell;
            l.Clear();
            l.Add(GetCenterOffset() + new Vector2(0, 0) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(0, Balance.SKORLUPA_SIZE / 2) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(67.2f, 67.2f) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(Balance.SKORLUPA_SIZE / 2, 0) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
        }

        private void UpdateShellNE()
        {
            float rot = (float)(45 * Math.PI / 180);
            List<Vector2> l = neShell;
            l.Clear();
            l.Add(GetCenterOffset() + new Vector2(0, 0) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(0, -Balance.SKORLUPA_SIZE / 2) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(67.2f, -67.2f) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(Balance.SKORLUPA_SIZE / 2, 0) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
        }

        private void UpdateShellSW()
        {
            float rot = -(float)(135 * Math.PI / 180);
            List<Vector2> l = swShell;
            l.Clear();
            l.Add(GetCenterOffset() + new Vector2(0, 0) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(-Balance.SKORLUPA_SIZE / 2, 0) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(-67.2f, 67.2f) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
            l.Add(GetCenterOffset() + new Vector2(0, Balance.SKORLUPA_SIZE / 2) + Geom2DHelper.MakeTentakle(rot, (float)skorlupaOffset));
        }

        /// <summary>
        /// Fires four rings of four shots. j picks one of the first four of seven cannon angles,
        /// matching the spacing in Draw, and i turns that direction again by i·screwAngle. With
        /// screwAngle 0 all four rings coincide, so the four shots in each direction overlap.
        /// </summary>
        private void Aim()
        {
            AudioManager.PlaySound(AudioManager.shoot_fast);
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    Vector2 v2 = Geom2DHelper.MakeTentakle(j * 2 * (float)Math.PI / 7 + screwAngle, 32);
                    // Rotates the barrel offset from the centre, so the direction does not depend
                    // on where the boss is on screen.
                    v2 = Geom2DHelper.RotatePoint(v2, screwAngle * i);
                    v2.Normalize();
                    v2 *= Balance.SKORLUPA_PROJECTILE_SPEED;
                    // Adds the start speed, not the current one, to Y. The 24-unit spawn distance
                    // is then measured along this final direction.
                    v2.Y += Balance.SKORLUPA_START_SPEED;
                    Vector2 v3 = v2;
                    v3.Normalize();
                    v3 *= 24;
                    EnemyProjectile ep = new EnemyProjectile(v3 + GetCenter(), new Rectangle(0, 0, 8, 8), TextureManager.bullet_circle_12[TextureManager.BULLET_RED].MakeAnim(), Balance.SKORLUPA_PROJECTILE_DAMAGE, v2, false, 4);
                    ep.drawColor = Color.Violet;
                    StarGame.sceneManager.Add(ep);
                }
            }
        }

    }
}
