// A small replacement for the ProjectMercury particle library, written from the game's callers.
// An effect is a list of emitters, loaded from content with ContentManager.Load<ParticleEffect>.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using ProjectMercury.Emitters;

namespace ProjectMercury
{
    public class ParticleEffect
    {
        public List<Emitter> Emitters = new List<Emitter>();

        public Emitter this[int index]
        {
            get { return Emitters[index]; }
        }

        public void Trigger(Vector2 position)
        {
            foreach (Emitter emitter in Emitters)
                emitter.Trigger(position);
        }

        public void Update(float seconds)
        {
            foreach (Emitter emitter in Emitters)
                emitter.Update(seconds);
        }

        public void LoadContent(ContentManager content)
        {
            foreach (Emitter emitter in Emitters)
                emitter.LoadContent(content);
        }

        public void Initialise()
        {
            foreach (Emitter emitter in Emitters)
                emitter.Initialise();
        }
    }
}
