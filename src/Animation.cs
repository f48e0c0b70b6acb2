/*
 * Plays a frame sequence from a shared AnimationFlyweight in one of two modes. In array mode it
 * steps through the flyweight's textures. When the first texture's width differs from the
 * flyweight's Size, it steps a frame index across a grid in one sheet texture. Update advances one
 * step once more than speed milliseconds have passed, then wraps or clamps at the end depending on
 * looped. Callers then read Image and GetSourceRectangle to draw. The flyweight is shared and
 * compared by reference, while frame position and timing belong to each instance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{

    public class Animation
    {
        public AnimationFlyweight sharedAnim;
        /// <summary>
        /// Index into images in array mode; Image, GetCurrentFrame and the onEnded check read it.
        /// </summary>
        private int currentTextureInArray;
        /// <summary>
        /// Zero means the timer has not started; Update seeds it with the current game time, and
        /// Reset returns it to zero.
        /// </summary>
        private int lastUpdateTime;
        private bool ended;


        /// <summary>
        /// While true, Update returns at once, so this instance never advances itself.
        /// </summary>
        public bool kostylSharedSynchron;
        public bool spriteSheetMode = false;
        /// <summary>
        /// Row-major frame index in sheet mode, bounded by the flyweight's Max.
        /// </summary>
        private int frameInSpriteSheet;
        /// <summary>
        /// When set, GetSourceRectangle returns it unchanged instead of computing a frame.
        /// </summary>
        public Rectangle? srcRect = null;
        public Action onEnded;
        /// <summary>
        /// Previous array index, kept so onEnded fires once on arriving at the last frame, not on
        /// every update spent there.
        /// </summary>
        private int lastCurrentTextureInArray;
        public Rectangle? kostylAvatarSrcRect = null;

        /// <summary>
        /// Throws on a null flyweight. Example: Size 64 with a first texture 256 wide selects sheet
        /// mode. An empty images array keeps array mode.
        /// </summary>
        public Animation(AnimationFlyweight sharedAnim)
        {
            if (sharedAnim == null) throw new Exception("U are trying create animation from empty Anim Flyweight. Its probably not loaded.");
            this.sharedAnim = sharedAnim;
            currentTextureInArray = 0;
            lastUpdateTime = 0;
            ended = false;
            if (sharedAnim.images.Length > 0) // no progressbars
                spriteSheetMode = !(sharedAnim.Size == sharedAnim.images[0].Width);
        }

        public Texture2D Image
        {
            // A SpriteDesc always yields the first texture of its sheet, whatever the current
            // frame.
            get
            {
                if (sharedAnim is SpriteDesc) return ((SpriteDesc)sharedAnim).sheet.images[0];
                return sharedAnim.images[currentTextureInArray];
            }
        }

        public void Update(GameTime gameTime)
        {
            // A single texture outside sheet mode has nothing to step through.
            if (sharedAnim.images.Length < 2 && !spriteSheetMode) return;
            if (kostylSharedSynchron) return;
            if (lastUpdateTime == 0)
            {
                lastUpdateTime = (int)gameTime.TotalGameTime.TotalMilliseconds;
            }
            // At most one step per call, and the time then resets to now, so a long frame never
            // skips frames. With speed 100 and a timer seeded at 5000, a call at 5101 steps.
            if (gameTime.TotalGameTime.TotalMilliseconds - lastUpdateTime > sharedAnim.speed)
            {
                if (!spriteSheetMode)
                {
                    currentTextureInArray++;
                }
                else
                {
                    frameInSpriteSheet++; // no speed bias
                }
                lastUpdateTime = (int)gameTime.TotalGameTime.TotalMilliseconds;
            }

            if (!spriteSheetMode)
            {
                // With 4 images, index 4 becomes 0 when looped; otherwise it becomes 3 and ended
                // is set.
                if (currentTextureInArray >= sharedAnim.images.Length)
                {
                    if (sharedAnim.looped)
                    {
                        currentTextureInArray = 0;
                    }
                    else
                    {
                        currentTextureInArray = sharedAnim.images.Length - 1;
                        ended = true;
                    }
                }
            }
            else
            {
                if (frameInSpriteSheet >= sharedAnim.Max)
                {
                    if (sharedAnim.looped)
                    {
                        frameInSpriteSheet = 0;
                    }
                    else
                    {
                        frameInSpriteSheet = sharedAnim.Max - 1;
                        ended = true;
                    }
                }
            }

            // Only the array index is checked; a looped animation fires this on every cycle.
            if (onEnded != null && currentTextureInArray == sharedAnim.images.Length - 1
                && lastCurrentTextureInArray != currentTextureInArray)
                onEnded();

            lastCurrentTextureInArray = currentTextureInArray;
        }


        public void Reset()
        {
            currentTextureInArray = 0;
            lastUpdateTime = 0;
            frameInSpriteSheet = 0;
            // A looped animation never reports ended, so only the non-looped flag needs clearing.
            if (!sharedAnim.looped) ended = false;
        }

        public bool IsEnded()
        {
            if (sharedAnim.looped) return false;
            return ended;
        }

        public bool HasSameSource(Animation anim)
        {
            return sharedAnim == anim.sharedAnim;
        }

        public bool IsLooped()
        {
            return sharedAnim.looped;
        }

        public Rectangle GetSourceRectangle()
        {
            if (srcRect != null)
            {
                return new Rectangle(srcRect.Value.X, srcRect.Value.Y, srcRect.Value.Width, srcRect.Value.Height);
            }

            Rectangle rect = new Rectangle(0, 0, sharedAnim.Width, sharedAnim.Height);

            if (spriteSheetMode)
            {
                // Example: sheet width 256 and Size 64 give 4 columns; frame 5 gives X = 64 and Y
                // = SizeH.
                int cols = sharedAnim.images[0].Width / sharedAnim.Size;
                rect.X = sharedAnim.Size * (frameInSpriteSheet % cols);
                rect.Y = sharedAnim.SizeH * (frameInSpriteSheet / cols);
                rect.Width = sharedAnim.Size;
                rect.Height = sharedAnim.SizeH;
            }

            return rect;
        }

        /// <summary>
        /// Sets only the array index, with no range check; the sheet frame and timer stay as they
        /// are.
        /// </summary>
        public void StartFromFrame(int frameNo)
        {
            currentTextureInArray = frameNo;
        }

        public Vector2 GetCenter()
        {
            // Integer division on the whole first texture, not on a sheet frame: 65x33 gives (32,
            // 16).
            return new Vector2(sharedAnim.images[0].Width / 2, sharedAnim.images[0].Height / 2);
        }

        public int GetCurrentFrame()
        {
            return currentTextureInArray;
        }

    }
}
