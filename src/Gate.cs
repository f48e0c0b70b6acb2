/*
 * Runs a stationary gate enemy with a 256x64 rectangle polygon hit box that drifts down with the
 * background scroll speed. On the update where its state goes from BASE to DEAD, it spawns two
 * large explosions along its top and twelve small ones near its center, once only.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class Gate : Enemy
    {
        /// <summary>
        /// Guards the explosion burst so it runs once even though the state stays DEAD on later
        /// updates.
        /// </summary>
        private bool boom = false;
        private State lastState;

        public Gate(Vector2 pos)
            : base(pos, 0, new Rectangle(0, 0, 256, 64), Balance.GATE_HP, Balance.GATE_COLLISION_DAMAGE)
        {
            baseAnim = new Animation(TextureManager.lvl2_gate_good);
            deathAnim = new Animation(TextureManager.explosionAnim);
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(0, 0, 256, 64)));
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Moves by the scene's background scroll speed, so the gate stays fixed relative to
            // the scrolling ground.
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
            
            GetTimer().Update(gameTime);

            // The burst needs both a BASE-to-DEAD change in this update and boom still false.
            if (!boom)
                if (lastState == State.BASE && state == State.DEAD)
                {
                    boom = true;
                    // The x offsets 0 and 128 place the blasts at the left edge and the middle of
                    // the 256-wide gate, 8 pixels down.
                    StarGame.sceneManager.Add(Misc.GetRandomExplosion(pos + new Vector2(0, 8), 48, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                    StarGame.sceneManager.Add(Misc.GetRandomExplosion(pos + new Vector2(128, 8), 48, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));

                     for (int i = 0; i < 12 ; i++) {
                         // All twelve calls share one base point, the center shifted by (-48,
                         // -48); any spread comes from GetRandomExplosion.
                         StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48), 48, TextureManager.littleExplosionAnim, TextureManager.explosionChunkAnim));
                     }
                }
        }

        protected override int GetHeadCostValue()
        {
            return Balance.GATE_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl2);
        }



    }
}
