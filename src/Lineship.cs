/*
 * Defines a boss enemy that moves down the screen while firing on timers, and picks its weapon
 * through a static flag shared by every Lineship. The constructor schedules two repeating aim
 * actions on the enemy's own timer. While Lineship.multimelta is false, only AimCannons fires, a
 * six-shot broadside to both sides. Once OnDeath sets the flag, only AimMultimelta fires, a
 * seven-shot ring turned by the spinning multimelta angle. Update advances that timer, the angle,
 * the cannon recoil Range and the screw animation only while alive, and GetHeadCostValue queues
 * the death explosions and rolls the bonus drop.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public class Lineship : Enemy
    {
        /// <summary>
        /// Static, so every Lineship instance sees the same value. OnDeath sets it true, and
        /// AimCannons and AimMultimelta read it to decide which volley fires; no code in this class
        /// sets it back to false.
        /// </summary>
        public static bool multimelta = false;

        private Animation cabineAnim;
        private Animation cannonAnim;
        private Animation multimeltaAnim;
        private Animation screwAnim;

        private float multimeltaAngle;
        private float MULTIMELTA_ROTATION_SPEED = 0.1f;
        /// <summary>
        /// Cannon recoil distance: starts at 0, is clamped to [0, 24] and moves at speed 16.
        /// AimCannons drives it up to 24 and back down, and both the drawn cannons and the
        /// projectile spawn points shift by its value.
        /// </summary>
        private Range cannonOffset = new Range(0, 0, 24, 16);
        /// <summary>
        /// Screw positions are offsets from pos, not from GetCenter() like the other parts.
        /// </summary>
        private Vector2 screwOffset = new Vector2(60, 106);
        private Vector2 screwOffset2 = new Vector2(60, 74);
        /// <summary>
        /// Rotation origin for the multimelta sprite; the one-argument constructor sets both
        /// components to 49.
        /// </summary>
        private Vector2 mmcenter = new Vector2(49);

        public Lineship(Vector2 pos)
            : base(pos, Balance.LINESHIP_SPEED, new Rectangle(0, 16, 175, 344), Balance.LINESHIP_HP, Balance.LINESHIP_COLLISION_DAMAGE)
        {
            this.baseAnim = TextureManager.lvl5_lineship_base.MakeAnim();
            this.deathAnim = TextureManager.explosionAnim.MakeAnim();
            this.cabineAnim = TextureManager.lvl5_lineship_cabine.MakeAnim();
            this.cannonAnim = TextureManager.lvl5_lineship_cannon.MakeAnim();
            this.multimeltaAnim = TextureManager.lvl5_lineship_multimelta.MakeAnim();
            this.screwAnim = TextureManager.lvl5_lineship_screw.MakeAnim();

            SetCollisionType(CollisionDetector.CollisionType.POLY);
            // The hit polygon is simply the bounds rectangle (0, 16, 175, 344) passed to the base
            // constructor.
            this.AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(bounds));
            // Both volleys repeat from the start, and each returns early unless the static flag
            // selects it, so on any tick only one of them actually fires.
            GetTimer().ScheduleAction(AimMultimelta, Balance.LINESHIP_MULTIMELTA_AIM_RATE, true);
            GetTimer().ScheduleAction(AimCannons, Balance.LINESHIP_CANNON_AIM_RATE, true);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Once dead, the own timer, the angle and the recoil stop advancing, so scheduled
            // volleys from this instance no longer fire.
            if (this.state == Enemy.State.DEAD)
            {
                return;
            }

            MoveDownWithMySp33d(gameTime);
            GetTimer().Update(gameTime);
            multimeltaAngle += Misc.GetOffsetPro100Ms(gameTime, MULTIMELTA_ROTATION_SPEED);

            cannonOffset.Update(gameTime);
            screwAnim.Update(gameTime);
        }

        protected override int GetHeadCostValue()
        {
            for (int i = 0; i < 4; i++)
            {
                // Scheduled on the level's timer rather than the ship's own, because Update stops
                // ticking the own timer once the ship is dead. The loop registers four separate
                // repeating actions, so each interval plays four sounds and adds four explosions
                // at random points near the centre.
                StarGame.GetLevel().timer.ScheduleAction(delegate
                {
                    AudioManager.PlaySound(AudioManager.xpl2);
                    StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48), 128, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                }, 70, true, 5);
            }

            // Sixteen small power bonuses drop on every kill. The extra drop rolls two independent
            // random numbers: a missile with chance 0.5, otherwise HP with 0.5 × 0.6 = 0.3. The
            // remaining 0.2 becomes a life when the player has two lives or fewer, and HP
            // otherwise.
            if (hp <= 0)
            {
                Bonus.BonusExplosion(GetCenter(), 16, Bonus.BonusType.LITTLE_POWER, 64);
                if (Misc.rand.NextDouble() < 0.5)
                {
                    Bonus.BonusExplosion(GetCenter(), 4, Bonus.BonusType.MISSLE);
                }
                else if (Misc.rand.NextDouble() < 0.6)
                {
                    Bonus.BonusExplosion(GetCenter(), 0, Bonus.BonusType.HP);
                }
                else if (Level.ship.lifes <= 2)
                {
                    Bonus.BonusExplosion(GetCenter(), 0, Bonus.BonusType.LIFE);
                }
                else
                {
                    Bonus.BonusExplosion(GetCenter(), 0, Bonus.BonusType.HP);
                }
            }
            return Balance.LINESHIP_POINTS;
        }

        /// <summary>
        /// Left empty so the base death sound is skipped; the explosions queued in GetHeadCostValue
        /// play their own sounds.
        /// </summary>
        protected override void PlayDeathSound() { }

        public override void Draw(Camera camera)
        {
            if (this.state != Enemy.State.DEAD)
            {
                // Six cannons sit in two columns of three rows at y −64, 0 and +64, shifted 26
                // down; left ones are rotated −π/2 and right ones +π/2. Adding cannonOffset on the
                // left and subtracting it on the right pulls both columns inward as recoil grows,
                // so at 24 the left column sits at x −40.
                int centralOffset = 26;
                camera.Draw(cannonAnim, GetCenter() + new Vector2(-64 + cannonOffset.Value, -64 + centralOffset), drawColor, (float)-Math.PI/2, new Vector2(16, 96));
                camera.Draw(cannonAnim, GetCenter() + new Vector2(-64 + cannonOffset.Value, centralOffset), drawColor, (float)-Math.PI/2, new Vector2(16, 96));
                camera.Draw(cannonAnim, GetCenter() + new Vector2(-64 + cannonOffset.Value, +64 + centralOffset), drawColor, (float)-Math.PI/2, new Vector2(16, 96));
                camera.Draw(cannonAnim, GetCenter() + new Vector2(+64 - cannonOffset.Value, -64 + centralOffset), drawColor, (float) Math.PI/2, new Vector2(16, 96));
                camera.Draw(cannonAnim, GetCenter() + new Vector2(+64 - cannonOffset.Value, centralOffset), drawColor, (float) Math.PI/2, new Vector2(16, 96));
                camera.Draw(cannonAnim, GetCenter() + new Vector2(+64 - cannonOffset.Value, +64 + centralOffset), drawColor, (float)Math.PI/2, new Vector2(16, 96));
            }

            // Cannons are painted before the base sprite and the other parts after it, so the hull
            // covers the cannons and sits under the cabin, multimelta and screws.
            base.Draw(camera);
            if (this.state != Enemy.State.DEAD)
            {
                camera.Draw(cabineAnim, GetCenter() + new Vector2(0, 96), drawColor, 0, Misc.v32);
                camera.Draw(multimeltaAnim, GetCenter() + new Vector2(0, 16), drawColor, multimeltaAngle, mmcenter);
                camera.Draw(screwAnim, pos + screwOffset);
                camera.Draw(screwAnim, pos + screwOffset2);
            }
        }

        public override void OnDeath()
        {
            Lineship.multimelta = true;
        }

        private void AimCannons()
        {
            if (Lineship.multimelta)
            {
                return;
            }

            // All six shots share one velocity: sideways at projectile speed, with the ship's
            // descent speed added to Y so the shots keep pace vertically with the ship.
            Vector2 v = new Vector2(-1, 0);
            v *= Balance.LINESHIP_CANNON_PROJECTILE_SPEED;
            v.Y += Balance.LINESHIP_SPEED;

            // Shots spawn 160 units left of centre at each row; the extra (−8, −8) places the
            // centre of the 16×16 projectile rectangle on that point.
            EnemyProjectile ep = new EnemyProjectile(GetCenter() + new Vector2(-160 + cannonOffset.Value, -64) + new Vector2(-8, -8), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.LINESHIP_CANNON_PROJECTILE_DAMAGE, v, false, 8);
            ep.drawColor = Color.White;
            StarGame.sceneManager.Add(ep);
            ep = new EnemyProjectile(GetCenter() + new Vector2(-160 + cannonOffset.Value, 0) + new Vector2(-8, -8), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.LINESHIP_CANNON_PROJECTILE_DAMAGE, v, false, 8);
            ep.drawColor = Color.White;
            StarGame.sceneManager.Add(ep);
            ep = new EnemyProjectile(GetCenter() + new Vector2(-160 + cannonOffset.Value, 64) + new Vector2(-8, -8), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.LINESHIP_CANNON_PROJECTILE_DAMAGE, v, false, 8);
            ep.drawColor = Color.White;
            StarGame.sceneManager.Add(ep);
            // Flips only the horizontal component, so the right-hand shots fly right with the same
            // downward drift.
            v.X *= -1;

            ep = new EnemyProjectile(GetCenter() + new Vector2(+160 - cannonOffset.Value, -64) + new Vector2(-8, -8), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.LINESHIP_CANNON_PROJECTILE_DAMAGE, v, false, 8);
            ep.drawColor = Color.White;
            StarGame.sceneManager.Add(ep);
            ep = new EnemyProjectile(GetCenter() + new Vector2(+160 - cannonOffset.Value, 0) + new Vector2(-8, -8), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.LINESHIP_CANNON_PROJECTILE_DAMAGE, v, false, 8);
            ep.drawColor = Color.White;
            StarGame.sceneManager.Add(ep);
            ep = new EnemyProjectile(GetCenter() + new Vector2(+160 - cannonOffset.Value, 64) + new Vector2(-8, -8), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.LINESHIP_CANNON_PROJECTILE_DAMAGE, v, false, 8);
            ep.drawColor = Color.White;
            StarGame.sceneManager.Add(ep);

            // Starts the recoil: the offset grows toward 24, and the one-shot OnMax callback
            // reverses it. While it keeps shrinking, Range then clamps it at 0.
            cannonOffset.growState = Range.GrowState.GROW_UP;
            cannonOffset.OnMax(delegate
            {
                cannonOffset.growState = Range.GrowState.GROW_DOWN;
            }
            );
            AudioManager.PlaySound(AudioManager.cannon_shoot);
        }

        private void AimMultimelta()
        {
            if (!Lineship.multimelta)
            {
                return;
            }

            // The seven directions are rotated by the current multimeltaAngle, which keeps growing
            // in Update, so each volley is turned relative to the last.
            foreach (Vector2 v in Misc.GetVectorsCircularFromCenter(7))
            {
                Vector2 v2 = v;
                v2 = Geom2DHelper.RotatePoint(v2, multimeltaAngle);
                v2.Normalize();
                v2 *= Balance.LINESHIP_MULTIMELTA_PROJECTILE_SPEED;
                // Descent speed is added after scaling, so the shots drift with the ship and their
                // final speed differs slightly from the projectile speed.
                v2.Y += Balance.LINESHIP_SPEED;
                // The spawn point lies 64 units from the centre along the final velocity, descent
                // included, so each shot starts clear of the hull on its own path.
                Vector2 v3 = v2;
                v3.Normalize();
                v3 *= 64;
                EnemyProjectile ep = new EnemyProjectile(v3 + GetCenter(), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_GREEN].MakeAnim(), Balance.LINESHIP_MULTIMELTA_PROJECTILE_DAMAGE, v2, false, 8);
                ep.drawColor = Color.White;
                StarGame.sceneManager.Add(ep);
            }
            AudioManager.PlaySound(AudioManager.shoot);
        }
    }
}
