/*
 * Plays an animation as a background object that scrolls down with the background, is drawn with
 * Background.bgGrayColor, ignores collisions, and reports itself as trash through IsScrolledDown
 * once it has moved past its image height plus 100.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    /// <summary>
    /// Dummy GO just to animate images which not play nor have phisics.
    /// </summary>
    public class DummyBg : GameObject
    {
        public DummyBg(Vector2 pos, AnimationFlyweight anim)
            : base(pos, 0, Rectangle.Empty, -1)
        {
            baseAnim = anim.MakeAnim();

        }

        public override bool IsTrash()
        {
            return IsScrolledDown(baseAnim.Image.Height + 100);
        }

        public override void OnCollision(GameObject go) { }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            ScrollDownAsBg(gameTime);
        }

        public override void Draw(Camera camera)
        {
            drawColor = Background.bgGrayColor;
            base.Draw(camera);
        }
    }
}
