/*
 * Holds public integer constants, each named for its own value, from 4 to 824, for use by other
 * code in the program.
 */
namespace StarAttack
{
    public class Statics
    {
        public const int WIDTH_4 = 4;
        public const int WIDTH_16 = 16;
        public const int WIDTH_20 = 20;
        public const int WIDTH_24 = 24;
        public const int WIDTH_30 = 30;
        public const int WIDTH_36 = 36;
        public const int WIDTH_52 = 52;
        public const int WIDTH_64 = 64;
        public const int WIDTH_200 = 200;
        public const int WIDTH_448 = 448;
        public const int WIDTH_824 = 824;
    }
}
