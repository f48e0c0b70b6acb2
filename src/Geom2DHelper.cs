using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Geom2DHelper
    {
        public const int ALIGN = 64;
        public const int HALF_ALIGN = ALIGN / 2;
        public const float PI_DIV_2 = MathHelper.PiOver2;
        public const float PI_DIV_4 = MathHelper.PiOver4;

        /// <summary>
        /// Returns the rotation of a 2d point about the origin
        /// </summary>
        /// <param name="point">The point to be rotated in Local Coordinates</param>
        /// <param name="angle">The angle in radians</param>
        /// <returns>The rotated 2d point</returns>
        public static Vector2 RotatePoint(Vector2 point, float angle)
        {
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            Vector2 newpos = new Vector2(point.X * cos - point.Y * sin, point.Y * cos + point.X * sin);
            return newpos;
        }

        /// <summary>
        /// Overwrites the points of the given list in place and returns that same list, so the
        /// caller's polygon changes.
        /// </summary>
        public static List<Vector2> RotatePolygon(List<Vector2> poly, float angle)
        {
            for (int i = 0; i < poly.Count; i++)
            {
                poly[i] = RotatePoint(poly[i], angle);
            }
            return poly;
        }

        /// <summary>
        /// Each inner polygon is rotated in place about the origin, not about the polygon's own
        /// centre.
        /// </summary>
        public static void RotateCollisionPolys(ref List<List<Vector2>> polys, float angle)
        {
            for (int i = 0; i < polys.Count; i++)
            {
                polys[i] = RotatePolygon(polys[i], angle);
            }
        }

        /// <summary>
        /// Overwrites the points of the given list in place and returns that same list.
        /// </summary>
        public static List<Vector2> TranslatePolygon(List<Vector2> poly, Vector2 point)
        {
            for (int i = 0; i < poly.Count; i++)
            {
                poly[i] = poly[i] + point;
            }
            return poly;
        }

        /// <summary>
        /// Each inner polygon is moved in place by the same offset.
        /// </summary>
        public static void TranslateCollisionPolys(ref List<List<Vector2>> polys, Vector2 point)
        {
            for (int i = 0; i < polys.Count; i++)
            {
                polys[i] = TranslatePolygon(polys[i], point);
            }
        }

        /// <summary>
        /// The centre comes from the integer box, so it uses integer division. A box with X 0 and
        /// Width 5 gives a centre X of 2.
        /// </summary>
        public static Vector2 GetPolyAABBCenter(List<Vector2> poly)
        {
            Rectangle aabb = GetPolyAABB(poly);
            int centerx = aabb.Center.X;
            return new Vector2(centerx, GetPolyAABB(poly).Center.Y);
        }

        /// <summary>
        /// Copies the points of every polygon into one list, so the result bounds all the polygons
        /// together.
        /// </summary>
        public static Rectangle GetPolyAABB(List<List<Vector2>> polys)
        {
            List<Vector2> unifiedPoly = new List<Vector2>();
            
            foreach (List<Vector2> poly in polys)
            {
                foreach (Vector2 point in poly)
                {
                    unifiedPoly.Add(point);
                }
            }
            return GetPolyAABB(unifiedPoly);
            
        }
        /// <summary>
        /// Each coordinate is cast to int, which truncates toward zero, so -1.5 becomes -1 and 2.7
        /// becomes 2. A point (-1.5, 2.7) alone gives the box (-1, 2, 0, 0). With an empty list
        /// nothing is updated, and the unchecked width int.MinValue - int.MaxValue wraps to 1,
        /// giving (int.MaxValue, int.MaxValue, 1, 1).
        /// </summary>
        public static Rectangle GetPolyAABB(List<Vector2> poly)
        {
            int minX = int.MaxValue;
            int minY = int.MaxValue;
            int maxX = int.MinValue;
            int maxY = int.MinValue;

            foreach (Vector2 p in poly)
            {
                if (p.X < minX)
                {
                    minX = (int)p.X;
                }
                if (p.Y < minY)
                {
                    minY = (int)p.Y;
                }
                if (p.X > maxX)
                {
                    maxX = (int)p.X;
                }
                if (p.Y > maxY)
                {
                    maxY = (int)p.Y;
                }
            }
            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// The corners run bl, tl, tr, br, which is clockwise on a y-down screen.
        /// </summary>
        public static List<Vector2> MakeCollisionRectPoly(Rectangle rect)
        {
            return new List<Vector2>()
            {
                //bl
                new Vector2(rect.X, rect.Y+rect.Height),
                //tl
                new Vector2(rect.X, rect.Y),
                //tr
                new Vector2(rect.X + rect.Width, rect.Y),
                //br
                new Vector2(rect.X + rect.Width, rect.Y + rect.Height)
            };
        }

        /// <summary>
        /// Same as Common's real Sin, but used to get mono to shut up about some reflection error it's getting.
        /// </summary>
        public static float Sin(float a)
        {
            return (float)Math.Sin(a);
        }

        /// <summary>
        /// Same as Common's, but used to get mono to shut up about some reflection error it's getting.
        /// </summary>
        public static float Cos(float a)
        {
            return (float)Math.Cos(a);
        }

        /// <summary>
        /// Returns a vector of the given length pointing along the angle, turned by a quarter turn clockwise
        /// </summary>
        /// <param name="angle">The angle in radians</param>
        /// <param name="length">The length of the vector</param>
        /// <returns>The resulting 2d vector</returns>
        public static Vector2 MakeTentakle(float angle, float length)
        {
            Vector2 newpos = Vector2.Zero;
            newpos.X = Cos(angle);
            newpos.Y = Sin(angle);
            newpos = RotatePoint(newpos, -MathHelper.PiOver2);
            newpos *= length;
            return newpos;
        }

        /// <summary>
        /// Returns a vector of the given length pointing along the angle, turned by the given rotation
        /// </summary>
        /// <param name="angle">The angle in radians</param>
        /// <param name="length">The length of the vector</param>
        /// <param name="magicRotationOrigin">The extra rotation in radians</param>
        /// <returns>The resulting 2d vector</returns>
        public static Vector2 MakeTentakle(float angle, float length, float magicRotationOrigin)
        {
            Vector2 newpos = Vector2.Zero;
            newpos.X = Cos(angle);
            newpos.Y = Sin(angle);
            newpos = RotatePoint(newpos, magicRotationOrigin);
            newpos *= length;
            return newpos;
        }
    }
}
