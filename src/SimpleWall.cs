/*
 * A 64 by 64 wall tile whose collision shape is a rectangle polygon of the same size. Each update
 * moves it down by the background's scroll offset, and it is discarded once it has scrolled down.
 * Torches can be drawn on any of its four sides; they share one lazily created animation, updated
 * in Update and drawn in Draw. A non-collisible wall is drawn in the background grey unless the
 * flag says otherwise.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    /// <summary>
    /// Represents a wall tile that scrolls down with the background and can carry torches.
    /// </summary>
    public class SimpleWall : GameObject
    {
        public bool isDestroyable;

        public bool torchFromUp, torchFromDown, torchFromLeft, torchFromRight;
        private Animation torchAnim;

        // When set, a non-collisible wall keeps its draw color instead of the background gray.
        public bool kokostylDrawNotBgColorWhenNotCollisible = false;

        public SimpleWall(Vector2 pos, AnimationFlyweight anim)
            : base(pos, 0, new Rectangle(0, 0, 64, 64), 2)
        {
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(
                Geom2DHelper.MakeCollisionRectPoly(
                    new Rectangle(0, 0, 64, 64)));
            baseAnim = new Animation(anim);
        }

        /// <summary>
        /// Same as the other constructor, but the collision setting is then overridden, for example
        /// to make a decorative, walk-through wall.
        /// </summary>
        public SimpleWall(Vector2 pos, AnimationFlyweight anim, bool collisible) : this(pos, anim)
        {
            SetCollisible(collisible);
        }

        public override void OnCollision(GameObject go)
        {
        }

        public override bool IsTrash()
        {
            return IsScrolledDown();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Moves the wall by the offset for this frame's time and the current scroll speed,
            // keeping it aligned with the scrolling background.
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
            if (torchAnim != null)
            {
                // The torch animation only advances once a torch has been drawn, because it is
                // created on the first draw.
                torchAnim.Update(gameTime);
            }
        }

        public override void DrawShadow(Camera camera)
        {
        }

        /// <summary>
        /// One animation instance is shared by all four torch sides of this wall, so its torches
        /// flicker in step.
        /// </summary>
        private Animation GetTorchAnim()
        {
            if (torchAnim == null)
            {
                torchAnim = TextureManager.lvl2_torch.MakeAnim();
            }
            return torchAnim;
        }

        public override void Draw(Camera camera)
        {
            // The colour is saved and restored at the end so the grey tint applies only to this
            // draw call.
            Color old = drawColor;
            if (!IsCollisible() && !kokostylDrawNotBgColorWhenNotCollisible)
            {
                drawColor = Background.bgGrayColor;
            }
            base.Draw(camera);
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY) // torches are skipped in debug-only-polygons drawing mode
            {
                if (torchFromRight)
                {
                    // Each torch is placed just outside its wall side. The side torches are
                    // mirrored, and the up and down ones are rotated by -90 and 90 degrees.
                    camera.Draw(GetTorchAnim(), pos + new Vector2(-48, 0));
                }
                if (torchFromLeft)
                {
                    camera.Draw(GetTorchAnim(), pos + new Vector2(48, 0), Color.White, 0, Vector2.Zero, SpriteEffects.FlipHorizontally);
                }
                if (torchFromUp)
                {
                    camera.Draw(GetTorchAnim(), pos + new Vector2(0, 112), Color.White, MathHelper.ToRadians(-90), Misc.v0, SpriteEffects.None);
                }
                if (torchFromDown)
                {
                    camera.Draw(GetTorchAnim(), pos + new Vector2(64, -48), Color.White, MathHelper.ToRadians(90), Misc.v0, SpriteEffects.None);
                }
            }
            drawColor = old;
        }

    }
}
