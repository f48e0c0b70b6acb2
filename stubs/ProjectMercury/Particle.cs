// A small replacement for the ProjectMercury particle library, written from the game's callers.
// One live particle; Age runs from 0 at release to 1 at the end of its term.
using Microsoft.Xna.Framework;

namespace ProjectMercury
{
    public struct Particle
    {
        public Vector2 Position;
        public Vector2 Velocity;
        public float Age;
        public float Scale;
        public float Rotation;
        public float Opacity;
    }
}
