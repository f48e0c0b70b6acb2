/*
 * Loads and plays the game's audio through XNA content managers. LoadCommon fills the static
 * sound-effect fields, a few shared songs and the s40 table once. Load then adds one level's
 * background and boss songs from that scene's content manager. Sound effects pass through
 * LoadSoundEffect, which records each asset name in loadedAudios, and PlaySound plays any effect
 * at a volume taken from the static soundLevel. Many fields are static, so enemies reach sounds
 * through the class, as in AudioManager.glass, rather than through an instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using StarAttack;

namespace StarAttack
{
    public class AudioManager
    {
        /// <summary>
        /// Content manager that LoadSong reads from. LoadCommon points it at the game's content and
        /// sets it to null when done, and Load then points it at the scene's, so it is null between
        /// calls.
        /// </summary>
        private static ContentManager currentContentManager;

        /// <summary>
        /// Effect volume in tenths: PlaySound divides it by 10, so a level of 7 plays at 0.7.
        /// </summary>
        public static int soundLevel;

        public SoundEffect w1f, ktulhuDeath, sputnikDeath;
        public static SoundEffect menuMoveSnd, menuSelectSnd;

        public Song bg1, bg2, bg3, bg4, bg5, bg6, menu_music;
        public static Song bossBattle, dialog_evil, dialog;

        public static SoundEffect
            explosion1,
            explosion2,
            explosion3,
            missle,
            killing_spree,
            coin,
            hp,
            opt,
            xpl,
            xpl2,
            dmg,
            ship_dmg,
            shoot,
            shoot_fast,
            press,
            yes,

            loose,
            zug_truba,
            glass,
            cannon_shoot,
            alarm,
            secret,
            death_of_player,
            alarm1, alarm2, alarm3, alarm4,
            speed_up,
            bonus_pickup,
            river,
            cep,
            steam,
            kill_tick,
            kill_done,
            no,
            zug_vorbei;

        public static Song win;


        public static SoundEffect ignore_shoot;
        private Game game;

        private Dictionary<string, Object> loadedAudios;

        public static bool isCommonLoaded;


        //Sound WAV  
        public static Dictionary<string, SoundEffect> s40 = new Dictionary<string, SoundEffect>();

        public AudioManager(Game game)
        {
            this.game = game;
            this.loadedAudios = new Dictionary<string, Object>();
            // Clearing the static flag means the first Load after a new AudioManager reruns
            // LoadCommon. Because s40 is static and keeps its entries, LoadInDict then logs each
            // of its names as loaded twice instead of adding it.
            isCommonLoaded = false;
        }

        /// <summary>
        /// Keys s40 by the full file name but loads the asset without the extension: "steam.wav"
        /// loads asset "steam" and is read back as s40["steam.wav"], as Bomb and Killakopta do. A
        /// key already present is logged and left as it was, not reloaded.
        /// </summary>
        private void LoadInDict(string name)
        {
            var name2 = name;
            if (name2.EndsWith(".wav"))
            {
                name2 = name2.Substring(0, name2.Length - 4);
            }
            if (!s40.ContainsKey(name))
            {
                s40.Add(name, LoadSoundEffect(name2));
            }
            else
            {
                Misc.Log("Loading twice: " + name2);
            }
        }

        /// <summary>
        /// XNA's ContentManager returns its cached object for a name it has already loaded. So
        /// fields filled from the same asset, such as coin and menuSelectSnd from "coin_pickup",
        /// share one SoundEffect, and loadedAudios keeps only the first entry per name.
        /// </summary>
        private SoundEffect LoadSoundEffect(string name)
        {
            var ret = game.Content.Load<SoundEffect>(name);
            if (!loadedAudios.ContainsKey(name))
            {
                loadedAudios.Add(name, ret);
            }
            return ret;
        }

        /// <summary>
        /// Finds the key whose value is this exact instance, removes it, and disposes the effect
        /// even when no key matched. Fields loaded from the same asset share the instance, so all
        /// of them become disposed, and PlaySound then logs them instead of playing.
        /// </summary>
        private void UnloadSoundEffect(SoundEffect sf)
        {
            string key = null;
            foreach (var o in loadedAudios)
            {
                if (o.Value == sf)
                {
                    key = o.Key;
                }
            }
            if (key != null)
            {
                loadedAudios.Remove(key);
                Misc.WriteLine(key + " is unloaded.");
            }
            else
            {
                Misc.WriteLine(sf + " is not under manager control, nut u trying to unload it");
            }
            sf.Dispose();
        }

        /// <summary>
        /// Reads from currentContentManager, so LoadCommon or Load must have set that manager
        /// before this is called.
        /// </summary>
        private Song LoadSong(string name)
        {
            var ret = AudioManager.currentContentManager.Load<Song>(name);
            if (loadedAudios.ContainsKey(name))
            {
                loadedAudios.Add(name, ret);
            }
            return ret;
        }

        /// <summary>
        /// Runs LoadCommon first if the shared set is not loaded yet. sceneContent must be assigned
        /// after that call, because LoadCommon leaves the manager null when it finishes.
        /// </summary>
        public void Load(SceneManager.SceneID id, ContentManager sceneContent)
        {
            if (!isCommonLoaded)
            {
                LoadCommon();
            }
            AudioManager.currentContentManager = sceneContent;

            // Only the six level IDs are handled; any other scene ID reaches the default branch
            // and throws, so Load is for level scenes only.
            switch (id)
            {
                case SceneManager.SceneID.LEVEL_1:
                    bg1 = LoadSong("lvl1");
                    bossBattle = LoadSong("boss");
                    break;

                case SceneManager.SceneID.LEVEL_2:
                    bg2 = LoadSong("castle");
                    bossBattle = LoadSong("Kobold");
                    break;

                case SceneManager.SceneID.LEVEL_3:
                    bg3 = LoadSong("ice level");
                    bossBattle = LoadSong("boss");
                    break;

                case SceneManager.SceneID.LEVEL_4:
                    bg4 = LoadSong("sea");
                    bossBattle = LoadSong("Kobold");
                    break;

                case SceneManager.SceneID.LEVEL_5:
                    bg5 = LoadSong("east level");
                    bossBattle = LoadSong("boss");
                    break;

                case SceneManager.SceneID.LEVEL_6:
                    bg6 = LoadSong("Gnomes");
                    bossBattle = LoadSong("action");
                    break;

                default:
                    throw new Exception("Default in switch in \"TextureManager.Unload()\". ID = " + id);
            }
        }

        /// <summary>
        /// A second call only logs a warning and loads again: ContentManager hands back cached
        /// instances, and LoadInDict skips names already in s40. Songs here come from the game-wide
        /// content manager rather than from a scene's.
        /// </summary>
        public void LoadCommon()
        {
            if (isCommonLoaded)
            {
                Misc.Warn("LOAD COMMON MUSIC TWICE!!!");
            }

            int startTime = System.Environment.TickCount;

            AudioManager.currentContentManager = StarGame.GetInstance().Content;

            w1f = LoadSoundEffect("shoot");
            menu_music = LoadSong("main title");
            dialog = LoadSong("dialog");
            dialog_evil = LoadSong("evil_dialog");
            win = LoadSong("winner");

            menuMoveSnd = LoadSoundEffect("cep 1"); //cep 1
            menuSelectSnd = LoadSoundEffect("coin_pickup");

            explosion1 = LoadSoundEffect("expl1");
            explosion2 = LoadSoundEffect("expl2");
            explosion3 = LoadSoundEffect("expl3");
            missle = LoadSoundEffect("missle_snd");
            coin = LoadSoundEffect("coin_pickup");
            opt = LoadSoundEffect("life_bonus_pickup");
            // opt and hp load the same asset, as do secret and killing_spree and menuMoveSnd and
            // cep, so each pair plays one sound.
            hp = LoadSoundEffect("life_bonus_pickup");
            ignore_shoot = LoadSoundEffect("ignore_shoot");
            xpl = LoadSoundEffect("xpl");
            xpl2 = LoadSoundEffect("xpl2");
            dmg = LoadSoundEffect("dmg");
            ship_dmg = LoadSoundEffect("ship_dmg");
            shoot = LoadSoundEffect("shoot");
            shoot_fast = LoadSoundEffect("shoot_fast");
            press = LoadSoundEffect("press");
            yes = LoadSoundEffect("yes");

            alarm = LoadSoundEffect("alarm");

            alarm1 = LoadSoundEffect("sirena 1");
            alarm2 = LoadSoundEffect("sirena 2");
            alarm3 = LoadSoundEffect("sirena 3");
            alarm4 = LoadSoundEffect("sirena 4");

            loose = LoadSoundEffect("death theme");
            zug_truba = LoadSoundEffect("gudok");
            glass = LoadSoundEffect("glass");
            cannon_shoot = LoadSoundEffect("cannon_shoot");
            zug_vorbei = LoadSoundEffect("poezd_proezhaet");

            secret = LoadSoundEffect("secret");
            killing_spree = LoadSoundEffect("secret");
            death_of_player = LoadSoundEffect("player_death");
            speed_up = LoadSoundEffect("speed_up");
            bonus_pickup = LoadSoundEffect("bonus_pickup");

            river = LoadSoundEffect("river");
            cep = LoadSoundEffect("cep 1");
            steam = LoadSoundEffect("steam");

            kill_tick = LoadSoundEffect("kill_tick");
            kill_done = LoadSoundEffect("kill_done");
            no = LoadSoundEffect("snd_no");

            // These names keep their .wav suffix as s40 keys, so callers must index with the
            // suffix, for example s40["bistrii vistrel.wav"].
            LoadInDict("basovii zvuk vzriva.wav");
            LoadInDict("bistrii vistrel.wav");
            LoadInDict("dvigenie nogek.wav");
            LoadInDict("dvigenie v menu.wav");
            LoadInDict("kill_tick.wav");
            LoadInDict("klazanie 40nozhki.wav");
            LoadInDict("lopasti krutyatsya medlenno.wav");
            LoadInDict("neobichnii vistrel.wav");
            LoadInDict("podshet ubiistv za raz.wav");
            LoadInDict("podvergdenie v menu.wav");
            LoadInDict("popadanie v stanok.wav");
            LoadInDict("pushka iz boinici.wav");
            LoadInDict("pushki poezdov i krabov.wav");
            LoadInDict("raskruchivanie topora.wav");
            LoadInDict("rassekanie vozduha lezviyami.wav");
            LoadInDict("shesterenki.wav");
            LoadInDict("steam.wav");
            LoadInDict("tormogenie.wav");
            LoadInDict("vilet vraga s avianosca.wav");
            LoadInDict("vistrel bolshim yadrom.wav");
            LoadInDict("vistrel energiei neobichnii.wav");
            LoadInDict("vistrel igloi.wav");
            LoadInDict("vistrel lazerom.wav");
            LoadInDict("vistrel mal pushki.wav");
            LoadInDict("vistrel ognemeta.wav");
            LoadInDict("vistrel pilcoi.wav");
            LoadInDict("vistrel steklom.wav");
            LoadInDict("vrashenie disca.wav");
            LoadInDict("vzriv 4egoto bolshogo 1.wav");
            LoadInDict("vzriv 4egoto bolshogo 2.wav");
            LoadInDict("vzriv 4egoto bolshogo 3.wav");
            LoadInDict("vzriv mal snaryada.wav");
            LoadInDict("vzriv snaryada srapneli.wav");

            // Load assigns the scene's manager right after this returns.
            AudioManager.currentContentManager = null;
            isCommonLoaded = true;
        }



        /// <summary>
        /// Plays with no pitch shift and centre pan. A null or disposed effect is logged and
        /// skipped, so a missing sound does not throw here.
        /// </summary>
        public static void PlaySound(SoundEffect s)
        {
            if (s == null)
            {
                Misc.Error("Trying to play NULL");
                return;
            }
            if (!s.IsDisposed)
            {
                s.Play(soundLevel/10f, 0, 0);
            }
            else
            {
                Misc.Error("Trying to play disposed sound \"" + s.Name + "\"");
            }
        }
    }
}
