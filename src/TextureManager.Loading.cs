/*
 * Loads fonts and textures and keeps a map from each loaded texture to the content path it came
 * from, so repeated loads and later disposals can be matched up. The animation loaders split a
 * ';'-separated list of image names and resolve each name against a directory. Each frame is
 * loaded through LoadTexture, and the frames are wrapped in a shared AnimationFlyweight. The
 * GetAnimation, GetProjectile and GetBonusAnimation lookups return a new Animation around one of
 * those shared flyweights on every call. LoadTexture reads through currentContentManager, so that
 * field has to be set before any animation is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace StarAttack
{
    public partial class TextureManager
    {
        public static AnimationFlyweight explosionAnim
        {
            // Flips a coin on every read: when NextDouble() returns 0.5 or less,
            // explosionSohei2Anim is returned, otherwise the stored explosionAnimReal, so each
            // comes back about half the time. The setter only replaces the stored one.
            get { return !(Misc.rand.NextDouble() > 0.5) ? explosionSohei2Anim : explosionAnimReal; }
            set { explosionAnimReal = value; }
        }
        public static AnimationFlyweight littleExplosionAnim
        {
            // Same coin flip as explosionAnim, choosing between explosionSohei1Anim and the stored
            // littleExplosionAnimReal.
            get { return !(Misc.rand.NextDouble() > 0.5) ? explosionSohei1Anim : littleExplosionAnimReal; }
            set { littleExplosionAnimReal = value; }
        }

        public TextureManager(Game game)
        {
            this.game = game;
            loadedTextures = new Dictionary<Texture2D, string>();
            // Fonts and the console texture come from the game's own content manager, not
            // currentContentManager, so they stay out of the loadedTextures bookkeeping. Spacing
            // adds that many pixels between characters.
            hudFont = game.Content.Load<SpriteFont>(@"Fonts\score");
            hudFont.Spacing = 2;
            hudFontBw = game.Content.Load<SpriteFont>(@"Fonts\score_bw");
            hudFontBw.Spacing = 2;
            scoreFont = game.Content.Load<SpriteFont>(@"Fonts\ScoreFont");
            scoreFont.Spacing = 3;
            scoreFontBig = game.Content.Load<SpriteFont>(@"Fonts\BigScoreFont");
            scoreFontBig.Spacing = 6;
            scoreFont2 = game.Content.Load<SpriteFont>(@"Fonts\ScoreFont");
            scoreFont.Spacing = 3;
            console = game.Content.Load<Texture2D>("console");
        }

        /// <summary>
        /// The ref overloads assign the result straight into the caller's field, so one call both
        /// loads and stores the shared animation.
        /// </summary>
        private void LoadAnimation(ref AnimationFlyweight sharedAnim, String dir, String names, int frameRate, bool looped)
        {
            sharedAnim = LoadAnimation(dir, names, frameRate, looped);
        }

        private void LoadAnimation(ref AnimationFlyweight sharedAnim, String dir, String names, bool looped)
        {
            LoadAnimation(ref sharedAnim, dir, names, DEFAULT_FRAME_RATE, looped);
        }

        /// <summary>
        /// Builds the result from an existing animation and a rectangle instead of loading image
        /// files.
        /// </summary>
        private void LoadAnimation(ref AnimationFlyweight dest, AnimationFlyweight src, Rectangle rect)
        {
            dest = new SpriteDesc(src, rect);
        }

        private void LoadAnimation(ref AnimationFlyweight dest, AnimationFlyweight src, int x, int y)
        {
            // Grid cells are 64 pixels square, so x = 2, y = 1 selects the rectangle (128, 64, 64,
            // 64).
            int dim = 64;
            dest = new SpriteDesc(src, new Rectangle(x * dim, y * dim, dim, dim));
        }

        /** Loads an animation which gets loaded from Content/dir/names.
         * @param names is a list of image names separated by ';'.
         */

        private void LoadAnimation(ref AnimationFlyweight sharedAnim, String dir, String names)
        {
            // Only warns when the target still holds an animation whose first frame is not
            // disposed. The load still goes ahead and overwrites the reference.
            if (sharedAnim != null && !sharedAnim.images[0].IsDisposed)
            {
                Misc.Warn("U a load anim " + dir + " " + names + " in another anim " + sharedAnim.images[0].Name + " (" + sharedAnim.images[0].IsDisposed + ") " + currentContentManager);
            }
            LoadAnimation(ref sharedAnim, dir, names, true);
        }

        private AnimationFlyweight LoadAnimation(String dir, String names)
        {
            return LoadAnimation(dir, names, DEFAULT_FRAME_RATE, true);
        }

        private AnimationFlyweight LoadAnimation(String dir, String names, bool looped)
        {
            return LoadAnimation(dir, names, DEFAULT_FRAME_RATE, looped);
        }

        private AnimationFlyweight LoadAnimation(string dir, string names, int speed)
        {
            return LoadAnimation(dir, names, speed, true);
        }

        private Texture2D LoadTexture(String name)
        {
            Texture2D texture = null;

            // loadedTextures is keyed by texture, so looking up a path means scanning the values.
            if (loadedTextures.ContainsValue(name))
            {
                // Paths containing "deltah" return the texture that is already tracked, with no
                // warning and no reload.
                if (name.Contains("deltah"))
                {
                    foreach (KeyValuePair<Texture2D, String> pair in loadedTextures)
                    {
                        if (pair.Value.Equals(name))
                            return pair.Key;
                    }
                }

                // For other paths, the matching entry is removed before loading again. A
                // ContentManager that still caches the asset returns the same instance, and
                // Dictionary.Add would throw on that duplicate key.
                Misc.Warn("Reload " + name);

                foreach (KeyValuePair<Texture2D, String> pair in loadedTextures)
                {
                    if (pair.Value.Equals(name))
                        texture = pair.Key;
                }

                loadedTextures.Remove(texture);
            }

            texture = currentContentManager.Load<Texture2D>(name);
            loadedTextures.Add(texture, name);

            // A texture that was disposed while its content manager still caches it can come back
            // disposed. This only logs an error and still returns the texture.
            if (texture.IsDisposed)
            {
                Misc.Error("Texture " + name + " is already disposed and can not be drawn.");
            }
            return texture;
        }

        /// <summary>
        /// Disposes at most once and drops the texture from loadedTextures. Either step is skipped
        /// with only a log line when it does not apply.
        /// </summary>
        private void UnloadTexture(Texture2D texture)
        {
            if (texture.IsDisposed)
            {
                Misc.WriteLine("U trying to dispose a texture twice. Texture: " + texture);
            } 
            else
            {
                texture.Dispose();
            }

            if (loadedTextures.ContainsKey(texture))
            {
                Misc.WriteLine("Dispose " + loadedTextures[texture]);
                loadedTextures.Remove(texture);
            }
            else
            {
                Misc.WriteLine("U disposing a texture, that is not under managers control. Texture: " + texture);
            }
        }

        /// <summary>
        /// Every name-based overload ends here; the shorter ones supply DEFAULT_FRAME_RATE and
        /// looped = true.
        /// </summary>
        private AnimationFlyweight LoadAnimation(string dir, string names, int speed, bool looped)
        {
            List<Texture2D> images = new List<Texture2D>();

            // With dir "ship" and names "a;b", this loads "ship/a" and then "ship/b", and that
            // becomes the frame order. A null or empty dir uses each name as the full path. An
            // empty entry, for example from a trailing ';', becomes the path "ship/".
            foreach (String i in names.Split(';'))
            {
                String path = dir + "/" + i;
                if (dir == null || "".Equals(dir))
                    path = i;

                Texture2D texture = LoadTexture(path);
                images.Add(texture);
            }

            return new AnimationFlyweight(images.ToArray(), speed, looped);
        }

        private void UnloadAnimation(AnimationFlyweight anim)
        {
            foreach (Texture2D i in anim.images)
            {
            }
        }

        /// <summary>
        /// The sputnik argument is not read; it only selects this overload. Moving and aiming
        /// states reuse the base frames, and any state not listed throws.
        /// </summary>
        public Animation GetAnimation(Sputnik sputnik, Enemy.State state)
        {
            switch (state)
            {
                case Enemy.State.BASE: return new Animation(sputnikBaseAnim);
                case Enemy.State.GO_LEFT: return new Animation(sputnikBaseAnim);
                case Enemy.State.GO_RIGHT: return new Animation(sputnikBaseAnim);
                case Enemy.State.DEAD: return new Animation(sputnikDeathAnim);
                case Enemy.State.AIM: return new Animation(sputnikBaseAnim);
            }

            throw new Exception("Default in switch getAnim(Sputnik, state). State " + state);
        }

        /// <summary>
        /// Each of the nine ship states has its own flyweight. Every call wraps it in a new
        /// Animation, so callers never share an Animation instance.
        /// </summary>
        public Animation GetAnimation(Ship ship, Ship.State state)
        {
            switch (state)
            {
                case Ship.State.STAY: return new Animation(shipStayAnim);
                case Ship.State.FLY_NORTH: return new Animation(shipFlyNorthAnim);
                case Ship.State.FLY_NORTH_OST: return new Animation(shipFlyNorthOstAnim);
                case Ship.State.FLY_OST: return new Animation(shipFlyOstAnim);
                case Ship.State.FLY_SOUTH_OST: return new Animation(shipFlySouthOstAnim);
                case Ship.State.FLY_SOUTH: return new Animation(shipFlySouthAnim);
                case Ship.State.FLY_SOUTH_WEST: return new Animation(shipFlySouthWestAnim);
                case Ship.State.FLY_WEST: return new Animation(shipFlyWestAnim);
                case Ship.State.FLY_NORTH_WEST: return new Animation(shipFlyNorthWestAnim);
            }

            throw new Exception("Default in switch getAnim(Ship, state). State " + state);
        }


        /// <summary>
        /// The type tests run in order, so the first check that matches decides. Snowraider gets a
        /// green bullet from bullet_circle_12 through MakeAnim. All other enemies, including types
        /// not tested here, get ktulhuProj.
        /// </summary>
        public Animation GetProjectile(Enemy enemy)
        {
            if (enemy is WallCannon)
                return new Animation(wallCannonProjectileAnim);

            if (enemy is Sputnik)
                return new Animation(ktulhuProj);

            if (enemy is Snowraider)
                return bullet_circle_12[BULLET_GREEN].MakeAnim();

            if (enemy is BigDelta)
                return new Animation(ktulhuProj);

            if (enemy is Helli)
                return new Animation(ktulhuProj);

            if (enemy is Zeppelin)
                return new Animation(ktulhuProj);

            return new Animation(ktulhuProj);
        }

        /// <summary>
        /// OPTION reuses the shipOption animation, and a type without a case throws.
        /// </summary>
        public Animation GetBonusAnimation(Bonus.BonusType type)
        {
            switch (type)
            {
                case Bonus.BonusType.MISSLE: return new Animation(missleBoniAnim);
                case Bonus.BonusType.HP: return new Animation(hpBoniAnim);
                case Bonus.BonusType.LIFE: return new Animation(lifeBoniAnim);
                case Bonus.BonusType.SCORE: return new Animation(scoreBoniAnim);
                case Bonus.BonusType.OPTION: return new Animation(shipOption);
                case Bonus.BonusType.POWER: return new Animation(powerBoniAnim);
                case Bonus.BonusType.LITTLE_POWER: return new Animation(littlePowerBoniAnim);
            }

            throw new Exception("Ther is no anim for boni of type: " + type);
        }
    }
}
