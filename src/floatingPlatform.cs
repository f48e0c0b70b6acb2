/*
 * A background platform that drifts down with the scrolling scene while swinging left and right
 * around its spawn X, with a spinning blade drawn beneath it. The Range moveAmpl supplies the
 * horizontal offset. GrowUp and GrowDown flip its direction at each end and register each other as
 * the handler for the opposite end, playing a sound on every turn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class FloatingPlatform : GameObject
    {
        #region vars
        public Range moveAmpl;

        private Vector2 axe;

        private Animation bladeAnim;

        public float rot = 0f, rot_speed = 0.5f;
        #endregion

        public FloatingPlatform(Vector2 pos, float min, float max, float speed) :
            base(pos, speed, GameObject.makeBoundsFromTexture(StarGame.textureManager.floatingPlatform.images[0]), -1)
        {
            baseAnim = new Animation(StarGame.textureManager.floatingPlatform);

            SetCollisionType(CollisionDetector.CollisionType.POLY);

            // Collision uses a 48 by 48 square inset 8 pixels from the texture's corner.
            AddCollisionPolygon(CollisionDetector.MakeRectPoly(new Rectangle(8, 8, 48, 48)));

            moveAmpl = new Range(0, min, max, speed);
            moveAmpl.growState = Range.GrowState.GROW_UP;
            moveAmpl.OnMin(GrowUp);
            moveAmpl.OnMax(GrowDown);
            axe = pos;

            bladeAnim = TextureManager.floatingPlatformBlade.MakeAnim();

            // Half of the platforms, chosen at random, spin their blade the other way.
            if (Misc.rand.NextDouble() > 0.5)
            {
                rot_speed *= -1f;
            }
        }

        public void GrowUp()
        {
            moveAmpl.growState = Range.GrowState.GROW_UP;
            moveAmpl.OnMax(GrowDown);

            AudioManager.PlaySound(AudioManager.s40[@"klazanie 40nozhki.wav"]);
        }

        public void GrowDown()
        {
            moveAmpl.growState = Range.GrowState.GROW_DOWN;
            moveAmpl.OnMin(GrowUp);

            AudioManager.PlaySound(AudioManager.s40[@"klazanie 40nozhki.wav"]);
        }

        public override bool IsTrash()
        {
            return IsScrolledDown();
        }

        public override void OnCollision(GameObject go)
        {
        }

        #region IGameObj Members

        public override void Update(GameTime gameTime)
        {
            moveAmpl.Update(gameTime);
            ScrollDownAsBg(gameTime);

            // Only X follows the oscillation; Y is left to ScrollDownAsBg, so axe.Y is never read
            // after construction.
            pos.X = axe.X + moveAmpl;

            bladeAnim.Update(gameTime);

            // rot advances by an amount Misc.GetOffsetPro100Ms derives from rot_speed and the
            // elapsed game time.
            rot += Misc.GetOffsetPro100Ms(gameTime, rot_speed);
        }

        public override void Draw(Camera camera)
        {
            // The blade is drawn before the base so the platform covers it.
            camera.Draw(bladeAnim, GetCenter(), rot, drawColor);
            base.Draw(camera);
        }

        #endregion
    }
}
