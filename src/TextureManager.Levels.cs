/*
 * Loads the textures, sprite sheets and particle effects one game level needs, choosing the set by
 * a SceneManager.SceneID. LoadLevel first makes sure the common assets are loaded and records the
 * scene's ContentManager in currentContentManager. It then runs a single switch branch that fills
 * many TextureManager fields through LoadAnimation, LoadLevel1, LoadBg and LoadParticlesEffect. A
 * sheet is loaded into a field first and then passed to the cell-picking LoadAnimation overload,
 * so within a branch each sheet load must come before the cells taken from it. Several fields are
 * shared between levels and are loaded again by the branches that use them, sometimes from a
 * differently named folder, and an unknown id throws instead of logging the final texture count.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using ProjectMercury;
using ProjectMercury.Renderers;
using ProjectMercury.Emitters;

namespace StarAttack
{
	public partial class TextureManager{
        /// <summary>
        /// Fills the level-specific fields for id, using the ContentManager passed in (the
        /// parameter is named sceneManager but its type is ContentManager). Each case is a flat
        /// list of loads and nothing is released here, so a field that the chosen case does not
        /// touch keeps whatever it held before. Callers read the filled fields afterwards; the
        /// method itself returns nothing and ends by logging a texture count.
        /// </summary>
        public void LoadLevel(SceneManager.SceneID id, ContentManager sceneManager)
        {
            // The common set is loaded before any level asset so that the count logged at the end
            // can split the total into common and level parts using common_textures_no. The check
            // skips LoadCommon whenever isCommonLoaded is already true.
            if (!isCommonLoaded) {
                LoadCommon();
            }
            // Assigned before the switch, so any helper that reads currentContentManager while the
            // loads below run sees this scene's manager rather than one from an earlier level.
            currentContentManager = sceneManager;
            // Only the listed LEVEL_1 to LEVEL_6 ids are handled. Any other value reaches the
            // default branch and throws, after LoadCommon and the content-manager assignment above
            // have already run but before the log line at the end.
            switch (id) {

                case SceneManager.SceneID.LEVEL_1: 
                    {
                        // The three-argument LoadAnimation form takes the target field by ref, a
                        // folder under the content root and an asset name. Later calls add an
                        // integer and a flag, and a separate overload takes an already loaded
                        // sheet plus two cell indices instead of a folder and name.
                        LoadAnimation(ref lvl1_bg_sheet, "Levels/Level_0a", "lvl1_bg");
                        // LoadBg takes one combined path rather than a separate folder and asset
                        // name, unlike the LoadAnimation calls around it.
                        LoadBg("Levels/Level_0a/bg");
                        LoadAnimation(ref lvl1_bg_1, "Levels/Level_0a", "bg_lvl1_1");
                        LoadAnimation(ref lvl1_bg_2, "Levels/Level_0a", "bg_lvl1_2");
                        LoadAnimation(ref lvl1_bg_3, "Levels/Level_0a", "bg_lvl1_3");
                        LoadAnimation(ref lvl1_bg_4, "Levels/Level_0a", "bg_lvl1_4");
                        LoadAnimation(ref lvl1_bg_5, "Levels/Level_0a", "bg_lvl1_5");
                        LoadAnimation(ref lvl1_bg_6, "Levels/Level_0a", "bg_lvl1_6");
                        LoadAnimation(ref lvl1_bg_left, "Levels/Level_0a", "bg_lvl1_left");
                        LoadAnimation(ref lvl1_bg_right, "Levels/Level_0a", "bg_lvl1_right");

                        LoadAnimation(ref lvl1_env_house_1, "Levels/Level_0a", "house_1");
                        LoadAnimation(ref lvl1_env_house_2, "Levels/Level_0a", "house_2");
                        LoadAnimation(ref lvl1_env_house_3, "Levels/Level_0a", "house_3");
                        LoadAnimation(ref lvl1_env_house_nya, "Levels/Level_0a", "house_nya");
                        LoadAnimation(ref lvl1_env_house_pa, "Levels/Level_0a", "house_pa");
                        LoadAnimation(ref lvl1_bg_wheat, "Levels/Level_0a", "wheat");
                        LoadAnimation(ref lvl1_bg_scarecrow, "Levels/Level_0a", "scarecrow");
                        // Animated assets that arrive as a single texture are loaded with an
                        // integer and true, then switched to sprite-sheet mode. SetSpriteSheetMode
                        // must follow the load, because it acts on the object that the load has
                        // just placed in the field. Level 5's sand_br at the sand well uses the
                        // same 80, 128 and 6 values.
                        LoadAnimation(ref lvl1_env_brunnen, "Levels/Level_0a", "brunnen", 80, true);
                        lvl1_env_brunnen.SetSpriteSheetMode(128, 6);
                        LoadAnimation(ref lvl1_env_bruecke, "Levels/Level_0a", "most");
                        LoadAnimation(ref lvl1_env_bruecke2, "Levels/Level_0a", "most2");
                        LoadAnimation(ref lvl1_env_vokzal, "Levels/Level_0a", "vokzal");
                        LoadAnimation(ref lvl1_env_peron, "Levels/Level_0a", "peron");
                        LoadAnimation(ref lvl1_env_house_rich, "Levels/Level_0a", "house2-2");
                        LoadAnimation(ref lvl1_env_rails_curve, "Levels/Level_0a", "rails_curve");

                        // All six animal sprites in this group pass 64 as the first
                        // SetSpriteSheetMode argument. Five of them (every one but volk) load with
                        // 120, while volk uses 80. The second argument differs per animal: 4, 6,
                        // 4, 4, 4 and 3 in the order they appear.
                        LoadAnimation(ref lvl1_env_ovca, "Levels/Level_0a", "ovca", 120, true);
                        lvl1_env_ovca.SetSpriteSheetMode(64, 4);
                        LoadAnimation(ref lvl1_env_volk, "Levels/Level_0a", "volk", 80, true);
                        lvl1_env_volk.SetSpriteSheetMode(64, 6);
                        LoadAnimation(ref lvl1_env_lisa, "Levels/Level_0a", "lisa", 120, true);
                        lvl1_env_lisa.SetSpriteSheetMode(64, 4);
                        LoadAnimation(ref lvl1_env_medved, "Levels/Level_0a", "medved", 120, true);
                        lvl1_env_medved.SetSpriteSheetMode(64, 4);
                        LoadAnimation(ref lvl1_env_los, "Levels/Level_0a", "los", 120, true);
                        lvl1_env_los.SetSpriteSheetMode(64, 4);
                        LoadAnimation(ref lvl1_env_svinka, "Levels/Level_0a", "svinka", 120, true);
                        lvl1_env_svinka.SetSpriteSheetMode(64, 3);

                        // sputnik
                        LoadAnimation(ref sputnikBaseAnim, "Enemies/Sputnik", "sputnik");
                        LoadAnimation(ref sputnikScrewAnim, "Enemies/Sputnik", "pro");
                        LoadAnimation(ref sputnikMandibulaAnim, "Enemies/Sputnik", "sputnik_mandibula");
                        // A name containing semicolons lists several textures in order, here three
                        // separate sputnikDeath images. Death sequences such as this one pass
                        // false as the last argument, while continuously moving parts, like the
                        // big delta hull two lines below, pass true.
                        LoadAnimation(ref sputnikDeathAnim, "Enemies/Sputnik", "sputnikDeath_1;sputnikDeath_2;sputnikDeath_3", 40, false);
                        // big delta
                        LoadAnimation(ref lvl1_en_big_d_corpse, "Enemies/BigDelta", "big_d_corpse_1;big_d_corpse_2", 40, true);
                        LoadAnimation(ref lvl1_en_big_d_muzzle, "Enemies/BigDelta", "3.pushka");
                        LoadAnimation(ref lvl1_en_big_d_screw, "Enemies/BigDelta", "3pro");
                        LoadAnimation(ref lvl1_en_big_d_death, "Enemies/BigDelta", "big_d_death;big_d_death_1;big_d_death_2", 40, false);
                        //clock cannon
                        LoadAnimation(ref lvl1_en_clock_cannon_base, "Enemies/ClockCannon", "clock_cannon_base");
                        LoadAnimation(ref lvl1_en_clock_cannon, "Enemies/ClockCannon", "clock_cannon");
                        // The clock cannon death sequence has four frames, one more than most
                        // other death lists here. LEVEL_4 loads this field and the projectile
                        // below again without loading the cannon body itself.
                        LoadAnimation(ref lvl1_en_clock_cannon_death, "Enemies/ClockCannon", "clock_cannon_death_1;clock_cannon_death_2;clock_cannon_death_3;clock_cannon_death_4", 40, false);
                        LoadAnimation(ref lvl1_en_clock_cannon_proj, "Enemies/ClockCannon", "clock_cannon_proj");
                        //little delta
                        LoadAnimation(ref lvl1_en_little_delta, "Enemies/LittleDelta", "little_delta_1;little_delta_2", 60, true);
                        LoadAnimation(ref lvl1_en_little_delta_death, "Enemies/LittleDelta", "little_delta_death_1;little_delta_death_2;little_delta_death_3", 40, false);
                        //zug
                        LoadAnimation(ref lvl1_en_zug_head, "Enemies/Zug", "zug_head");
                        LoadAnimation(ref lvl1_en_zug_wagen, "Enemies/Zug", "zug_wagen");
                        LoadAnimation(ref lvl1_en_zug_cannon, "Enemies/Zug", "zug_cannon");
                        LoadAnimation(ref lvl1_en_zug_cannon_base, "Enemies/Zug", "zug_cannon_base");
                        LoadAnimation(ref lvl1_en_zug_beam, "Enemies/Zug", "zug_beam");
                        //zeppelin
                        LoadAnimation(ref lvl1_en_zep_zeppelin, "Enemies/Zeppelin", "zep_zeppelin");
                        LoadAnimation(ref lvl1_en_zep_base, "Enemies/Zeppelin", "zep_base");
                        LoadAnimation(ref lvl1_en_zep_korma, "Enemies/Zeppelin", "zep_korma");
                        LoadAnimation(ref lvl1_en_zep_cell, "Enemies/Zeppelin", "zep_cell");
                        // The zeppelin axe cycles through four frames with 77, a value no other
                        // asset in this method uses. The core three lines further on cycles three
                        // frames with 32.
                        LoadAnimation(ref lvl1_en_zep_axe, "Enemies/Zeppelin", "zep_axe_1;zep_axe_2;zep_axe_3;zep_axe_4", 77, true);
                        LoadAnimation(ref lvl1_en_zep_cannon, "Enemies/Zeppelin", "zep_cannon");
                        LoadAnimation(ref lvl1_en_zep_sponson_cell, "Enemies/Zeppelin", "zep_spanson_cell");
                        LoadAnimation(ref lvl1_en_zep_shesterenka, "Enemies/Zeppelin", "zep_shesterenka");
                        LoadAnimation(ref lvl1_en_zep_sponson, "Enemies/Zeppelin", "zep_sponson");
                        LoadAnimation(ref lvl1_en_zep_sponson_ruined, "Enemies/Zeppelin", "zep_sponson_ruined");
                        // The morgenstern field is reloaded by LEVEL_6 on its own, without the
                        // cell, mount, death and line parts that accompany it here.
                        LoadAnimation(ref lvl1_en_zep_morgenstern, "Enemies/Zeppelin", "zep_morgenstern");
                        LoadAnimation(ref lvl1_en_zep_morgenstern_cell, "Enemies/Zeppelin", "zep_morgenstern_cell");
                        LoadAnimation(ref lvl1_en_zep_morgenstern_mount, "Enemies/Zeppelin", "zep_morgenstern_mount");
                        LoadAnimation(ref lvl1_en_zep_morgenstern_death, "Enemies/Zeppelin", "zep_morgenstern_death_1;zep_morgenstern_death_2;zep_morgenstern_death_3", 40, false);
                        LoadAnimation(ref lvl1_en_zep_morgenstern_line, "Enemies/Zeppelin", "zep_morgenstern_line");
                        LoadAnimation(ref lvl1_en_zep_core, "Enemies/Zeppelin", "zep_core_1;zep_core_2;zep_core_3", 32, true);
                        LoadAnimation(ref lvl1_en_zep_delta_gate, "Enemies/Zeppelin", "zep_delta_gate");
                        // Six propeller frames are played in the order 1 to 6 at 50 and looping.
                        LoadAnimation(ref lvl1_en_zep_vint, "Enemies/Zeppelin", "zep_vint_1;zep_vint_2;zep_vint_3;zep_vint_4;zep_vint_5;zep_vint_6", 50, true);
                        // The same six frames and the same 50 as the line above, but starting at
                        // frame 5: the order 5, 6, 1, 2, 3, 4 is the same cycle shifted by four
                        // frames. Two propellers drawn together therefore do not show identical
                        // frames at the same moment.
                        LoadAnimation(ref lvl1_en_zep_vint_r, "Enemies/Zeppelin", "zep_vint_5;zep_vint_6;zep_vint_1;zep_vint_2;zep_vint_3;zep_vint_4", 50, true);

                        // The factory lights sheet is loaded with 100 and true, set to
                        // sprite-sheet mode with 512 and 20, and given SizeH 384. LEVEL_6 applies
                        // exactly these three values to its own sputnik_factory asset from the
                        // Level6 folder.
                        LoadAnimation(ref lvl1_bg_sputnik_factory, "Levels/Level_0a", "sputnik_factory_light", 100, true);
                        lvl1_bg_sputnik_factory.SetSpriteSheetMode(512, 20);
                        // SizeH is assigned after SetSpriteSheetMode, so whatever that call does
                        // to the size, the explicit height of 384 is what remains on the object.
                        lvl1_bg_sputnik_factory.SizeH = 384;
                    }
                    break;
                // LEVEL_2 reuses five Level 1 background layers from Levels/Level_0a (1, 2, 3, 4
                // and 6). Layer 5 and the left and right layers are not loaded in this branch.
                case SceneManager.SceneID.LEVEL_2:
                    LoadAnimation(ref lvl1_bg_1, "Levels/Level_0a", "bg_lvl1_1");
                    LoadAnimation(ref lvl1_bg_2, "Levels/Level_0a", "bg_lvl1_2");
                    LoadAnimation(ref lvl1_bg_3, "Levels/Level_0a", "bg_lvl1_3");
                    LoadAnimation(ref lvl1_bg_4, "Levels/Level_0a", "bg_lvl1_4");
                    LoadAnimation(ref lvl1_bg_6, "Levels/Level_0a", "bg_lvl1_6");

                    // LEVEL 2:

                    LoadAnimation(ref lvl2_bg_sheet, "Levels/Level_2", "lvl2_bg");
                    // The two integers pick one cell of lvl2_bg_sheet. lvl2_bg_1 and lvl2_bg_2
                    // pass the same pair, (1, 1).
                    LoadAnimation(ref lvl2_bg_1, lvl2_bg_sheet, 1, 1);
                    LoadAnimation(ref lvl2_bg_kustiki_v_kamne, lvl2_bg_sheet, 7, 1);
                    LoadAnimation(ref lvl2_bg_2, lvl2_bg_sheet, 1, 1);
                    // Stone grass, tree and water well take columns 2 to 5 of row 4, next to pipe
                    // 15 at (1, 4) further down. The LEVEL_3 loop over lvl3_bg_elki shows that the
                    // first index is the one that varies fastest.
                    LoadAnimation(ref lvl2_bg_stone_grass, lvl2_bg_sheet, 2, 4);
                    LoadAnimation(ref lvl2_bg_stone_grass_1, lvl2_bg_sheet, 3, 4);
                    LoadAnimation(ref lvl2_bg_tree, lvl2_bg_sheet, 4, 4);
                    LoadAnimation(ref lvl2_bg_waterwell, lvl2_bg_sheet, 5, 4);
                    // Level 1's sheet is reloaded here, right before the LoadLevel1 calls. It is
                    // the only other sheet loaded in this branch, and LEVEL_6 does the same just
                    // before its own LoadLevel1 calls.
                    LoadAnimation(ref lvl1_bg_sheet, "Levels/Level_0a", "lvl1_bg");
                    // LoadLevel1 takes a target field and a single number instead of a folder and
                    // name. Road and road end use 110 and 113, and the forest pieces use 8, 12, 4,
                    // 17, 21 and 25. LEVEL_6 uses 110 for its road too.
                    LoadLevel1(ref lvl2_bg_road_vertical, 110);// Road
                    LoadLevel1(ref lvl2_bg_forest_8, 8); //forest
                    LoadLevel1(ref lvl2_bg_forest_12, 12);
                    LoadLevel1(ref lvl2_bg_forest_4, 4);
                    LoadLevel1(ref lvl2_bg_forest_17, 17);
                    LoadLevel1(ref lvl2_bg_forest_21, 21);
                    LoadLevel1(ref lvl2_bg_forest_25, 25);
                    LoadLevel1(ref lvl2_bg_road_end, 113);
                    // The church and the stone bridge are separate files in the Level_2 folder,
                    // not sheet cells. LEVEL_6 reloads the church field from the same file.
                    LoadAnimation(ref lvl2_env_church, "Levels/Level_2", "church");//env
                    LoadAnimation(ref lvl2_env_bruecke, "Levels/Level_2", "stone_bridge");//env

                    // The four graves occupy columns 3 to 6 of row 1, and lvl2_bg_kustiki_v_kamne
                    // above takes column 7 of that row.
                    LoadAnimation(ref lvl2_bg_grave_1, lvl2_bg_sheet, 3, 1);
                    LoadAnimation(ref lvl2_bg_grave_2, lvl2_bg_sheet, 4, 1);
                    LoadAnimation(ref lvl2_bg_grave_3, lvl2_bg_sheet, 5, 1);
                    LoadAnimation(ref lvl2_bg_grave_4, lvl2_bg_sheet, 6, 1);
                    // The dirt tiles walk the first index from 0 to 7 along row 0 and then
                    // continue at (0, 1), so rows of this sheet hold eight cells. For example,
                    // dirt_9 is the ninth tile in reading order, which gives column 0 of row 1.
                    LoadAnimation(ref lvl2_bg_dirt_1, lvl2_bg_sheet, 0, 0);
                    LoadAnimation(ref lvl2_bg_dirt_2, lvl2_bg_sheet, 1, 0);
                    LoadAnimation(ref lvl2_bg_dirt_3, lvl2_bg_sheet, 2, 0);
                    LoadAnimation(ref lvl2_bg_dirt_4, lvl2_bg_sheet, 3, 0);
                    LoadAnimation(ref lvl2_bg_dirt_5, lvl2_bg_sheet, 4, 0);
                    LoadAnimation(ref lvl2_bg_dirt_6, lvl2_bg_sheet, 5, 0);
                    LoadAnimation(ref lvl2_bg_dirt_7, lvl2_bg_sheet, 6, 0);
                    LoadAnimation(ref lvl2_bg_dirt_8, lvl2_bg_sheet, 7, 0);
                    LoadAnimation(ref lvl2_bg_dirt_9, lvl2_bg_sheet, 0, 1);
                    //m
                    LoadAnimation(ref lvl2_bg_m_head, lvl2_bg_sheet, 0, 2);
                    LoadAnimation(ref lvl2_bg_m_head_2, lvl2_bg_sheet, 1, 2);
                    LoadAnimation(ref lvl2_bg_m_head_3, lvl2_bg_sheet, 2, 2);
                    // The wealthy house comes from the Level 1 folder, the same file that LEVEL_1
                    // loads into this field.
                    LoadAnimation(ref lvl1_env_house_rich, "Levels/Level_0a", "house2-2");

                    // These three machine parts are stored in lvl1_-prefixed fields, although the
                    // files come from the Levels/Level_2 folder.
                    LoadAnimation(ref lvl1_env_stanok_base, "Levels/Level_2", "stanok_base");
                    LoadAnimation(ref lvl1_env_stanok_pipe, "Levels/Level_2", "stanok_pipe");
                    LoadAnimation(ref lvl1_env_stanok_gear, "Levels/Level_2", "stanok_gear");
                    //plane pipeline
                    LoadAnimation(ref lvl2_env_plane_pipeline, "Levels/Level_2", "plane_pipeline_all", 80, true);
                    lvl2_env_plane_pipeline.SetSpriteSheetMode(512, 11);

                    //pipes
                    LoadAnimation(ref lvl2_bg_pipe_1, lvl2_bg_sheet, 3, 2);
                    LoadAnimation(ref lvl2_bg_pipe_2, lvl2_bg_sheet, 4, 2);
                    LoadAnimation(ref lvl2_bg_pipe_3, lvl2_bg_sheet, 5, 2);
                    LoadAnimation(ref lvl2_bg_pipe_4, lvl2_bg_sheet, 6, 2);
                    LoadAnimation(ref lvl2_bg_pipe_5, lvl2_bg_sheet, 7, 2);
                    LoadAnimation(ref lvl2_bg_pipe_6, lvl2_bg_sheet, 0, 3);
                    LoadAnimation(ref lvl2_bg_pipe_7, lvl2_bg_sheet, 1, 3);
                    LoadAnimation(ref lvl2_bg_pipe_8, lvl2_bg_sheet, 2, 3);
                    LoadAnimation(ref lvl2_bg_pipe_9, lvl2_bg_sheet, 3, 3);
                    LoadAnimation(ref lvl2_bg_pipe_10, lvl2_bg_sheet, 4, 3);
                    LoadAnimation(ref lvl2_bg_pipe_11, lvl2_bg_sheet, 5, 3);
                    LoadAnimation(ref lvl2_bg_pipe_12, lvl2_bg_sheet, 6, 3);
                    LoadAnimation(ref lvl2_bg_pipe_13, lvl2_bg_sheet, 7, 3);
                    LoadAnimation(ref lvl2_bg_pipe_14, lvl2_bg_sheet, 0, 4);
                    LoadAnimation(ref lvl2_bg_pipe_15, lvl2_bg_sheet, 1, 4);

                    //boiler
                    LoadAnimation(ref lvl2_env_boiler, "Levels/Level_2", "boiler_all", 60, true);
                    lvl2_env_boiler.SetSpriteSheetMode(512, 16);

                    //logs
                    LoadAnimation(ref lvl2_env_logs, "Levels/Level_2", "logs");

                    //garg
                    LoadAnimation(ref lvl2_torch, "Levels/Level_2", "torch1;torch2;torch3;torch4;torch5;torch6;torch7", 40, true);
                    LoadAnimation(ref lvl2_env_garg_1, "Levels/Level_2", "garg");
                    LoadAnimation(ref lvl2_env_garg_2, "Levels/Level_2", "garg2");
                    LoadAnimation(ref lvl2_env_garg_3, "Levels/Level_2", "garg3");
                    LoadAnimation(ref lvl2_env_garg_4, "Levels/Level_2", "garg4");

                    LoadAnimation(ref lvl2_env_barrel_1, "Levels/Level_2", "barrel");
                    LoadAnimation(ref lvl2_env_barrel_2, "Levels/Level_2", "barrel2");
                    LoadAnimation(ref lvl2_env_barrel_3, "Levels/Level_2", "barrel3");

                    LoadAnimation(ref lvl2_env_trash_1, "Levels/Level_2", "trash_1");
                    LoadAnimation(ref lvl2_env_trash_2, "Levels/Level_2", "trash_2");
                    LoadAnimation(ref lvl2_env_trash_3, "Levels/Level_2", "trash_3");

                    // The bird list is bird1, 2, 3, 4, 3, 2. Looping it goes up to 4 and back down
                    // before restarting at 1, giving a back-and-forth cycle without holding the
                    // end frames twice. LEVEL_5 loads this field again, first from the same folder
                    // and then from Enemies/Bird_d.
                    LoadAnimation(ref lvl2_en_bird, "Enemies/Bird", "bird1;bird2;bird3;bird4;bird3;bird2", 60, true);
                    LoadAnimation(ref lvl2_en_bird_death, "Enemies/Bird", "bird_death_1;bird_death_2;bird_death_3", 40, false);

                    LoadAnimation(ref lvl2_wall, "Levels/Level_2", "wall");
                    LoadAnimation(ref lvl2_gate_good, "Enemies/Gate", "gate");

                    // The wall cannon set (base, death, tube and projectile) is loaded with the
                    // same arguments in LEVEL_3 and LEVEL_6. Its death list passes false, while
                    // the four-frame tube passes true.
                    LoadAnimation(ref wallCannonAnim, "Enemies/WallCannon", "wall_cannon_base");
                    LoadAnimation(ref wallCannonDeathAnim, "Enemies/WallCannon", "wall_cannon_d_1;wall_cannon_d_2;wall_cannon_d_3", 40, false);
                    LoadAnimation(ref wallCannonTubeAnim, "Enemies/WallCannon", "wall_cannon_tube_1;wall_cannon_tube_2;wall_cannon_tube_3;wall_cannon_tube_4", 40, true);
                    LoadAnimation(ref wallCannonProjectileAnim, "Enemies/WallCannon", "wall_cannon_projectile");

                    // The seven press parts are single images with no timing value. LEVEL_6
                    // reloads all seven from the same folder.
                    LoadAnimation(ref lvl2_press_balk, "Enemies/Press", "press_balk");
                    LoadAnimation(ref lvl2_press_base, "Enemies/Press", "press_base");
                    LoadAnimation(ref lvl2_press_blade, "Enemies/Press", "press_blade");
                    LoadAnimation(ref lvl2_press_clock, "Enemies/Press", "press_clock");
                    LoadAnimation(ref lvl2_press_cross, "Enemies/Press", "press_cross");
                    LoadAnimation(ref lvl2_press_podstavka, "Enemies/Press", "press_podstavka");
                    LoadAnimation(ref lvl2_press_telescope, "Enemies/Press", "press_telescope");

                    LoadAnimation(ref lvl2_helli_base, "Enemies/Helli", "lvl2_helli_base");
                    LoadAnimation(ref lvl2_helli_cannon, "Enemies/Helli", "lvl2_helli_cannon");
                    // Six rear-rotor frames looping with 30, while the two top screws that follow
                    // are single images.
                    LoadAnimation(ref lvl2_helli_screw_back, "Enemies/Helli", "lvl2_helli_screw_back1;lvl2_helli_screw_back2;lvl2_helli_screw_back3;lvl2_helli_screw_back4;lvl2_helli_screw_back5;lvl2_helli_screw_back6", 30, true);
                    LoadAnimation(ref lvl2_helli_screw_top, "Enemies/Helli", "lvl2_helli_screw_top");
                    LoadAnimation(ref lvl2_helli_screw_top_big, "Enemies/Helli", "lvl2_helli_screw_top_big");
                    LoadAnimation(ref lvl2_helli_sponson, "Enemies/Helli", "lvl2_helli_sponson");
                    // The helicopter death sequence uses 60 rather than the 40 that most death
                    // lists here use.
                    LoadAnimation(ref lvl2_helli_death, "Enemies/Helli", "lvl2_helli_death_1;lvl2_helli_death_2;lvl2_helli_death_3", 60, false);
                    LoadAnimation(ref lvl2_helli_light, "", "red_light");

                    // The centipede fields use files named lvl2_snake_*. LEVEL_5 reloads all three
                    // in its enemy region.
                    LoadAnimation(ref lvl2_centipede_base, "Enemies/Centipede", "lvl2_snake_base");
                    LoadAnimation(ref lvl2_centipede_head, "Enemies/Centipede", "lvl2_snake_head");
                    LoadAnimation(ref lvl2_centipede_mandible, "Enemies/Centipede", "lvl2_snake_mandible");

                    LoadAnimation(ref lvl2_asterix, "Enemies/Asterix", "asterix_256");

                    // The evil man's body comes from an asset named simply base inside
                    // Enemies/EvilMan, and LEVEL_4's Killakopta also loads a file named base from
                    // its own folder. The folder argument is what tells the two apart.
                    LoadAnimation(ref lvl2_evil_man, "Enemies/EvilMan", "base");
                    LoadAnimation(ref lvl2_evil_man_hand, "Enemies/EvilMan", "evil_man_hand");
                    LoadAnimation(ref lvl2_schalter_base, "", "schalter_base");
                    LoadAnimation(ref lvl2_schalter_hebel, "", "schalter_hebel");
                    LoadAnimation(ref lvl2_big_gate, "", "biggate");

                    // The mantis uses four separate body images whose names differ only by a
                    // number, plus joints, legs and hand segments. The asset name for the middle
                    // hand segment is spelled mantis_hand_midle, while the field is named
                    // lvl2_mantis_hand_middle.
                    LoadAnimation(ref lvl2_mantis_body_256, "Enemies/Mantis", "mantis_body_256");
                    LoadAnimation(ref lvl2_mantis_body_128, "Enemies/Mantis", "mantis_body_128");
                    LoadAnimation(ref lvl2_mantis_body_202, "Enemies/Mantis", "mantis_body_202");
                    LoadAnimation(ref lvl2_mantis_body_90, "Enemies/Mantis", "mantis_body_90");
                    LoadAnimation(ref lvl2_mantis_join, "Enemies/Mantis", "mantis_join");
                    LoadAnimation(ref lvl2_mantis_join_little, "Enemies/Mantis", "mantis_join_little");
                    LoadAnimation(ref lvl2_mantis_leg_up, "Enemies/Mantis", "mantis_leg_up");
                    LoadAnimation(ref lvl2_mantis_leg_down, "Enemies/Mantis", "mantis_leg_down");
                    LoadAnimation(ref lvl2_mantis_engine, "Enemies/Mantis", "mantis_engine");
                    LoadAnimation(ref lvl2_mantis_head, "Enemies/Mantis", "mantis_head");
                    LoadAnimation(ref lvl2_mantis_eye, "Enemies/Mantis", "mantis_eye");
                    LoadAnimation(ref lvl2_mantis_eye_dead, "Enemies/Mantis", "mantis_eye_dead");
                    LoadAnimation(ref lvl2_mantis_tooth, "Enemies/Mantis", "mantis_tooth");
                    LoadAnimation(ref lvl2_mantis_hand_base, "Enemies/Mantis", "mantis_hand_base");
                    LoadAnimation(ref lvl2_mantis_hand_middle, "Enemies/Mantis", "mantis_hand_midle");
                    LoadAnimation(ref lvl2_mantis_hand_blade, "Enemies/Mantis", "mantis_hand_blade");
                    LoadAnimation(ref lvl2_mantis_wing, "Enemies/Mantis", "mantis_wing");
                    LoadAnimation(ref lvl2_mantis_power_fire_proj, "Enemies/Mantis", "mantis_proj");
                    LoadAnimation(ref lvl2_mantis_porshen, "Enemies/Mantis", "mantis_porshen");

                    break;
                case SceneManager.SceneID.LEVEL_3:
                    // Replaces the first entry of Background.bg3 with this literal each time level
                    // 3 is loaded, so any earlier change to that entry is discarded before the
                    // level's assets are loaded.
                    Background.bg3[0] = "ʏʏʏʏr☺☺☺☺☺☺zʏʏʏʏ";
                    // Narwhal and orca both use 101 as the first SetSpriteSheetMode value and
                    // SizeH 91, differing only in the second value (9 and 4). LEVEL_5's lvy uses
                    // the same 101 and 91 with 4.
                    LoadAnimation(ref lvl3_env_narwhal, "Levels/Level3", "narwhal", 120, true);
                    lvl3_env_narwhal.SetSpriteSheetMode(101, 9);
                    lvl3_env_narwhal.SizeH = 91;
                    LoadAnimation(ref lvl3_env_orca, "Levels/Level3", "orca", 120, true);
                    lvl3_env_orca.SetSpriteSheetMode(101, 4);
                    lvl3_env_orca.SizeH = 91;
                    LoadAnimation(ref lvl3_env_irbis, "Levels/Level3", "irbis", 120, true);
                    lvl3_env_irbis.SetSpriteSheetMode(64, 6);

                    // LEVEL 3:

                    LoadAnimation(ref lvl3_bg_sheet, "Levels/Level3", "lvl3_bg");
                    LoadAnimation(ref wallCannonAnim, "Enemies/WallCannon", "wall_cannon_base");
                    LoadAnimation(ref wallCannonDeathAnim, "Enemies/WallCannon", "wall_cannon_d_1;wall_cannon_d_2;wall_cannon_d_3", 40, false);
                    LoadAnimation(ref wallCannonTubeAnim, "Enemies/WallCannon", "wall_cannon_tube_1;wall_cannon_tube_2;wall_cannon_tube_3;wall_cannon_tube_4", 40, true);
                    LoadAnimation(ref wallCannonProjectileAnim, "Enemies/WallCannon", "wall_cannon_projectile");
                    LoadAnimation(ref lvl3_bg_1, lvl3_bg_sheet, 2, 2);
                    LoadAnimation(ref lvl3_elka, "Levels/Level3", "elka");
                    // Only the second fir tree is a sheet cell. elka, elka_upala and penek around
                    // it are separate files.
                    LoadAnimation(ref lvl3_elka_2, lvl3_bg_sheet, 1, 0);
                    LoadAnimation(ref lvl3_elka_upala, "Levels/Level3", "elka_upala");
                    LoadAnimation(ref lvl3_penek, "Levels/Level3", "penek");

                    // The fir-tree cells come from their own sheet, lvl3_elki, which is separate
                    // from lvl3_bg_sheet.
                    LoadAnimation(ref lvl3_elki_sheet, "Levels/Level3", "lvl3_elki");
                    // Fills lvl3_bg_elki[1] to [16]; index 0 is not written. The first index is (i
                    // - 1) % 4 and the second is (i - 1) / 4, so the sheet is read as four cells
                    // across. For example, i = 6 gives (5 % 4, 5 / 4) = (1, 1), and i = 16 gives
                    // (3, 3), the last cell.
                    for (int i = 1; i < 17; i++) {
                        LoadAnimation(ref lvl3_bg_elki[i], lvl3_elki_sheet, ((i - 1) % 4), (i - 1) / 4);
                    }
                    // The ice cells are not in sheet order: ice_1 is at (0, 4) and ice_6 at (0,
                    // 0). Rows 4 and 5 also hold the ice_ug cells and row 3 holds the four snow
                    // cells, so every numbered entry depends on its exact pair.
                    LoadAnimation(ref lvl3_bg_ice_1, lvl3_bg_sheet, 0, 4);
                    LoadAnimation(ref lvl3_bg_ice_2, lvl3_bg_sheet, 0, 2);
                    LoadAnimation(ref lvl3_bg_ice_3, lvl3_bg_sheet, 1, 2);
                    LoadAnimation(ref lvl3_bg_ice_4, lvl3_bg_sheet, 2, 5);
                    LoadAnimation(ref lvl3_bg_ice_5, lvl3_bg_sheet, 3, 0);
                    LoadAnimation(ref lvl3_bg_ice_6, lvl3_bg_sheet, 0, 0);
                    LoadAnimation(ref lvl3_bg_ice_7, lvl3_bg_sheet, 3, 1);
                    LoadAnimation(ref lvl3_bg_ice_8, lvl3_bg_sheet, 0, 1);
                    LoadAnimation(ref lvl3_bg_ice_9, lvl3_bg_sheet, 1, 1);
                    LoadAnimation(ref lvl3_bg_ice_9_2, lvl3_bg_sheet, 2, 1);
                    LoadAnimation(ref lvl3_bg_ice_ug_1, lvl3_bg_sheet, 1, 4);
                    LoadAnimation(ref lvl3_bg_ice_ug_3, lvl3_bg_sheet, 2, 4);
                    LoadAnimation(ref lvl3_bg_ice_ug_4, lvl3_bg_sheet, 3, 4);
                    LoadAnimation(ref lvl3_bg_ice_ug_7, lvl3_bg_sheet, 0, 5);
                    LoadAnimation(ref lvl3_bg_ice_ug_9, lvl3_bg_sheet, 1, 5);
                    LoadAnimation(ref lvl3_bg_snow_1, lvl3_bg_sheet, 0, 3);
                    LoadAnimation(ref lvl3_bg_snow_2, lvl3_bg_sheet, 1, 3);
                    LoadAnimation(ref lvl3_bg_snow_3, lvl3_bg_sheet, 2, 3);
                    LoadAnimation(ref lvl3_bg_snow_4, lvl3_bg_sheet, 3, 3);

                    LoadAnimation(ref lvl3_big_delta_in_snow, "Levels/Level3", "big_delta_in_snow");
                    LoadAnimation(ref lvl3_boat, "Levels/Level3", "boat");
                    LoadAnimation(ref lvl3_boat__2, "Levels/Level3", "boat-2");
                    LoadAnimation(ref lvl3_eskimo, "Levels/Level3", "eskimo");
                    LoadAnimation(ref lvl3_kristall, "Levels/Level3", "kristall");
                    // The sawmill is loaded here, but its sprite-sheet mode and SizeH are set a
                    // few lines later, after the boat and bridge loads. Any reordering must keep
                    // those two settings after this load.
                    LoadAnimation(ref lvl3_lesopilka, "Levels/Level3", "lesopilka", 80, true);
                    LoadAnimation(ref lvl3_boat_1, "Levels/Level3", "boat_1");
                    LoadAnimation(ref lvl3_boat_2, "Levels/Level3", "boat_2");
                    LoadAnimation(ref lvl3_boat_3, "Levels/Level3", "boat_3");
                    LoadAnimation(ref lvl3_bridge, "Levels/Level3", "bridge");
                    lvl3_lesopilka.SetSpriteSheetMode(324, 23);
                    lvl3_lesopilka.SizeH = 149;
                    LoadAnimation(ref lvl3_house_1, "Levels/Level3", "snow_house_1");
                    // The snow house sheet uses 40 and true, 192 and 5, and SizeH 256, which is
                    // larger than the 192 first value.
                    LoadAnimation(ref lvl3_house_2, "Levels/Level3", "snow_house_2", 40, true);
                    lvl3_house_2.SetSpriteSheetMode(192, 5);
                    lvl3_house_2.SizeH = 256;
                    LoadAnimation(ref lvl3_morj, "Levels/Level3", "morj", 75, true);
                    lvl3_morj.SetSpriteSheetMode(64, 4);
                    LoadAnimation(ref lvl3_observatory, "Levels/Level3", "observatory");
                    LoadAnimation(ref lvl3_observatory_teleskop, "Levels/Level3", "observatory_t");
                    LoadAnimation(ref lvl3_snow_logs, "Levels/Level3", "snow_logs");
                    LoadAnimation(ref lvl3_snow_well, "Levels/Level3", "snow_well");
                    // The oil tower uses 30, the lowest value among the level 3 animals and
                    // machines. The polar bear below uses 105 with nine 64-wide frames.
                    LoadAnimation(ref lvl3_oil_tower, "Levels/Level3", "oil_tower", 30, true);
                    lvl3_oil_tower.SetSpriteSheetMode(192, 7);
                    LoadAnimation(ref lvl3_polar_bear, "Levels/Level3", "polar_bear", 105, true);
                    lvl3_polar_bear.SetSpriteSheetMode(64, 9);
                    LoadAnimation(ref lvl3_pri4al, "Levels/Level3", "pri4al");


                    // The same four big delta fields as LEVEL_1, now taken from the
                    // Enemies/BigDelta_w folder. File names and the 40 values are unchanged, so
                    // only the folder switches the variant.
                    LoadAnimation(ref lvl1_en_big_d_corpse, "Enemies/BigDelta_w", "big_d_corpse_1;big_d_corpse_2", 40, true);
                    LoadAnimation(ref lvl1_en_big_d_muzzle, "Enemies/BigDelta_w", "3.pushka");
                    LoadAnimation(ref lvl1_en_big_d_screw, "Enemies/BigDelta_w", "3pro");
                    LoadAnimation(ref lvl1_en_big_d_death, "Enemies/BigDelta_w", "big_d_death;big_d_death_1;big_d_death_2", 40, false);

                    LoadAnimation(ref lvl3_en_lesorub_base, "Enemies/Lesorub", "lesorub_base");
                    LoadAnimation(ref lvl3_en_lesorub_axe, "Enemies/Lesorub", "lesorub_axe");
                    // The lumberjack's death field is filled from the bird death frames in
                    // Enemies/Bird, not from the Lesorub folder.
                    LoadAnimation(ref lvl3_en_lesorub_death, "Enemies/Bird", "bird_death_1;bird_death_2;bird_death_3", 40, false);

                    LoadAnimation(ref lvl3_en_mantrid_hand_base, "Enemies/MantridHand", "mantrid_hand_base");
                    // Six propeller frames loop with 20, among the lowest values in this method.
                    // The second prop on the next line is a single image.
                    LoadAnimation(ref lvl3_en_mantrid_hand_prop, "Enemies/MantridHand", "mantrid_hand_prop_1;mantrid_hand_prop_2;mantrid_hand_prop_3;mantrid_hand_prop_4;mantrid_hand_prop_5;mantrid_hand_prop_6", 20, true);
                    LoadAnimation(ref lvl3_en_mantrid_hand_prop2, "Enemies/MantridHand", "mantrid_hand_prop2");
                    LoadAnimation(ref lvl3_en_mantrid_hand_hand, "Enemies/MantridHand", "mantrid_hand_hand");
                    LoadAnimation(ref lvl3_en_mantrid_hand_finger, "Enemies/MantridHand", "mantrid_hand_finger");

                    LoadAnimation(ref lvl3_wall, "Levels/Level3", "wall");
                    LoadAnimation(ref lvl3_wall1, "Levels/Level3", "wall1");
                    LoadAnimation(ref lvl3_wall2, "Levels/Level3", "wall2");
                    LoadAnimation(ref lvl3_cwall_h, "Levels/Level3", "cwall_h");
                    LoadAnimation(ref lvl3_cwall_h_2, "Levels/Level3", "cwall_h-2");
                    LoadAnimation(ref lvl3_cwall_h_2_f, "Levels/Level3", "cwall_h-2_f");
                    LoadAnimation(ref lvl3_cwall_v, "Levels/Level3", "cwall_v");
                    LoadAnimation(ref lvl3_ctower, "Levels/Level3", "ctower");
                    LoadAnimation(ref lvl3_cmain, "Levels/Level3", "cmain");
                    // This overload takes only the frame list and true, with no timing integer.
                    // The four cfriend frames therefore run with whatever default that overload
                    // applies.
                    LoadAnimation(ref lvl3_cfriend, "Levels/Level3", "cfriend1;cfriend2;cfriend3;cfriend4", true);


                    LoadAnimation(ref lvl3_en_snowraider_body, "Enemies/Snowraider", "snowraider_body");
                    LoadAnimation(ref lvl3_en_snowraider_lamp, "Enemies/Snowraider", "snowraider_lamp");
                    LoadAnimation(ref lvl3_en_snowraider_engine, "Enemies/Snowraider", "snowraider_engine");
                    LoadAnimation(ref lvl3_en_snowraider_ski, "Enemies/Snowraider", "snowraider_ski");
                    LoadAnimation(ref lvl3_en_snowraider_cannon_base, "Enemies/Snowraider", "snowraider_cannon_base");
                    LoadAnimation(ref lvl3_en_snowraider_cannon_stvol, "Enemies/Snowraider", "snowraider_cannon_stvol");


                    LoadAnimation(ref lvl3_skyship_bort, "Enemies/Skyship", "skyship_bort");
                    LoadAnimation(ref lvl3_skyship_korma, "Enemies/Skyship", "skyship_korma");
                    LoadAnimation(ref lvl3_skyship_paluba, "Enemies/Skyship", "skyship_paluba");
                    LoadAnimation(ref lvl3_skyship_screw, "Enemies/Skyship", "skyship_screw");
                    LoadAnimation(ref lvl3_skyship_big_cannon, "Enemies/Skyship", "skyship_big_cannon");
                    LoadAnimation(ref lvl3_skyship_big_cannon_proj, "Enemies/Skyship", "skyship_big_cannon_proj");
                    LoadAnimation(ref lvl3_skyship_big_cannon_base, "Enemies/Skyship", "skyship_big_cannon_base");
                    LoadAnimation(ref lvl3_skyship_big_screw, "Enemies/Skyship", "skyship_big_screw");
                    LoadAnimation(ref lvl3_skyship_big_screw_base, "Enemies/Skyship", "skyship_big_screw_base");
                    LoadAnimation(ref lvl3_skyship_cannon, "Enemies/Skyship", "skyship_cannon");
                    LoadAnimation(ref lvl3_skyship_cannon_base, "Enemies/Skyship", "skyship_cannon_base");
                    // Unlike most death lists in this method, this destroyed-cannon sequence of
                    // four frames passes true and uses 55.
                    LoadAnimation(ref lvl3_skyship_cannon_base_dead, "Enemies/Skyship", "skyship_cannon_base_dead_1;skyship_cannon_base_dead_2;skyship_cannon_base_dead_3;skyship_cannon_base_dead_4", 55, true);
                    LoadAnimation(ref lvl3_skyship_jet, "Enemies/Skyship", "skyship_jet");
                    LoadAnimation(ref lvl3_skyship_screw_middle, "Enemies/Skyship", "skyship_screw_middle");
                    LoadAnimation(ref lvl3_skyship_sponson, "Enemies/Skyship", "skyship_sponson");
                    LoadAnimation(ref lvl3_skyship_sponson_dead, "Enemies/Skyship", "skyship_sponson_dead");
                    LoadAnimation(ref lvl3_skyship_sponson_base, "Enemies/Skyship", "skyship_sponson_base");
                    LoadAnimation(ref lvl3_skyship_sponson_proj, "Enemies/Skyship", "skyship_sponson_proj");
                    LoadAnimation(ref lvl3_skyship_top_cannon, "Enemies/Skyship", "skyship_top_cannon");
                    LoadAnimation(ref lvl3_skyship_top_cannon_dead, "Enemies/Skyship", "skyship_top_cannon_dead");
                    LoadAnimation(ref lvl3_skyship_top_cannon_stvol, "Enemies/Skyship", "skyship_top_cannon_stvol");

                    // A Mercury particle effect is set up in three steps: load it through the
                    // content manager, call LoadContent with the same manager, then Initialise.
                    // The snow, bomb sparks and beholder effects later in this method repeat the
                    // same order.
                    lvl3_skyship_jet_emmiter = sceneManager.Load<ParticleEffect>("Enemies/Skyship/SteamJet");
                    lvl3_skyship_jet_emmiter.LoadContent(sceneManager);
                    lvl3_skyship_jet_emmiter.Initialise();
                    // The renderer gets GraphicsDeviceService in its initializer, so the device
                    // service is already set when LoadContent runs on the next statement.
                    lvl3_skyship_jet_renderer = new SpriteBatchRenderer
                    {
                        GraphicsDeviceService = StarGame.graphics
                    };
                    lvl3_skyship_jet_renderer.LoadContent(sceneManager);

                    // The snow effect and its renderer follow the same load, LoadContent,
                    // Initialise and renderer steps as the steam jet above, using separate fields.
                    lvl3_snow_emmiter = sceneManager.Load<ParticleEffect>("Levels\\Level3\\snow_eff");
                    lvl3_snow_emmiter.LoadContent(sceneManager);
                    lvl3_snow_emmiter.Initialise();
                    lvl3_snow_renderer = new SpriteBatchRenderer
                    {
                        GraphicsDeviceService = StarGame.graphics
                    };
                    lvl3_snow_renderer.LoadContent(sceneManager);
                    break;
            
                case SceneManager.SceneID.LEVEL_4:
                    // Level 4 borrows projectile, cannon and enemy sprites from the Skyship, Zug,
                    // ClockCannon, Sputnik and Gate folders and stores them in the same fields the
                    // earlier levels use.
                    LoadAnimation(ref lvl3_skyship_big_cannon_proj, "Enemies/Skyship", "skyship_big_cannon_proj");
                    LoadAnimation(ref lvl4_wall, "Levels/Level4", "wall");
                    // Loads lvl4_bg_earth[1] to [9]. Tile 5 is a plain image, while the other
                    // eight are animated with 160 and true and given SpriteSheetMode 64 and 11.
                    // Index 0 is not used.
                    for (int i = 1; i < 10; i++) {
                        if (i == 5) {
                            LoadAnimation(ref lvl4_bg_earth[i], "Levels/Level4", "earth_" + i);
                        }
                        else {
                            LoadAnimation(ref lvl4_bg_earth[i], "Levels/Level4", "earth_" + i, 160, true);
                            lvl4_bg_earth[i].SetSpriteSheetMode(64, 11);
                        }
                    }
                    // This second pass needs every slot from 1 to 9 filled by the loop above,
                    // because MakeAnim is called on each of them, including the non-animated tile
                    // 5. The resulting objects go into lvl4_bg_earth_anims with
                    // kostylSharedSynchron set on each one.
                    for (int i = 1; i < 10; i++) {
                        lvl4_bg_earth_anims[i] = lvl4_bg_earth[i].MakeAnim();
                        lvl4_bg_earth_anims[i].kostylSharedSynchron = true;
                    }
                    // Seaweed, debris, whirlpool and fish farm are each loaded animated and then
                    // given their sprite-sheet values. The fish farm is the only one of these that
                    // also gets a SizeH (192).
                    LoadAnimation(ref lvl4_bg_vodorosli, "Levels/Level4", "vodorosli", 200, true);
                    lvl4_bg_vodorosli.SetSpriteSheetMode(64, 4);

                    LoadAnimation(ref lvl4_bg_oblomki_1, "Levels/Level4", "oblomki_1", 180, true);
                    lvl4_bg_oblomki_1.SetSpriteSheetMode(64, 8);
                    LoadAnimation(ref lvl4_bg_oblomki_2, "Levels/Level4", "oblomki_2", 180, true);
                    lvl4_bg_oblomki_2.SetSpriteSheetMode(64, 12);
                    LoadAnimation(ref lvl4_bg_vodovorot, "Levels/Level4", "vodovorot", 150, true);
                    lvl4_bg_vodovorot.SetSpriteSheetMode(128, 3);
                    LoadAnimation(ref lvl4_bg_fish_farm, "Levels/Level4", "fish_farm", 100, true);
                    lvl4_bg_fish_farm.SetSpriteSheetMode(256, 6);
                    lvl4_bg_fish_farm.SizeH = 192;

                    // Reuses the pier file from Levels/Level3, the same asset LEVEL_3 loads into
                    // lvl3_pri4al, but stores it in a level 4 field.
                    LoadAnimation(ref lvl4_bg_prichal, "Levels/Level3", "pri4al");
                    LoadAnimation(ref lvl4_bg_factory, "Levels/Level4", "factory", 160, true);
                    lvl4_bg_factory.SetSpriteSheetMode(192, 2);
                    // Loaded with false and no timing integer, unlike the animated factory on the
                    // line above, which uses 160, true and two sheet frames.
                    LoadAnimation(ref lvl4_bg_factory_destroyed, "Levels/Level4", "factory_destroyed", false);
                    LoadAnimation(ref lvl4_bg_korall, "Levels/Level4", "korall", 80, true);
                    lvl4_bg_korall.SetSpriteSheetMode(192, 6);
                    lvl4_bg_korall.SizeH = 128;
                    LoadAnimation(ref lvl4_bg_xijina, "Levels/Level4", "xijina");
                    LoadAnimation(ref lvl4_bg_fisher, "Levels/Level4", "fisher");
                    LoadAnimation(ref lvl4_bg_palm, "Levels/Level4", "palma");
                    LoadAnimation(ref lvl4_bg_monkey, "Levels/Level4", "monkey");
                    LoadAnimation(ref lvl4_bg_ship, "Levels/Level4", "ship");
                    LoadAnimation(ref lvl4_bg_ship2, "Levels/Level4", "ship2");

                    // The whale is a 32-frame sheet loaded with false, set to 256 and 32 and given
                    // SizeH 128. Among the single-texture sheets here it has the highest second
                    // value.
                    LoadAnimation(ref lvl4_bg_kit, "Levels/Level4", "kit", 120, false);
                    lvl4_bg_kit.SetSpriteSheetMode(256, 32);
                    lvl4_bg_kit.SizeH = 128;
                    LoadAnimation(ref lvl4_bg_utes, "Levels/Level4", "utes");

                    // The flyer's six frames use 14, the lowest value in this method.
                    LoadAnimation(ref lvl4_flyer_base, "Enemies/Flyer", "flyer;flyer2;flyer3;flyer4;flyer5;flyer6", 14, true);

                    LoadAnimation(ref lvl1_en_zug_cannon, "Enemies/Zug", "zug_cannon");
                    LoadAnimation(ref lvl1_en_zug_cannon_base, "Enemies/Zug", "zug_cannon_base");
                    LoadAnimation(ref lvl1_en_clock_cannon_death, "Enemies/ClockCannon", "clock_cannon_death_1;clock_cannon_death_2;clock_cannon_death_3;clock_cannon_death_4", 40, false);
                    LoadAnimation(ref lvl1_en_clock_cannon_proj, "Enemies/ClockCannon", "clock_cannon_proj");
                    LoadAnimation(ref lvl4_cannon, "Enemies/CaveCannon", "lvl4_cannon");
                    LoadAnimation(ref lvl3_skyship_big_cannon_proj, "Enemies/Skyship", "skyship_big_cannon_proj");

                    LoadAnimation(ref lvl4_bomb_cell, "Enemies/Bomb", "lvl4_bomb_cell");
                    LoadAnimation(ref lvl4_bomb_detonator, "Enemies/Bomb", "lvl4_bomb_detonator");
                    // lvl4_bomb_chunk holds only the unlit lamp image. lvl4_bomb_chunk_light on
                    // the next line alternates between that same image and lvl4_bomb_lamp_light,
                    // with 80 and looping.
                    LoadAnimation(ref lvl4_bomb_chunk, "Enemies/Bomb", "lvl4_bomb_lamp");
                    LoadAnimation(ref lvl4_bomb_chunk_light, "Enemies/Bomb", "lvl4_bomb_lamp;lvl4_bomb_lamp_light", 80, true);

                    LoadAnimation(ref lvl4_killakopta_base, "Enemies/Killakopta", "base");
                    LoadAnimation(ref lvl4_killakopta_cannon_base, "Enemies/Killakopta", "cannon_base");
                    LoadAnimation(ref lvl4_killakopta_cannon_muzzle, "Enemies/Killakopta", "cannon_muzzle");
                    LoadAnimation(ref lvl4_killakopta_cockpit, "Enemies/Killakopta", "cockpit");
                    LoadAnimation(ref lvl4_killakopta_leg, "Enemies/Killakopta", "leg");
                    LoadAnimation(ref lvl4_killakopta_screw, "Enemies/Killakopta", "screw");
                    LoadAnimation(ref lvl4_killakopta_screw_base, "Enemies/Killakopta", "screw_base");
                    LoadAnimation(ref lvl4_killakopta_screw_tale, "Enemies/Killakopta", "screw_tale");
                    // The Cancer parts load one image each from Enemies/Cancer, with file names
                    // that carry no prefix (panzer, eye, join and so on). The folder is what
                    // separates them from same-named files elsewhere.
                    LoadAnimation(ref lvl4_cancer_panzer, "Enemies/Cancer", "panzer");
                    LoadAnimation(ref lvl4_cancer_eye, "Enemies/Cancer", "eye");
                    LoadAnimation(ref lvl4_cancer_eye_light, "Enemies/Cancer", "eye_light");
                    LoadAnimation(ref lvl4_cancer_eye_light_oreol, "Enemies/Cancer", "eye_light_oreol");
                    LoadAnimation(ref lvl4_cancer_hand_base, "Enemies/Cancer", "hand_base");
                    LoadAnimation(ref lvl4_cancer_mandibula, "Enemies/Cancer", "mandibula");
                    LoadAnimation(ref lvl4_cancer_join_anim, "Enemies/Cancer", "join");
                    LoadAnimation(ref lvl4_cancer_join_little_anim, "Enemies/Cancer", "join_little");
                    LoadAnimation(ref lvl4_cancer_leg_up_anim, "Enemies/Cancer", "leg_up");
                    LoadAnimation(ref lvl4_cancer_leg_down_anim, "Enemies/Cancer", "leg_down");
                    LoadAnimation(ref lvl4_cancer_cannon, "Enemies/Cancer", "cannon");

                    // The beholder eye cycles six frames with 80, and its wing, further down,
                    // seven frames with 20.
                    LoadAnimation(ref lvl4_beholder_eye, "Enemies/Beholder", "eye;eye1;eye2;eye3;eye4;eye5", 80, true);
                    LoadAnimation(ref lvl4_beholder_lamp, "Enemies/Beholder", "lamp");
                    LoadAnimation(ref lvl4_beholder_lamp_light, "Enemies/Beholder", "lamp_light");
                    LoadAnimation(ref lvl4_beholder_lamp_light_oreol, "Enemies/Beholder", "lamp_light_oreol");
                    LoadAnimation(ref lvl4_beholder_linse, "Enemies/Beholder", "linse");
                    LoadAnimation(ref lvl4_beholder_obod, "Enemies/Beholder", "obod");
                    LoadAnimation(ref lvl4_beholder_tale, "Enemies/Beholder", "tale");
                    LoadAnimation(ref lvl4_beholder_wing, "Enemies/Beholder", "wing;wing1;wing2;wing3;wing4;wing5;wing6", 20, true);

                    //sputnik
                    LoadAnimation(ref sputnikBaseAnim, "Enemies/Sputnik", "sputnik");
                    LoadAnimation(ref sputnikScrewAnim, "Enemies/Sputnik", "pro");
                    LoadAnimation(ref sputnikMandibulaAnim, "Enemies/Sputnik", "sputnik_mandibula");
                    LoadAnimation(ref sputnikDeathAnim, "Enemies/Sputnik", "sputnikDeath_1;sputnikDeath_2;sputnikDeath_3", 40, false);

                    // The bomb sparks effect uses the same load, LoadContent and Initialise order
                    // as the particle effects in LEVEL_3, and has its own SpriteBatchRenderer set
                    // up before LoadContent.
                    lvl4_bomb_sparks_emmiter = sceneManager.Load<ParticleEffect>("Enemies/Bomb/Sparks");
                    lvl4_bomb_sparks_emmiter.LoadContent(sceneManager);
                    lvl4_bomb_sparks_emmiter.Initialise();
                    lvl4_bomb_sparks_renderer = new SpriteBatchRenderer {
                        GraphicsDeviceService = StarGame.graphics
                    };
                    lvl4_bomb_sparks_renderer.LoadContent(sceneManager);

                    // The beholder's electric effect goes through the same three steps. A
                    // SpriteBatchRenderer for it is created with StarGame.graphics and loaded from
                    // this scene's content manager in the statements that follow.
                    lvl4_beholder_sparks_emmiter = sceneManager.Load<ParticleEffect>("Enemies/Beholder/Electro");
                    lvl4_beholder_sparks_emmiter.LoadContent(sceneManager);
                    lvl4_beholder_sparks_emmiter.Initialise();
                    r = new SpriteBatchRenderer {
                        GraphicsDeviceService = StarGame.graphics
                    };
                    r.LoadContent(sceneManager);

                    // One call fills both the emitter and renderer fields through out parameters,
                    // from the LightBeam asset path and this scene's content manager. LEVEL_6 uses
                    // the same helper for the turtle's SkullEyes effect.
                    LoadParticlesEffect(out lvl4_beholder_laser_emmiter, out lvl4_beholder_laser_renderer, "Enemies/Beholder/LightBeam", sceneManager);

                    LoadAnimation(ref lvl4_castle_walls_512, "Enemies/Castle", "walls512");
                    LoadAnimation(ref lvl4_castle_soldat, "Enemies/Castle", "soldat", 40, true);
                    // The soldier sheet uses 42 as its first SetSpriteSheetMode value with 19 as
                    // the second, and loops with 40.
                    lvl4_castle_soldat.SetSpriteSheetMode(42, 19);
                    LoadAnimation(ref lvl4_castle_general, "Enemies/Castle", "general");
                    LoadAnimation(ref lvl4_castle_general_white_flag, "Enemies/Castle", "general_white_flag_1;general_white_flag_2;general_white_flag_3;general_white_flag_4;general_white_flag_5;general_white_flag_6", 120, true);
                    LoadAnimation(ref lvl4_castle_cannon_base, "Enemies/Castle", "cannon_base");
                    LoadAnimation(ref lvl4_castle_cannon_middle, "Enemies/Castle", "cannon_middle");
                    LoadAnimation(ref lvl4_castle_cannon_muzzle, "Enemies/Castle", "cannon_muzzle");
                    // The fire frames run 1, 2, 3, 2. Looping returns through frame 2 to 1 instead
                    // of jumping from 3 straight back to 1. The laser lamp below uses the same
                    // pattern.
                    LoadAnimation(ref lvl4_castle_fire_pump, "Enemies/Castle", "fire_back_1;fire_back_2;fire_back_3;fire_back_2", 120, true);
                    LoadAnimation(ref lvl4_castle_fire_barrel, "Enemies/Castle", "fire_barrel");
                    LoadAnimation(ref lvl4_castle_fire_muzzle, "Enemies/Castle", "fire_muzzle");
                    LoadAnimation(ref lvl4_castle_fire_balk_base, "Enemies/Castle", "fire_balk_base");
                    LoadAnimation(ref lvl4_castle_fire_balk_end, "Enemies/Castle", "fire_balk_end");
                    // The three napalm sequences use different settings: 1 has three frames with
                    // 120 and false, 2 has two frames with 70 and true, and 3 has five frames with
                    // 44 and false.
                    LoadAnimation(ref lvl4_castle_napalm_1, "Enemies/Castle", "napalm_1_1;napalm_1_2;napalm_1_3", 120, false);
                    LoadAnimation(ref lvl4_castle_napalm_2, "Enemies/Castle", "napalm_2_1;napalm_2_2", 70, true);
                    LoadAnimation(ref lvl4_castle_napalm_3, "Enemies/Castle", "napalm_3_1;napalm_3_2;napalm_3_3;napalm_3_4;napalm_3_5", 44, false);

                    LoadAnimation(ref lvl4_castle_laser_base, "Enemies/Castle", "laser_base");
                    LoadAnimation(ref lvl4_castle_laser_muzzle, "Enemies/Castle", "laser_muzzle");
                    LoadAnimation(ref lvl4_castle_laser_wheel, "Enemies/Castle", "laser_wheel");
                    LoadAnimation(ref lvl4_castle_laser_lamp, "Enemies/Castle", "laser_lamp_1;laser_lamp_2;laser_lamp_3;laser_lamp_2", 120, true);
                    LoadAnimation(ref lvl4_castle_laser_lamp_oreol, "Enemies/Castle", "laser_lamp_oreol");
                    // In this branch the beam has four frames (beam_1 to beam_4). LEVEL_5 reloads
                    // the same field with only beam_1 to beam_3.
                    LoadAnimation(ref lvl4_castle_laser_beam, "Enemies/Castle", "beam_1;beam_2;beam_3;beam_4", 30, true);
                    LoadAnimation(ref lvl4_castle_laser_beam_sparks, "Enemies/Castle", "beam_base_1;beam_base_2;beam_base_3;beam_base_4", 70, true);
                    LoadAnimation(ref lvl4_castle_laser_beam_end, "Enemies/Castle", "beam_end_1;beam_end_2", 30, true);
                    LoadAnimation(ref lvl4_castle_laser_balk, "Enemies/Castle", "laser_balk");
                    LoadAnimation(ref lvl4_castle_laser_balk_2, "Enemies/Castle", "laser_balk_2");
                    
                    LoadAnimation(ref lvl2_gate_good, "Enemies/Gate", "gate");

                    // Level 5's palm sheet and all sixteen of its cells are loaded here for level
                    // 4 too. LEVEL_5 repeats the identical list. The sheet must come first because
                    // each cell call reads lvl5_bg_palm_sheet at call time.
                    LoadAnimation(ref lvl5_bg_palm_sheet, "Levels/Level5", "lvl5_bg_palm");
                    // The cells fill a four-across grid: c, e and n take columns 1 to 3 of row 0,
                    // the next rows continue in order, and w ends at (3, 3). add, loaded last,
                    // takes the remaining (0, 0).
                    LoadAnimation(ref lvl5_bg_palm_c, lvl5_bg_palm_sheet, 1, 0);
                    LoadAnimation(ref lvl5_bg_palm_e, lvl5_bg_palm_sheet, 2, 0);
                    LoadAnimation(ref lvl5_bg_palm_n, lvl5_bg_palm_sheet, 3, 0);
                    LoadAnimation(ref lvl5_bg_palm_ne, lvl5_bg_palm_sheet, 0, 1);
                    LoadAnimation(ref lvl5_bg_palm_ner, lvl5_bg_palm_sheet, 1, 1);
                    LoadAnimation(ref lvl5_bg_palm_nw, lvl5_bg_palm_sheet, 2, 1);
                    LoadAnimation(ref lvl5_bg_palm_nwr, lvl5_bg_palm_sheet, 3, 1);
                    LoadAnimation(ref lvl5_bg_palm_s, lvl5_bg_palm_sheet, 0, 2);
                    LoadAnimation(ref lvl5_bg_palm_se, lvl5_bg_palm_sheet, 1, 2);
                    LoadAnimation(ref lvl5_bg_palm_ser, lvl5_bg_palm_sheet, 2, 2);
                    LoadAnimation(ref lvl5_bg_palm_sw, lvl5_bg_palm_sheet, 3, 2);
                    LoadAnimation(ref lvl5_bg_palm_sw_1, lvl5_bg_palm_sheet, 0, 3);
                    LoadAnimation(ref lvl5_bg_palm_sw_2, lvl5_bg_palm_sheet, 1, 3);
                    LoadAnimation(ref lvl5_bg_palm_swr, lvl5_bg_palm_sheet, 2, 3);
                    LoadAnimation(ref lvl5_bg_palm_w, lvl5_bg_palm_sheet, 3, 3);
                    LoadAnimation(ref lvl5_bg_palm_add, lvl5_bg_palm_sheet, 0, 0);
                    LoadAnimation(ref lvl5_bg_steam3, "Levels/Level5", "steam3");

                    // Both monkeys in this group use 300, the highest value in this method, with
                    // 64-wide sprite-sheet frames (4 for pop and 5 for makaka).
                    LoadAnimation(ref lvl4_bg_pop, "Levels/Level4", "lvl4_pop", 300, true);
                    lvl4_bg_pop.SetSpriteSheetMode(64, 4);
                    LoadAnimation(ref lvl4_bg_makaka, "Levels/Level4", "lvl4_makaka", 300, true);
                    lvl4_bg_makaka.SetSpriteSheetMode(64, 5);
                    break;
                case SceneManager.SceneID.LEVEL_5:
                    // The lvy field loads an asset named lev2, using the same 101, 4 and SizeH 91
                    // values as the level 3 orca.
                    LoadAnimation(ref lvl5_env_lvy, "Levels/Level5", "lev2", 120, true);
                    lvl5_env_lvy.SetSpriteSheetMode(101, 4);
                    lvl5_env_lvy.SizeH = 91;
                    LoadAnimation(ref lvl5_env_varan, "Levels/Level5", "varan", 120, true);
                    lvl5_env_varan.SetSpriteSheetMode(64, 4);
                    LoadAnimation(ref lvl5_env_slon, "Levels/Level5", "slon", 120, true);
                    lvl5_env_slon.SetSpriteSheetMode(64, 3);
                    LoadAnimation(ref lvl5_env_nosorog, "Levels/Level5", "nosorog", 120, true);
                    lvl5_env_nosorog.SetSpriteSheetMode(64, 3);

                    //bg
                    LoadAnimation(ref lvl5_bg_buriki_sheet, "Levels/Level5", "buriki");
                    LoadAnimation(ref lvl5_bg_takir_sheet, "Levels/Level5", "lvl5_bg_takir");
                    LoadAnimation(ref lvl5_bg_palm_sheet, "Levels/Level5", "lvl5_bg_palm");
                    LoadAnimation(ref lvl5_bg_walls_sheet, "Levels/Level5", "lvl5_bg_walls");

                    LoadAnimation(ref lvl5_bg_1, "Levels/Level5", "sands");
                    LoadAnimation(ref lvl5_bg_barxan_1, "Levels/Level5", "barchan1");
                    LoadAnimation(ref lvl5_bg_barxan_2, "Levels/Level5", "barchan2");
                    // The bird and its death are loaded here from Enemies/Bird. The enemy region
                    // below loads the bird field again, from Enemies/Bird_d, and loads the death
                    // field again from Enemies/Bird.
                    LoadAnimation(ref lvl2_en_bird, "Enemies/Bird", "bird1;bird2;bird3;bird4;bird3;bird2", 60, true);
                    LoadAnimation(ref lvl2_en_bird_death, "Enemies/Bird", "bird_death_1;bird_death_2;bird_death_3", 40, false);
                    // The road cells are taken in reading order of a four-across grid, from (0, 0)
                    // to (2, 3), fifteen in all, with the suffixes in alphabetical order. For
                    // example, ns is the ninth cell, which gives (0, 2).
                    LoadAnimation(ref lvl5_bg_road_sheet, "Levels/Level5", "lvl5_road");
                    LoadAnimation(ref lvl5_bg_road_e, lvl5_bg_road_sheet, 0, 0);
                    LoadAnimation(ref lvl5_bg_road_es, lvl5_bg_road_sheet, 1, 0);
                    LoadAnimation(ref lvl5_bg_road_esw, lvl5_bg_road_sheet, 2, 0);
                    LoadAnimation(ref lvl5_bg_road_n, lvl5_bg_road_sheet, 3, 0);
                    LoadAnimation(ref lvl5_bg_road_ne, lvl5_bg_road_sheet, 0, 1);
                    LoadAnimation(ref lvl5_bg_road_nes, lvl5_bg_road_sheet, 1, 1);
                    LoadAnimation(ref lvl5_bg_road_nesw, lvl5_bg_road_sheet, 2, 1);
                    LoadAnimation(ref lvl5_bg_road_new, lvl5_bg_road_sheet, 3, 1);
                    LoadAnimation(ref lvl5_bg_road_ns, lvl5_bg_road_sheet, 0, 2);
                    LoadAnimation(ref lvl5_bg_road_nsw, lvl5_bg_road_sheet, 1, 2);
                    LoadAnimation(ref lvl5_bg_road_nw, lvl5_bg_road_sheet, 2, 2);
                    LoadAnimation(ref lvl5_bg_road_s, lvl5_bg_road_sheet, 3, 2);
                    LoadAnimation(ref lvl5_bg_road_sw, lvl5_bg_road_sheet, 0, 3);
                    LoadAnimation(ref lvl5_bg_road_w, lvl5_bg_road_sheet, 1, 3);
                    LoadAnimation(ref lvl5_bg_road_we, lvl5_bg_road_sheet, 2, 3);
                    // The three takir road pieces are separate files, not cells of the road sheet.
                    LoadAnimation(ref lvl5_bg_road_takir, "Levels/Level5", "road-takir");
                    LoadAnimation(ref lvl5_bg_road_takir_end, "Levels/Level5", "takir-road-end");
                    LoadAnimation(ref lvl5_bg_road_takir_sand, "Levels/Level5", "takir-road-sand");

                    // The wall cells do not follow the suffix order. es, esw, ew and gate_little
                    // fill row 0, and ne, nes, nesw and new fill row 1. Cells (1, 2) and (0, 3)
                    // are not loaded, and the w_* pieces use row 4.
                    LoadAnimation(ref lvl5_bg_walls_es, lvl5_bg_walls_sheet, 0, 0);
                    LoadAnimation(ref lvl5_bg_walls_esw, lvl5_bg_walls_sheet, 1, 0);
                    LoadAnimation(ref lvl5_bg_walls_ne, lvl5_bg_walls_sheet, 0, 1);
                    LoadAnimation(ref lvl5_bg_walls_nes, lvl5_bg_walls_sheet, 1, 1);
                    LoadAnimation(ref lvl5_bg_walls_nesw, lvl5_bg_walls_sheet, 2, 1);
                    LoadAnimation(ref lvl5_bg_walls_new, lvl5_bg_walls_sheet, 3, 1);
                    LoadAnimation(ref lvl5_bg_walls_ns, lvl5_bg_walls_sheet, 0, 2);
                    LoadAnimation(ref lvl5_bg_walls_nsw, lvl5_bg_walls_sheet, 2, 2);
                    LoadAnimation(ref lvl5_bg_walls_nw, lvl5_bg_walls_sheet, 3, 2);
                    LoadAnimation(ref lvl5_bg_walls_sw, lvl5_bg_walls_sheet, 1, 3);
                    LoadAnimation(ref lvl5_bg_walls_ew, lvl5_bg_walls_sheet, 2, 0);
                    LoadAnimation(ref lvl5_bg_walls_w_up, lvl5_bg_walls_sheet, 3, 4);
                    LoadAnimation(ref lvl5_bg_walls_w_down, lvl5_bg_walls_sheet, 0, 4);
                    LoadAnimation(ref lvl5_bg_walls_w_left, lvl5_bg_walls_sheet, 1, 4);
                    LoadAnimation(ref lvl5_bg_walls_w_right, lvl5_bg_walls_sheet, 2, 4);
                    LoadAnimation(ref lvl5_bg_walls_w_L, lvl5_bg_walls_sheet, 3, 3);
                    LoadAnimation(ref lvl5_bg_walls_w_J, lvl5_bg_walls_sheet, 2, 3);
                    LoadAnimation(ref lvl5_bg_walls_gate_little, lvl5_bg_walls_sheet, 3, 0);
                    // The large gate and the four fragment pieces come from the walls subfolder as
                    // separate files. The fragment numbers do not follow u, d, l, r order: r uses
                    // fragment3 and l uses fragment4.
                    LoadAnimation(ref lvl5_bg_walls_gate, "Levels/Level5/walls", "gate");
                    LoadAnimation(ref lvl5_bg_walls_add_u, "Levels/Level5/walls", "fragment");
                    LoadAnimation(ref lvl5_bg_walls_add_d, "Levels/Level5/walls", "fragment2");
                    LoadAnimation(ref lvl5_bg_walls_add_l, "Levels/Level5/walls", "fragment4");
                    LoadAnimation(ref lvl5_bg_walls_add_r, "Levels/Level5/walls", "fragment3");

                    // The same sixteen palm cells that LEVEL_4 loads, read from
                    // lvl5_bg_palm_sheet, which was loaded near the top of this branch.
                    LoadAnimation(ref lvl5_bg_palm_c, lvl5_bg_palm_sheet, 1, 0);
                    LoadAnimation(ref lvl5_bg_palm_e, lvl5_bg_palm_sheet, 2, 0);
                    LoadAnimation(ref lvl5_bg_palm_n, lvl5_bg_palm_sheet, 3, 0);
                    LoadAnimation(ref lvl5_bg_palm_ne, lvl5_bg_palm_sheet, 0, 1);
                    LoadAnimation(ref lvl5_bg_palm_ner, lvl5_bg_palm_sheet, 1, 1);
                    LoadAnimation(ref lvl5_bg_palm_nw, lvl5_bg_palm_sheet, 2, 1);
                    LoadAnimation(ref lvl5_bg_palm_nwr, lvl5_bg_palm_sheet, 3, 1);
                    LoadAnimation(ref lvl5_bg_palm_s, lvl5_bg_palm_sheet, 0, 2);
                    LoadAnimation(ref lvl5_bg_palm_se, lvl5_bg_palm_sheet, 1, 2);
                    LoadAnimation(ref lvl5_bg_palm_ser, lvl5_bg_palm_sheet, 2, 2);
                    LoadAnimation(ref lvl5_bg_palm_sw, lvl5_bg_palm_sheet, 3, 2);
                    LoadAnimation(ref lvl5_bg_palm_sw_1, lvl5_bg_palm_sheet, 0, 3);
                    LoadAnimation(ref lvl5_bg_palm_sw_2, lvl5_bg_palm_sheet, 1, 3);
                    LoadAnimation(ref lvl5_bg_palm_swr, lvl5_bg_palm_sheet, 2, 3);
                    LoadAnimation(ref lvl5_bg_palm_w, lvl5_bg_palm_sheet, 3, 3);
                    LoadAnimation(ref lvl5_bg_palm_add, lvl5_bg_palm_sheet, 0, 0);

                    LoadAnimation(ref lvl5_bg_cactus, "Levels/Level5", "cactus");
                    LoadAnimation(ref lvl5_bg_plant, "Levels/Level5", "plant");
                    LoadAnimation(ref lvl5_bg_stones, "Levels/Level5", "stones");
                    LoadAnimation(ref lvl5_bg_stones2, "Levels/Level5", "stones2");
                    // The oasis loops with 140 as a six-frame sheet, with 192 as its first value.
                    LoadAnimation(ref lvl5_bg_oazis, "Levels/Level5", "oazis", 140, true);
                    lvl5_bg_oazis.SetSpriteSheetMode(192, 6);
                    LoadAnimation(ref lvl5_bg_house_128x128, "Levels/Level5", "house_128x128");
                    LoadAnimation(ref lvl5_bg_house_128x192L, "Levels/Level5", "house_128x192L");
                    LoadAnimation(ref lvl5_bg_house_128x192R, "Levels/Level5", "house_128x192R");
                    LoadAnimation(ref lvl5_bg_house_256x128, "Levels/Level5", "house_256x128");
                    LoadAnimation(ref lvl5_bg_shater_128, "Levels/Level5", "shater_128");
                    LoadAnimation(ref lvl5_bg_shater_96, "Levels/Level5", "shater_96");
                    LoadAnimation(ref lvl5_bg_shater_big, "Levels/Level5", "shater_192x128-1");
                    // The sah1 sheet uses 45, 256 and 12, and SizeH 192, the same pairing of 256
                    // and 192 as the level 4 fish farm.
                    LoadAnimation(ref lvl5_bg_sah1, "Levels/Level5", "sah1", 45, true);
                    lvl5_bg_sah1.SetSpriteSheetMode(256, 12);
                    lvl5_bg_sah1.SizeH = 192;
                    LoadAnimation(ref lvl5_bg_steam2, "Levels/Level5", "steam2");
                    LoadAnimation(ref lvl5_bg_steam3, "Levels/Level5", "steam3");
                    LoadAnimation(ref lvl5_bg_waterwell, "Levels/Level5", "waterwell", 40, true);
                    lvl5_bg_waterwell.SetSpriteSheetMode(64, 6);
                    // The worm sequence is loaded with false and sixteen 64-wide sheet frames.
                    LoadAnimation(ref lvl5_bg_shai_halud, "Levels/Level5", "shai_halud", 40, false);
                    lvl5_bg_shai_halud.SetSpriteSheetMode(64, 16);

                    LoadAnimation(ref lvl5_env_barrel_1, "Levels/Level5", "barrel");
                    LoadAnimation(ref lvl5_env_barrel_2, "Levels/Level5", "barrel2");
                    LoadAnimation(ref lvl5_env_barrel_3, "Levels/Level5", "barrel3");

                    // Fills lvl5_bg_takir[1] to [9] from row 0 of the takir sheet, with column i -
                    // 1. For example, i = 1 takes (0, 0) and i = 9 takes (8, 0). Index 0 is not
                    // written.
                    for (int i = 1; i < 10; i++) {
                        LoadAnimation(ref lvl5_bg_takir[i], lvl5_bg_takir_sheet, i - 1, 0);
                    }
                    LoadAnimation(ref lvl5_bg_palm, "Levels/Level5", "palm");
                    LoadAnimation(ref lvl5_bg_palm_rich, "Levels/Level5", "palm_rich");
                    LoadAnimation(ref lvl5_bg_palm_j, "Levels/Level5", "palm_j");


                    //pyramid
                    LoadAnimation(ref lvl5_bg_pyramid_f_base, "Levels/Level5/pyramid", "pyramids0000");
                    // lll links the two conveyor animations: the horizontal one gets lll * 9 = 45
                    // and the vertical one gets lll = 5. Changing lll changes both while keeping a
                    // nine-to-one ratio.
                    int lll = 5;
                    LoadAnimation(ref lvl5_bg_pyramid_f_h, "Levels/Level5/pyramid", "pipeline_all", lll * 9, true);
                    // The horizontal strip's sprite-sheet values are 103 and 53 with SizeH 58. The
                    // vertical strip below uses 85 and 143 with SizeH 162, the largest second
                    // value in this method.
                    lvl5_bg_pyramid_f_h.SetSpriteSheetMode(103, 53);
                    lvl5_bg_pyramid_f_h.SizeH = 58;
                    LoadAnimation(ref lvl5_bg_pyramid_f_v, "Levels/Level5/pyramid", "lenta_all", lll, true);
                    lvl5_bg_pyramid_f_v.SetSpriteSheetMode(85, 143);
                    lvl5_bg_pyramid_f_v.SizeH = 162;

                    // The sand well is loaded with the same 80, 128 and 6 as the level 1 well at
                    // the top of this method.
                    LoadAnimation(ref lvl5_bg_brunnen, "Levels/Level5", "sand_br", 80, true);
                    lvl5_bg_brunnen.SetSpriteSheetMode(128, 6);

                    LoadAnimation(ref lvl5_bg_pyramid_1, "Levels/Level5", "pyramid_1");
                    LoadAnimation(ref lvl5_bg_pyramid_2, "Levels/Level5", "pyramid_2");
                    LoadAnimation(ref lvl5_bg_pyramid_3, "Levels/Level5", "pyramid_3");
                    LoadAnimation(ref lvl5_bg_griffin, "Levels/Level5", "griffin");
                    LoadAnimation(ref lvl5_bg_griffin2, "Levels/Level5", "griffin2");
                    LoadAnimation(ref lvl5_bg_palace, "Levels/Level5", "palace");
                    // mlMl gives all four caravan sheets the same value, 25, and each is then set
                    // to 64 and 13. Changing the one variable changes all four together.
                    int mlMl = 25;
                    LoadAnimation(ref lvl5_bg_korovan, "Levels/Level5", "korovan0", mlMl, true);
                    lvl5_bg_korovan.SetSpriteSheetMode(64, 13);
                    LoadAnimation(ref lvl5_bg_korovan1, "Levels/Level5", "korovan1", mlMl, true);
                    lvl5_bg_korovan1.SetSpriteSheetMode(64, 13);
                    LoadAnimation(ref lvl5_bg_korovan2, "Levels/Level5", "korovan2", mlMl, true);
                    lvl5_bg_korovan2.SetSpriteSheetMode(64, 13);
                    LoadAnimation(ref lvl5_bg_korovan3, "Levels/Level5", "korovan3", mlMl, true);
                    lvl5_bg_korovan3.SetSpriteSheetMode(64, 13);

                    #region enemies

                    //scorpy
                    LoadAnimation(ref lvl5_scorpy, "Enemies/Scorpy", "scorpifly;scorpifly2;scorpifly3;scorpifly4", 25, true);

                    //sand cannon
                    LoadAnimation(ref lvl5_sand_cannon, "Enemies/Sandcannon", "sand_cannon");

                    // These loads reuse projectile fields from the ClockCannon and Skyship
                    // folders, so enemy code shared with earlier levels finds them filled in this
                    // level too.
                    LoadAnimation(ref lvl1_en_clock_cannon_proj, "Enemies/ClockCannon", "clock_cannon_proj");
                    LoadAnimation(ref lvl3_skyship_sponson_proj, "Enemies/Skyship", "skyship_sponson_proj");
                    // The bird field is loaded a second time in this branch, now from
                    // Enemies/Bird_d with the same six-frame list and 60. The death field that
                    // follows still comes from Enemies/Bird.
                    LoadAnimation(ref lvl2_en_bird, "Enemies/Bird_d", "bird1;bird2;bird3;bird4;bird3;bird2", 60, true);
                    LoadAnimation(ref lvl2_en_bird_death, "Enemies/Bird", "bird_death_1;bird_death_2;bird_death_3", 40, false);
                    // The third folder variant of the big delta, Enemies/BigDelta_d, with the same
                    // file names and values as LEVEL_1 and LEVEL_3.
                    LoadAnimation(ref lvl1_en_big_d_corpse, "Enemies/BigDelta_d", "big_d_corpse_1;big_d_corpse_2", 40, true);
                    LoadAnimation(ref lvl1_en_big_d_muzzle, "Enemies/BigDelta_d", "3.pushka");
                    LoadAnimation(ref lvl1_en_big_d_screw, "Enemies/BigDelta_d", "3pro");
                    LoadAnimation(ref lvl1_en_big_d_death, "Enemies/BigDelta_d", "big_d_death;big_d_death_1;big_d_death_2", 40, false);

                    LoadAnimation(ref lvl5_nagibatel_base, "Enemies/Nagibatel", "nagibatel_base");
                    LoadAnimation(ref lvl5_nagibatel_screw, "Enemies/Nagibatel", "nagibatel_screw");
                    // The gatling alternates between two files named nagibatel_gotlink_* with 95
                    // and looping. The sparks further down loop three frames with 20.
                    LoadAnimation(ref lvl5_nagibatel_gatling, "Enemies/Nagibatel", "nagibatel_gotlink_1;nagibatel_gotlink_2", 95, true);
                    LoadAnimation(ref lvl5_nagibatel_gear, "Enemies/Nagibatel", "nagibatel_gear");
                    LoadAnimation(ref lvl5_nagibatel_proj_1, "Enemies/Nagibatel", "nagibatel_proj_1");
                    LoadAnimation(ref lvl5_nagibatel_proj_2, "Enemies/Nagibatel", "nagibatel_proj_2");
                    LoadAnimation(ref lvl5_nagibatel_sparks, "Enemies/Nagibatel", "nagibatel_sparks_1;nagibatel_sparks_2;nagibatel_sparks_3", 20, true);

                    LoadAnimation(ref lvl5_lineship_base, "Enemies/Lineship", "lineship_base");
                    LoadAnimation(ref lvl5_lineship_cabine, "Enemies/Lineship", "lineship_cabine");
                    // Six propeller frames loop with 72, a value used nowhere else in this method.
                    LoadAnimation(ref lvl5_lineship_screw, "Enemies/Lineship", "lineship_propeller;lineship_propeller_2;lineship_propeller_3;lineship_propeller_4;lineship_propeller_5;lineship_propeller_6", 72, true);
                    LoadAnimation(ref lvl5_lineship_cannon, "Enemies/Lineship", "lineship_cannon");
                    LoadAnimation(ref lvl5_lineship_multimelta, "Enemies/Lineship", "lineship_multimelta");

                    // Most panzer parts come in pairs of an intact and a broken image, each loaded
                    // as a single frame. The track below is the exception and is animated.
                    LoadAnimation(ref lvl5_panzer_axe, "Enemies/Panzer", "panzer_axe");
                    LoadAnimation(ref lvl5_panzer_barrel, "Enemies/Panzer", "panzer_barrel");
                    LoadAnimation(ref lvl5_panzer_base, "Enemies/Panzer", "panzer_base");
                    LoadAnimation(ref lvl5_panzer_evil_man, "Enemies/Panzer", "panzer_evil_man");
                    LoadAnimation(ref lvl5_panzer_evil_man_defeated, "Enemies/Panzer", "panzer_evil_man_defeated");
                    LoadAnimation(ref lvl5_panzer_minitower, "Enemies/Panzer", "panzer_minitower");
                    LoadAnimation(ref lvl5_panzer_minitower_broken, "Enemies/Panzer", "panzer_minitower_broken");
                    LoadAnimation(ref lvl5_panzer_minitower_cannon, "Enemies/Panzer", "panzer_minitower_cannon");
                    LoadAnimation(ref lvl5_panzer_minitower_cannon_broken, "Enemies/Panzer", "panzer_minitower_cannon_broken");
                    LoadAnimation(ref lvl5_panzer_obves, "Enemies/Panzer", "panzer_obves");
                    LoadAnimation(ref lvl5_panzer_sponson, "Enemies/Panzer", "panzer_sponson");
                    LoadAnimation(ref lvl5_panzer_sponson_cannon, "Enemies/Panzer", "panzer_sponson_cannon");
                    LoadAnimation(ref lvl5_panzer_sponson_cannon_broken, "Enemies/Panzer", "panzer_sponson_cannon_broken");
                    LoadAnimation(ref lvl5_panzer_sponson_ry4ag, "Enemies/Panzer", "panzer_sponson_ry4ag");
                    LoadAnimation(ref lvl5_panzer_tower, "Enemies/Panzer", "panzer_tower");
                    LoadAnimation(ref lvl5_panzer_tower_cannon, "Enemies/Panzer", "panzer_tower_cannon");
                    LoadAnimation(ref lvl5_panzer_tower_cannon_broken, "Enemies/Panzer", "panzer_tower_cannon_broken");
                    // The forward track and the track_rev version each have their own four files
                    // and the same 80 value.
                    LoadAnimation(ref lvl5_panzer_track, "Enemies/Panzer", "panzer_track_1;panzer_track_2;panzer_track_3;panzer_track_4", 80, true);
                    LoadAnimation(ref lvl5_panzer_track_rev, "Enemies/Panzer", "panzer_track_rev_1;panzer_track_rev_2;panzer_track_rev_3;panzer_track_rev_4", 80, true);

                    // This reload gives the castle beam three frames, where LEVEL_4 uses four. The
                    // sparks and end sequences below keep LEVEL_4's frame lists.
                    LoadAnimation(ref lvl4_castle_laser_beam, "Enemies/Castle", "beam_1;beam_2;beam_3", 30, true);
                    LoadAnimation(ref lvl4_castle_laser_beam_sparks, "Enemies/Castle", "beam_base_1;beam_base_2;beam_base_3;beam_base_4", 70, true);
                    LoadAnimation(ref lvl4_castle_laser_beam_end, "Enemies/Castle", "beam_end_1;beam_end_2", 30, true);

                    LoadAnimation(ref lvl3_skyship_big_cannon_proj, "Enemies/Skyship", "skyship_big_cannon_proj");

                    LoadAnimation(ref lvl2_centipede_base, "Enemies/Centipede", "lvl2_snake_base");
                    LoadAnimation(ref lvl2_centipede_head, "Enemies/Centipede", "lvl2_snake_head");
                    LoadAnimation(ref lvl2_centipede_mandible, "Enemies/Centipede", "lvl2_snake_mandible");

                    #endregion
            
                    break;
                case SceneManager.SceneID.LEVEL_6:
                    // Every rock, road and pipe cell in this branch reads lvl6_bg_sheet, so this
                    // load must stay first. The sheet is read eight cells across: the road cells
                    // run (0..7, 0) and then (0..6, 1).
                    LoadAnimation(ref lvl6_bg_sheet, "Levels/Level6", "lvl6_bg");
                    // earth_rocks[1] takes (7, 1), the column right after the last road cell of
                    // row 1, and [2] to [9] take row 2. The array slots 1 to 9 are used, and index
                    // 0 is not written.
                    LoadAnimation(ref lvl6_earth_rocks[1], lvl6_bg_sheet, 7, 1);
                    LoadAnimation(ref lvl6_earth_rocks[2], lvl6_bg_sheet, 0, 2);
                    LoadAnimation(ref lvl6_earth_rocks[3], lvl6_bg_sheet, 1, 2);
                    LoadAnimation(ref lvl6_earth_rocks[4], lvl6_bg_sheet, 2, 2);
                    LoadAnimation(ref lvl6_earth_rocks[5], lvl6_bg_sheet, 3, 2);
                    LoadAnimation(ref lvl6_earth_rocks[6], lvl6_bg_sheet, 4, 2);
                    LoadAnimation(ref lvl6_earth_rocks[7], lvl6_bg_sheet, 5, 2);
                    LoadAnimation(ref lvl6_earth_rocks[8], lvl6_bg_sheet, 6, 2);
                    LoadAnimation(ref lvl6_earth_rocks[9], lvl6_bg_sheet, 7, 2);
                    // rocks_earth uses indices 1 to 9 plus 11, 33, 77 and 99, so the array must be
                    // at least 100 long. The cells are spread over rows 6 to 8, with [11] at (7,
                    // 6).
                    LoadAnimation(ref lvl6_rocks_earth[1], lvl6_bg_sheet, 6, 6);
                    LoadAnimation(ref lvl6_rocks_earth[2], lvl6_bg_sheet, 0, 7);
                    LoadAnimation(ref lvl6_rocks_earth[3], lvl6_bg_sheet, 1, 7);
                    LoadAnimation(ref lvl6_rocks_earth[4], lvl6_bg_sheet, 3, 7);
                    LoadAnimation(ref lvl6_rocks_earth[5], lvl6_bg_sheet, 4, 7);
                    LoadAnimation(ref lvl6_rocks_earth[6], lvl6_bg_sheet, 5, 7);
                    LoadAnimation(ref lvl6_rocks_earth[7], lvl6_bg_sheet, 6, 7);
                    LoadAnimation(ref lvl6_rocks_earth[8], lvl6_bg_sheet, 0, 8);
                    LoadAnimation(ref lvl6_rocks_earth[9], lvl6_bg_sheet, 1, 8);
                    LoadAnimation(ref lvl6_rocks_earth[11], lvl6_bg_sheet, 7, 6);
                    LoadAnimation(ref lvl6_rocks_earth[33], lvl6_bg_sheet, 2, 7);
                    LoadAnimation(ref lvl6_rocks_earth[77], lvl6_bg_sheet, 7, 7);
                    LoadAnimation(ref lvl6_rocks_earth[99], lvl6_bg_sheet, 2, 8);
                    // lava_rocks uses the same sparse index set as rocks_earth (1 to 9, 11, 33,
                    // 77, 99). Its cells cover row 3 and columns 0 to 4 of row 4, and pipe[0]
                    // picks up at (5, 4).
                    LoadAnimation(ref lvl6_lava_rocks[1], lvl6_bg_sheet, 0, 3);
                    LoadAnimation(ref lvl6_lava_rocks[2], lvl6_bg_sheet, 2, 3);
                    LoadAnimation(ref lvl6_lava_rocks[3], lvl6_bg_sheet, 3, 3);
                    LoadAnimation(ref lvl6_lava_rocks[4], lvl6_bg_sheet, 5, 3);
                    LoadAnimation(ref lvl6_lava_rocks[5], lvl6_bg_sheet, 6, 3);
                    LoadAnimation(ref lvl6_lava_rocks[6], lvl6_bg_sheet, 7, 3);
                    LoadAnimation(ref lvl6_lava_rocks[7], lvl6_bg_sheet, 0, 4);
                    LoadAnimation(ref lvl6_lava_rocks[8], lvl6_bg_sheet, 2, 4);
                    LoadAnimation(ref lvl6_lava_rocks[9], lvl6_bg_sheet, 3, 4);
                    LoadAnimation(ref lvl6_lava_rocks[11], lvl6_bg_sheet, 1, 3);
                    LoadAnimation(ref lvl6_lava_rocks[33], lvl6_bg_sheet, 4, 3);
                    LoadAnimation(ref lvl6_lava_rocks[77], lvl6_bg_sheet, 1, 4);
                    LoadAnimation(ref lvl6_lava_rocks[99], lvl6_bg_sheet, 4, 4);
                    // rocks_lava uses only indices 1 to 9, reading (3..7, 8) and then (0..3, 9).
                    LoadAnimation(ref lvl6_rocks_lava[1], lvl6_bg_sheet, 3, 8);
                    LoadAnimation(ref lvl6_rocks_lava[2], lvl6_bg_sheet, 4, 8);
                    LoadAnimation(ref lvl6_rocks_lava[3], lvl6_bg_sheet, 5, 8);
                    LoadAnimation(ref lvl6_rocks_lava[4], lvl6_bg_sheet, 6, 8);
                    LoadAnimation(ref lvl6_rocks_lava[5], lvl6_bg_sheet, 7, 8);
                    LoadAnimation(ref lvl6_rocks_lava[6], lvl6_bg_sheet, 0, 9);
                    LoadAnimation(ref lvl6_rocks_lava[7], lvl6_bg_sheet, 1, 9);
                    LoadAnimation(ref lvl6_rocks_lava[8], lvl6_bg_sheet, 2, 9);
                    LoadAnimation(ref lvl6_rocks_lava[9], lvl6_bg_sheet, 3, 9);
                    // The burned trees sheet is read four across. The cells from c to w run in
                    // reading order, (0, 0) to (0, 3), thirteen in all.
                    LoadAnimation(ref lvl6_bg_burned_trees_sheet, "Levels/Level6", "lvl6_burned_trees");
                    LoadAnimation(ref lvl6_bg_burned_trees_c, lvl6_bg_burned_trees_sheet, 0, 0);
                    LoadAnimation(ref lvl6_bg_burned_trees_e, lvl6_bg_burned_trees_sheet, 1, 0);
                    LoadAnimation(ref lvl6_bg_burned_trees_n, lvl6_bg_burned_trees_sheet, 2, 0);
                    LoadAnimation(ref lvl6_bg_burned_trees_ne, lvl6_bg_burned_trees_sheet, 3, 0);
                    LoadAnimation(ref lvl6_bg_burned_trees_ner, lvl6_bg_burned_trees_sheet, 0, 1);
                    LoadAnimation(ref lvl6_bg_burned_trees_nw, lvl6_bg_burned_trees_sheet, 1, 1);
                    LoadAnimation(ref lvl6_bg_burned_trees_nwr, lvl6_bg_burned_trees_sheet, 2, 1);
                    LoadAnimation(ref lvl6_bg_burned_trees_s, lvl6_bg_burned_trees_sheet, 3, 1);
                    LoadAnimation(ref lvl6_bg_burned_trees_se, lvl6_bg_burned_trees_sheet, 0, 2);
                    LoadAnimation(ref lvl6_bg_burned_trees_ser, lvl6_bg_burned_trees_sheet, 1, 2);
                    LoadAnimation(ref lvl6_bg_burned_trees_sw, lvl6_bg_burned_trees_sheet, 2, 2);
                    LoadAnimation(ref lvl6_bg_burned_trees_swr, lvl6_bg_burned_trees_sheet, 3, 2);
                    LoadAnimation(ref lvl6_bg_burned_trees_w, lvl6_bg_burned_trees_sheet, 0, 3);
                    // The barbed wire sheet is loaded into lvl6_bg_walls_sheet, and its fifteen
                    // cells use end pieces (nend, wend, send, eend) that the level 5 walls do not
                    // have.
                    LoadAnimation(ref lvl6_bg_walls_sheet, "Levels/Level6", "lvl6_provolka");
                    LoadAnimation(ref lvl6_bg_walls_es, lvl6_bg_walls_sheet, 3, 2);
                    LoadAnimation(ref lvl6_bg_walls_esw, lvl6_bg_walls_sheet, 1, 0);
                    LoadAnimation(ref lvl6_bg_walls_ne, lvl6_bg_walls_sheet, 3, 0);
                    LoadAnimation(ref lvl6_bg_walls_nes, lvl6_bg_walls_sheet, 1, 1);
                    LoadAnimation(ref lvl6_bg_walls_nesw, lvl6_bg_walls_sheet, 2, 1);
                    LoadAnimation(ref lvl6_bg_walls_new, lvl6_bg_walls_sheet, 3, 1);
                    LoadAnimation(ref lvl6_bg_walls_ns, lvl6_bg_walls_sheet, 0, 2);
                    LoadAnimation(ref lvl6_bg_walls_nsw, lvl6_bg_walls_sheet, 1, 2);
                    LoadAnimation(ref lvl6_bg_walls_nw, lvl6_bg_walls_sheet, 2, 2);
                    LoadAnimation(ref lvl6_bg_walls_sw, lvl6_bg_walls_sheet, 1, 3);
                    LoadAnimation(ref lvl6_bg_walls_ew, lvl6_bg_walls_sheet, 2, 0);
                    LoadAnimation(ref lvl6_bg_walls_nend, lvl6_bg_walls_sheet, 0, 1);
                    LoadAnimation(ref lvl6_bg_walls_wend, lvl6_bg_walls_sheet, 2, 3);
                    LoadAnimation(ref lvl6_bg_walls_send, lvl6_bg_walls_sheet, 0, 3);
                    LoadAnimation(ref lvl6_bg_walls_eend, lvl6_bg_walls_sheet, 0, 0);
                    // The trench cells use exactly the same coordinates as the walls above, suffix
                    // for suffix. The two sheets therefore share one layout, and a change to one
                    // list without the other would make matching suffixes pick different shapes.
                    LoadAnimation(ref lvl6_bg_okopy_sheet, "Levels/Level6", "lvl6_okopy");
                    LoadAnimation(ref lvl6_bg_okopy_es, lvl6_bg_okopy_sheet, 3, 2);
                    LoadAnimation(ref lvl6_bg_okopy_esw, lvl6_bg_okopy_sheet, 1, 0);
                    LoadAnimation(ref lvl6_bg_okopy_ne, lvl6_bg_okopy_sheet, 3, 0);
                    LoadAnimation(ref lvl6_bg_okopy_nes, lvl6_bg_okopy_sheet, 1, 1);
                    LoadAnimation(ref lvl6_bg_okopy_nesw, lvl6_bg_okopy_sheet, 2, 1);
                    LoadAnimation(ref lvl6_bg_okopy_new, lvl6_bg_okopy_sheet, 3, 1);
                    LoadAnimation(ref lvl6_bg_okopy_ns, lvl6_bg_okopy_sheet, 0, 2);
                    LoadAnimation(ref lvl6_bg_okopy_nsw, lvl6_bg_okopy_sheet, 1, 2);
                    LoadAnimation(ref lvl6_bg_okopy_nw, lvl6_bg_okopy_sheet, 2, 2);
                    LoadAnimation(ref lvl6_bg_okopy_sw, lvl6_bg_okopy_sheet, 1, 3);
                    LoadAnimation(ref lvl6_bg_okopy_ew, lvl6_bg_okopy_sheet, 2, 0);
                    LoadAnimation(ref lvl6_bg_okopy_nend, lvl6_bg_okopy_sheet, 0, 1);
                    LoadAnimation(ref lvl6_bg_okopy_wend, lvl6_bg_okopy_sheet, 2, 3);
                    LoadAnimation(ref lvl6_bg_okopy_send, lvl6_bg_okopy_sheet, 0, 3);
                    LoadAnimation(ref lvl6_bg_okopy_eend, lvl6_bg_okopy_sheet, 0, 0);
                    LoadAnimation(ref lvl6_bg_angel_statue, "Levels/Level6", "angel_statue");
                    LoadAnimation(ref lvl6_bg_dark_cloud, "Levels/Level6", "dark_cloud");
                    LoadAnimation(ref lvl6_bg_gnezdo, "Levels/Level6", "gnezdo");
                    LoadAnimation(ref lvl6_bg_grave1, "Levels/Level6", "grave1");
                    LoadAnimation(ref lvl6_bg_grave2, "Levels/Level6", "grave2");
                    LoadAnimation(ref lvl6_bg_grave1_a, "Levels/Level6", "grave1_a");
                    LoadAnimation(ref lvl6_bg_grave2_a, "Levels/Level6", "grave2_a");
                    LoadAnimation(ref lvl6_bg_house_destroyed, "Levels/Level6", "house_destroyed");
                    LoadAnimation(ref lvl6_bg_inferno_castle, "Levels/Level6", "inferno_castle");
                    LoadAnimation(ref lvl6_bg_matjugalnik, "Levels/Level6", "matjugalnik");
                    LoadAnimation(ref lvl6_env_meshki, "Levels/Level6", "meshki");
                    LoadAnimation(ref lvl6_env_provolka_koljuchaja, "Levels/Level6", "provolka_koljuchaja");
                    //roasted machine
                    LoadAnimation(ref lvl6_bg_rosted_machine_1, "Levels/Level6", "rosted_machine_1", 200, true);
                    LoadAnimation(ref lvl6_bg_rosted_machine_2, "Levels/Level6", "rosted_machine_2", 100, true);
                    LoadAnimation(ref lvl6_bg_rosted_machine_3, "Levels/Level6", "rosted_machine_3", 100, true);
                    lvl6_bg_rosted_machine_1.SetSpriteSheetMode(140, 10);
                    lvl6_bg_rosted_machine_2.SetSpriteSheetMode(127, 7);
                    lvl6_bg_rosted_machine_2.SizeH = 100;
                    lvl6_bg_rosted_machine_3.SetSpriteSheetMode(255, 4);
                    lvl6_bg_rosted_machine_3.SizeH = 128;
                    LoadAnimation(ref lvl6_bg_sirena, "Levels/Level6", "sirena");
                    // The same three settings as the LEVEL_1 factory lights (100, 512 and 20, and
                    // SizeH 384), applied to a separate Level6 asset named sputnik_factory.
                    LoadAnimation(ref lvl6_bg_sputnik_factory, "Levels/Level6", "sputnik_factory", 100, true);
                    lvl6_bg_sputnik_factory.SetSpriteSheetMode(512, 20);
                    lvl6_bg_sputnik_factory.SizeH = 384;
                    LoadAnimation(ref lvl6_bg_tank_ej, "Levels/Level6", "tank-ej");
                    LoadAnimation(ref lvl6_bg_treshina, "Levels/Level6", "treshina");
                    LoadAnimation(ref lvl6_bg_tunnel, "Levels/Level6", "tunnel");
                    //vyshka
                    LoadAnimation(ref lvl6_bg_vyshka, "Levels/Level6", "vishka");
                    LoadAnimation(ref lvl6_bg_vyshka_projector, "Levels/Level6", "vishka_projector");
                    LoadAnimation(ref lvl6_bg_vyshka_roof, "Levels/Level6", "vishka_roof");
                    LoadAnimation(ref lvl6_bg_vyshka_rupor, "Levels/Level6", "vishka_rupor");
                    LoadAnimation(ref lvl6_bg_vyshka_beam, "Levels/Level6", "search_beam");
                    LoadAnimation(ref lvl6_env_vulcan_128, "Levels/Level6", "vulcan_128");
                    LoadAnimation(ref lvl6_env_vulcan_192, "Levels/Level6", "vulcan_192");
                    // Of the three volcano sizes, only the 256 one is animated, with 80, 256 and
                    // 10, and its SizeH of 284 exceeds 256.
                    LoadAnimation(ref lvl6_env_vulcan_256, "Levels/Level6", "vulcan_256", 80, true);
                    lvl6_env_vulcan_256.SetSpriteSheetMode(256, 10);
                    lvl6_env_vulcan_256.SizeH = 284;
                    LoadAnimation(ref lvl6_bg_rail_l, "Levels/Level6", "rail_l");
                    LoadAnimation(ref lvl6_bg_rail_r, "Levels/Level6", "rail_r");
                    LoadAnimation(ref lvl6_bg_altar, "Levels/Level6", "altar");
                    LoadAnimation(ref lvl6_bg_garg, "Levels/Level6", "garg");
                    LoadAnimation(ref lvl6_bg_waterwell_hell, "Levels/Level6", "waterwell_hell");
                    // Seventeen pipe cells, lvl6_bg_pipe[0] to [16], in reading order from (5, 4)
                    // to (5, 6). Together with the other lists they fill this sheet from row 4 to
                    // row 6 without overlap.
                    LoadAnimation(ref lvl6_bg_pipe[0], lvl6_bg_sheet, 5, 4);
                    LoadAnimation(ref lvl6_bg_pipe[1], lvl6_bg_sheet, 6, 4);
                    LoadAnimation(ref lvl6_bg_pipe[2], lvl6_bg_sheet, 7, 4);
                    LoadAnimation(ref lvl6_bg_pipe[3], lvl6_bg_sheet, 0, 5);
                    LoadAnimation(ref lvl6_bg_pipe[4], lvl6_bg_sheet, 1, 5);
                    LoadAnimation(ref lvl6_bg_pipe[5], lvl6_bg_sheet, 2, 5);
                    LoadAnimation(ref lvl6_bg_pipe[6], lvl6_bg_sheet, 3, 5);
                    LoadAnimation(ref lvl6_bg_pipe[7], lvl6_bg_sheet, 4, 5);
                    LoadAnimation(ref lvl6_bg_pipe[8], lvl6_bg_sheet, 5, 5);
                    LoadAnimation(ref lvl6_bg_pipe[9], lvl6_bg_sheet, 6, 5);
                    LoadAnimation(ref lvl6_bg_pipe[10], lvl6_bg_sheet, 7, 5);
                    LoadAnimation(ref lvl6_bg_pipe[11], lvl6_bg_sheet, 0, 6);
                    LoadAnimation(ref lvl6_bg_pipe[12], lvl6_bg_sheet, 1, 6);
                    LoadAnimation(ref lvl6_bg_pipe[13], lvl6_bg_sheet, 2, 6);
                    LoadAnimation(ref lvl6_bg_pipe[14], lvl6_bg_sheet, 3, 6);
                    LoadAnimation(ref lvl6_bg_pipe[15], lvl6_bg_sheet, 4, 6);
                    LoadAnimation(ref lvl6_bg_pipe[16], lvl6_bg_sheet, 5, 6);
                    LoadAnimation(ref lvl6_bg_schlagbaum_nw, "Levels/Level6", "schlagbaum_nw");
                    LoadAnimation(ref lvl6_bg_schlagbaum_ne, "Levels/Level6", "schlagbaum_ne");
                    LoadAnimation(ref lvl6_bg_schlagbaum_sw, "Levels/Level6", "schlagbaum_sw");
                    LoadAnimation(ref lvl6_bg_schlagbaum_se, "Levels/Level6", "schlagbaum_se");
                    LoadAnimation(ref lvl6_bg_kristall_little, "Levels/Level6", "kristall-little");
                    LoadAnimation(ref lvl6_env_kristall, "Levels/Level6", "kristall");
                    LoadAnimation(ref lvl6_bg_skeleton, "Levels/Level6", "skeleton");
                    LoadAnimation(ref lvl6_bg_skeleton_cow, "Levels/Level6", "skeleton_cow");
                    LoadAnimation(ref lvl6_bg_skull, "Levels/Level6", "skull");
                    LoadAnimation(ref lvl6_bg_skulls, "Levels/Level6", "skulls");
                    // Fifteen road cells, lvl6_bg_dorogi[0] to [14], from (0, 0) to (6, 1) in
                    // reading order.
                    LoadAnimation(ref lvl6_bg_dorogi[0], lvl6_bg_sheet, 0, 0);
                    LoadAnimation(ref lvl6_bg_dorogi[1], lvl6_bg_sheet, 1, 0);
                    LoadAnimation(ref lvl6_bg_dorogi[2], lvl6_bg_sheet, 2, 0);
                    LoadAnimation(ref lvl6_bg_dorogi[3], lvl6_bg_sheet, 3, 0);
                    LoadAnimation(ref lvl6_bg_dorogi[4], lvl6_bg_sheet, 4, 0);
                    LoadAnimation(ref lvl6_bg_dorogi[5], lvl6_bg_sheet, 5, 0);
                    LoadAnimation(ref lvl6_bg_dorogi[6], lvl6_bg_sheet, 6, 0);
                    LoadAnimation(ref lvl6_bg_dorogi[7], lvl6_bg_sheet, 7, 0);
                    LoadAnimation(ref lvl6_bg_dorogi[8], lvl6_bg_sheet, 0, 1);
                    LoadAnimation(ref lvl6_bg_dorogi[9], lvl6_bg_sheet, 1, 1);
                    LoadAnimation(ref lvl6_bg_dorogi[10], lvl6_bg_sheet, 2, 1);
                    LoadAnimation(ref lvl6_bg_dorogi[11], lvl6_bg_sheet, 3, 1);
                    LoadAnimation(ref lvl6_bg_dorogi[12], lvl6_bg_sheet, 4, 1);
                    LoadAnimation(ref lvl6_bg_dorogi[13], lvl6_bg_sheet, 5, 1);
                    LoadAnimation(ref lvl6_bg_dorogi[14], lvl6_bg_sheet, 6, 1);
                    LoadAnimation(ref lvl6_bg_kokokust, "Levels/Level6", "kokokust");
                    LoadAnimation(ref lvl6_bg_kristall_little_a, "Levels/Level6", "kristall-little_a");
                    LoadAnimation(ref lvl6_env_kristall_a, "Levels/Level6", "kristall_a");
                    LoadAnimation(ref lvl6_env_mostik, "Levels/Level6", "mostik");
                    LoadAnimation(ref lvl6_bg_skeleton_a, "Levels/Level6", "skeleton_a");
                    LoadAnimation(ref lvl6_bg_skeleton_cow_a, "Levels/Level6", "skeleton_cow_a");
                    LoadAnimation(ref lvl6_bg_skull_a, "Levels/Level6", "skull_a");
                    LoadAnimation(ref lvl6_bg_skulls_a, "Levels/Level6", "skulls_a");
                    LoadAnimation(ref lvl6_bg_kamni, "Levels/Level6", "kamni");
                    LoadAnimation(ref lvl6_bg_kamni_a, "Levels/Level6", "kamni_2");
                    LoadAnimation(ref lvl6_bg_big_kamni, "Levels/Level6", "big_kamni");
                    // The grizzly's sprite-sheet mode is set after the unrelated stena_truba load.
                    // What matters is that it follows the gryzly load itself.
                    LoadAnimation(ref lvl6_bg_gryzly, "Levels/Level6", "gryzly", 130, true);
                    LoadAnimation(ref lvl6_bg_stena_truba, "Levels/Level6", "stena_truba");
                    lvl6_bg_gryzly.SetSpriteSheetMode(64, 9);
                    LoadAnimation(ref lvl6_bg_skeleton_b, "Levels/Level6", "skeleton_b");
                    LoadAnimation(ref lvl6_bg_skeleton_cow_b, "Levels/Level6", "skeleton_cow_b");
                    LoadAnimation(ref lvl6_bg_skull_b, "Levels/Level6", "skull_b");
                    // The level 2 barrels and trash are reloaded from Levels/Level_2 into their
                    // lvl2_ fields for this level.
                    LoadAnimation(ref lvl2_env_barrel_1, "Levels/Level_2", "barrel");
                    LoadAnimation(ref lvl2_env_barrel_2, "Levels/Level_2", "barrel2");
                    LoadAnimation(ref lvl2_env_barrel_3, "Levels/Level_2", "barrel3");
                    LoadAnimation(ref lvl2_env_trash_1, "Levels/Level_2", "trash_1");
                    LoadAnimation(ref lvl2_env_trash_2, "Levels/Level_2", "trash_2");
                    LoadAnimation(ref lvl2_env_trash_3, "Levels/Level_2", "trash_3");
                    // Each level 6 enemy part is loaded as a single image from its enemy folder.
                    // None of these use frame lists.
                    LoadAnimation(ref lvl6_helldelta, "Enemies/Helldelta", "helldelta");
                    LoadAnimation(ref lvl6_mongol, "Enemies/Mongol", "mongol");
                    LoadAnimation(ref lvl6_vulkan_base, "Enemies/Vulkan", "vulkan_base");
                    LoadAnimation(ref lvl6_vulkan_tsokol, "Enemies/Vulkan", "vulkan_zokol");
                    LoadAnimation(ref lvl6_vulkan_cannon, "Enemies/Vulkan", "vulkan_cannon");
                    LoadAnimation(ref lvl6_vulkan_cannon_destructed, "Enemies/Vulkan", "vulkan_cannon_destructed");
                    LoadAnimation(ref lvl6_vulkan_roof, "Enemies/Vulkan", "vulkan_roof");
                    LoadAnimation(ref lvl6_skorlupa_shell, "Enemies/Skorlupa", "skorlupa_shell");
                    LoadAnimation(ref lvl6_skorlupa_podporka, "Enemies/Skorlupa", "skorlupa_podporka");
                    LoadAnimation(ref lvl6_skorlupa_screw, "Enemies/Skorlupa", "skorlupa_screw");
                    LoadAnimation(ref lvl6_skorlupa_engine, "Enemies/Skorlupa", "skorlupa_engine");
                    LoadAnimation(ref lvl6_skorlupa_cannon, "Enemies/Skorlupa", "skorlupa_cannon");
                    LoadAnimation(ref lvl6_turtle_eye_cannon_1, "Enemies/Turtle", "turtle_eye_cannon_1");
                    LoadAnimation(ref lvl6_turtle_eye_cannon_2, "Enemies/Turtle", "turtle_eye_cannon_2");
                    LoadAnimation(ref lvl6_turtle_eye_cannon_base, "Enemies/Turtle", "turtle_eye_cannon_base");
                    LoadAnimation(ref lvl6_turtle_eye_cannon_proj, "Enemies/Turtle", "turtle_eye_cannon_proj");
                    LoadAnimation(ref lvl6_turtle_garpun, "Enemies/Turtle", "turtle_garpun");
                    LoadAnimation(ref lvl6_turtle_garpun_base, "Enemies/Turtle", "turtle_garpun_base");
                    LoadAnimation(ref lvl6_turtle_hand_base, "Enemies/Turtle", "turtle_hand_base");
                    LoadAnimation(ref lvl6_turtle_lokot, "Enemies/Turtle", "turtle_lokot");
                    LoadAnimation(ref lvl6_turtle_stalin_organ_base, "Enemies/Turtle", "turtle_stalin_organ_base");
                    LoadAnimation(ref lvl6_turtle_stalin_organ_cannon, "Enemies/Turtle", "turtle_stalin_organ_cannon");
                    LoadAnimation(ref lvl6_turtle_stalin_organ_cannon_d, "Enemies/Turtle", "turtle_stalin_organ_cannon_destroyed");
                    LoadAnimation(ref lvl6_turtle_base, "Enemies/Turtle", "turtle_base");
                    LoadAnimation(ref lvl6_turtle_head, "Enemies/Turtle", "turtle_head");
                    LoadAnimation(ref lvl6_turtle_head_cannon, "Enemies/Turtle", "turtle_head_cannon");
                    LoadAnimation(ref lvl6_turtle_jvalo, "Enemies/Turtle", "turtle_jvalo");
                    LoadAnimation(ref lvl6_turtle_jvalo_base, "Enemies/Turtle", "turtle_jvalo_base");
                    LoadAnimation(ref lvl6_turtle_king, "Enemies/Turtle", "turtle_king");
                    LoadAnimation(ref lvl6_turtle_king_cannon, "Enemies/Turtle", "turtle_king_cannon");
                    LoadAnimation(ref lvl6_turtle_kle6nya, "Enemies/Turtle", "turtle_kle6nya");
                    LoadAnimation(ref lvl6_turtle_mask, "Enemies/Turtle", "turtle_mask");
                    LoadAnimation(ref lvl6_turtle_middle, "Enemies/Turtle", "turtle_middle");
                    LoadAnimation(ref lvl6_turtle_pulemet, "Enemies/Turtle", "turtle_pulemet");
                    LoadAnimation(ref lvl6_turtle_skull, "Enemies/Turtle", "turtle_skull");
                    LoadAnimation(ref lvl6_turtle_skull_4, "Enemies/Turtle", "turtle_skull_4");
                    LoadAnimation(ref lvl6_turtle_wirbel, "Enemies/Turtle", "turtle_wirbel");
                    // The helicopter's top screw from Enemies/Helli is reloaded among the turtle
                    // parts, into the same field LEVEL_2 uses.
                    LoadAnimation(ref lvl2_helli_screw_top, "Enemies/Helli", "lvl2_helli_screw_top");
                    LoadAnimation(ref lvl6_turtle_lopast, "Enemies/Turtle", "turtle_lopast");
                    LoadAnimation(ref lvl6_turtle_hand, "Enemies/Turtle", "turtle_hand");
                    LoadAnimation(ref lvl6_turtle_back_cannon, "Enemies/Turtle", "back_cannon");
                    LoadAnimation(ref lvl3_skyship_big_cannon_proj, "Enemies/Skyship", "skyship_big_cannon_proj");
                    // The turtle's SkullEyes effect goes through the same LoadParticlesEffect
                    // helper as the level 4 beholder beam, filling one emitter and one renderer
                    // field.
                    LoadParticlesEffect(out lvl6_turtle_eye_emmiter, out lvl6_turtle_eye_renderer, "Enemies/Turtle/SkullEyes", sceneManager);
                    LoadAnimation(ref lvl6_turtle_core_option, "Enemies/Turtle", "core_option");
                    LoadAnimation(ref lvl3_skyship_sponson_proj, "Enemies/Skyship", "skyship_sponson_proj");
                    // From here to the church, level 6 reloads sets from earlier levels with their
                    // earlier arguments: Zug, clock cannon projectile, wall, gate, wall cannon,
                    // press, morgenstern and church.
                    LoadAnimation(ref lvl1_en_zug_head, "Enemies/Zug", "zug_head");
                    LoadAnimation(ref lvl1_en_zug_wagen, "Enemies/Zug", "zug_wagen");
                    LoadAnimation(ref lvl1_en_zug_cannon, "Enemies/Zug", "zug_cannon");
                    LoadAnimation(ref lvl1_en_zug_cannon_base, "Enemies/Zug", "zug_cannon_base");
                    LoadAnimation(ref lvl1_en_zug_beam, "Enemies/Zug", "zug_beam");
                    LoadAnimation(ref lvl1_en_clock_cannon_proj, "Enemies/ClockCannon", "clock_cannon_proj");
                    LoadAnimation(ref lvl2_wall, "Levels/Level_2", "wall");
                    LoadAnimation(ref lvl2_gate_good, "Enemies/Gate", "gate");
                    LoadAnimation(ref wallCannonAnim, "Enemies/WallCannon", "wall_cannon_base");
                    LoadAnimation(ref wallCannonDeathAnim, "Enemies/WallCannon", "wall_cannon_d_1;wall_cannon_d_2;wall_cannon_d_3", 40, false);
                    LoadAnimation(ref wallCannonTubeAnim, "Enemies/WallCannon", "wall_cannon_tube_1;wall_cannon_tube_2;wall_cannon_tube_3;wall_cannon_tube_4", 40, true);
                    LoadAnimation(ref wallCannonProjectileAnim, "Enemies/WallCannon", "wall_cannon_projectile");
                    LoadAnimation(ref lvl2_press_balk, "Enemies/Press", "press_balk");
                    LoadAnimation(ref lvl2_press_base, "Enemies/Press", "press_base");
                    LoadAnimation(ref lvl2_press_blade, "Enemies/Press", "press_blade");
                    LoadAnimation(ref lvl2_press_clock, "Enemies/Press", "press_clock");
                    LoadAnimation(ref lvl2_press_cross, "Enemies/Press", "press_cross");
                    LoadAnimation(ref lvl2_press_podstavka, "Enemies/Press", "press_podstavka");
                    LoadAnimation(ref lvl2_press_telescope, "Enemies/Press", "press_telescope");
                    LoadAnimation(ref lvl1_en_zep_morgenstern, "Enemies/Zeppelin", "zep_morgenstern");
                    LoadAnimation(ref lvl2_env_church, "Levels/Level_2", "church");

                    // AFTER VYSHKA

                    LoadAnimation(ref lvl6_bg_after_grass, "Levels/Level_0a", "bg_lvl1_3");
                    LoadAnimation(ref lvl6_bg_after_tree, "Levels/Level_0a", "bg_lvl1_2");
                    LoadAnimation(ref lvl6_bg_after_wheat, "Levels/Level_0a", "wheat");
                    LoadAnimation(ref lvl6_bg_after_apple, "Levels/Level_0a", "bg_lvl1_5");
                    // Level 1's sheet is reloaded just before the LoadLevel1 calls, matching
                    // LEVEL_2, which also loads it right before its own LoadLevel1 group.
                    LoadAnimation(ref lvl1_bg_sheet, "Levels/Level_0a", "lvl1_bg");
                    // The road uses 110, the same number as LEVEL_2's road. The wheat field edges
                    // use 59 to 64, the south road 111, and the stone grass 55.
                    LoadLevel1(ref lvl6_bg_after_road, 110);//Road
                    LoadLevel1(ref lvl6_bg_after_wheat_w, 64);//wheat field
                    LoadLevel1(ref lvl6_bg_after_wheat_e, 63);
                    LoadLevel1(ref lvl6_bg_after_wheat_s, 62);
                    LoadLevel1(ref lvl6_bg_after_wheat_sw, 59);
                    LoadLevel1(ref lvl6_bg_after_wheat_se, 60);
                    LoadLevel1(ref lvl6_bg_after_road_s, 111);
                    LoadLevel1(ref lvl6_bg_after_stone_grass, 55);

                    break;
                default:
                    // id is appended through the enum's ToString, so the message ends with the
                    // member name, or with the bare number when the value has no named member.
                    throw new Exception("Default in switch in \"TextureManager.Load()\". ID = "+id);
            }

            // Logs the total entry count of loadedTextures and splits it using common_textures_no.
            // For example, 500 loaded with 120 common prints "500 textures are loaded. (common:
            // 120, lvl=380)".
            Misc.WriteLine(loadedTextures.Count + " textures are loaded. (common: " + common_textures_no + ", lvl=" + (loadedTextures.Count - common_textures_no)+")");
        }

    }
}
