/*
 * Moves a game object along a queue of Bezier curves, one curve at a time: each Update advances
 * the current curve, centers the object on that curve's position, and turns the object to face
 * along its motion.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;


namespace StarAttack
{
    public class Ai
    {
        public List<BezierCurve> curves = new List<BezierCurve>();

        int destPointNo;
        Vector2 prev;

        GameObject pawn;

        public Ai(GameObject pawn)
        {
            this.pawn = pawn;
            prev = pawn.pos;
        }

        public void Update(GameTime gameTime)
        {
            if (destPointNo < curves.Count)
            {
                curves[destPointNo].Update(gameTime);

                pawn.SetCenterIn(curves[destPointNo].GetPos());
                if (pawn.pos != prev)
                {
                    float azimuth = Misc.AngleToTarget(pawn.pos, prev);
                    pawn._rotation = azimuth;
                }

                // Finishing a curve moves on to the next one; after the last curve, Update does
                // nothing.
                if (curves[destPointNo].IsDone()) destPointNo++;

                prev = pawn.pos;
            }
        }

        public void DrawDbgInfo(Camera camera)
        {

        }
    }
}
