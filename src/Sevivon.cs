/*
 * A game object that circles a centre point while that centre drifts down the screen at the
 * background scroll speed. Update advances the angle and the centre, then places the object on the
 * circle; IsTrash drops it once the centre has passed well below the screen.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using StarAttack;

namespace StarAttack
{
    public class Sevivon : GameObject
    {
        /// <summary>
        /// Centre of the circle, which starts at the spawn position; pos is recomputed from it each
        /// update.
        /// </summary>
        private Vector2 axe;
        private int radius;
        private float angle;

        public Sevivon(Vector2 pos, float speed, int radius, float startAngle)
            : base(pos, speed, GameObject.makeBoundsFromTexture(TextureManager.lvl1_en_zep_morgenstern.images[0]), -1)
        {
            this.radius = radius;
            this.angle = startAngle;
            this.axe = pos;

            this.baseAnim = TextureManager.lvl1_en_zep_morgenstern.MakeAnim();
            this.SetCollisionRadius(24f);
        }

        public override bool IsTrash()
        {
            // The margin grows with the circle: radius 30 means the centre must be 120 pixels past
            // the bottom edge.
            return axe.Y + bounds.Height > Misc.screenHeight + radius * 4;
        }

        public override void OnCollision(GameObject go)
        {
        }

        public override void Update(GameTime gameTime)
        {
            // moveSpeedPro100Ms acts as angular speed here, added to the angle rather than to a
            // position.
            this.angle += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
            this.axe.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
            pos = axe + new Vector2(this.radius * Geom2DHelper.Cos(this.angle), this.radius * Geom2DHelper.Sin(this.angle));
        }
    }
}
