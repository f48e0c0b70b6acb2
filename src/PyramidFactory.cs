/*
 * Background tower that draws two extra animations on top of its base image at fixed offsets from
 * pos. The two are chained so they take turns: when either one ends, it resets the other. The
 * vertical one starts from its last frame instead of its first, so the pair begin out of step.
 */
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class PyramidFactory : EarthTower
    {
        private Animation vAnim;
        private Animation hAnim;

        private Vector2 vOffset = new Vector2(305, 109);
        private Vector2 hOffset = new Vector2(170, 340);

        public PyramidFactory(int x)
            : base(new Vector2(x, -512), TextureManager.lvl5_bg_pyramid_f_base, 0)
        {
            this.hAnim = TextureManager.lvl5_bg_pyramid_f_h.MakeAnim();
            this.vAnim = TextureManager.lvl5_bg_pyramid_f_v.MakeAnim();
            this.vAnim.StartFromFrame(TextureManager.lvl5_bg_pyramid_f_v.images.Length - 1);
            hAnim.onEnded = () => { 
                vAnim.Reset(); 
            };
            vAnim.onEnded = () => { 
                hAnim.Reset();
            };

        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            // Both overlays use the same background gray tint and move with pos, so they stay
            // attached to the base image as it scrolls.
            camera.Draw(hAnim, this.pos + hOffset, Background.bgGrayColor);
            camera.Draw(vAnim, this.pos + vOffset, Background.bgGrayColor);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            this.hAnim.Update(gameTime);
            // Both must be updated each frame, or their onEnded handlers never fire and the
            // alternation stalls.
            this.vAnim.Update(gameTime);
        }

    }
}
