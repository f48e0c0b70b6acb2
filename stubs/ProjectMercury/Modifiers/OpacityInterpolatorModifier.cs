// A small replacement for the ProjectMercury particle library, written from the game's callers.
// Fades each particle from InitialOpacity to MiddleOpacity over the first half of its life and
// to FinalOpacity over the second half.
using Microsoft.Xna.Framework;

namespace ProjectMercury.Modifiers
{
    public class OpacityInterpolatorModifier : Modifier
    {
        public float InitialOpacity;
        public float MiddleOpacity;
        public float FinalOpacity;

        public override void Process(Particle[] particles, int count)
        {
            for (int i = 0; i < count; i++)
            {
                float age = particles[i].Age;
                particles[i].Opacity = age < 0.5f
                    ? MathHelper.Lerp(InitialOpacity, MiddleOpacity, age * 2f)
                    : MathHelper.Lerp(MiddleOpacity, FinalOpacity, age * 2f - 1f);
            }
        }
    }
}
