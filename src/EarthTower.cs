/*
 * A background object that scrolls down with the scene, drifts sideways by xSpeed and is drawn in
 * the background gray tint. Update moves it, then advances its base animation, which
 * startDelayedAnim may hold back, and an optional second animation that spins around the object's
 * center. Draw switches drawColor only for the length of its own drawing. The object is worth 3
 * points and counts as trash once it has scrolled down by its image height plus 64.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class EarthTower : EarthObject
    {
        public Animation kostylRotatingAnim;
        public float rot = 0;
        public float rot_speed = 0.2f;

        public float xSpeed;
        /// <summary>
        /// When null, the base animation always advances; when false it is frozen; when true it
        /// runs.
        /// </summary>
        public bool? startDelayedAnim = null;

        public EarthTower(Vector2 pos, AnimationFlyweight baseAnim, float angle):
            base(pos, new Animation(baseAnim))
        {
            // The angle is given in degrees and stored in radians: 90 gives about 1.571.
            this._rotation = angle * (float)Math.PI / 180.0f;
            
        }

        public override void OnCollision(GameObject go)
        {

        }

        public override bool IsTrash()
        {
            return IsScrolledDown(baseAnim.Image.Height + 64);
        }

        public override int GetScore()
        {
            return 3;
        }

        public override void Update(GameTime gameTime)
        {
            GetTimer().Update(gameTime);
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
            pos.X += Misc.GetOffsetPro100Ms(gameTime, xSpeed);

            if (startDelayedAnim.HasValue)
            {
                if (startDelayedAnim.Value == true)
                {
                    this.baseAnim.Update(gameTime);
                }
            }
            else
            {
                this.baseAnim.Update(gameTime);
            }

            if (this.kostylRotatingAnim != null)
            {
                // The spin angle keeps growing by rot_speed scaled by elapsed time and is never
                // wrapped.
                this.rot += Misc.GetOffsetPro100Ms(gameTime, rot_speed);
                this.kostylRotatingAnim.Update(gameTime);
            }
        }

        public override void Draw(Camera camera)
        {
            // A debug switch that hides towers entirely.
            if (Scene.dbgDraowOnlyEarthAndWalls == true) return;
            // The caller's color is saved so that base.Draw and the rotating layer use the gray
            // tint, and the old color is restored at the end.
            Color tmpcolor = drawColor;
            drawColor = Background.bgGrayColor;
            base.Draw(camera);
            if (this.kostylRotatingAnim != null)
            {
                camera.Draw(this.kostylRotatingAnim, GetCenter(), rot, drawColor);
            }
            drawColor = tmpcolor;
        }
    }
}
