/*
 * Maps a value from a source interval to a destination interval by linear interpolation, clamping
 * out-of-range inputs to the source bounds first.
 */
using System;

namespace StarAttack
{
    public class LinearMapper
    {
        private float min_src, max_src;
        private float min_dest, max_dest;
        private float delta_src;
        private float delta_dest;

        public LinearMapper(float min_src, float max_src, float min_dest, float max_dest)
        {
            // Each interval must be given low value first; reversed bounds throw.
            if (min_src > max_src || min_dest > max_dest) throw new ArgumentOutOfRangeException();
            this.min_src = min_src;
            this.max_src = max_src;
            this.min_dest = min_dest;
            this.max_dest = max_dest;
            delta_src = max_src - min_src;
            delta_dest = max_dest - min_dest;
        }

        public float Map(float src)
        {
            src = CheckSrc(src);
            // Example: source 0 to 10 mapped to 100 to 200; an input of 5 gives part 0.5 and
            // returns 150, while 15 is clamped to 10 and returns 200.
            float partSrc = (src - min_src) / delta_src;
            return min_dest + partSrc * delta_dest;
        }

        private float CheckSrc(float src)
        {
            if (src > max_src)
                src = max_src;
            else if (src < min_src)
                src = min_src;
           
            return src;
        }

    }
}
