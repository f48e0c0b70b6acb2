// A small replacement for the ProjectMercury particle library, written from the game's callers.
// Draws every live particle with its emitter's texture through a SpriteBatch of its own.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury.Emitters;

namespace ProjectMercury.Renderers
{
    public class SpriteBatchRenderer : Renderer
    {
        private SpriteBatch spriteBatch;

        public override void LoadContent(ContentManager content)
        {
            spriteBatch = new SpriteBatch(GraphicsDeviceService.GraphicsDevice);
        }

        public override void RenderEffect(ParticleEffect effect)
        {
            foreach (Emitter emitter in effect.Emitters)
            {
                Texture2D texture = emitter.Texture;
                if (texture == null || emitter.Count == 0)
                    continue;

                Vector2 origin = new Vector2(texture.Width / 2f, texture.Height / 2f);
                spriteBatch.Begin(SpriteSortMode.Deferred, emitter.Additive ? BlendState.Additive : BlendState.AlphaBlend);
                for (int i = 0; i < emitter.Count; i++)
                {
                    Particle p = emitter.Particles[i];
                    Color colour = new Color(emitter.ReleaseColour) * MathHelper.Clamp(p.Opacity, 0f, 1f);
                    spriteBatch.Draw(texture, p.Position, null, colour, p.Rotation, origin, p.Scale / texture.Width, SpriteEffects.None, 0f);
                }
                spriteBatch.End();
            }
        }
    }
}
