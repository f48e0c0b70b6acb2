// A small replacement for the ProjectMercury particle library, written from the game's callers.
// An emitter releases particles at a point on Trigger and moves, ages and shapes them on Update.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury.Modifiers;

namespace ProjectMercury.Emitters
{
    public class Emitter
    {
        public string ParticleTextureAssetName = "";
        public bool Additive;
        public int Budget = 100;
        public float Term = 1f;
        public int ReleaseQuantity = 1;
        public VariableFloat ReleaseSpeed;
        public VariableFloat ReleaseScale;
        public VariableFloat ReleaseRotation;
        public VariableFloat ReleaseOpacity;
        public Vector3 ReleaseColour = Vector3.One;
        public float Direction;
        public float Spread;
        public List<Modifier> Modifiers = new List<Modifier>();

        internal Texture2D Texture;
        internal Particle[] Particles = new Particle[0];
        internal int Count;
        protected Random Random = new Random();

        public void LoadContent(ContentManager content)
        {
            if (!string.IsNullOrEmpty(ParticleTextureAssetName))
                Texture = content.Load<Texture2D>(ParticleTextureAssetName);
        }

        public void Initialise()
        {
            Particles = new Particle[Budget];
            Count = 0;
        }

        public void Trigger(Vector2 position)
        {
            for (int i = 0; i < ReleaseQuantity && Count < Particles.Length; i++)
            {
                Vector2 offset;
                float direction;
                GetOffsetAndDirection(out offset, out direction);
                direction += Spread * (float)(Random.NextDouble() - 0.5);
                float speed = ReleaseSpeed.Sample(Random);

                Particle p;
                p.Position = position + offset;
                p.Velocity = new Vector2((float)Math.Cos(direction), (float)Math.Sin(direction)) * speed;
                p.Age = 0f;
                p.Scale = ReleaseScale.Sample(Random);
                p.Rotation = ReleaseRotation.Sample(Random);
                p.Opacity = ReleaseOpacity.Sample(Random);
                Particles[Count++] = p;
            }
        }

        protected virtual void GetOffsetAndDirection(out Vector2 offset, out float direction)
        {
            offset = Vector2.Zero;
            direction = Direction;
        }

        public void Update(float seconds)
        {
            int i = 0;
            while (i < Count)
            {
                Particles[i].Age += seconds / Term;
                if (Particles[i].Age >= 1f)
                {
                    Particles[i] = Particles[--Count];
                    continue;
                }
                Particles[i].Position += Particles[i].Velocity * seconds;
                i++;
            }
            foreach (Modifier modifier in Modifiers)
                modifier.Process(Particles, Count);
        }
    }
}
