// A small replacement for the ProjectMercury particle library, written from the game's callers.
// Releases particles spread along a line of Length centred on the trigger point; the line and the
// release direction are both turned by Angle.
using System;
using Microsoft.Xna.Framework;

namespace ProjectMercury.Emitters
{
    public class LineEmitter : Emitter
    {
        public float Length;
        public float Angle;

        protected override void GetOffsetAndDirection(out Vector2 offset, out float direction)
        {
            float along = Length * (float)(Random.NextDouble() - 0.5);
            offset = new Vector2((float)Math.Cos(Angle), (float)Math.Sin(Angle)) * along;
            direction = Direction + Angle;
        }
    }
}
