/*
 * Runs a 64x64 enemy with a collision circle of radius 30. Each update it calls an optional
 * steering delegate, ticks its timer and moves by its speed and angle. MakeLeft builds one whose
 * timer sets the rotation to a given angle after 1300 and back to 0 after 2200. A death with hp
 * exhausted bursts three small power bonuses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class Helldelta : Enemy
    {
        /// <summary>
        /// Null means no steering; a non-null delegate receives this pawn and the game time before
        /// the move.
        /// </summary>
        public StrategyAi aiStaregy;
        /// <summary>
        /// Bounds are plus and minus pi/8, with a step of 0.125.
        /// </summary>
        public Pulser sinusoidPulser = new Pulser(0, -0.3926991f, 0.3926991f, 0.125f);

        public Helldelta(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle(0, 0, 64, 64), Balance.HELLDELTA_HP, Balance.HELLDELTA_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.lvl6_helldelta.MakeAnim();
            deathAnim = TextureManager.littleExplosionAnim.MakeAnim();

            SetCollisionRadius(30);
        }

        protected override int GetHeadCostValue()
        {
            return Balance.HELLDELTA_POINTS;
        }
        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);
            // The bonus burst happens only when hp has run out, not for other deaths that reach
            // this method.
            if (hp <= 0)
            {
                Bonus.BurstThreeRand(GetCenter(), Bonus.BonusType.LITTLE_POWER);
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // A dead Helldelta skips steering, its timer and movement.
            if (state == State.DEAD)
                return;

            if (aiStaregy != null)
                aiStaregy(this, gameTime);

            GetTimer().Update(gameTime);

            MoveWithSpeedAndAngle(gameTime);

        }

        public delegate void StrategyAi(Helldelta pawn,GameTime gameTime);

        public static Helldelta MakeLeft(Vector2 v, float angle)
        {
            Helldelta hZ = new Helldelta(v, Balance.HELLDELTA_SPEED);

            // The two scheduled actions run in order: turn to the given angle, then straighten to
            // 0 later.
            hZ.GetTimer().ScheduleAction(() =>
            {
                hZ._rotation = angle;
            }, 1300);

            hZ.GetTimer().ScheduleAction(() =>
            {
                hZ._rotation = 0;
            }, 2200);
            return hZ;
        }



    }


}
