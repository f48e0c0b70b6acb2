/*
 * Enemy that fires a purple bullet aimed at the ship 1300 ms after it is built, adding pi to its
 * rotation when it fires, and marks itself for removal 15 s after it is built. Movement comes from
 * MoveWithSpeedAndAngle on each update. Both scheduled actions run only because Update advances
 * the enemy's own timer. That stops once the enemy is dead, so a dead Mongol neither fires nor
 * times out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    class Mongol : Enemy
    {
        /// <summary>
        /// Set by the 15000 ms action. It makes IsTrash true whatever the hp.
        /// </summary>
        private bool timeout = false;
        
        public Mongol(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle(0, 0, 64, 64), Balance.MONGOL_HP, Balance.MONGOL_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.lvl6_mongol.MakeAnim();
            deathAnim = Misc.rand.NextDouble() > STEAM_CHANCE ? TextureManager.littleExplosionAnim.MakeAnim() : TextureManager.explosionSteamAnim.MakeAnim();
            SetCollisionRadius(30f);

            this.GetTimer().ScheduleAction(() =>
            {
                Vector2 source = GetCenter();
                // Unit vector from this center to the ship's center, scaled to
                // MONGOL_PROJECTILE_SPEED. For example, a ship 30 px right and 40 px below gives
                // (0.6, 0.8) before scaling.
                Vector2 dest = Level.ship.GetCenter() - GetCenter();
                dest.Normalize();
                dest *= Balance.MONGOL_PROJECTILE_SPEED;
                EnemyProjectile bullet = new EnemyProjectile(
                        source,
                        new Rectangle(0, 0, 12, 12),
                        TextureManager.bullet_circle_12[TextureManager.BULLET_PURPLE].MakeAnim(),
                        Balance.MONGOL_PROJECTILE_DAMAGE,
                        dest,
                        false,
                        6);
                StarGame.sceneManager.Add(bullet);
                AudioManager.PlaySound(AudioManager.s40["bistrii vistrel.wav"]);

                // Adds a half turn each time the shot fires.
                _rotation += MathHelper.Pi;
            }, 1300);

            this.GetTimer().ScheduleAction(() =>
                {
                    timeout = true;
                },
                15000);
        }

        protected override int GetHeadCostValue()
        {
            return Balance.MONGOL_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);
            if (hp <= 0)
            {
                Bonus.BurstThreeRand(GetCenter(), Bonus.BonusType.LITTLE_POWER);
            }
        }

        public override bool IsTrash()
        {
            // Removed after the death animation ends following a kill, or as soon as the timeout
            // flag is set, even while still alive.
            return (hp <= 0 && deathAnim.IsEnded()) || timeout;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // The early return comes before the timer update, so after death only the death
            // animation decides removal.
            if (state == State.DEAD) return;

            this.GetTimer().Update(gameTime);

            MoveWithSpeedAndAngle(gameTime);
        }

    }
}
