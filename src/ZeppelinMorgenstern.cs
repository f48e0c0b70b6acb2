/*
 * A hanging zeppelin weapon whose position is set from outside through SetMountPoint, which adds
 * the vertical offset offsetFireY to the mount point. FeurFrei starts the offset growing and, at
 * the top of its range, turns it back down, so the weapon drops and returns. Draw links it to the
 * zeppelin with a chain of line sprites. It becomes trash only after dying and finishing its death
 * animation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    /// <summary>
    /// Молниеносная фурия
    /// </summary>
    public class ZeppelinMorgenstern : Enemy
    {
        Animation lineAnim;
        Range offsetFireY = new Range(0, 0, Balance.ZEPPELIN_MORGENSTERN_RANGE, Balance.ZEPPELIN_MORGENSTERN_SPEED);

        public ZeppelinMorgenstern(Vector2 pos, AnimationFlyweight anim)
            : base(pos, 0, Rectangle.Empty, Balance.ZEPPELIN_MORGENSTERN_HP,
            Balance.ZEPPELIN_MORGENSTERN_COLLISION_DAMAGE)
        {
            baseAnim = new Animation(anim);
            deathAnim = new Animation(TextureManager.lvl1_en_zep_morgenstern_death);
            SetExplosion(new Explosion(pos, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
            SetCollisionRadius(24);

            // It does not die when it collides with the ship.
            diesOnShipCollision = false;
            lineAnim = new Animation(TextureManager.lvl1_en_zep_morgenstern_line);
            ignoreScore = true;
            shadowOffset = new Vector2(8);
        }

        protected override int GetHeadCostValue()
        {
            return Balance.ZEPPELIN_MORGENSTERN_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl2);
            Bonus.BonusMultiExplosion(GetCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16, 3, 100);
        }

        public override void Update(GameTime gameTime)
        {
            // The offset advances here, but pos follows it only when SetMountPoint is called
            // again.
            offsetFireY.Update(gameTime);
            base.Update(gameTime);
            GetTimer().Update(gameTime);
        }

        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // Draws one line sprite every 4 units from pos up to the left mount's Y. With
                // pos.Y 200 and mount Y 100, i runs from 0 to 96, giving 25 sprites; nothing is
                // drawn when pos is above the mount.
                for (int i = 0; i < pos.Y - Zeppelin.zep.GetLeftMorgensternMount().Y; i += 4)
                {
                    camera.Draw(lineAnim, pos + new Vector2(0, -i));
                }
            }

            base.Draw(camera);
        }

        /// <summary>
        /// Устанавливает позицию, но с offset-ом
        /// </summary>
        /// <param name="mountPoint"></param>
        public void SetMountPoint(Vector2 mountPoint)
        {
            pos = mountPoint + new Vector2(0, offsetFireY);
        }

        /// <summary>
        /// Starts animation..
        /// </summary>
        public void FeurFrei()
        {
            offsetFireY.growState = Range.GrowState.GROW_UP;
            // Once the offset reaches its maximum, growth reverses so the weapon is pulled back.
            offsetFireY.OnMax(delegate(){
                offsetFireY.growState = Range.GrowState.GROW_DOWN;
            });
            AudioManager.PlaySound(AudioManager.s40["rassekanie vozduha lezviyami.wav"]);
            AudioManager.PlaySound(AudioManager.s40["rassekanie vozduha lezviyami.wav"]);
        }

        public override bool IsTrash()
        {
            return state == State.DEAD && deathAnim.IsEnded();
        }
    }
}
