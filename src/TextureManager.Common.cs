/*
 * Loads game art into static fields of TextureManager. LoadLoadingScreen loads the world map and
 * two main-menu asterix images. LoadCommon loads the bulk of the HUD, menu, font, bullet, ship,
 * bonus, particle, explosion and level-tile assets. LoadEndComic loads the end comic pages on
 * demand. Each loader points currentContentManager at the game's ContentManager before its
 * LoadAnimation and LoadTexture calls. LoadCommon clears that field when it finishes, while
 * LoadEndComic puts back the previous value. LoadCommon also appends per-section timings to
 * CreditsScreen.credits and finally sets isCommonLoaded and common_textures_no.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury;
using ProjectMercury.Renderers;
using System;

namespace StarAttack
{
    public partial class TextureManager
    {
        /// <summary>
        /// Filled by LoadBg, keyed by a character derived from each tile number (see the key
        /// calculation in LoadBg).
        /// </summary>
        public static Dictionary<char, AnimationFlyweight> backgroundTextures = new Dictionary<char, AnimationFlyweight>();

        private static int DEFAULT_FRAME_RATE = 350;

        public static AnimationFlyweight[] bullet_arrow_12 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_arrow_16 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_arrow_24 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_arrow_32 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_cannon_16 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_cannon_32 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_circle_8 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_circle_12 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_circle_16 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_circle_24 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_circle_32 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_duga_12 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_duga_24 = new AnimationFlyweight[4];
        public static AnimationFlyweight[] bullet_duga_32 = new AnimationFlyweight[4];

        /// <summary>
        /// Slot indices into each four-element bullet_* array; LoadBullets puts the green, orange,
        /// purple and red variants at these positions.
        /// </summary>
        public static int BULLET_GREEN = 0;
        public static int BULLET_ORANGE = 1;
        public static int BULLET_PURPLE = 2;
        public static int BULLET_RED = 3;

        /// <summary>
        /// Only LEVEL_1 is accepted, and it releases nothing. Any other scene ID throws, so callers
        /// must not pass other levels here.
        /// </summary>
        public void UnloadLevel(SceneManager.SceneID id)
        {
            switch (id)
            {
                case SceneManager.SceneID.LEVEL_1:
                    break;
                default:
                    throw new Exception("Default in switch in \"TextureManager.Unload()\". ID = " + id);
            }
        }

        /// <summary>
        /// Loads the named ParticleEffect, loads the effect's own content and initialises it, then
        /// builds a SpriteBatchRenderer for it. The renderer gets StarGame.graphics as its device
        /// service before its LoadContent call, which comes last. Both results are returned through
        /// the out parameters.
        /// </summary>
        private void LoadParticlesEffect(out ParticleEffect e, out Renderer r, string name, ContentManager cm)
        {
            e = cm.Load<ParticleEffect>(name);
            e.LoadContent(cm);
            e.Initialise();
            var r_ = new SpriteBatchRenderer();
            r_.GraphicsDeviceService = StarGame.graphics;
            r = r_;
            r.LoadContent(cm);
        }

        /// <summary>
        /// Turns a one-based tile number into a cell of lvl1_bg_sheet. After the decrement, i % 16
        /// and i / 16 are passed as the position in a grid sixteen cells wide. For example, i = 1
        /// gives (0, 0), i = 16 gives (15, 0) and i = 17 gives (0, 1).
        /// </summary>
        private void LoadLevel1(ref AnimationFlyweight sharedAnim, int i)
        {
            i--;
            LoadAnimation(ref sharedAnim, lvl1_bg_sheet, i % 16, i / 16);
        }

        /// <summary>
        /// Set to true only at the end of LoadCommon, after every common asset has loaded; nothing
        /// here resets it.
        /// </summary>
        public static bool isCommonLoaded = false;

        /// <summary>
        /// Loads tiles numbered 1 to 255 in order and stops at the first ContentLoadException.
        /// Tiles after the first missing number are therefore never tried. Exception types other
        /// than ContentLoadException are not caught and leave the loop.
        /// </summary>
        private void LoadBg(string dir)
        {
            for (int i = 1; i <= 255; i++)
            {
                try
                {
                    AnimationFlyweight sharedAnim = null;
                    LoadLevel1(ref sharedAnim, i);
                    // The decimal digits of i are read as a hexadecimal number. So i = 9 gives key
                    // 9, i = 10 gives key 16 and i = 25 gives key 37; distinct tile numbers still
                    // give distinct keys.
                    char bgChar = (char)(int.Parse(i.ToString(), System.Globalization.NumberStyles.HexNumber));
                    backgroundTextures[bgChar] = sharedAnim;
                }
                catch (ContentLoadException e)
                {
                    e.GetType();
                    break;
                }
            }
        }

        /// <summary>
        /// Builds four asset names by appending "_" and a colour. For example, "arrow_12" becomes
        /// "arrow_12_green" in slot BULLET_GREEN, through to "arrow_12_red" in slot BULLET_RED. The
        /// target array needs at least four slots, and every bullet_* array declared here has
        /// exactly four.
        /// </summary>
        private void LoadBullets(ref AnimationFlyweight[] bullets, string name)
        {
            name += "_";
            string color = "green";
            LoadAnimation(ref bullets[BULLET_GREEN], "", name + color);
            color = "orange";
            LoadAnimation(ref bullets[BULLET_ORANGE], "", name + color);
            color = "purple";
            LoadAnimation(ref bullets[BULLET_PURPLE], "", name + color);
            color = "red";
            LoadAnimation(ref bullets[BULLET_RED], "", name + color);
        }

        public static AnimationFlyweight[] lvl3_bg_elki = new AnimationFlyweight[17];

        public static AnimationFlyweight[] lvl4_bg_earth = new AnimationFlyweight[10];
        public static Animation[] lvl4_bg_earth_anims = new Animation[10];
        public static AnimationFlyweight[] lvl4_bg_water = new AnimationFlyweight[10];
        public static AnimationFlyweight[] lvl5_bg_takir = new AnimationFlyweight[10];

        public static AnimationFlyweight[] lvl6_earth_rocks = new AnimationFlyweight[10];
        public static AnimationFlyweight[] lvl6_rocks_earth = new AnimationFlyweight[100];
        public static AnimationFlyweight[] lvl6_lava_rocks = new AnimationFlyweight[100];
        public static AnimationFlyweight[] lvl6_rocks_lava = new AnimationFlyweight[10];
        public static AnimationFlyweight[] lvl6_bg_pipe = new AnimationFlyweight[17];
        public static AnimationFlyweight[] lvl6_bg_dorogi = new AnimationFlyweight[15];

        /// <summary>
        /// Frame-rate argument shared by the three level-1 water sheets in LoadCommon.
        /// </summary>
        private static int water_speed = 120;

        /// <summary>
        /// Set at the end of LoadCommon to the size of loadedTextures at that moment.
        /// </summary>
        private static int common_textures_no = 0;
        /// <summary>
        /// Points currentContentManager at the game's ContentManager and leaves it set when done,
        /// unlike LoadCommon, which clears it.
        /// </summary>
        public void LoadLoadingScreen()
        {
            currentContentManager = StarGame.GetInstance().Content;

            //WORLD MAP
            LoadAnimation(ref sideDummy, "", "side_dummy");
            LoadAnimation(ref worldMapeBg, "", "world_map_bg");
            LoadAnimation(ref worldMapSky, "", "mg_map_clouds");
            // Frame-rate argument shared by the four animated world map sheets below.
            int FPS_LVL_MAP = 80;
            LoadAnimation(ref worldMapCastle, "", "mg_map_castleanim_sheet", FPS_LVL_MAP, true);
            // SetSpriteSheetMode and SizeH must come after LoadAnimation, which receives the field
            // by ref and so may replace the object they act on.
            worldMapCastle.SetSpriteSheetMode(45, 12);
            // Integer division: 350 / 8 is 43, while the other sheets divide evenly (428 / 4 =
            // 107, 400 / 4 = 100, 432 / 4 = 108).
            worldMapCastle.SizeH = 350 / 8;
            LoadAnimation(ref worldMapFactory, "", "mg_map_factoryanim_sheet", FPS_LVL_MAP, true);
            worldMapFactory.SetSpriteSheetMode(137, 4);
            worldMapFactory.SizeH = 428 / 4;
            LoadAnimation(ref worldMapForest, "", "mg_map_forestanim_sheet", FPS_LVL_MAP, true);
            worldMapForest.SetSpriteSheetMode(57, 4);
            worldMapForest.SizeH = 400 / 4;
            LoadAnimation(ref worldMapVolcan, "", "mg_map_volcananim_sheet", FPS_LVL_MAP, true);
            // 624 / 4 evaluates to 156 before the call.
            worldMapVolcan.SetSpriteSheetMode(624 / 4, 4);
            worldMapVolcan.SizeH = 432 / 4;
            LoadAnimation(ref worldMapePlane, "", "world_map_plane");
            LoadAnimation(ref worldMapeArrow, "", "world_map_arrow");

            //ASTERIX IN MAIN MENU

            LoadAnimation(ref asterix64, "", "asterix_64");
            LoadAnimation(ref asterix192, "", "asterix_192");
        }

        /// <summary>
        /// Loads the shared assets in labelled sections. After each section, the result of
        /// Misc.EndProfiling is appended with a label to CreditsScreen.credits, and the total
        /// elapsed time is appended last. currentContentManager is set at the start and cleared
        /// near the end; after that, isCommonLoaded and common_textures_no are set.
        /// </summary>
        public void LoadCommon()
        {
            currentContentManager = StarGame.GetInstance().Content;

            // Start mark for the whole method; Environment.TickCount counts milliseconds, and the
            // difference is taken on the last line.
            int e = Environment.TickCount;

            Misc.BeginProfiling();
            
            //LEVEL LOADING TEXTURES
            LoadAnimation(ref lifeHudAnim, "", "life");
            LoadAnimation(ref powerLevelHudAnim, "", "powerlevel");
            LoadAnimation(ref misslesHudAnim, "", "rocket");
            LoadAnimation(ref levelProgressBarHudAnim, "", "progressbar");
            LoadAnimation(ref levelProgressStartFlagAnim, "", "start_flag");
            LoadAnimation(ref levelProgressShipAnim, "", "progress_ship");
            CreditsScreen.credits += "LOAD GUI 1: " + Misc.EndProfiling() + "\n";


            //FONTS

            epicFont = game.Content.Load<SpriteFont>("Classic Trash BRK");
            epicFontShaddow = game.Content.Load<SpriteFont>("Classic Trash BRK Shadow");

            epicSnowFont = game.Content.Load<SpriteFont>("icecaps");
            epicSnowFontShaddow = game.Content.Load<SpriteFont>("icecaps_shadow");

            epicFont = game.Content.Load<SpriteFont>("Fonts\\EpicFont");
            epicFontShaddow = game.Content.Load<SpriteFont>("Fonts\\EpicFont");


            CreditsScreen.credits += "FONTS: " + Misc.EndProfiling() + "\n";

            dialogBackground = LoadTexture("dialog_bg");
            avatarBg = LoadTexture("avatar_bg");

            avatarRamka = LoadTexture("raramka");
            avatarRage = LoadTexture("rage");

            LoadAnimation(ref avatarSheet, "", "av_sheet");
            LoadAnimation(ref klava, "", "klava");
            LoadAnimation(ref babina_1, "", "babina1");
            LoadAnimation(ref babina_2, "", "babina2");
            LoadAnimation(ref plenka, "", "plenka");
            LoadAnimation(ref plenka_bg, "", "plenka_bg", 120, true);
            plenka_bg.SetSpriteSheetMode(161, 4);
            plenka_bg.SizeH = 148;
            LoadAnimation(ref plenka_eff, "", "plenka_eff", 80, true);
            plenka_eff.SetSpriteSheetMode(96, 7);
            LoadAnimation(ref mainMenuCursorAnim, "", "main_menu_cursor");
            LoadAnimation(ref mainMenuGearAnim, "", "main_menu_gear");
            LoadAnimation(ref mainMenuGearShadow, "", "main_menu_shadow");
            LoadAnimation(ref mainMenuGearHullAnim, "", "main_menu_gear_hull");
            LoadAnimation(ref mainMenuChainAnim, "", "main_menu_chain");
            LoadAnimation(ref deathGearAnim, "", "death_gear");
            LoadAnimation(ref difficultyEasyAnim, "", "easy");
            LoadAnimation(ref difficultyNormalAnim, "", "normal");
            LoadAnimation(ref difficultyHardAnim, "", "hard");


            LoadAnimation(ref buttonA, "", "button_a");
            LoadAnimation(ref buttonB, "", "button_b");
            LoadAnimation(ref buttonX, "", "button_x");
            LoadAnimation(ref buttonY, "", "button_y");
            LoadAnimation(ref screens_promo, ".", "screens_promo", 2000, true);
            screens_promo.SetSpriteSheetMode(600, 4);
            screens_promo.SizeH = 422;
            LoadAnimation(ref noBg, "", "no_bg");
            LoadAnimation(ref noBgOrange, "", "no_bg_orange");

            CreditsScreen.credits += "LOAD GUI 2: " + Misc.EndProfiling() + "\n";

            LoadAnimation(ref alarm_level_1, "", "alarm_lvl_1");
            LoadAnimation(ref alarm_level_2, "", "alarm_lvl_2");
            LoadAnimation(ref alarm_level_3, "", "alarm_lvl_3");
            LoadAnimation(ref alarm_level_4, "", "alarm_lvl_4");
            LoadAnimation(ref alarm_level_5, "", "alarm_lvl_5");
            LoadAnimation(ref alarm_level_6, "", "alarm_lvl_6");


            CreditsScreen.credits += "ALARM LEVELS:" + Misc.EndProfiling() + "\n";

            LoadAnimation(ref creditsBg, "", "credits");


            LoadAnimation(ref helpBg, "", "help");

            

            LoadAnimation(ref purchaseBg, "", "purchase_screen_bg");

            bloodBarBg = LoadTexture("kolba");
            bloodBarBgFull = LoadTexture("kolba_full");
            bloodBar = LoadTexture("blood");
            pwrBar = LoadTexture("pwr");
            whitePixel = LoadTexture("white_pixel");
            point4px = LoadTexture("point4");
            menuBg = LoadTexture("main_menu_bg");
            menuBgGG = LoadTexture("gg");
            menuBgGG_buy = LoadTexture("gg_buy");
            menuBgGG_shdw = LoadTexture("gg_shdw");
            menuBgGG_buy_shdw = LoadTexture("gg_buy_shdw");
            LoadAnimation(ref hpClockBg, "", "hp_clock");
            LoadAnimation(ref hpClockArr, "", "hp_clock_arr");



            CreditsScreen.credits += "MORE GUI: " + Misc.EndProfiling() + "\n";

            // Fourteen bullet shapes, each loaded in four colours by LoadBullets, giving 56
            // animations.
            LoadBullets(ref bullet_arrow_12, "arrow_12");
            LoadBullets(ref bullet_arrow_16, "arrow_16");
            LoadBullets(ref bullet_arrow_24, "arrow_24");
            LoadBullets(ref bullet_arrow_32, "arrow_32");
            LoadBullets(ref bullet_cannon_16, "cannon_16");
            LoadBullets(ref bullet_cannon_32, "cannon_32");
            LoadBullets(ref bullet_circle_8, "circle_8");
            LoadBullets(ref bullet_circle_12, "circle_12");
            LoadBullets(ref bullet_circle_16, "circle_16");
            LoadBullets(ref bullet_circle_24, "circle_24");
            LoadBullets(ref bullet_circle_32, "circle_32");
            LoadBullets(ref bullet_duga_12, "duga_12");
            LoadBullets(ref bullet_duga_24, "duga_24");
            LoadBullets(ref bullet_duga_32, "duga_32");
            CreditsScreen.credits += "LOAD BULLETS: " + Misc.EndProfiling() + "\n";


            LoadAnimation(ref avatar_p1_hp_0, "", "avatar_p1_hp0");
            LoadAnimation(ref avatar_p1_hp_1, "", "avatar_p1_hp1");
            LoadAnimation(ref avatar_p1_hp_2, "", "avatar_p1_hp2");
            LoadAnimation(ref avatar_p1_hp_3, "", "avatar_p1_hp3");
            LoadAnimation(ref avatar_p1_hp_4, "", "avatar_p1_hp4");
            LoadAnimation(ref avatar_p1_hp_5, "", "avatar_p1_hp5");
            LoadAnimation(ref avatar_p1_hp_6, "", "avatar_p1_hp6");
            LoadAnimation(ref avatar_p1_hp_7, "", "avatar_p1_hp7");
            LoadAnimation(ref avatar_p1_hp_god, "", "avatar_hp_god");
            LoadAnimation(ref avatar_blood_rage, "", "avatar_blood_rage");

            LoadAnimation(ref boss_1_anim, "", "boss_1_avatar");
            LoadAnimation(ref boss_2_anim, "", "boss_2_avatar");
            LoadAnimation(ref boss_3_anim, "", "boss_3_avatar");
            LoadAnimation(ref boss_4_anim, "", "boss_4_avatar");
            LoadAnimation(ref boss_5_anim, "", "boss_5_avatar");
            LoadAnimation(ref boss_6_anim, "", "boss_6_avatar");
            LoadAnimation(ref boss_7_anim, "", "boss_1_avatar");

            CreditsScreen.credits += "LOAD AVATARS: " + Misc.EndProfiling() + "\n";

            // The ship fields reuse three frame sets. The plain deltahopter frames serve
            // shipStayAnim, shipFlyNorthAnim and shipFlySouthAnim. The _R frames serve the three
            // fields whose names contain Ost, and the _L frames serve the three whose names
            // contain West. Each frame list is one string with names separated by semicolons.
            LoadAnimation(ref shipStayAnim, "",
                          "deltahopter_1;"
                        + "deltahopter_2;"
                        + "deltahopter_3;"
                        + "deltahopter_4",
                          40, true);
            LoadAnimation(ref shipVint, "",
            "vint");
            LoadAnimation(ref shipFlyNorthAnim, "",
                          "deltahopter_1;"
                        + "deltahopter_2;"
                        + "deltahopter_3;"
                        + "deltahopter_4",
                          40, true);
            LoadAnimation(ref shipFlyNorthOstAnim, "",
                          "deltahopter_R_1;"
                        + "deltahopter_R_2;"
                        + "deltahopter_R_3;"
                        + "deltahopter_R_4",
                          40, true);
            LoadAnimation(ref shipFlyOstAnim, "",
                          "deltahopter_R_1;"
                        + "deltahopter_R_2;"
                        + "deltahopter_R_3;"
                        + "deltahopter_R_4",
                          40, true);
            LoadAnimation(ref shipFlySouthOstAnim, "",
                          "deltahopter_R_1;"
                        + "deltahopter_R_2;"
                        + "deltahopter_R_3;"
                        + "deltahopter_R_4");
            LoadAnimation(ref shipFlySouthAnim, "",
                          "deltahopter_1;"
                        + "deltahopter_2;"
                        + "deltahopter_3;"
                        + "deltahopter_4",
                          40, true);
            LoadAnimation(ref shipFlySouthWestAnim, "",
                          "deltahopter_L_1;"
                        + "deltahopter_L_2;"
                        + "deltahopter_L_3;"
                        + "deltahopter_L_4",
                          40, true);
            LoadAnimation(ref shipFlyWestAnim, "",
                          "deltahopter_L_1;"
                        + "deltahopter_L_2;"
                        + "deltahopter_L_3;"
                        + "deltahopter_L_4",
                          40, true);
            LoadAnimation(ref shipFlyNorthWestAnim, "",
                          "deltahopter_L_1;"
                        + "deltahopter_L_2;"
                        + "deltahopter_L_3;"
                        + "deltahopter_L_4",
                          40, true);

            CreditsScreen.credits += "SHIP: " + Misc.EndProfiling() + "\n";

            LoadAnimation(ref simpleProjectileAnim, "", "w1p1", false);
            LoadAnimation(ref simpleProjectileDeathAnim, "", "w1p1_death1;"
                                                + "w1p1_death2;"
                                                + "w1p1_death3;"
                                                + "w1p1_death4", 32, false);
            LoadAnimation(ref missleProjectileAnim, "", "missle", false);

            LoadAnimation(ref powerBoniAnim, "", "ammo;"
                                            + "ammo2",
                                              140, false);
            LoadAnimation(ref littlePowerBoniAnim, "", "common_coin", 37, true);
            littlePowerBoniAnim.SetSpriteSheetMode(256 / 8 , 8);
            // Frame-rate argument shared by the three two-frame _g/_y bonus animations.
            int bfps = 200;
            LoadAnimation(ref missleBoniAnim, "", "missle_g;"
                                            + "missle_y"
                                         , bfps, true);
            LoadAnimation(ref lifeBoniAnim, "", "life_g;"
                                            + "life_y"
                                         , bfps, true);
            LoadAnimation(ref hpBoniAnim, "", "med_g;"
                                            + "med_y"
                                         , bfps, true);
            LoadAnimation(ref scoreBoniAnim, "", "score1;"
                                            + "score2"
                                         , 140, true);

            CreditsScreen.credits += "BONUS: " + Misc.EndProfiling() + "\n";

            smokeParticle = LoadTexture("smoke");
            jetSmokeParticle = LoadTexture("jet_smoke");
            // XNA's ContentManager returns its cached instance when the same asset name is loaded
            // again. The three "Particles/CannonSmoke" emitter fields therefore refer to one
            // ParticleEffect, while each gets its own renderer.
            LoadParticlesEffect(out steam_jet_emmiter     , out steam_jet_renderer     , "Particles/CannonSmoke"    , currentContentManager);
            LoadParticlesEffect(out steam_cannon_emmiter  , out steam_cannon_renderer  , "Particles/CannonSmoke"    , currentContentManager);
            LoadParticlesEffect(out steam_engine_emmiter  , out steam_engine_renderer  , "Particles/CannonSmoke"    , currentContentManager);
            LoadParticlesEffect(out zug_steam_emmiter     , out zug_steam_renderer     , "Enemies/Zug/zug_smoke"    , currentContentManager);
            LoadParticlesEffect(out pipe_smoke_n_emmiter  , out pipe_smoke_n_renderer  , "Particles/smoke_pipe_n"   , currentContentManager);
            LoadParticlesEffect(out pipe_smoke_n_little_emmiter  , out pipe_smoke_n_little_renderer  , "Particles/smoke_pipe_n_little"   , currentContentManager);
            LoadParticlesEffect(out pipe_smoke_w_emmiter  , out pipe_smoke_w_renderer  , "Particles/smoke_pipe_w"   , currentContentManager);
            LoadParticlesEffect(out pipe_smoke_e_emmiter  , out pipe_smoke_e_renderer  , "Particles/smoke_pipe_e"   , currentContentManager);
            CreditsScreen.credits += "LOAD PARTCILES: " + Misc.EndProfiling() + "\n";

            LoadAnimation(ref explosionAnimReal, "", "boom_1;"
                                                + "boom_2;"
                                                + "boom_3;"
                                                + "boom_4;"
                                                + "boom_5;"
                                                + "boom_6;"
                                                + "boom_7;"
                                                + "boom_8;"
                                                + "boom_9",
                                                76, false);

            LoadAnimation(ref littleExplosionAnimReal, "", "boom64 (1);"
                                                + "boom64 (2);"
                                                + "boom64 (3);"
                                                + "boom64 (4);"
                                                + "boom64 (5);"
                                                + "boom64 (6);"
                                                + "boom64 (7);"
                                                + "boom64 (8)",
                                                40, false);
            

            LoadAnimation(ref explosionSteamAnim, "", "steam_e (1);"
                                                + "steam_e (2);"
                                                + "steam_e (3);"
                                                + "steam_e (4);"
                                                + "steam_e (5);"
                                                + "steam_e (6)",
                                                76, false);

            LoadAnimation(ref explosionChunkAnim, "", "ExplosionChunk");

            LoadAnimation(ref explosionSohei1Anim, "", "mg_effect_explosion4_01;"
                                                + "mg_effect_explosion4_02;"
                                                + "mg_effect_explosion4_03;"
                                                + "mg_effect_explosion4_04;"
                                                + "mg_effect_explosion4_05;"
                                                + "mg_effect_explosion4_06;"
                                                + "mg_effect_explosion4_07;"
                                                + "mg_effect_explosion4_08;"
                                                + "mg_effect_explosion4_09;"
                                                + "mg_effect_explosion4_10;"
                                                + "mg_effect_explosion4_11",
                                                40, false);


            LoadAnimation(ref explosionSohei2Anim, "", "mg_effect_explosion5_01;"
                                                + "mg_effect_explosion5_02;"
                                                + "mg_effect_explosion5_03;"
                                                + "mg_effect_explosion5_04;"
                                                + "mg_effect_explosion5_05;"
                                                + "mg_effect_explosion5_06;"
                                                + "mg_effect_explosion5_07;"
                                                + "mg_effect_explosion5_08;"
                                                + "mg_effect_explosion5_09",
                                                76, false);

            LoadAnimation(ref floatingPlatform, "", "floating_platform");
            LoadAnimation(ref floatingPlatformBlade, "", "floating_platform_blade");
            LoadAnimation(ref voidAnim, "", "void_anim");
            LoadAnimation(ref voidDeathAnim, "", "void_anim;void_anim", 18, false);
            LoadAnimation(ref ktulhuProj, "", "ktulhuProj");

            LoadAnimation(ref blackBox64x64, "", "black_box");
            LoadAnimation(ref snakeHeadAnim, "Enemies/Centipede", "lvl2_snake_head");
            LoadAnimation(ref snakeLinkAnim, "Enemies/Centipede", "lvl2_snake_base");
            LoadAnimation(ref ambushEnemyAnim, "Enemies/Ambush", "ambush");
            LoadAnimation(ref ambushEnemyDeathAnim, "Enemies/Ambush", "ambush_death_1;ambush_death_2;ambush_death_3", 40, false);
            LoadAnimation(ref ambushEnemyHideAnim, "Enemies/Ambush", "ambush_hide");

            CreditsScreen.credits += "LOAD MORE STUFF: " + Misc.EndProfiling() + "\n";

            intro_comic = LoadTexture("intro_comic");
            intro_comic_ramka = LoadTexture("ramka");
            CreditsScreen.credits += "LOAD INTRO: " + Misc.EndProfiling() + "\n";


            CreditsScreen.credits += "LOAD END COMIC: " + Misc.EndProfiling() + "\n";

            editorCursor = LoadTexture("cursor");

            title_safe_area = LoadTexture("SafeArea720");

            LoadAnimation(ref screen_wipe, "", "screen_wipe");
            LoadAnimation(ref warn_arrow, "", "warn_arrow");
            LoadAnimation(ref warn_skull, "", "warn_skull");
            LoadAnimation(ref warn_gate, "", "warn_gate");
            LoadAnimation(ref warn_narrow, "", "warn_narrow");
            LoadAnimation(ref warn_two_ways, "", "warn_two_ways");
            LoadAnimation(ref button_rt, "", "button_rt");

            
            LoadAnimation(ref asterix256, "", "asterix_256");
            LoadAnimation(ref asterix128, "", "asterix_128");
            LoadAnimation(ref asterix96, "", "asterix_96");
            LoadAnimation(ref asterix48, "", "asterix_48");
            LoadAnimation(ref asterix32, "", "asterix_32");
            LoadAnimation(ref asterix24, "", "asterix_24");
            LoadAnimation(ref asterix16, "", "asterix_16");
            LoadAnimation(ref asterix8, "", "asterix_8");

            LoadAnimation(ref lvl1_bg_water  , "Levels/Level_0a", "ww", water_speed, true);
            // 256 / 4 evaluates to 64; the three water sheets are configured identically.
            lvl1_bg_water.SetSpriteSheetMode(256/4, 6);
            LoadAnimation(ref lvl1_bg_water_s, "Levels/Level_0a", "ss", water_speed, true);
            lvl1_bg_water_s.SetSpriteSheetMode(256/4, 6);
            LoadAnimation(ref lvl1_bg_water_n, "Levels/Level_0a", "nn", water_speed, true);
            lvl1_bg_water_n.SetSpriteSheetMode(256/4, 6);

            // The shared water animations are created only after each flyweight's sheet mode has
            // been set, and each then gets kostylSharedSynchron set.
            shared_water_m_anim = lvl1_bg_water.MakeAnim();
            shared_water_s_anim = lvl1_bg_water_s.MakeAnim();
            shared_water_n_anim = lvl1_bg_water_n.MakeAnim();

            shared_water_m_anim.kostylSharedSynchron = true;
            shared_water_s_anim.kostylSharedSynchron = true;
            shared_water_n_anim.kostylSharedSynchron = true;
            
            LoadAnimation(ref bullet_duga, "", "bullet_duga");
            LoadAnimation(ref bullet_green_16, "", "bullet_green_16");
            LoadAnimation(ref bullet_orange_12, "", "bullet_orange_12");
            LoadAnimation(ref bullet_green_12, "", "bullet_green_12");

            
            LoadAnimation(ref screw64, "Enemies/Helli", "lvl2_helli_screw_top");
            LoadAnimation(ref blueLight, "", "blue_light");

            // The ice water and lava sheets pass 64 (256 / 4) with 8, where the level-1 water
            // passes 6.
            LoadAnimation(ref lvl3_bg_ice_water, "Levels/Level3", "ice_water", 45, true);
            lvl3_bg_ice_water.SetSpriteSheetMode(256 / 4, 8);
            LoadAnimation(ref lvl6_bg_lava, "Levels/Level6", "lvl6_lava", 40, true);
            lvl6_bg_lava.SetSpriteSheetMode(256 / 4, 8);
            LoadAnimation(ref lvl4_bg_water[5], "Levels/Level4", "water_5", false);
            // The three wave animations load the same "wave" asset, with rates 100, 160 and 60 and
            // identical sheet settings.
            LoadAnimation(ref lvl4_bg_wave, "Levels/Level4", "wave", 100, false);
            lvl4_bg_wave.SetSpriteSheetMode(227, 11);
            lvl4_bg_wave.SizeH = 108;
            LoadAnimation(ref lvl4_bg_wave2, "Levels/Level4", "wave", 160, false);
            lvl4_bg_wave2.SetSpriteSheetMode(227, 11);
            lvl4_bg_wave2.SizeH = 108;
            LoadAnimation(ref lvl4_bg_wave3, "Levels/Level4", "wave", 60, false);
            lvl4_bg_wave3.SetSpriteSheetMode(227, 11);
            lvl4_bg_wave3.SizeH = 108;

            // From here on, currentContentManager stays null until another loader sets it;
            // LoadEndComic sets it only for its own loads and then restores this null.
            currentContentManager = null;

            isCommonLoaded = true;

            // Read after the last common load, so it counts whatever loadedTextures holds at this
            // point.
            common_textures_no = loadedTextures.Count;

            CreditsScreen.credits += "LOAD MORE STUFF 2: " + Misc.EndProfiling() + "\n";


            // The TickCount difference covers the whole method, including the time spent appending
            // the earlier timing entries.
            CreditsScreen.credits += "\n\nLOAD COMMON TIME: " + (Environment.TickCount - e) + "\n";
        }

        /// <summary>
        /// Loads the eight end comic pages through the game's ContentManager, then restores the
        /// previous currentContentManager value. That value is null if LoadCommon was the last
        /// loader to run, so the caller's setting is unchanged. isEndComicLoaded is set only after
        /// all eight loads have returned.
        /// </summary>
        public void LoadEndComic()
        {
            ContentManager r = currentContentManager;

            currentContentManager = StarGame.GetInstance().Content;
            end_comic_1 = LoadTexture("end_1");
            end_comic_2 = LoadTexture("end_2");
            end_comic_3 = LoadTexture("end_3");
            end_comic_4 = LoadTexture("end_4");
            end_comic_5 = LoadTexture("end_5");
            end_comic_6 = LoadTexture("end_6");
            end_comic_7 = LoadTexture("end_7");
            end_comic_8 = LoadTexture("end_8");

            currentContentManager = r;

            isEndComicLoaded = true;


        }


        public static bool isEndComicLoaded = false;

        /// <summary>
        /// Each call builds a new Animation from the level's boss flyweight, so every caller gets
        /// its own object. LEVEL_1 through LEVEL_6 are mapped, and any other scene ID throws.
        /// </summary>
        public static Animation GetBossAvatar(SceneManager.SceneID id)
        {
            switch (id)
            {
                case SceneManager.SceneID.LEVEL_1:
                    return new Animation(boss_1_anim);
                case SceneManager.SceneID.LEVEL_2:
                    return new Animation(boss_2_anim );
                case SceneManager.SceneID.LEVEL_3:
                    return new Animation(boss_3_anim );
                case SceneManager.SceneID.LEVEL_4:
                    return new Animation(boss_4_anim  );
                case SceneManager.SceneID.LEVEL_5:
                    return new Animation(boss_5_anim  );
                case SceneManager.SceneID.LEVEL_6:
                    return new Animation(boss_6_anim  );
            }
            throw new Exception("No boss avatar for scene " + id);
        }
    }
}
