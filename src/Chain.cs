/*
 * Keeps a snake-like chain of links trailing a head whose position is set from outside through
 * SetHeadPos or MoveLinear. Update compares the head with the first stored grid point. Whenever
 * the head gets more than one link diameter away, every grid point moves one slot toward the tail.
 * Between shifts, the drawn points in smoothBody slide from each grid point toward its predecessor
 * by however far the head has passed gridBody[0]. Draw, the collision checks and the bounding
 * helpers read only smoothBody, the head and gridBody[0].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Chain
    {
        #region Constants

        const int MOVE_SPEED = 7;

        #endregion

        #region fields

        /// <summary>
        /// Grid points spaced one linkDiameter apart once the chain has stretched out; gridBody and
        /// smoothBody always hold the same count, linkNo.
        /// </summary>
        List<Vector2> gridBody = new List<Vector2>();
        Vector2 smoothHead;
        public List<Vector2> smoothBody = new List<Vector2>();

        Texture2D headTexture;
        Texture2D linkTexture;

        int linkDiameter;

        #endregion

        #region constructors

        public Chain(Vector2 pos, Texture2D headTexture, Texture2D linkTexture,
             int linkNo)
        {
            this.headTexture = headTexture;
            this.linkTexture = linkTexture;

            // Both the spacing between grid points and the collision radius come from the head
            // texture's width.
            linkDiameter = headTexture.Width;

            // Every link starts stacked on pos, so the chain unfolds only as the head moves away.
            for (int i = 0; i < linkNo; ++i)
            {
                gridBody.Add(pos);
                smoothBody.Add(pos);
            }
            smoothHead = pos;
        }

        #endregion

        #region methods

        /// <summary>
        /// Moves each grid point one slot toward the tail and drops the last. It then puts the
        /// head, already clamped to one diameter away, into slot 0 and adds the overstep back so
        /// the head ends where it was asked to be.
        /// </summary>
        void IncSnakeChain(Vector2 overstep)
        {
            for (int i = gridBody.Count - 1; i > 0; --i)
            {
                gridBody[i] = gridBody[i - 1];
            }

            gridBody[0] = smoothHead;

            smoothHead += overstep;
        }

        void SmoothSnakeChain(float stepLength)
        {
            // For i == 0 the predecessor is the head. A zero direction is left unnormalized, so a
            // link stacked on its predecessor stays put.
            for (int i = gridBody.Count - 1; i >= 0; --i)
            {
                Vector2 pt;
                if (i == 0)
                {
                    pt = smoothHead;
                }
                else
                {
                    pt = gridBody[i - 1];
                }

                Vector2 direction = pt - gridBody[i];
                if (direction != Vector2.Zero)
                {
                    direction.Normalize();
                }

                smoothBody[i] = (gridBody[i] + direction * stepLength);
            }
            // Element 0 is overwritten to coincide with the head, which is why Draw skips index 0
            // when drawing links.
            smoothBody[0] = smoothHead;
        }

        public void Update(GameTime gameTime)
        {
            Vector2 head2Gridbody0 = smoothHead - gridBody[0];
            float length = head2Gridbody0.Length();

            // Example with linkDiameter 32, gridBody[0] at (0,0) and head at (40,0): overstep is
            // (8,0), the head is clamped to (32,0), which becomes the new gridBody[0], and the
            // head returns to (40,0), leaving length 8 for smoothing. Only one shift happens per
            // call, so a jump of several diameters is caught up over later updates.
            if (length > linkDiameter)
            {
                Vector2 overstep = head2Gridbody0 -
                    Vector2.Normalize(head2Gridbody0) * linkDiameter;

                smoothHead = gridBody[0]
                    + Vector2.Normalize(head2Gridbody0) * linkDiameter;

                IncSnakeChain(overstep);

                head2Gridbody0 = smoothHead - gridBody[0];
                length = head2Gridbody0.Length();
            }

            SmoothSnakeChain(length);
        }

        public void Draw(Camera camera, Color color)
        {
            Vector2 origin = new Vector2(headTexture.Width / 2, headTexture.Height / 2);


            // Links are drawn from the tail to index 1, each rotated to face its predecessor. The
            // head is drawn last, on top, facing away from gridBody[0].
            for (int i = smoothBody.Count - 1; i > 0; --i)
            {
                camera.Draw(linkTexture,
                    smoothBody[i] + origin, Misc.AngleToTarget(smoothBody[i], smoothBody[i - 1]), color);
            }
            camera.Draw(headTexture, smoothHead + origin, Misc.AngleToTarget(gridBody[0], smoothHead), color);
        }

        public void SetHeadPos(Vector2 pos)
        {
            smoothHead = pos;
        }

        // Bounding box covering all our current body and head bounds
        public Rectangle GetBoundingBox()
        {
            // Only Width and Height are filled and the location stays at zero; the matching
            // top-left corner is what GetNWPoint returns. Coordinates are truncated to int, and
            // each side is at least one diameter, so a fully stacked chain still has an area.
            Rectangle src = new Rectangle();

            int w = linkDiameter;
            int h = linkDiameter;

            int minX = (int)smoothHead.X;
            int maxX = (int)smoothHead.X;
            int minY = (int)smoothHead.Y;
            int maxY = (int)smoothHead.Y;

            foreach (Vector2 p in smoothBody)
            {
                minX = Math.Min(minX, (int)p.X);
                maxX = Math.Max(maxX, (int)p.X);
                minY = Math.Min(minY, (int)p.Y);
                maxY = Math.Max(maxY, (int)p.Y);
            }
            src.Width = Math.Max(w, Math.Abs(maxX - minX) + linkDiameter);
            src.Height = Math.Max(h, Math.Abs(maxY - minY) + linkDiameter);

            return src;
        }

        public Vector2 GetNWPoint()
        {
            Vector2 p = smoothHead;
            foreach (Vector2 pt in smoothBody)
            {
                // Body points are truncated before the comparison, while the head's coordinates
                // are not.
                p.X = Math.Min(p.X, (int)pt.X);
                p.Y = Math.Min(p.Y, (int)pt.Y);
            }
            return p;
        }

        public bool CheckCollision(GameObject go)
        {
            int i = 0;

            foreach (Vector2 node in smoothBody)
            {
                if (Collides(go.pos, node))
                {
                    return true;
                }
                i++;
            }

            return false;
        }

        public bool CheckHeadCollision(GameObject go)
        {
            return Collides(go.pos, smoothHead);
        }

        bool Collides(Vector2 go, Vector2 link)
        {
            // The link position is shifted by minus half a diameter on both axes, using integer
            // division, and a hit means the distance is under one full diameter.
            return Vector2.Distance(go, link + new Vector2(-linkDiameter / 2)) < linkDiameter;
        }

        public void MoveLinear(Vector2 offset)
        {
            // Grid points, smooth points and head all move together, so their relative layout and
            // the next Update's step length are unchanged.
            for (int i = 0; i < gridBody.Count; ++i)
            {
                gridBody[i] += offset;
            }

            for (int i = 0; i < smoothBody.Count; ++i)
            {
                smoothBody[i] += offset;
            }
            smoothHead += offset;
        }

        #endregion
    }

}
