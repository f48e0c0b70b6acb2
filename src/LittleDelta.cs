/*
 * Small enemy that falls straight down at its move speed and picks one of two death explosions at
 * random. When it dies with no hp left, it bursts three small power bonuses. Its shadow is drawn
 * only while it is in the BASE state.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class LittleDelta : Enemy
    {
        public LittleDelta(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle(0, 0, TextureManager.lvl1_en_big_d_corpse.Width, TextureManager.lvl1_en_big_d_corpse.Height), Balance.LITTLE_DELTA_HP, Balance.LITTLE_DELTA_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.lvl1_en_little_delta.MakeAnim();
            // A roll above STEAM_CHANCE gives the little explosion and any other roll gives the
            // steam one, so STEAM_CHANCE is roughly the chance of steam.
            deathAnim = Misc.rand.NextDouble() > STEAM_CHANCE ? TextureManager.littleExplosionAnim.MakeAnim() : TextureManager.explosionSteamAnim.MakeAnim();
            SetCollisionRadius(30f);
            // Turned half a turn (pi radians) from the default orientation.
            this._rotation = (float)Math.PI;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Once dead, it neither moves nor advances its timer.
            if (state == State.DEAD) return;

            pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);

            this.GetTimer().Update(gameTime);
        }

        protected override int GetHeadCostValue()
        {
            return Balance.LITTLE_DELTA_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);
            // Bonuses drop only when hp is at or below zero.
            if (hp <= 0)
            {
                Bonus.BurstThreeRand(GetCenter(), Bonus.BonusType.LITTLE_POWER);
            }
        }

        public override void DrawShadow(Camera camera)
        {
            if (this.state == State.BASE)
            {
                base.DrawShadow(camera);
            }
        }
    
    }
}
