// A small replacement for the ProjectMercury particle library, written from the game's callers.
// Scales each particle from InitialScale to FinalScale (pixels) over its life.
using Microsoft.Xna.Framework;

namespace ProjectMercury.Modifiers
{
    public class ScaleInterpolatorModifier : Modifier
    {
        public float InitialScale;
        public float FinalScale;

        public override void Process(Particle[] particles, int count)
        {
            for (int i = 0; i < count; i++)
                particles[i].Scale = MathHelper.Lerp(InitialScale, FinalScale, particles[i].Age);
        }
    }
}
