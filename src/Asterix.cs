/*
 * Spinning disc hazard that turns at its own rate and drifts along Y with the background scroll.
 * Its collision shape is one hexagon plus copies of it rotated 45, 90 and 135 degrees about the
 * centre of its bounds. Draw skips the sprite when debug drawing shows only polygons.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class Asterix : GameObject
    {
        float rotationSpeed;

        public Asterix(Vector2 pos, int size, float rotationSpeed)
            :
            base(pos, 30, new Rectangle(0, 0, size, size), -1)
        {
            this.rotationSpeed = rotationSpeed;
            baseAnim = new Animation(TextureManager.voidAnim);

            SetCollisionType(CollisionDetector.CollisionType.POLY);

            List<Vector2> src = new List<Vector2>();

            float xGap = 32; //top edge
            float yGap = 96; //left\right edge
            // The hexagon reaches 96 either side of the centre at mid-height and spans 32 either
            // side along the top and bottom; with size 256 the points are (32,128), (96,0),
            // (160,0), (224,128), (160,256), (96,256).
            src.Add(new Vector2(size / 2 - yGap, size / 2));
            src.Add(new Vector2(size / 2 - xGap, 0));
            src.Add(new Vector2(size / 2 + xGap, 0));
            src.Add(new Vector2(size / 2 + yGap, size / 2));
            src.Add(new Vector2(size / 2 + xGap, size));
            src.Add(new Vector2(size / 2 - xGap, size));

            AddCollisionPolygon(src);
            // Angles are passed in radians. RotateAroundCenter reads bounds, which the base
            // constructor has already set by this point.
            AddCollisionPolygon(RotateAroundCenter(src, MathHelper.ToRadians(45)));
            AddCollisionPolygon(RotateAroundCenter(src, MathHelper.ToRadians(90)));
            AddCollisionPolygon(RotateAroundCenter(src, MathHelper.ToRadians(135)));

            baseAnim = new Animation(TextureManager.lvl2_asterix);

            AudioManager.PlaySound(AudioManager.s40["vrashenie disca.wav"]);
        }

        public override bool IsTrash()
        {
            return IsScrolledDown(1024);
        }

        public override void OnCollision(GameObject go)
        {
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Rotation and vertical drift both go through the same gameTime-based helper.
            _rotation += Misc.GetOffsetPro100Ms(gameTime, rotationSpeed);
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
        }

        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                camera.Draw(
                    baseAnim.Image
                    ,
                    GetCenter(),
                    null,
                    drawColor,
                    _rotation,
                    new Vector2(256),
                    new Vector2(1.75f),
                    SpriteEffects.None, 1);

            DrawDbgInfo(camera);
        }

        private List<Vector2> RotateAroundCenter(List<Vector2> poly, float degree)
        {
            // Works on a copy, so the caller's list is left unchanged. The points are shifted so
            // that (Width/2, Width/2) of bounds, using integer division, sits at the origin, then
            // rotated, then shifted back.
            var res = new List<Vector2>(poly);

            for (int i = 0; i < res.Count; i++)
            {
                res[i] = res[i] + new Vector2(-bounds.Width / 2);
            }

            res = Geom2DHelper.RotatePolygon(res, degree);

            for (int i = 0; i < res.Count; i++)
            {
                res[i] = res[i] + new Vector2(bounds.Width / 2);
            }

            return res;
        }
    }
}
