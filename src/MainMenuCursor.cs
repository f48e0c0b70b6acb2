/*
 * Animates the main-menu selector as a cursor carried on two chains between two turning gears. The
 * target Y is set through GoTo. Update then moves the Range posY toward that target and turns the
 * gears in the direction of travel, until the position is within PRECISION of the target. While a
 * move is under way, active is false and further GoTo calls are ignored. Draw first paints every
 * element as a tinted shadow shifted by shadowOffset, then paints the same elements again at full
 * color.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class MainMenuCursor
    {
        Animation cursor, gear, shadow, chain, gearHull;

        /// <summary>
        /// This target is stored in the same offset coordinates as posY, with offsetY already
        /// added.
        /// </summary>
        float destY;
        /// <summary>
        /// The range runs from the first item to the last, with items 48 units apart. For example,
        /// with no = 4 it spans destY + 10 to destY + 154, moving at speed 47.
        /// </summary>
        Range posY;
        float rotation;

        public bool active = true;

        float offsetY = 10;

        public Color shadowColor = new Color(8, 0, 48, 64);
        public Vector2 shadowScale = new Vector2(1.0f);
        public Vector2 shadowOffset = new Vector2(6, 8);

        Vector2 gearPos = new Vector2(320, 48);
        Vector2 origin = new Vector2(98, 98);

        /// <summary>
        /// A cursor within 4 units of its target counts as arrived. Without this tolerance, a step
        /// could overshoot and never land exactly on the target.
        /// </summary>
        static float PRECISION = 4;
        public static float ROTATION_SPEED = 0.385f;

        public static readonly Vector2 cursorOffset = new Vector2(480 + 10, 10);

        public MainMenuCursor(float destY, int no)
        {
            cursor = new Animation(TextureManager.mainMenuCursorAnim);
            gear = new Animation(TextureManager.mainMenuGearAnim);
            gearHull = new Animation(TextureManager.mainMenuGearHullAnim);
            chain = new Animation(TextureManager.mainMenuChainAnim);
            shadow = new Animation(TextureManager.mainMenuGearShadow);

            // GoTo overwrites this right away with the offset value, because active starts true.
            this.destY = destY;
            posY = new Range(destY + offsetY, (destY + offsetY) + (no - 1) * 48, 47);
            GoTo(destY);
        }

        public void Update(GameTime gameTime)
        {
            // On arrival, active is set back to true, which lets GoTo accept the next target.
            if (Math.Abs(destY - posY) < PRECISION)
            {
                active = true;
                return;
            } 
            posY.Update(gameTime);
            // The gears turn one way while the cursor moves down and the other way while it moves
            // up.
            if (posY.growState == Range.GrowState.GROW_UP)
            {
                rotation += Misc.GetOffsetPro100Ms(gameTime, ROTATION_SPEED);
            }
            else
            {
                rotation -= Misc.GetOffsetPro100Ms(gameTime, ROTATION_SPEED);
            }
        }

        public void Draw(Camera camera)
        {
            camera.GetSpriteBatch().Draw(gear.Image, shadowOffset + gearPos + origin, null, shadowColor, rotation, origin, 1, SpriteEffects.None, 1);
            camera.GetSpriteBatch().Draw(gear.Image, shadowOffset + gearPos + origin + new Vector2(0, 450), null, shadowColor, rotation, origin, 1, SpriteEffects.None, 1);

            // Chain tiles are drawn from -20 to 39 tile heights so that posY never scrolls the
            // visible band bare. Chain a at x 500 moves with posY and chain b at x 320 moves
            // against it. Only tiles with Y between 88 and 606 are drawn, which keeps them inside
            // the gear housings.
            for (int i = -20; i < 40; i++)
            {
                Vector2 a = new Vector2(500, i * chain.Image.Height + posY + 12);
                Vector2 b = new Vector2(320, i * chain.Image.Height - posY + 12);
                if (a.Y > 88 && a.Y < 606)
                    camera.GetSpriteBatch().Draw(chain.Image, shadowOffset + a, null, shadowColor, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);
                if (b.Y > 88 && b.Y < 606)
                    camera.GetSpriteBatch().Draw(chain.Image, shadowOffset + b, null, shadowColor, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 1);
            }

            camera.DrawDirect(cursor.Image, shadowOffset + cursorOffset + new Vector2(0, posY), shadowColor);

            camera.GetSpriteBatch().Draw(gearHull.Image, shadowOffset + gearPos + origin + new Vector2(-22, -54), null, shadowColor, 0, origin, 1, SpriteEffects.None, 1);
            // The lower hull is the upper one flipped vertically, placed 542 units further down.
            camera.GetSpriteBatch().Draw(gearHull.Image, shadowOffset + gearPos + origin + new Vector2(-22) + new Vector2(0, 542), null, shadowColor, 0, origin, 1, SpriteEffects.FlipVertically, 1);

            camera.GetSpriteBatch().Draw(gear.Image, gearPos + origin, null, Color.White, rotation, origin, 1, SpriteEffects.None, 1);
            camera.GetSpriteBatch().Draw(gear.Image, gearPos + origin + new Vector2(0, 450), null, Color.White, rotation, origin, 1, SpriteEffects.None, 1);

            for (int i = -20; i < 40; i++)
            {
                Vector2 a = new Vector2(500, i * chain.Image.Height + posY + 12);
                Vector2 b = new Vector2(320, i * chain.Image.Height - posY + 12);
                if (a.Y > 88 && a.Y < 606)
                    camera.GetSpriteBatch().Draw(chain.Image, a, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1);
                if (b.Y > 88 && b.Y < 606)
                    camera.GetSpriteBatch().Draw(chain.Image, b, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 1);
            }

            camera.DrawDirect(cursor.Image, cursorOffset + new Vector2(0, posY), Color.White);

            camera.GetSpriteBatch().Draw(gearHull.Image, gearPos + origin + new Vector2(-22, -54), null, Color.White, 0, origin, 1, SpriteEffects.None, 1);
            camera.GetSpriteBatch().Draw(gearHull.Image, gearPos + origin + new Vector2(-22) + new Vector2(0, 542), null, Color.White, 0, origin, 1, SpriteEffects.FlipVertically, 1);
        }

        /// <summary>
        /// The offsetY is added so the target is in posY's coordinates. The direction is chosen
        /// once here, and Update then runs posY that way until it is within PRECISION of the
        /// target.
        /// </summary>
        public void GoTo(float destY)
        {
            destY += offsetY;

            if (active)
            {
                active = false;
                this.destY = destY;
                if (destY > posY)
                {
                    posY.growState = Range.GrowState.GROW_UP;
                }
                else
                {
                    posY.growState = Range.GrowState.GROW_DOWN;
                }
            }
        }
    }
}
