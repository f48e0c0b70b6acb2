/*
 * A six-cell-wide gate bar that scrolls with the background and draws two swinging leaves whose
 * angles come from static Range objects. Because angleUpper, angleDown and killShipOnCollision are
 * static, every gate shares them. Building a lower gate (upper false) resets them and Schalter's
 * lever angle. Each gate advances only the range that matches its own kind in Update. While
 * killShipOnCollision is true, touching any gate sets a non-immortal ship's hp to zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class BigGate : GameObject
    {
        /// <summary>
        /// Shared by all gates; this class itself only ever assigns false, in the lower gate's
        /// constructor.
        /// </summary>
        public static bool killShipOnCollision = false;
        /// <summary>
        /// Both ranges step at 0.05; Draw casts the matching one to float to get the current leaf
        /// angle.
        /// </summary>
        public static Range angleUpper = new Range(0, -Geom2DHelper.PI_DIV_2, 0, 0.05f);
        public static Range angleDown = new Range(-Geom2DHelper.PI_DIV_2, -Geom2DHelper.PI_DIV_2, 0, 0.05f);

        private Animation gateAnim;
        private bool upper;

        public BigGate(Vector2 pos, bool upper)
            : base(pos, 0, new Rectangle(0, 0, 6 * Geom2DHelper.ALIGN, Geom2DHelper.ALIGN), -1)
        {
            this.baseAnim = new Animation(TextureManager.voidAnim);
            this.gateAnim = new Animation(TextureManager.lvl2_big_gate);
            this.upper = upper;

            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(0, 0, 6 * Geom2DHelper.ALIGN, Geom2DHelper.ALIGN)));

            // Only the lower gate performs this reset, so an upper gate does not disturb values
            // already set for the pair.
            if (!upper)
            {
                killShipOnCollision = false;
                BigGate.angleUpper = new Range(0, -Geom2DHelper.PI_DIV_2, 0, 0.05f);
                BigGate.angleDown = new Range(-Geom2DHelper.PI_DIV_2, -Geom2DHelper.PI_DIV_2, 0, 0.05f);
            
                Schalter.hebelAngle = new Range(-Geom2DHelper.PI_DIV_4, 3 * -Geom2DHelper.PI_DIV_4, -Geom2DHelper.PI_DIV_4, 0.2f);
            }
        }

        public override bool IsTrash()
        {   
            return IsScrolledDown();
        }

        public override void OnCollision(GameObject go)
        {
            if (killShipOnCollision && go is Ship) {
                Ship s = (Ship)go;
                if (!s.Immortal)
                {
                    s.hp = 0;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            MoveAsBg(gameTime);

            if (upper)
                angleUpper.Update(gameTime);
            else
                angleDown.Update(gameTime);
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // The left leaf pivots half a cell in from the left end and turns by a. The right
                // leaf uses the same image flipped horizontally, with its pivot placed half a cell
                // in from the right end (5.5 of the 6 cells), and turns by -a so both leaves open
                // symmetrically.
                float a = (float)(upper ? angleUpper : angleDown);
                camera.Draw(gateAnim.Image, pos + new Vector2(Geom2DHelper.HALF_ALIGN, Geom2DHelper.HALF_ALIGN), a, new Vector2(Geom2DHelper.HALF_ALIGN, Geom2DHelper.HALF_ALIGN), drawColor);
                camera.Draw(gateAnim.Image, pos + new Vector2(5 * Geom2DHelper.HALF_ALIGN, Geom2DHelper.HALF_ALIGN) + new Vector2(Geom2DHelper.ALIGN * 3, 0), null, drawColor, -a, new Vector2(5 * Geom2DHelper.HALF_ALIGN, Geom2DHelper.HALF_ALIGN), Vector2.One, SpriteEffects.FlipHorizontally, 0.5f);
            }
        }
    }
}
