/*
 * Emits textured particles from a movable position plus a mount offset and keeps each one within a
 * maximum travel distance. Update first emits a frame's share of the per-second rate, then moves
 * every particle. A particle that passes the distance limit is either sent back to the mount
 * position or removed, and removal stops all further emission. Draw hides particles that are very
 * close to the mount or at the limit, and fading ties alpha to distance. The private helper fields
 * carry running averages and pending lists from one Update to the next.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;


namespace StarAttack
{
    public class ParticleEmitter
    {
        // static
        static uint totalParticlesAmmount;
        /// <summary>
        /// CW keeps the rolled turn rate, CCW negates it, RANDOM negates it half the time, and NONE
        /// forces it to zero.
        /// </summary>
        public enum RotationDirection { CW, CCW, RANDOM, NONE };

        // tools
        Random rand = new Random();

        // info
        List<Particle> particles;

        Texture2D img;

        Vector2 pos;
        /// <summary>
        /// Particles per second, so 100 at a 16 ms frame gives 1.6 particles.
        /// </summary>
        int particleEmittionFreq = 100;

        Vector2 moveDirection;
        /// <summary>
        /// Distance from the mount position at which a particle is recycled or removed; fading also
        /// reaches zero alpha at this distance.
        /// </summary>
        float maxMoveLength = 200;
        bool movingLikeSinusoid;
        float movingSinusoidWidth;
        float movingSinusoidFreq;

        int maxParticles = 100;
        int directionVariation;
        /// <summary>
        /// Scale bonus fraction: 0.3 makes a particle up to 30% larger than the texture.
        /// </summary>
        float scaleVariation = 30.0f / 100;
        int rotationSpeed;
        int rotationVariation;
        RotationDirection rotationDirection = RotationDirection.NONE;

        bool endsAsRibbon;

        /// <summary>
        /// When false, particles over the limit are sent back to the mount position instead of
        /// being removed.
        /// </summary>
        bool removeParticlesOnMaxLength;
        /// <summary>
        /// Set when the first particle is removed; nothing in this class clears it, so emission
        /// stops for good.
        /// </summary>
        bool dontEmitAnymore;

        List<Particle> particlesToRemove = new List<Particle>();
        /// <summary>
        /// Particles already sent back to the mount position, each with the mount position recorded
        /// for it, waiting to be spread out vertically as one group.
        /// </summary>
        Dictionary<Particle, Vector2> particlesToPosChangeAtMaxLenght = new Dictionary<Particle, Vector2>();

        Vector2 mountOffset = new Vector2();

        /// <summary>
        /// Particles closer than this to the mount position are not drawn.
        /// </summary>
        float minDrawDistance = 5;

        /// <summary>
        /// Running average of particles emitted per Update; it is also the group size that triggers
        /// the vertical spread of recycled particles.
        /// </summary>
        int emitAtOnceAverage = 1;

        Vector2 lastEmitPos;
        /// <summary>
        /// Running average of the vertical step between particles emitted in one Update; it spaces
        /// the recycled group.
        /// </summary>
        float emitOffsetAverageY = 1;

        /// <summary>
        /// Fractional particles carried over between frames.
        /// </summary>
        float particlesToEmitRemainder;

        bool fadeout = true;

        // ----------------------------------------------------------------

        public ParticleEmitter(Texture2D img, Vector2 pos, Vector2 direction)
        {
            this.img = img;
            this.pos = pos;
            this.moveDirection = direction;
            particles = new List<Particle>(maxParticles);
            // Default spread comes from the direction: (0, -300) gives |(0 + -150) / 3| = 50.
            directionVariation = (int)Math.Abs((direction.X + direction.Y / 2) / 3);

            lastEmitPos = pos + new Vector2(pos.X, pos.Y + 3);
        }

        // ----------------------------------------------------------------

        public void Draw(Camera camera)
        {
            float distance;

            foreach (Particle p in particles)
            {
                Vector2 p1 = GetMountPos(pos);

                Vector2.Distance(ref p1, ref p.pos, out distance);
                distance = Math.Abs(distance);

                // The distance is measured from the mount position, which matches where particles
                // are emitted and recycled.
                if (distance < minDrawDistance || distance >= maxMoveLength)
                    continue;

                p.Draw(camera);
            }
        }

        // ----------------------------------------------------------------

        public void Update(GameTime gameTime)
        {
            // Count must be below maxParticles, so lowering the limit later does not remove
            // particles that already exist.
            if (particles.Count < maxParticles && !dontEmitAnymore)
            {
                float partsToEmit = particleEmittionFreq * gameTime.ElapsedGameTime.Milliseconds / 1000.0f;
                int intPartsToEmit = (int)partsToEmit;
                particlesToEmitRemainder += partsToEmit - intPartsToEmit;

                // With 1.6 per frame, the first frame emits 1 and keeps 0.6; the next frame
                // reaches 1.2, emits 2 and resets the carry to 0, dropping the extra 0.2.
                if (particlesToEmitRemainder > 1)
                {
                    intPartsToEmit++;
                    particlesToEmitRemainder = 0;
                }
                
                EmitParticles(intPartsToEmit);
            }

            foreach (Particle p in particles)
            {
                p.Update(gameTime);

                float distance;

                Vector2 mountPos = GetMountPos(pos);
                Vector2.Distance(ref mountPos, ref p.pos, out distance);

                float xoffset = Math.Abs((pos.X - p.pos.X));
                if(!endsAsRibbon)
                {
                    xoffset = 0;
                }

                // In ribbon mode the horizontal distance from pos is added, so particles drifting
                // sideways reach the limit sooner.
                if (distance + xoffset > maxMoveLength)
                {
                    if (!removeParticlesOnMaxLength)
                    {
                        // A particle is recorded only once, so it is not sent back again while it
                        // waits in the group.
                        if (!particlesToPosChangeAtMaxLenght.ContainsKey(p))
                        {
                            particlesToPosChangeAtMaxLenght.Add(p, GetMountPos(pos));

                            p.pos = GetMountPos(pos);
                        }
                    }
                    else
                    {
                        // Removal waits until after the loop, because changing particles while the
                        // foreach enumerates it would throw.
                        particlesToRemove.Add(p);
                        dontEmitAnymore = true;
                    }
                }


                // This check runs for every particle. When more recycled particles are waiting
                // than the average emit count, they are stacked downward from their recorded
                // positions. For example, three waiting particles with a step of 2 get y offsets
                // of 0, 2 and 4.
                if (particlesToPosChangeAtMaxLenght.Count > emitAtOnceAverage)
                {
                    int i = 0;

                    foreach (var kv in particlesToPosChangeAtMaxLenght)
                    {
                        Vector2 emitPos = kv.Value + new Vector2(0, i * emitOffsetAverageY);
                        kv.Key.pos = emitPos;
                        i++;
                    }

                    particlesToPosChangeAtMaxLenght.Clear();
                }


                if (fadeout)
                {
                    Vector2.Distance(ref mountPos, ref p.pos, out distance);

                    // Alpha falls linearly with distance: 0 gives 255, and half of maxMoveLength
                    // gives 127 after truncation.
                    byte alpha = (byte)(255 - 255 * distance / maxMoveLength);

                    p.SetAlpha(alpha);
                }
            }

            if (removeParticlesOnMaxLength)
            {
                foreach (var p in particlesToRemove)
                {
                    particles.Remove(p);
                }

                particlesToRemove.Clear();
            }
        }

        private void EmitParticle(Vector2 emitPos)
        {
            Vector2 movDir = new Vector2(moveDirection.X, moveDirection.Y);

            // Random.Next treats its upper bound as exclusive, so the jitter is in [-v, v-1]. A
            // variation of 0 gives 0.
            movDir.X += rand.Next(-directionVariation, directionVariation);
            movDir.Y += rand.Next(-directionVariation, directionVariation);

            int turnRate = rotationSpeed + rand.Next(0, rotationVariation);

            switch (rotationDirection)
            {
                case RotationDirection.CW:
                    break;
                case RotationDirection.CCW:
                    turnRate *= -1;
                    break;
                case RotationDirection.RANDOM:
                    // Odd and even results are equally likely over 0..99, so the direction is
                    // flipped with 50% probability.
                    if (rand.Next(0, 100) % 2 == 0)
                    {
                        turnRate *= -1;
                    }
                    break;
                case RotationDirection.NONE:
                    turnRate = 0;
                    break;
                default:
                    throw new Exception("ROT DIRECTION DEFAULT SWITCH");
            }

            // The particle starts at emitPos plus mountOffset.
            Particle p = new Particle(img, GetMountPos(emitPos), movDir, turnRate);

            // rand.Next(0, 100) gives 0..99, so with 0.3 a roll of 50 gives a scale of 1.15.
            float scale = 1 + scaleVariation * rand.Next(0, 100) / 100;

            p.scale = scale;

            if (movingLikeSinusoid)
                p.SetMovingLikeSinusoid(movingLikeSinusoid, movingSinusoidWidth, movingSinusoidFreq);

            particles.Add(p);

            // This static counter is shared by all emitters and counts every emission; nothing
            // here ever lowers it.
            totalParticlesAmmount++;
        }

        private void EmitParticles(int particlesNumber)
        {
            // An average of exactly 1 is replaced instead of averaged. For example, emitting 3
            // gives 3, and then emitting 5 gives (3 + 5) / 2 = 4 with integer division.
            emitAtOnceAverage = emitAtOnceAverage == 1 ? particlesNumber : (emitAtOnceAverage + particlesNumber) / 2;

            Vector2 emitPos = new Vector2(pos.X, pos.Y);

            // A count of 0 skips the loop, so the division by particlesNumber below never runs
            // with zero.
            for (int i = 0; i < particlesNumber; i++)
            {
                if (particles.Count == maxParticles)
                    break;

                // New particles are stepped downward to fill the gap to the last emit Y. The step
                // is recomputed from the moved emitPos each time. For example, with the last Y at
                // 100, pos.Y at 110 and 2 particles, the steps are 5 and then 7.5, giving Y values
                // of 115 and 122.5.
                float addY = Math.Abs(lastEmitPos.Y - emitPos.Y) / particlesNumber;
                emitPos.Y += addY;

                emitOffsetAverageY = emitOffsetAverageY == 1 ? addY : (emitOffsetAverageY + addY) / 2;

                EmitParticle(emitPos);
            }

            // The last stepped position becomes the reference for the next Update.
            lastEmitPos = new Vector2(emitPos.X, emitPos.Y);
        }

        //-------------------------------------------------

        public void SetParticleEmittionFreq(int value)
        {
            // Zero and negative rates are rejected with an exception.
            if (value < 1)
                throw new Exception("Particle Emittion Freq must be a positiv number. But you wanted to set it on " + value);
            particleEmittionFreq = value;
        }

        public void SetPos(Vector2 value)
        {
            this.pos = value;
        }

        public void SetMoveDirection(Vector2 value)
        {
            this.moveDirection = value;
        }
        public void SetMaxMoveLength(float value)
        {
            this.maxMoveLength = value;
        }

        public void SetMaxParticles(int value)
        {
            this.maxParticles = value;
        }

        public void SetMoveDirectionVariation(int value)
        {
            this.directionVariation = value;
        }

        public void SetScaleVariation(float value)
        {
            this.scaleVariation = value;
        }

        void SetRotationSpeed(int value)
        {
            this.rotationSpeed = value;
        }

        void SetRotationVariation(int value)
        {
            this.rotationVariation = value;
        }

        void SetRotationDirection(RotationDirection value)
        {
            this.rotationDirection = value;
        }

        /// <summary>
        /// This is the public entry point to the three private rotation setters.
        /// </summary>
        public void SetRotation(int rotationSpeed, int rotationVariation, RotationDirection rotationDirection)
        {
            SetRotationSpeed(rotationSpeed);
            SetRotationVariation(rotationVariation);
            SetRotationDirection(rotationDirection);
        }

        public void SetEndingAsRibbon(bool value)
        {
            this.endsAsRibbon = value;
        }

        public void SetRemoveParticlesOnMaxLength(bool value)
        {
            this.removeParticlesOnMaxLength = value;
        }

        public void SetMountOffset(Vector2 value)
        {
            this.mountOffset = value;
        }

        public void SetMountOffset(float x, float y)
        {
            this.mountOffset = new Vector2(x,y);
        }

        public void SetMinDrawDistance(float value)
        {
            this.minDrawDistance = value;
        }

        public void SetMovingLikeSinusoid(bool movingLikeSinusoid, float movingSinusoidWidth, float movingSinusoidFreq)
        {
            this.movingSinusoidFreq = movingSinusoidFreq;
            this.movingSinusoidWidth = movingSinusoidWidth;
            this.movingLikeSinusoid = movingLikeSinusoid;
        }


        void SetFadeout(bool value)
        {
            this.fadeout = value;
        }

        //-------------------------------------------------

        public static uint GetTotalParticles()
        {
            return totalParticlesAmmount;
        }

        public Vector2 GetPos()
        {
            return pos;
        }

        public string GetInfo()
        {
            string info = "";
            info += "Position: " + pos + "\n";
            info += "Particles No: " + particles.Count + "\n"; 
            info += "Freq: " + particleEmittionFreq + "\n";
            info += "Move Direction: " + moveDirection + "\n";
            return info;
        }

        /// <summary>
        /// The mount position is the given position plus mountOffset, so every distance test and
        /// every emit point uses it.
        /// </summary>
        public Vector2 GetMountPos(Vector2 mainPos)
        {
            return mainPos + mountOffset;
        }

        /// <summary>
        /// Only particles that exist now get the offset, and particles emitted later do not.
        /// </summary>
        public void SetDrawOffset(Vector2 offset)
        {
            foreach (Particle p in particles)
            {
                p.drawOffset = offset;
            }
        }
       
    }
}
