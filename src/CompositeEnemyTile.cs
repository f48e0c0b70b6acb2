/*
 * Piece of a composite enemy that stores its offset and rotation relative to a main body and
 * shoots at the ship on its own timer. It scores nothing and plays no death sound. It counts as
 * trash only after death, once its death animation has finished.
 */
using Microsoft.Xna.Framework;
using System;

namespace StarAttack
{
    public class CompositeEnemyTile : Enemy
    {
        public Vector2 offsetFromCenter;
        public float rotToMain;
        
        public CompositeEnemyTile(Vector2 offsetFromCenter, AnimationFlyweight baseAnim, AnimationFlyweight deathAnim, float rotToMain)
            : base(default(Vector2), 5, new Rectangle(0, 0, baseAnim.images[0].Width, baseAnim.images[0].Height), 0, 1)
        {
            this.offsetFromCenter = offsetFromCenter;
            this.baseAnim = new Animation(baseAnim);
            this.deathAnim = new Animation(deathAnim);

            this.rotToMain = rotToMain;

            // The fire interval is drawn once, from 1700 to 2299 ms, so tiles of one composite do
            // not all fire in step.
            this.GetTimer().ScheduleAction(new Action(Fire), Misc.rand.Next(1700, 2300), true);
        }

        protected override int GetHeadCostValue()
        {
            return 0;
        }

        protected override void PlayDeathSound()
        {
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            this.GetTimer().Update(gameTime);
        }

        public override bool IsTrash()
        {
            if (state == State.DEAD && this.deathAnim.IsEnded())
            {
                return true;
            }

            return false;
        }

        public void Fire()
        {
            if (state == State.DEAD) return;
            Vector2 movVec = Level.ship.GetCenter() - GetCenter();
            movVec.Normalize();

            EnemyProjectile proj = new EnemyProjectile(this.GetCenter(), new Rectangle(0, 0, 8, 8),
                new Animation(TextureManager.wallCannonProjectileAnim), 1, movVec * 30, true, 4);

            StarGame.sceneManager.Add(proj);
        }
    }
}
