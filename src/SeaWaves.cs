/*
 * Keeps one shared set of animated sea waves that drift down the screen and respawn elsewhere when
 * their animation ends. Update advances animations and positions each frame, and Draw renders each
 * wave through the camera with the background gray tint.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class SeaWaves
    {
        public static int WAVES_NO = 30;
        /// <summary>
        /// Built on first access, and its constructor reads the current level's scroll speed, so a
        /// level must exist by then.
        /// </summary>
        private static SeaWaves INSTANCE = new SeaWaves();

        public static SeaWaves GetInstance()
        {
            return INSTANCE;
        }

        List<SeaWave> waves = new List<SeaWave>();

        class SeaWave
        {
            public Vector2 pos;
            public Animation anim;
            public float speed;

            public SeaWave(Vector2 pos, Animation anim, float speed)
            {
                this.pos = pos;
                this.anim = anim;
                this.speed = speed;
            }
        }

        private SeaWaves() {
            for (int i = 0; i < WAVES_NO; i++)
            {
                waves.Add(MakeWave());
            }
        }

        public void Draw(Camera camera)
        {
            foreach (SeaWave wave in waves)
            {
                camera.Draw(wave.anim, wave.pos, Background.bgGrayColor);
            }
        }

        public void Update(GameTime gameTime)
        {
            foreach (SeaWave wave in waves)
            {
                wave.anim.Update(gameTime);
                wave.pos.Y += Misc.GetOffsetPro100Ms(gameTime, wave.speed);
                if (wave.anim.IsEnded())
                {
                    // Respawn at x 0..1279 and y -160..539; the speed is the level scroll speed
                    // minus 5 to plus 4, so a speed of 20 gives 15..24.
                    wave.pos = new Vector2(Misc.rand.Next(1280), Misc.rand.Next(700) - 160);
                    wave.speed = StarGame.GetLevel().bgScrollSpeed - 5 + Misc.rand.Next(10);
                    wave.anim.Reset();
                }
            }
        }

        private SeaWave MakeWave()
        {
            Animation anim;
            // Each check is a separate 34% chance, which gives the three wave textures about 34%,
            // 22% and 44%.
            if (Misc.rand.NextDouble() > 0.66) anim = TextureManager.lvl4_bg_wave.MakeAnim();
            else if (Misc.rand.NextDouble() > 0.66) anim = TextureManager.lvl4_bg_wave2.MakeAnim();
            else anim = TextureManager.lvl4_bg_wave3.MakeAnim();

            return new SeaWave(new Vector2(Misc.rand.Next(1280), Misc.rand.Next(700) - 160), anim,
                StarGame.GetLevel().bgScrollSpeed - 5 + Misc.rand.Next(10));
        }
    }
}
