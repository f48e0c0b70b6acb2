/*
 * Keeps three layers of background stars falling down the screen at speeds 6, 12 and 18, with at
 * most 16, 16 and 32 stars. Each Update adds at most one new star to each layer below its limit,
 * moves every star down, and drops those more than 10 past the screen's bottom edge. The layers
 * therefore fill and refill gradually.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;




namespace StarAttack
{
    public class StarsDynamicBg
    {
        ///// Constants
        int STARS_DEEP_NO = 16;
        int STARS_MIDDLE_NO = 16;
        int STARS_HIGH_NO = 32;
        int BASE_SPEED = 6;

        ///// Stars
        List<StarBg> stars_deep = new List<StarBg>();
        List<StarBg> stars_middle = new List<StarBg>();
        List<StarBg> stars_high = new List<StarBg>();

        ///////// public
        public void Draw(Camera camera)
        {
        }



        public void Update(GameTime gameTime)
        {
            // New stars start at a random Y within one screen height above the top edge, so they
            // scroll into view.
            if (stars_deep.Count < STARS_DEEP_NO)
            {
                StarBg sb = new StarBg();
                sb.pos = new Vector2(Misc.rand.Next(Misc.screenWidth), -Misc.screenHeight + Misc.rand.Next(Misc.screenHeight));
                sb.speed = BASE_SPEED;
                // NextDouble minus 0.5 lies from -0.5 up to 0.5; the clamp below lifts anything
                // under 0.2, so deep stars get scales from 0.2 up to 0.5.
                sb.scale = (float)Misc.rand.NextDouble() - 0.5f;
                if (sb.scale < 0.2f) sb.scale = 0.2f;
                sb.rot = MathHelper.ToRadians(Misc.rand.Next(360));
                stars_deep.Add(sb);
            }
            if (stars_middle.Count < STARS_MIDDLE_NO)
            {
                StarBg sb = new StarBg();
                sb.pos = new Vector2(Misc.rand.Next(Misc.screenWidth), -Misc.screenHeight + Misc.rand.Next(Misc.screenHeight));
                sb.speed = BASE_SPEED * 2;
                // Middle stars get scales from 0.4 to 0.799, and high stars from 0.8 to 1.099.
                sb.scale = Misc.rand.Next(400) / 1000f + 0.4f;
                sb.rot = MathHelper.ToRadians(Misc.rand.Next(360));
                stars_middle.Add(sb);
            }
            if (stars_high.Count < STARS_HIGH_NO)
            {
                StarBg sb = new StarBg();
                // The high layer picks X across the world width instead of the screen width.
                sb.pos = new Vector2(Misc.rand.Next(Misc.worldWidth), -Misc.screenHeight + Misc.rand.Next(Misc.screenHeight));
                sb.speed = BASE_SPEED * 3;
                sb.scale = Misc.rand.Next(300) / 1000f + 0.8f;
                sb.rot = MathHelper.ToRadians(Misc.rand.Next(360));
                stars_high.Add(sb);
            }

            foreach (StarBg sb in stars_deep)
            {
                sb.pos.Y += Misc.GetOffsetPro100Ms(gameTime, sb.speed);                
            }
            foreach (StarBg sb in stars_middle)
            {
                sb.pos.Y += Misc.GetOffsetPro100Ms(gameTime, sb.speed);
            }
            foreach (StarBg sb in stars_high)
            {
                sb.pos.Y += Misc.GetOffsetPro100Ms(gameTime, sb.speed);
            }

            for (int i = 0; i < stars_deep.Count; i++ )
            {
                if (stars_deep[i].pos.Y > Misc.screenHeight + 10)
                {
                    // Decrementing i after RemoveAt re-checks the index that the next star has
                    // shifted into.
                    stars_deep.RemoveAt(i--);
                }
            }

            for (int i = 0; i < stars_middle.Count; i++)
            {
                if (stars_middle[i].pos.Y > Misc.screenHeight + 10)
                {
                    stars_middle.RemoveAt(i--);
                }
            }

            for (int i = 0; i < stars_high.Count; i++)
            {
                if (stars_high[i].pos.Y > Misc.screenHeight + 10)
                {
                    stars_high.RemoveAt(i--);
                }
            }
        }



        /// <summary>
        /// A class rather than a struct, so the foreach loops can change pos through the loop
        /// variable.
        /// </summary>
        private class StarBg
        {
            public Vector2 pos;
            public float speed;
            public float scale;
            public float rot;
        }
    }
}
