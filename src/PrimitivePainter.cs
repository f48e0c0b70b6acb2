/*
 * Draws outlines of lines, polygons, circles, points and rectangles through a Camera using one
 * shared 1x1 white texture. Every shape reduces to DrawLine, which stretches, rotates and tints
 * that texture. Overloads without a colour use the static drawingColor, and those without a camera
 * use defaultCamera. The texture is created by Init, or lazily on the first line drawn.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    /// <summary>
    /// class to draw primitive shapes, like lines, circles, rectangles, boxes
    /// also draw geometric figures like polygons, with its triangulation
    /// </summary>

    public class PrimitivePainter
    {
        /// <summary>
        /// Shared by all drawing; it is white so the tint passed to camera.Draw becomes the final
        /// colour.
        /// </summary>
        private static Texture2D pixel;

        /// <summary>
        /// Mutable default colour read by every overload that takes no colour argument.
        /// </summary>
        public static Color drawingColor = Color.Red;

        public static Camera defaultCamera;

        /// <summary>
        /// creating 1-pixel-size texture to draw lines
        /// </summary>
        /// <param name="graphicsDevice"></param>
        public static void Init(GraphicsDevice graphicsDevice)
        {
            pixel = new Texture2D(graphicsDevice, 1, 1, false, SurfaceFormat.Color);
            pixel.SetData<Color>(new Color[] { Color.White });
        }

        public static void DrawLine(Vector2 start, Vector2 end)
        {
            DrawLine(defaultCamera, start, end, drawingColor);
        }

        public static void DrawLine(Camera camera, Vector2 start, Vector2 end)
        {
            DrawLine(camera, start, end, drawingColor);
        }

        public static void DrawLine(Camera camera, Vector2 start, Vector2 end, Color color)
        {
            // The texture is scaled to length by one pixel and rotated about its top-left corner,
            // so the line begins exactly at start. Example: start (0,0) and end (3,4) give length
            // 5 and an angle of about 0.927 radians.
            float length = Vector2.Distance(start, end);
            float angle = (float)Math.Atan2(end.Y - start.Y, end.X - start.X);

            // Lazy creation uses the graphics device behind the camera's sprite batch, so drawing
            // still works if Init was never called.
            if (pixel == null)
            {
                Init(camera.GetSpriteBatch().GraphicsDevice);
            }

            camera.Draw(pixel, start, null, color,
                       angle, Vector2.Zero, new Vector2(length, 1),
                       SpriteEffects.None, 0);
        }

        public static void DrawPoly(Camera camera, List<Vector2> poly)
        {
            DrawPoly(camera, poly, drawingColor);
        }

        public static void DrawPoly(Camera camera, List<Vector2> poly, Color color)
        {
            // The last point is joined back to the first to close the outline. An empty list
            // throws on poly[poly.Count - 1], and a single point draws a zero-length line.
            for (int i = 0; i < poly.Count - 1; ++i)
            {
                DrawLine(camera, poly[i], poly[i + 1], color);
            }
            DrawLine(camera, poly[poly.Count - 1], poly[0], color);
        }

        public static void DrawLines(Camera camera, List<Vector2> lines)
        {
            DrawLines(camera, lines, drawingColor);
        }

        public static void DrawLines(Camera camera, List<Vector2> lines,
            Color color)
        {
            // Draws an open polyline with no closing segment; fewer than two points draws nothing.
            for (int i = 0; i < lines.Count - 1; ++i)
            {
                DrawLine(camera, lines[i], lines[i + 1], color);
            }
        }

        public static void DrawPoint(Vector2 pos)
        {
            DrawPoint(defaultCamera, pos);
        }

        public static void DrawPoint(Camera camera, Vector2 pos)
        {
            // Three concentric circles of radius 3, 2 and 1 stand in for a filled dot.
            DrawCircle(camera, pos, 3, 25, drawingColor);
            DrawCircle(camera, pos, 2, 25, drawingColor);
            DrawCircle(camera, pos, 1, 25, drawingColor);
        }

        public static void DrawPoint(Camera camera, Vector2 pos, Color clr)
        {
            DrawCircle(camera, pos, 3, 25, clr);
            DrawCircle(camera, pos, 2, 25, clr);
            DrawCircle(camera, pos, 1, 25, clr);
        }

        public static void DrawCircle(Camera camera, Vector2 pos, float radius)
        {
            DrawCircle(camera, pos, radius, 25, drawingColor);
        }

        public static void DrawCircle(Camera camera, Vector2 pos, float radius, Color color)
        {
            DrawCircle(camera, pos, radius, 25, color);
        }

        public static void DrawCircle(Camera camera, Vector2 pos, float radius, int sides, Color color)
        {
            List<Vector2> points = new List<Vector2>();
            // The circle becomes a closed polygon of about sides vertices; with 25 sides the step
            // is 2π/25, roughly 0.251 radians. With sides 0 the step is infinite, so only the
            // point at angle 0 is produced.
            float max = 2.0f * (float)Math.PI;
            float step = max / (float)sides;

            for (float theta = 0; theta < max; theta += step)
            {
                points.Add(pos + new Vector2(radius
                    * (float)Math.Cos(theta), radius
                    * (float)Math.Sin(theta)));
            }

            DrawPoly(camera, points, color);
        }

        public static void DrawRect(Camera camera, Rectangle rect)
        {
            DrawRect(camera, rect, drawingColor);
        }

        public static void DrawRect(Camera camera, Rectangle rect, Color color)
        {
            Vector2 a, b, c, d;
            // Corners are a top-left, b top-right, c bottom-left and d bottom-right, with y
            // growing downward; the edges run a, b, d, c and back to a.
            a = new Vector2(rect.X, rect.Y);
            b = new Vector2(rect.X + rect.Width, rect.Y);
            c = new Vector2(rect.X, rect.Y + rect.Height);
            d = new Vector2(rect.X + rect.Width, rect.Y + rect.Height);

            DrawLine(camera, a, b, color);
            DrawLine(camera, b, d, color);
            DrawLine(camera, d, c, color);
            DrawLine(camera, c, a, color);
        }
    }
}
