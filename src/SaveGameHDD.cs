/*
 * Keeps the player's settings and the highest level unlocked on each difficulty in one shared
 * static instance, prefs. Save fills prefs from the live game settings and hands it to
 * SaveLoadManager, and LoadLvichka replaces prefs with what SaveLoadManager returns. Before
 * saving, MakeLvichka sums ELF hashes of the stored values into lvichka. On load that sum is
 * recomputed, and if it differs, the three unlocked levels fall back to 1 while the other values
 * stay.
 */
using System;
using System.Xml.Serialization;

namespace StarAttack
{
    public class SaveGameHDD
    {
        public static string FILENAME = @"SteamAndMetal\prefs.xml";
        // game values
        public int music = Settings.musicVolume;
        public int sound = Settings.soundVolume;
        public bool vibration = Settings.IsVibration();
        public bool fullscreen = Settings.fullscreen;
        /// <summary>
        /// Stored background mode; GetBgValueForInt maps 1 to MUTED, 2 to DARK and anything else to
        /// NORMAL, so this default means MUTED.
        /// </summary>
        public int bg = 1;

        public int levelOpenedEasy = 1;
        public int levelOpenedNormal = 1;
        public int levelOpenedHard = 1;

        public long lvichka;

        public static SaveGameHDD prefs = new SaveGameHDD();

        public SaveGameHDD() { }

        /// <summary>
        /// Adds up the hashes of seven fields' text; fullscreen is left out, so changing it does
        /// not upset the check. Example: music 12 gives the string "12", which hashes to 834.
        /// </summary>
        public long MakeLvichka()
        {
            long ret = 0;
            ret += ELFHash(music.ToString());
            ret += ELFHash(sound.ToString());
            ret += ELFHash(vibration.ToString());
            ret += ELFHash(bg.ToString());
            ret += ELFHash(levelOpenedEasy.ToString());
            ret += ELFHash(levelOpenedHard.ToString());
            ret += ELFHash(levelOpenedNormal.ToString());
            return ret;
        }

        /// <summary>
        /// Shifts in each character four bits at a time and folds the top four bits of the low 32
        /// back down. For "12": '1' gives 49, then '2' gives 49*16+50 = 834, with no bits to fold.
        /// </summary>
        public static long ELFHash(String str)
        {
            long hash = 0, x = 0;
            for (int i = 0; i < str.Length; i++)
            {
                hash = (hash << 4) + (int)str[i];
                if ((x = hash & 0xF0000000L) != 0)
                {
                    hash ^= (x >> 24);
                }
                hash &= ~x;
            }
            return hash;
        }

        // ------------------ BG ------------------
        public static int GetIntValueForBg()
        {
            if (Background.GetBgColorMode() == Background.BgColorMode.MUTED) return 1;
            else if (Background.GetBgColorMode() == Background.BgColorMode.DARK) return 2;
            else return 0;
        }

        public void SetAccessForCurrentDifficulty(int a)
        {
            // Negative values are ignored, and so is any difficulty string other than EASY, NORMAL
            // or HARD; the write goes to the shared prefs, not to this instance.
            if (a < 0) return;

            if (Balance.DIFF_STRING.Equals("EASY"))
            {
                prefs.levelOpenedEasy = a;
                return;
            }
            if (Balance.DIFF_STRING.Equals("NORMAL"))
            {
                prefs.levelOpenedNormal = a;
                return;
            }
            if (Balance.DIFF_STRING.Equals("HARD"))
            {
                prefs.levelOpenedHard = a;
                return;
            }
        }

        public static Background.BgColorMode GetBgValueForInt(int i)
        {
            if (i == 1) return Background.BgColorMode.MUTED;
            else if (i == 2) return Background.BgColorMode.DARK;
            else return Background.BgColorMode.NORMAL;
        }
        
        // ---------------- SAVE LOAD -----------------
        public static void Save()
        {
            try
            {
                // game values
                prefs.music = StarGame.musicVolume;
                prefs.sound = AudioManager.soundLevel;
                prefs.vibration = Settings.IsVibration();
                prefs.fullscreen = StarGame.graphics.IsFullScreen;
                prefs.bg = GetIntValueForBg();

                // The checksum is taken after the fields above are refreshed, so it matches what
                // is written and the next LoadLvichka keeps the progress.
                prefs.lvichka = prefs.MakeLvichka();

                SaveLoadManager.Save(prefs);
            }
            catch (Exception e)
            {
                Misc.Log(e);
            }
        }

        public static void LoadLvichka()
        {
            try
            {
                prefs = SaveLoadManager.Load();
                // When the loaded values no longer agree with their checksum, only the unlocked
                // levels are reset.
                if (prefs.lvichka != prefs.MakeLvichka())
                {
                    prefs.levelOpenedEasy = 1;
                    prefs.levelOpenedNormal = 1;
                    prefs.levelOpenedHard = 1;
                }
            }
            catch (Exception e)
            {
                Misc.Log(e);
            }
        }
    }
}
