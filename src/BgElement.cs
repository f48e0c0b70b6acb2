/*
 * Scenery sprites that never collide drift downward at the scene's background scroll speed. They
 * draw rotated, scaled and optionally mirrored around their own center, tinted with the background
 * gray. Every constructor sets the same base bounds from the animation size, and IsTrash lets the
 * owner drop an element once it has scrolled far enough.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class BgElement : GameObject
    {
        float scale = 1;
        float rotation; //radians
        /// <summary>
        /// Image center by integer division, so a 33-pixel-wide frame gives 16. Draw adds it to
        /// pos, which makes rotation and scale pivot on the center while pos stays the top-left
        /// corner.
        /// </summary>
        Vector2 origin;
        public bool isDestroyable = false;
        /// <summary>
        /// Mirroring used by Draw. It stays at the enum default SpriteEffects.None unless the
        /// flipRandomly overload picks one.
        /// </summary>
        SpriteEffects e;
        public BgElement(Vector2 pos, AnimationFlyweight anim)
            :base(pos, 0, new Rectangle(0, 0, anim.Width, anim.Height), -1)
        {
            SetCollisible(false);
            baseAnim = new Animation(anim);
            rotation = 0;
            scale = 1;
            origin = new Vector2(anim.Width / 2, anim.Height / 2);
        }

        public BgElement(Vector2 pos, AnimationFlyweight anim, float rotation)
            : base(pos, 0, new Rectangle(0, 0, anim.Width, anim.Height), -1)
        {
            SetCollisible(false);
            baseAnim = new Animation(anim);
            this.rotation = rotation;
            scale = 1;
            origin = new Vector2(anim.Width / 2, anim.Height / 2);
        }

        public BgElement(Vector2 pos, AnimationFlyweight anim, float rotation, float scale)
            : base(pos, 0, new Rectangle(0, 0, anim.Width, anim.Height), -1)
        {
            SetCollisible(false);
            baseAnim = new Animation(anim);
            this.rotation = rotation;
            this.scale = scale;
            origin = new Vector2(anim.Width / 2, anim.Height / 2);
        }

        public BgElement(Vector2 pos, AnimationFlyweight anim, float rotation, float scale, bool flipRandomly)
            : base(pos, 0, new Rectangle(0, 0, anim.Width, anim.Height), -1)
        {
            SetCollisible(false);
            baseAnim = new Animation(anim);
            this.rotation = rotation;
            this.scale = scale;
            
            if (flipRandomly)
            {
                // One uniform draw splits the range roughly in thirds: below 0.33 gives no flip,
                // 0.33 to 0.66 a horizontal flip, and anything above a vertical flip. A combined
                // flip is never picked.
                double x = Misc.rand.NextDouble();
                if (x < 0.33) e = SpriteEffects.None;
                else if (x <= 0.66) e = SpriteEffects.FlipHorizontally;
                else e = SpriteEffects.FlipVertically;
            }
            
            origin = new Vector2(anim.Width / 2, anim.Height / 2);
        }

        public override bool IsTrash()
        {
            // Passes twice the image height as the margin, so the margin grows with the sprite's
            // size.
            return IsScrolledDown(baseAnim.Image.Height * 2);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Runs after the base update each frame, and the step scales with the elapsed time and
            // the current scene's scroll speed.
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
        }

        public override void OnCollision(GameObject go)
        {
        }

        public override void Draw(Camera camera)
        {
            // This flag skips the element completely, debug info included.
            if (Scene.dbgDraowOnlyEarthAndWalls)
                return;
            // In ONLYPOLY mode the sprite and particles are skipped, but DrawDbgInfo below still
            // runs.
            if (!Misc.dbgDraw.Equals(Misc.DbgDraw.ONLYPOLY))
            {
                Animation anim = GetCurrentAnim();
                if (anim != null)
                   camera.Draw(anim.Image, pos + origin, null, Background.bgGrayColor, rotation, origin, new Vector2(scale), e, 1f);
                foreach (ParticleEmitter p in particleEmitters)
                    p.Draw(camera);
            }
            DrawDbgInfo(camera);
        }

        public override void DrawShadow(Camera camera)
        {
        }
    }
}
