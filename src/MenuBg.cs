/*
 * Animated menu backdrop of stars that fly outward from a fixed point, speeding up, spinning and
 * growing as they go. Stars are dropped once they are more than 1000 away from that point. Every
 * 640 ms a random batch of 0 to 131 new stars is added.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class MenuBg
    {
        private class MenuBgStar
        {
            public Vector2 pos;
            public Vector2 speed;

            public float rotation = 0;
            public float rot_sp33d = 0.02f;

            public float scale = 0.1f;

            public void Update(GameTime gameTime)
            {
                // Each step is scaled by elapsed ms / 16, so a 32 ms frame moves the star twice as
                // far, multiplies speed by 1.06 and adds 0.02 to scale.
                pos += speed * (gameTime.ElapsedGameTime.Milliseconds) / 16.0f;
                speed += speed * 0.03f * (gameTime.ElapsedGameTime.Milliseconds) / 16.0f;
                rotation += rot_sp33d * (gameTime.ElapsedGameTime.Milliseconds) / 16.0f;
                scale += 0.01f * (gameTime.ElapsedGameTime.Milliseconds) / 16.0f;
            }
        }

        public static Texture2D texture;

        List<MenuBgStar> stars = new List<MenuBgStar>();
        Vector2 screenCenter;

        int timer;

        public MenuBg()
        {
            screenCenter = new Vector2(400, 300);

            SpawnStar(32);
        }

        public void Update(GameTime gameTime)
        {
            foreach (var s in stars)
                s.Update(gameTime);

            // Far stars are collected first and removed afterwards because a List cannot be
            // modified inside its own foreach.
            var deader = new List<MenuBgStar>();

            foreach (var s in stars)
            {
                if (Vector2.Distance(s.pos, screenCenter) > 1000)
                    deader.Add(s);
            }

            foreach (var d in deader)
            {
                stars.Remove(d);
            }

            timer += gameTime.ElapsedGameTime.Milliseconds;

            // Timer resets to 0 rather than subtracting 640, so any overshoot is dropped.
            if (timer > 640)
            {
                SpawnStar((uint) Misc.rand.Next(132));
                timer = 0;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (var s in stars)
            {
                // The static texture must be assigned before Draw; (4,4) is the rotation and scale
                // pivot.
                spriteBatch.Draw(texture, s.pos, null, Color.White, s.rotation, new Vector2(4f), s.scale, SpriteEffects.None, 1f);
            }
        }

        void SpawnStar()
        {
            // Stars start rad (32 to 95) units from the centre along their own direction; for
            // example, speed (0.5, -0.25) with rad 64 gives (432, 284).
            float rad = 32 + Misc.rand.Next(64);

            Vector2 speed = new Vector2((Misc.rand.Next(256) / 128f) - 1f, (Misc.rand.Next(256) / 128f) - 1f);

            // Components lie in [-1, 0.992] in steps of 1/128. The values 0 and ±1/128 are forced
            // to 0.02, so no component is smaller in magnitude than 0.02.
            if (Math.Abs(speed.X) < 0.02f)
                speed.X = 0.02f;
            if (Math.Abs(speed.Y) < 0.02f)
                speed.Y = 0.02f;

            stars.Add(new MenuBgStar
                          {
                              pos = speed * rad + screenCenter,
                              speed = speed,
                              rot_sp33d = 0.02f
                          });
        }

        void SpawnStar(uint i)
        {
            while (i-- > 0)
                SpawnStar();
        }
    }
}
