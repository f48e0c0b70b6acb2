// A small replacement for the ProjectMercury particle library, written from the game's callers.
// A modifier shapes an emitter's live particles on every Update.
namespace ProjectMercury.Modifiers
{
    public abstract class Modifier
    {
        public abstract void Process(Particle[] particles, int count);
    }
}
