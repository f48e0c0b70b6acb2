/*
 * Maps a ship's hit points to the portrait animation shown for it; every call goes to the
 * player-one lookup, whatever player mode is passed. The eight fixed portraits are built once in
 * the static constructor and shared, while very large hp values get a freshly built special
 * portrait on each call.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Avatar
    {
        /// <summary>
        /// Shared instances: every caller with the same hp gets the same Animation object, so its
        /// frame state is common to all of them.
        /// </summary>
        public static Animation avatar_p1_hp_7;
        public static Animation avatar_p1_hp_6;
        public static Animation avatar_p1_hp_5;
        public static Animation avatar_p1_hp_4;
        public static Animation avatar_p1_hp_3;
        public static Animation avatar_p1_hp_2;
        public static Animation avatar_p1_hp_1;
        public static Animation avatar_p1_hp_0;

        static Avatar()
        {
            avatar_p1_hp_0 = new Animation(TextureManager.avatar_p1_hp_0);
            avatar_p1_hp_1 = new Animation(TextureManager.avatar_p1_hp_1);
            avatar_p1_hp_2 = new Animation(TextureManager.avatar_p1_hp_2);
            avatar_p1_hp_3 = new Animation(TextureManager.avatar_p1_hp_3);
            avatar_p1_hp_4 = new Animation(TextureManager.avatar_p1_hp_4);
            avatar_p1_hp_5 = new Animation(TextureManager.avatar_p1_hp_5);
            avatar_p1_hp_6 = new Animation(TextureManager.avatar_p1_hp_6);
            avatar_p1_hp_7 = new Animation(TextureManager.avatar_p1_hp_7);
        }

        public static Animation GetAvatar(StarGame.PlayerMode playerMode, int hp)
        {
            return GetAvatarPlayer1(hp);
        }

        private static Animation GetAvatarPlayer1(int hp)
        {
            if (hp < 0)
            {
                hp = 0;
            }

            // Values above half of int.MaxValue take this branch before the switch, so they never
            // reach the exception; each such call allocates a new Animation.
            if (hp > int.MaxValue / 2 )
            {
                return new Animation(TextureManager.avatar_p1_hp_god);
            }

            switch (hp)
            {
                case 0:
                    return avatar_p1_hp_0;
                case 1:
                    return avatar_p1_hp_1;
                case 2:
                    return avatar_p1_hp_2;
                case 3:
                    return avatar_p1_hp_3;
                case 4:
                    return avatar_p1_hp_4;
                case 5:
                    return avatar_p1_hp_5;
                // Both 6 and 7 return the hp_6 portrait. The hp_7 portrait is returned only for
                // exactly 777, and any other value from 8 up to int.MaxValue / 2 throws.
                case 6:
                case 7:
                    return avatar_p1_hp_6;
                case 777:
                    return avatar_p1_hp_7;
                default:
                    throw new ArgumentException(hp + " hp");
            }
        }
    }
}
