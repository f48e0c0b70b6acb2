/*
 * An enemy that moves down at its own speed and draws its sprite in a translucent grey tint with a
 * small vertical jitter. When hit points run out it also drops three little-power bonuses. Both
 * the death sound and the bonus drop happen in PlayDeathSound. Once its state is DEAD it stops
 * moving and its timer stops updating.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{    
    /// <summary>
    /// Птичка гелликоновая
    /// </summary>
    public class Bird : Enemy
    {        
        public Bird(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle (0, 0, 64, 64), Balance.BIRD_HP, Balance.BIRD_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.lvl2_en_bird.MakeAnim();
            // Steam is chosen when NextDouble is at or below STEAM_CHANCE, so a larger
            // STEAM_CHANCE makes the steam explosion more frequent.
            deathAnim = (Misc.rand.NextDouble() > STEAM_CHANCE) ? TextureManager.littleExplosionAnim.MakeAnim() : TextureManager.explosionSteamAnim.MakeAnim();
            SetCollisionRadius(30f);
            _rotation = (float)Math.PI;            
            
            AudioManager.PlaySound(AudioManager.s40["rassekanie vozduha lezviyami.wav"]);
        }

        protected override int GetHeadCostValue()
        {            
            return Balance.BIRD_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);

            // The explosion sound always plays, but bonuses drop only when hit points are used up.
            if (hp <= 0)
            {
                Bonus.BurstThreeRand(GetCenter(), Bonus.BonusType.LITTLE_POWER);
            }
        }        

        public override void Update(GameTime gameTime)
        {            
            base.Update(gameTime);

            if (state == State.DEAD) return;

            MoveDownWithMySp33d(gameTime);
            GetTimer().Update(gameTime);
        }

        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                var colr = new Color(0.37f, 0.37f, 0.37f, 0.37f); // олово 
                // The sprite is drawn at pos + (32, 32), shifted up by 13 to 16 pixels (−16 plus
                // Next(4), which is 0 to 3), with a fresh offset each frame.
                if (state != State.DEAD)                
                    camera.Draw(baseAnim.Image, pos + new Vector2(32) + new Vector2(0, -16 + Misc.rand.Next(4)), _rotation, colr);                
            }

            base.Draw(camera);
        }        
    }
}
