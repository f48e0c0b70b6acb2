using Microsoft.Xna.Framework;

namespace StarAttack
{
    /// <summary>
    /// Used to create explosion effects.
    /// </summary>
    public class ExplosionChunk : GameObject
    {
        /// <summary>
        /// The bounds are a square sized from the animation, on layer -1.
        /// </summary>
        public ExplosionChunk(Vector2 pos, Vector2 speed, AnimationFlyweight anim)
            : base(pos, 0, new Rectangle(0, 0, anim.Size, anim.Size), -1)
        {
            SetCollisible(false); // We can walk over it (and possibly  be inside it),
            // and if we push a key that tilts the player
            // and the level is not scrolling, the wreck will act
            // as if we are glued to it, and we will strangely 
            // flicker in the air.
            this.pos = pos;
            this.speed = speed;
            
            // Making an exact copy of the animation allows us to have a different state on each animation, for example
            // the possibility to rotate on the animation
            // Instead only having a single anim that has no state.
            baseAnim = new Animation(anim);
        }

        public override bool IsTrash()
        {
            // A chunk is removed once it leaves the game zone. This is its only end, so a zero
            // speed keeps it alive.
            return IsOutOfGameZone();
        }

        public override void OnCollision(GameObject go)
        {
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Speed is added once per update and not scaled by elapsed time, so the distance
            // travelled depends on the frame rate.
            pos += speed;
        }
    }
}
