/*
 * Places no copies of randomly picked animations at random positions and angles inside a w by h
 * block of 64-unit tiles, and draws them in background gray. It scrolls and expires like any
 * tower, but its own Draw replaces the tower drawing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Stamper : EarthTower
    {
        List<Animation> anims = new List<Animation>();
        List<Vector2> offsets = new List<Vector2>();
        List<float> rotations = new List<float>();

        public Stamper(Vector2 pos, List<AnimationFlyweight> anims, int w, int h, int no)
            : base(pos, TextureManager.noBg, 0)
        {
            // Each dimension above 1 loses one tile, so for w = 3 the offsets fall in 0 to 127. A
            // size of 1 is kept, which gives a 0 to 63 range.
            if (w > 1) w--;
            if (h > 1) h--;
            for (int i = 0; i < no; i++)
            {
                this.anims.Add(anims[Misc.rand.Next(anims.Count)].MakeAnim());
                offsets.Add(new Vector2(Misc.rand.Next(w * 64), Misc.rand.Next(h * 64)));
                // The angle lies between 0 and 2π radians.
                rotations.Add((float)Misc.rand.NextDouble() * 2 * (float)System.Math.PI);
            }
        }

        public override void Draw(Camera camera)
        {
            for (int i = 0; i < anims.Count; i++)
            {
                camera.Draw(anims[i], pos + offsets[i] + Misc.v32, Background.bgGrayColor, rotations[i]);
            }
        }
    }
}
