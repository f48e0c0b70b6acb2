/*
 * A switch object that scrolls with the background and draws a lever on top of its base. The lever
 * angle is a static Range shared by all instances. While valnurable is set, a hit grants a life
 * bonus, plays a sound and shows a message that a scheduled timer action hides again. Any other
 * hit only plays an ignore sound.
 */
using System;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class Schalter : GameObject
    {
        public bool valnurable;
        Animation hebelAnim;

        /// <summary>
        /// The lever angle is static, so every instance's Update advances the same Range once per
        /// frame.
        /// </summary>
        public static Range hebelAngle = new Range(-MathHelper.PiOver4,
                        -MathHelper.PiOver4 * 3, -MathHelper.PiOver4, 0.2F);

        public Schalter(Vector2 pos)
            : base(pos, 0, new Rectangle(0, 0, 64, 64), -1)
        {
            baseAnim = new Animation(TextureManager.lvl2_schalter_base);
            hebelAnim = new Animation(TextureManager.lvl2_schalter_hebel);
            _rotation = -MathHelper.PiOver2;
            SetCollisionRadius(16);
        }

        public override bool IsTrash()
        {
            return IsScrolledDown();
        }

        public override void OnCollision(GameObject go)
        {
            if (!valnurable)
            {
                AudioManager.PlaySound(AudioManager.ignore_shoot);
            }
            else
            {
                // This branch runs once, because valnurable is cleared at its end and later hits
                // only play the ignore sound.
                DropBonusDown(Bonus.BonusType.LIFE);
                AudioManager.PlaySound(AudioManager.secret);
                SceneManager.GetLevel().corovanAlpha.SetOnMax();
                SceneManager.GetLevel().corovanAlpha.growState = Range.GrowState.GROW_DOWN;
                SceneManager.GetLevel().showKorovanMsg = true;
                // The message is hidden by an action the level timer runs 2000 units later.
                SceneManager.GetLevel().timer.ScheduleAction(() =>
                {
                    SceneManager.GetLevel().showKorovanMsg = false;
                }, 2000);
                valnurable = false;
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            MoveAsBg(gameTime);
            hebelAngle.Update(gameTime);
        }

        public override void Draw(Camera camera)
        {
            if(Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                camera.Draw(hebelAnim.Image, this.pos + new Vector2(48, 32),
                            (float)hebelAngle, new Vector2(32, 64), drawColor);
            
            base.Draw(camera);
        }
    }
}
