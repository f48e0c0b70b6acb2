/*
 * SkyObject is scenery: it moves down 4.2 px each Update, draws its animation's image in white at
 * pos, ignores collisions, and is removed once IsScrolledDown returns true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class SkyObject : GameObject
    {

        public SkyObject(Vector2 pos, Animation baseAnim)
            : base(pos, 0f, new Rectangle(), -1)
        {
            this.baseAnim = baseAnim;
        }

        public override void Update(GameTime gameTime)
        {
            // The step is fixed per call rather than scaled by gameTime, so its speed follows the
            // frame rate.
            pos.Y += 4.2f;
        }

        public override void Draw(Camera camera)
        {
            camera.Draw(
                baseAnim.Image,
                pos,
                Color.White);
        }

        public override bool IsTrash()
        {
            return IsScrolledDown();
        }

        public override void OnCollision(GameObject go)
        {
        }
    }
}
