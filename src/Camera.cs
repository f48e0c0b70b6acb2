/*
 * Wraps one SpriteBatch so game objects can draw textures, animation frames and text through a
 * single object. Most Draw overloads fill in defaults (white tint, no scale, no effects, the
 * current animation frame) and hand off to the nine-argument Draw, which skips disposed textures
 * and reports them through Misc.Error. Begin must be called before any drawing in a frame and End
 * after it, since every call goes to the same SpriteBatch. DrawString swaps certain font and color
 * pairs for menu colors before drawing.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Camera
    {
        /// <summary>
        /// Created once in the constructor and used for every draw; GetSpriteBatch hands out this
        /// same instance.
        /// </summary>
        SpriteBatch sb;
        public Camera(GraphicsDevice gd)
        {
            this.sb = new SpriteBatch(gd);
        }

        public void Draw(Animation anim, Vector2 position)
        {
            // Draws only the animation's current frame, given by GetSourceRectangle, at layer 0
            // with no rotation.
            Draw(anim.Image, position, anim.GetSourceRectangle(), Color.White);
        }
        public void Draw(Animation anim, Vector2 pos, float rotation)
        {
            // Goes through the texture overload that shifts the position by half the image size,
            // and it draws the whole image rather than the current frame.
            Draw(anim.Image, pos, rotation);
        }
        public void Draw(Animation anim, Vector2 position, Color color)
        {
            Draw(anim.Image, position, anim.GetSourceRectangle(), color);
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            // A source rectangle covering the whole texture, so the result matches passing no
            // source rectangle.
            Draw(texture, position, new Rectangle(0, 0, texture.Width, texture.Height), color);
        }

        public void Draw(Texture2D texture, Rectangle src, Vector2 position)
        {
            Draw(texture, position, src, Color.White);
        }

        public void Draw(Texture2D texture, Vector2 pos, Rectangle src, Color color)
        {
            Draw(texture, pos, src, color, 0, Vector2.Zero, Vector2.One, SpriteEffects.None, 0f);
        }

        public void Draw(Texture2D texture, Vector2 pos, float rotation, Color color)
        {
            // Integer division, so a 33x17 texture gets origin (16, 8); rotation turns around this
            // centre and pos marks where the centre lands.
            Vector2 origin = new Vector2(texture.Width / 2, texture.Height / 2);

            Draw(texture, pos, null, color, rotation, origin, Vector2.One, SpriteEffects.None, 0f);
        }

        public void Draw(Animation anim, Vector2 pos, float rotation, Color color)
        {
            Texture2D texture = anim.Image;
            Vector2 origin = new Vector2(texture.Width / 2, texture.Height / 2);

            // Uses the current frame as the source, but the origin is the centre of the whole
            // image, not of the frame.
            Draw(texture, pos, anim.GetSourceRectangle(), color, rotation, origin, Vector2.One, SpriteEffects.None, 0f);
        }

        public void Draw(Animation anim, Vector2 pos, float rotation, Vector2 origin, Color color)
        {
            // Passing null as the source draws the full image, not the current frame.
            Draw(anim.Image, pos, null, color, rotation, origin, Vector2.One, SpriteEffects.None, 0f);
        }

        public void Draw(Texture2D texture, Vector2 pos, float rotation)
        {
            Vector2 origin = new Vector2(texture.Width / 2, texture.Height / 2);
            // With origin (16, 16) and pos (100, 50), the centre lands at (116, 66), so pos stays
            // the top-left corner of the unrotated image.
            pos += origin; //force position to be in the middle of the item - helps with rotating things
            Draw(texture, pos, null, Color.White, rotation, origin, Vector2.One, SpriteEffects.None, 0f);
        }

        public void Draw(Texture2D texture, Vector2 pos, float rotation, Vector2 origin)
        {
            Draw(texture, pos, null, Color.White, rotation, origin, Vector2.One, SpriteEffects.None, 0f);
        }

        public void Draw(Texture2D texture, Vector2 pos, float rotation, Vector2 origin, Color color)
        {
            Draw(texture, pos, null, color, rotation, origin, Vector2.One, SpriteEffects.None, 0f);
        }

        public void Draw(Texture2D texture, Vector2 pos, Rectangle? src, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects spriteEffects, float layer)
        {
            // Drawing a disposed texture would make SpriteBatch throw; this logs the texture name
            // and skips the draw.
            if (texture.IsDisposed)
            {
                Misc.Error("Trying to draw disposed texture \"" + texture.Name + "\"");
                return;
            }
            sb.Draw(texture, pos, src, color, rotation, origin, scale, spriteEffects, layer);
        }

        public void Draw(Animation anim, Vector2 pos, Color color, float rotation)
        {
            // Rotates around the point the animation reports as its centre.
            Draw(anim, pos, color, rotation, anim.GetCenter());
        }

        public void Draw(Animation anim, Vector2 pos, Color color, float rotation, Vector2 origin)
        {
            if (anim.Image.IsDisposed)
            {
                Misc.Error("Trying to draw disposed texture \"" + anim.Image.Name + "\"");
                return;
            }
            // These Animation overloads draw at layer 0.5 and the others at 0, but under the
            // Deferred sort mode set in Begin, sprites appear in call order and the layer does not
            // change that order.
            sb.Draw(anim.Image, pos, null, color, rotation, origin, Vector2.One, SpriteEffects.None, 0.5f);
        }

        public void Draw(Animation anim, Vector2 pos, Rectangle src, Color color, float rotation, Vector2 origin)
        {
            if (anim.Image.IsDisposed)
            {
                Misc.Error("Trying to draw disposed texture \"" + anim.Image.Name + "\"");
                return;
            }
            sb.Draw(anim.Image, pos, src, color, rotation, origin, Vector2.One, SpriteEffects.None, 0.5f);
        }

        public void Draw(Animation anim, Vector2 pos, Color color, float rotation, Vector2 origin, SpriteEffects e)
        {
            if (anim.Image.IsDisposed)
            {
                Misc.Error("Trying to draw disposed texture \"" + anim.Image.Name + "\"");
                return;
            }
            sb.Draw(anim.Image, pos, null, color, rotation, origin, Vector2.One, e, 0.5f);
        }

        /// <summary>
        /// Shadow tint that DrawString recognises and replaces; it is matched by exact RGBA value.
        /// </summary>
        private static Color muster = new Color(30, 30, 30, 155);

        public void Begin()
        {
            // Deferred keeps the call order and AlphaBlend blends by the alpha channel.
            sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
        }

        public void Draw(Texture2D textute, Rectangle dest, Color color)
        {
            // Stretches the texture over dest; unlike the Draw overloads above, this one does not
            // check for a disposed texture.
            sb.Draw(textute, dest, color);
        }

        public void Draw(Texture2D textute, Rectangle dest, Rectangle? src, Color color)
        {
            sb.Draw(textute, dest, src, color);
        }

        public void End()
        {
            sb.End();
        }

        public void DrawString(SpriteFont spriteFont, String text, Vector2 position, Color color)
        {
            // Plain white text in epicFont becomes the menu highlight color, and the shadow font's
            // two shadow tints both become the menu shadow color, so callers passing these
            // defaults get the menu look.
            if (spriteFont == TextureManager.epicFont && color == Color.White) { color = MainMenu.TEXT_HIGHLIGHT; }
            if (spriteFont == TextureManager.epicFontShaddow)
            {
                if (color == muster || color == Level.shadowColor)
                {
                    color = MainMenu.SHADOW_COLOR;
                }
            }
            sb.DrawString(spriteFont, text, position, color);
        }

        public void DrawStringInCenter(SpriteFont spriteFont, string text, Color color)
        {
            // Centres on the point (640, 360) using sizes measured with epicFont, whatever font is
            // passed in; MeasureString is called twice, once per axis.
            Vector2 pos = new Vector2(640 - TextureManager.epicFont.MeasureString(text).X / 2, 360 - TextureManager.epicFont.MeasureString(text).Y / 2);
            sb.DrawString(spriteFont, text, pos, color);
        }

        /// <summary>
        /// Draws texture into given position.
        /// </summary>
        public void DrawDirect(Texture2D texture, Vector2 position, Color color)
        {
            sb.Draw(texture, position, color);
        }

        public void DrawDirect(Texture2D texture, Vector2 pos, Rectangle? src, Color color)
        {
            sb.Draw(texture, pos, src, color);
        }

        /// <summary>
        /// Gives callers the raw SpriteBatch, which is still bound by the Begin and End calls made
        /// here.
        /// </summary>
        public SpriteBatch GetSpriteBatch()
        {
            return sb;
        }

        public void DrawPoint(Vector2 pos)
        {
            // Draws the point4px texture with its top-left corner at pos, red when no color is
            // given.
            Draw(StarGame.textureManager.point4px, pos, Color.Red);
        }

        public void DrawPoint(Vector2 pos, Color color)
        {
            Draw(StarGame.textureManager.point4px, pos, color);
        }

        public void DrawLine(Vector2 a, Vector2 b)
        {
            PrimitivePainter.DrawLine(this, a, b);
        }
    }
}
