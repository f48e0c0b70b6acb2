/*
 * Cuts one avatar sheet into twenty named 96×96 portraits in the static constructor, which runs on
 * first use of the class, and returns them by name through GetAnim. TextureManager.avatarSheet
 * must already be loaded by then.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace StarAttack
{
    /// <summary>
    /// Holds access to avatars
    /// </summary>
    public class AvatarAnims
    {
        static Dictionary<string, Animation> dic;

        static AvatarAnims()
        {
            dic = new Dictionary<string, Animation>();
            List<string> names = new List<string>();
            names.Add("av_gen");
            names.Add("av_gen_evil");
            names.Add("evilManAngry");
            names.Add("evilManAvatar");
            names.Add("evilManLaugh");
            names.Add("evilManLaugh2");
            names.Add("evilManScared");
            names.Add("evilManSmirk");
            names.Add("judithAngry");
            names.Add("judithDisappointed");
            names.Add("judithHappy2");
            names.Add("judithNeutral");
            names.Add("judithSad");
            names.Add("judithSerious");
            names.Add("judithShocked");
            names.Add("judithSmirk");
            names.Add("judithSurprised");
            names.Add("oldManAvatar");
            names.Add("queenEvilLaugh");
            names.Add("queenSmirk");
            int nameCounter = 0;
            for (int i = 0; i < 4; ++i)
            {
                for (int j = 0; j < 5; ++j)
                {
                    Animation anim = TextureManager.avatarSheet.MakeAnim();
                    // Names go to cells in row-major order, five per row, so the list must hold
                    // exactly 4×5 names. For example, index 7, evilManSmirk, is i=1, j=2, which
                    // gives the rect (192, 96, 96, 96).
                    anim.kostylAvatarSrcRect = new Rectangle(j * 96, i * 96, 96, 96);
                    dic.Add(names[nameCounter++], anim);
                }
            }
        }

        public static Animation GetAnim(String name)
        {
            // An unknown name throws KeyNotFoundException, and every caller gets the same shared
            // Animation object for a name.
            return dic[name];
        }
    }
}
