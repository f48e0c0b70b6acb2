/*
 * Base for ground objects: bounds match the base animation's image, collision radius is 0, and
 * each Update moves it down with the scene's background scroll speed and advances the animation.
 */
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public abstract class EarthObject : GameObject
    {
        public EarthObject(Vector2 pos, Animation baseAnim)
            : base(pos, 0, new Rectangle(0,0, baseAnim.Image.Width, baseAnim.Image.Height), -1)
        {
            this.baseAnim = baseAnim;
            SetCollisionRadius(0);
        }

        public abstract int GetScore();

        public override void Update(GameTime gameTime)
        {
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
            baseAnim.Update(gameTime);
        }
    }
}
