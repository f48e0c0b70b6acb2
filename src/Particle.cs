/*
 * Provides two drawable effects. Particle is a single sprite that moves by its velocity scaled to
 * elapsed seconds and turns a fixed number of degrees per update. It can also be bent sideways by
 * a sine of its Y position, and Draw renders it around its texture's middle. MyParticleEffect
 * wraps a ParticleEffect and its Renderer and retriggers the effect on each update. The trigger
 * point is either relative to a given centre or absolute, and an absolute point can scroll with
 * the background.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework.Input;

using ProjectMercury;
using ProjectMercury.Renderers;

namespace StarAttack
{
    public class Particle
    {
        public Texture2D img;
        public Vector2 pos;
        public Vector2 vel;
        public Vector2 drawOffset = Vector2.Zero;

        /// <summary>
        /// In degrees; Update keeps it between 0 and 360, and Draw converts it to radians.
        /// </summary>
        public int rotation;
        public int rotationSpeed;
        public Vector2 origin;
        public float scale = 1.0f;
        bool movingLikeSinusoid = false;
        float movingSinusoidWidth = 0;
        float movingSinusoidFreq = 0;
        Color color;

        public Particle(Texture2D img, Vector2 pos, Vector2 vel, int rotationSpeed)
        {
            this.img = img;
            this.pos = pos;
            this.vel = vel;
            this.rotationSpeed = rotationSpeed;
            // Integer division, so a texture with an odd size has its origin rounded down by half
            // a pixel.
            origin = new Vector2(img.Width / 2, img.Height / 2);

            color = new Color(200, 200, 200, 255);
        }

        public void Draw(Camera camera)
        {
            camera.Draw(img, pos+drawOffset, null, color, MathHelper.ToRadians(rotation),
                origin, new Vector2(scale), SpriteEffects.None, 0.0f);
        }

        public void Update(GameTime gt)
        {
            // vel is in units per second: vel (0, 200) over a 16 ms frame moves 3.2 units.
            pos += vel *
                ( (float)gt.ElapsedGameTime.Milliseconds / 1000f);
           
            // The sine shift is applied after the linear step and is added to X on every update,
            // so the sideways offsets build up instead of replacing each other.
            if (movingLikeSinusoid)
                pos = MoveSin(pos, this.movingSinusoidWidth, this.movingSinusoidFreq);

            rotation += rotationSpeed;
            // Wraps the angle, for example 355 + 10 = 365 becomes 5; exactly 360 is left as it is.
            while (rotation < 0)
                rotation += 360;
            while (rotation > 360)
                rotation -= 360;
        }

        protected Vector2 MoveSin(Vector2 inPos, float maxWidth, float freq)
        {
            Vector2 pos = new Vector2(0, inPos.Y);

            // The width argument scales the angle taken from Y in degrees, and the freq argument
            // scales the shift; for example Y = 90, width 1 and freq 2 give sin(π/2) * 2 = 2 added
            // to X.
            pos.X = inPos.X + (float)Math.Sin( (double)(MathHelper.ToRadians(inPos.Y) * (maxWidth)) )*freq;

            return pos;
        }

        public void SetMovingLikeSinusoid(bool movingLikeSinusoid, float movingSinusoidWidth, float movingSinusoidFreq)
        {
            this.movingLikeSinusoid = movingLikeSinusoid;
            this.movingSinusoidWidth = movingSinusoidWidth;
            this.movingSinusoidFreq = movingSinusoidFreq;
        }


        public void SetAlpha(byte a)
        {
            // Only the alpha changes; the RGB channels stay at the 200 set in the constructor.
            color.A = a;
        }
    }

    public class MyParticleEffect
    {
        public ParticleEffect pe;
        public Renderer r;
        public Vector2 pos = Vector2.Zero;
        public Boolean posRelative = true;
        private Boolean scrollAsBg;

        public Boolean holdMeAmMuzzle;

        public MyParticleEffect(ParticleEffect pe, Renderer r, Vector2 pos, Boolean posRelative, Boolean scrollAsBg)
        {
            this.pe = pe;
            this.r = r;
            this.pos = pos;
            this.posRelative = posRelative;
            this.scrollAsBg = scrollAsBg;
        }


        public void Update(GameTime gameTime, Vector2 center)
        {
            // Re-triggered on every update, at center + pos when posRelative is set, otherwise at
            // pos alone.
            pe.Trigger(posRelative ? center + pos : pos);
            pe.Update((float)gameTime.ElapsedGameTime.TotalSeconds);

            // Only absolute positions scroll, by the offset Misc.GetOffsetPro100Ms returns for the
            // scene's background scroll speed; relative ones already follow center.
            if (scrollAsBg && !posRelative)
                pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed() );
        }

        public void Draw(Camera camera)
        {
            // The camera's drawing is ended around the renderer call and begun again afterwards,
            // so the effect renders between the camera's batches.
            camera.End();
            r.RenderEffect(pe);
            camera.Begin();
        }
    }
}
