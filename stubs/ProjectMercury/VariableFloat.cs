// A small replacement for the ProjectMercury particle library, written from the game's callers.
// A value with a random variation of up to Variation either way.
using System;

namespace ProjectMercury
{
    public struct VariableFloat
    {
        public float Value;
        public float Variation;

        internal float Sample(Random random)
        {
            return Value + Variation * (float)(random.NextDouble() * 2.0 - 1.0);
        }
    }
}
