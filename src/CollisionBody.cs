/*
 * Keeps collision polygons in model space and hands out moved and rotated copies on request.
 * GetTransformedInstance copies every model polygon, rotates the copies about centerOffset when
 * the rotation is non-zero, then shifts them by pos. Draw and GetAABB both work from that result,
 * so the stored model never moves. Add and Clear are the only members that change the model list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using StarAttack;

namespace StarAttack
{
    public class CollisionBody
    {
        public CollisionDetector.CollisionType collisionType;
        public float collisionRadius;    //used in circle



        /// <summary>
        /// Vertex markers (radius 4, CornflowerBlue) are painted in a first pass and the outlines
        /// in a second, so the outlines end up on top of the markers.
        /// </summary>
        public void Draw(Camera sb, Vector2 pos, float _rotation, Vector2 centerOffset, Color color)
        {
            foreach (List<Vector2> poly in GetTransformedInstance(pos, _rotation, centerOffset))
            {
                foreach (Vector2 p in poly)
                {
                    PrimitivePainter.DrawCircle(sb, p, 4, Color.CornflowerBlue);
                }
            }

            foreach (List<Vector2> poly in GetTransformedInstance(pos, _rotation, centerOffset))
            {
                PrimitivePainter.DrawPoly(sb, poly, color);
            }
        }


        public void Add(List<Vector2> poly)
        {
            // The caller's list is stored as is, not copied, so later changes to it show up in
            // every transformed instance.
            polygonsModel.Add(poly);
        }

        public Rectangle GetAABB(Vector2 pos, float _rotation, Vector2 centerOffset)
        {
            return Geom2DHelper.GetPolyAABB(GetTransformedInstance(pos, _rotation, centerOffset));
        }

        /// <summary>
        /// Rotation pivots on centerOffset: the copies are shifted by -centerOffset, rotated, and
        /// shifted back before pos is added. With rotation 0, the model point (10, 0) and pos (100,
        /// 50) give (110, 50), and centerOffset has no effect.
        /// </summary>
        public List<List<Vector2>> GetTransformedInstance(Vector2 pos, float _rotation, Vector2 centerOffset)
        {
            List<List<Vector2>> polygons = new List<List<Vector2>>();
            foreach (List<Vector2> poly in polygonsModel)
            {
                // Each polygon is copied so the by-ref transforms below work on these lists, not
                // on polygonsModel.
                polygons.Add(new List<Vector2>(poly));
            }

            if (_rotation != 0)
            {
                Geom2DHelper.TranslateCollisionPolys(ref polygons, -centerOffset);
                Geom2DHelper.RotateCollisionPolys(ref polygons, _rotation);
                Geom2DHelper.TranslateCollisionPolys(ref polygons, centerOffset);
            }

            Geom2DHelper.TranslateCollisionPolys(ref polygons, pos);

            return polygons;
        }

        public void Clear()
        {
            polygonsModel.Clear();
        }

        private List<List<Vector2>> polygonsModel = new List<List<Vector2>>();
    }
}
