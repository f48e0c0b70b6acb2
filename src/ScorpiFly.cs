/*
 * Enemy that either falls straight down or, when rotate is set, moves an anchor point down and
 * circles around it. It drops a small power pickup when killed.
 */
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class ScorpiFly : Enemy
    {
        public bool rotate = false;
        public float rror = 0;
        public float rradius = 48;
        public float rspeed = 0.2f;
        private Vector2 rpos = new Vector2();

        public ScorpiFly(Vector2 pos) : base(pos, Balance.SCORPY_SPEED_1, new Rectangle(0, 0, 64, 64), Balance.SCORPY_HP, Balance.SCORPY_COLLISION_DAMAGE)
        {
            this.baseAnim = TextureManager.lvl5_scorpy.MakeAnim();
            this.deathAnim = Misc.rand.NextDouble() > STEAM_CHANCE ? TextureManager.littleExplosionAnim.MakeAnim() : TextureManager.explosionSteamAnim.MakeAnim();
            
            SetCollisionRadius(30);

            rpos = pos;
        }

        public override void Update(GameTime gameTime)
        {
            // Rotating mode switches to the rotation speed every frame, before the base update
            // runs.
            if (rotate)
                moveSpeedPro100Ms = Balance.SCORPY_SPEED_R;

            base.Update(gameTime);

            GetTimer().Update(gameTime);

            if (state == State.DEAD)
            {
                return;
            }

            if (!rotate)
            {
                this.pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
            }
            else
            {
                // The anchor rpos falls at the move speed while rror advances by rspeed per 100
                // ms; the position is the anchor plus Geom2DHelper.MakeTentakle(rror, rradius).
                this.rpos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
                rror += Misc.GetOffsetPro100Ms(gameTime, rspeed);

                pos = rpos + Geom2DHelper.MakeTentakle(rror, rradius);
            }
        }

        protected override int GetHeadCostValue()
        {
            return Balance.SCORPY_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);
            // The pickup drops only when hp is used up, not for deaths reached with hp still above
            // zero.
            if (this.hp <= 0)
            {
                Bonus.BonusExplosion(GetCenter(), 0, Bonus.BonusType.LITTLE_POWER, 33);
            }
        }
    }
}
