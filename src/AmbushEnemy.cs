/*
 * An enemy that falls straight down until the next ship comes within 200 units, then steers at
 * that ship at three times its speed. It ticks its hide animation only while the next ship is more
 * than 300 units away. It draws that hide animation while player 1 is more than 300 units away.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    class AmbushEnemy : Enemy
    {
        Animation hideAnim;

        int SHOW_DIST = 300;

        public AmbushEnemy(Vector2 pos)
            : base(pos, 10, new Rectangle(0, 0, 64, 64), 3, 1)
        {
            baseAnim = new Animation(TextureManager.ambushEnemyAnim);
            deathAnim = new Animation(TextureManager.ambushEnemyDeathAnim);
            hideAnim = new Animation(TextureManager.ambushEnemyHideAnim);
            SetCollisionRadius(32);
        }

        protected override int GetHeadCostValue()
        {
            return 3;
        }

        protected override void PlayDeathSound()
        {
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            Ship nextShip = Level.GetNextShip(this);

            // The threshold is SHOW_DIST - 100. With SHOW_DIST = 300 the enemy starts homing at a
            // distance of 200, which is before it becomes visible to player 1 at 300.
            if (Vector2.Distance(GetCenter(), nextShip.GetCenter()) > SHOW_DIST - 100)
                pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
            else
            {
                Vector2 dir = nextShip.GetCenter() - GetCenter();
                dir.Normalize();
                dir *= Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms * 3.0f);
                pos += dir;

            }

            if (Vector2.Distance(GetCenter(), nextShip.GetCenter()) > SHOW_DIST)
                hideAnim.Update(gameTime);
        }

        protected override Animation GetCurrentAnim()
        {
            if (Vector2.Distance(GetCenter(), StarGame.GetShipPlayer1().GetCenter()) > SHOW_DIST)
                return hideAnim;
            return base.GetCurrentAnim();
        }
    }
}
