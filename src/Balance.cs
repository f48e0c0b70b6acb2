/*
 * Holds the game's tuning numbers as public static fields and gives three presets, SetEasy,
 * SetNormal and SetHard, that overwrite a large subset of them in place. A preset writes hit
 * points, damage, fire intervals, projectile counts and speeds for the player ship and each enemy.
 * It also stores a label in DIFF_STRING, score prices on Score and a flag on Level. No preset
 * resets what another wrote: a field that only one preset assigns keeps that value after a
 * different preset runs, and a field that no preset assigns keeps its initializer. Until a preset
 * is called, the field initializers apply, and they differ from SetNormal's values in places
 * (SHIP_LIFES is 2 there against 3), even though DIFF_STRING already reads "NORMAL".
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace StarAttack
{
    /// <summary>
    /// Has no instance state. Every value lives in a static field, so each reader sees whatever the
    /// last preset call or direct assignment left.
    /// </summary>
    public class Balance
    {
        
        #region Easy Difficulty
        /// <summary>
        /// Overwrites the shared fields with the lowest-pressure numbers. The ship keeps 7 HP,
        /// starts with fewer missiles (2 of at most 5) that hit harder (20), has up to 6 lives, and
        /// most enemies get less HP and longer fire intervals. It leaves the Lesorub speed and
        /// timing fields, the Mantrid hand speed fields, the Snowraider Bezier speed, the points
        /// fields and the SkyShip movement and rotation fields alone. Only SetNormal writes those,
        /// and it writes their initializer values, so a preset switch leaves them unchanged.
        /// </summary>
        public static void SetEasy()
        {
            DIFF_STRING = "EASY";

            
            // Easy and Normal both give 7 HP; only SetHard lowers it to 5.
            SHIP_HP = 7;

            // Missile stock starts below the cap set two lines later: 2 of 5 here, 3 of 7 on
            // Normal and 7 of 7 on Hard, so only Hard starts full.
            SHIP_MISSLES_COUNT = 2; //ракет
            SHIP_MAX_MISSLES_COUNT = 5;
            SHIP_MISSLES_DAMAGE = 20; //но наносят больше урона

            // Easy starts with 3 lives out of 6, Normal with 3 of 5 and Hard with 2 of 4, so the
            // gap to the cap shrinks as difficulty rises.
            SHIP_LIFES = 3;
            SHIP_MAX_LIFES = 6;

            // Rises with difficulty, 1500 here against 2000 on Normal and 3000 on Hard. The
            // initializer of 1000 applies only before any preset runs.
            SHIP_HP_SCORE_ERSATZ = 1500;

            // Easy starts the ship with no little power. Normal copies
            // Settings.SHIP_INIT_LITTLE_POWER at call time, and Hard uses one
            // SHIP_LITTLE_POWER_STEP.
            SHIP_INIT_LITTLE_POWER = 0;


            SPUTNIK_HP = 1;
           

            LITTLE_DELTA_HP = 1;

            BIG_DELTA_HP = 5;


            CLOCK_CANNON_HP = 3;

            ZUG_CANNON_HP = 2;

           
            // Grows by two per level, 5, 7 and 9, on top of the higher BIG_DELTA_HP on Normal and
            // Hard.
            BIG_DELTA_PROJECTILE_NO = 5;
            
            // Falls as difficulty rises, 1000, 800 and 700. The initializer already holds Hard's
            // 700.
            ZEPPELIN_FIRE_RATE_SPONSONS = 1000;
            // Stays 3 on Easy and Normal and goes to 4 only on Hard.
            ZEPPELIN_CANNON_NO = 3;
            
            // Steps down by 100 per level, 970, 870 and 770. ZUG_CANNON_AIM_RATE steps by 300,
            // 1650, 1350 and 1050.
            CLOCK_CANNON_AIM_RATE = 970;
            ZUG_CANNON_AIM_RATE  = 1650;
            
            // Easy gives each Zeppelin part less HP (30, 70, 30, 35). Normal and Hard share 40,
            // 100, 40, 50, apart from the core, which Hard raises to 50.
            ZEPPELIN_CORE_HP = 30;
            ZEPPELIN_CELL_HP = 70; 
            ZEPPELIN_SPONSON_HP = 30;
            ZEPPELIN_MORGENSTERN_HP = 35;

            BIRD_HP = 1;
            
            // GATE_HP is 10 on Easy and Normal and roughly doubles to 21 on Hard.
            GATE_HP = 10;
                       
            WALL_CANNON_HP = 4;
                        
            HELLI_HP = 24;
            MANTIS_HP = 150;

            // Falls from 4000 here to 3500 on Normal and 2500 on Hard.
            WALL_CANNON_AIM_RATE =  4000;



            // Easy sets only HP, projectile and collision values for these enemies. Their speed,
            // wait, Bezier and points fields keep whatever value they already hold.
            LESORUB_HP = 1;
            MANTRID_HAND_HP = 1;
            SNOWRAIDER_HP = 15;

            // Lesorub shots here are slower than on Normal (28 against 30) and deal 1 instead of
            // 2.
            LESORUB_PROJECTILE_SPEED = 28;
            LESORUB_PROJECTILE_DAMAGE = 1;
            MANTRID_HAND_COLLISION_DAMAGE = 2;
            SNOWRAIDER_COLLISION_DAMAGE = 3;
            SNOWRAIDER_AIM_RATE = 1600;
            SNOWRAIDER_PROJECTILE_SPEED = 40;
            SNOWRAIDER_PROJECTILE_DAMAGE = 2;


            // Easy's center cannon HP equals Normal's 300. The other SkyShip parts get less (60
            // against 75 for front and back cannons).
            SKYSHIP_CENTER_CANNON_HP = 300;
            SKYSHIP_FRONT_CANNON_HP = 60;
            SKYSHIP_BACK_CANNON_HP_1 = 60;
            SKYSHIP_BACK_CANNON_HP_2 = 60;
            SKYSHIP_SPONSON_HP = 40;
            SKYSHIP_TOP_CANNON_HP = 150;

            // Easy sets SKYSHIP_SPONSON_AIM_RATE to 800, Normal to 500 and Hard to 300, the widest
            // spread of any SkyShip interval.
            SKYSHIP_SPONSON_PROJ_SPEED = 45;
            SKYSHIP_SPONSON_PROJ_DAMAGE = 2;
            SKYSHIP_SPONSON_AIM_RATE = 800;
            SKYSHIP_BIG_CANNON_PROJ_SPEED = 50;
            SKYSHIP_BIG_CANNON_DAMAGE = 3;
            SKYSHIP_BIG_CANNON_AIM_RATE = 2000;
            SKYSHIP_FRONT_CANNON_AIM_RATE = 200;
            SKYSHIP_FRONT_CANNON_PROJ_SPEED = 50;
            SKYSHIP_FRONT_CANNON_DAMAGE = 1;
            SKYSHIP_TOP_CANNON_AIM_RATE = 1800;
            SKYSHIP_TOP_CANNON_PROJ_SPEED = 30;
            SKYSHIP_TOP_CANNON_DAMAGE = 2;

            // The jet interval drops from 6500 to 5500 to 3000 across the presets, while the
            // lead-in stays 500 except on Hard (400).
            SKYSHIP_JET_BEFORE_FIRE = 500;
            SKYSHIP_JET_FIRE_RATE = 6500;
            SKYSHIP_JET_FIRE_SPEED = 32;

            SKYSHIP_BACK_CANNON_AIM_RATE = 1200;
            // These fast-cannon aim and speed values are identical in all three presets. Only the
            // damage changes, 3 here against 4 elsewhere.
            SKYSHIP_BIG_CANNONS_FAST_AIM_RATE = 7500;
            SKYSHIP_BIG_CANNONS_FAST_SPEED = 100;
            SKYSHIP_BIG_CANNONS_PROJ_SPEED_FAST = 40;
            SKYSHIP_BIG_CANNONS_FAST_DAMAGE = 3;
            
            SKYSHIP_CENTER_CANNON_AIM_RATE = 950;
            SKYSHIP_CENTER_CANNON_PROJ_SPEED = 22;
            SKYSHIP_CENTER_CANNON_DAMAGE = 2;
            // Identical in every preset and equal to the initializer, so this rotation speed does
            // not change with difficulty.
            SKYSHIP_CENTER_CANNON_ROT_SPEED = 0.04f;

            // Cave and flyer values here match Normal. The difference lies in the projectile
            // damage and aim rates that follow.
            FLYER_HP = 3;
            CAVE_CANNON_HP = 10;
            BOMB_HP = 15;
            KILLAKOPTA_HP = 22;
            CANCER_HP = 50;
            BEHOLDER_HP = 180;

            CAVE_CANNON_AIM_RATE = 1200;
            BOMB_PROJECTILE_SPEED = 40;
            KILLAKOPTA_AIM_RATE = 1000;
            CANCER_AIM_RATE = 700;
            // Easy and Normal share 5000. Hard shortens it to 4000, and the initializer is 6000.
            BEHOLDER_AIM_RATE = 5000;
            KILLAKOPTA_PROJECTILE_SPEED = 40;
            CAVE_CANNON_PROJECTILE_DAMAGE = 2;
            BOMB_PROJECTILE_DAMAGE = 2;
            KILLAKOPTA_PROJECTILE_DAMAGE = 3;
            CANCER_PROJECTILE_DAMAGE = 3;
            BEHOLDER_PROJECTILE_DAMAGE = 3;



            // Gate HP is 200 on every preset. Easy lowers the fire, laser and cannon parts to 80,
            // 120 and 80.
            CASTLE_GATE_HP = 200;
            CASTLE_FIRE_HP = 80;
            CASTLE_LASER_HP = 120;
            CASTLE_CANNON_HP = 80;

            // Every preset sets 2 here, so the initializer's 0 holds only before a preset runs.
            CASTLE_CANNON_PROJECTILE_DAMAGE = 2;

            CASTLE_FIRE_DAMAGE = 2;
            CASTLE_LASER_DAMAGE = 3;


            // Easy trims desert enemy HP (sand cannon 6, Nagibatel 80). Panzer HP rises from 300
            // to 400 to 500.
            SAND_CANNON_HP = 6;
            NAGIBATEL_HP = 80;
            LINESHIP_HP = 100;
            PANZER_HP = 300;
            PANZER_MINITOWER_HP = 150;
            PANZER_SPONSON_HP = 100;

            SCORPY_COLLISION_DAMAGE = 1;
            SAND_CANNON_PROJECTILE_DAMAGE = 2;
            NAGIBATEL_PROJECTILE_DAMAGE_SIN = 2;
            NAGIBATEL_PROJECTILE_DAMAGE_WIDE = 2;
            LINESHIP_MULTIMELTA_PROJECTILE_DAMAGE = 1;
            LINESHIP_CANNON_PROJECTILE_DAMAGE = 2;
            PANZER_MINITOWER_PROJECTILE_DAMAGE = 2;
            PANZER_SPONSON_PROJECTILE_DAMAGE = 1;
            PANZER_TOWER_PROJECTILE_DAMAGE = 4;

            // Easy releases fewer chunks with a longer delay, 7 and 12000, which equal the field
            // initializers. Normal uses 12 and 9000, Hard 14 and 8000.
            PANZER_BOMBS_CHUNK_NO = 7;
            PANZER_BOMBS_DELAY = 12000;


            // Mongol shots speed up from 35 to 40 to 45 across the presets. The initializer is 45.
            MONGOL_PROJECTILE_SPEED = 35;
            MONGOL_PROJECTILE_DAMAGE = 1;

            // The Vulkan aim rate goes 1100, 900, 800 here, Normal and Hard. All three are above
            // the initializer's 500.
            VULKAN_HP = 10;
            VULKAN_AIM_RATE = 1100;
            SKORLUPA_HP = 40;
            SKORLUPA_AIM_RATE = 1400;
            SKORLUPA_PROJECTILE_SPEED = 14;

            // TURTLE_HP is 450 on every preset. The mask rises by 111 per level (261, 372, 483),
            // and the skull goes 483, 594, 666.
            TURTLE_HP = 450;
            TURTLE_MASK_HP = 261;
            TURTLE_HEAD_HP = 483;
            TURTLE_SKULL_HP = 483;
            CORE_HP = 300;

            TURTLE_BOMB_AIM_RATE = 3200;

            // The Gutling coherence is 400 on Easy and Normal and 300 on Hard. Garpun coherence
            // stays 540 everywhere, above the initializer's 240.
            TURTLE_GUTLING_AIM_COHERENCE = 400;
            TURTLE_GUTLING_BURST_NO = 12;

            TURTLE_SKULL_PROJECTILE_SPEED = 14;
            // Skull projectile count climbs 16, 22, 26. The initializer's 24 sits between Normal
            // and Hard.
            TURTLE_SKULL_PROJECTILE_NO = 16;
            TURTLE_BACK_CANNON_AIM_RATE = 600;
            TURTLE_BACK_CANNON_PROJECTILE_SPEED = 2;
            TURTLE_GARPUN_AIM_COHERENCE = 540;
            TURTLE_GARPUN_AIM_RATE = 1000;
            TURTLE_GARPUN_BURST_NO = 3;



            // Easy gives Bomb, bomb-chunk and Garpun shots 2, 1 and 2. Normal and Hard raise them
            // to 3, 2 and 3, and the other turtle damages match.
            TURTLE_ORGAN_PROJECTILE_DAMAGE = 2;
            TURTLE_BOMB_PROJECTILE_DAMAGE = 2;
            TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE = 1;
            TURTLE_THRONE_PROJECTILE_DAMAGE = 2;
            TURTLE_GUTLING_PROJECTILE_DAMAGE = 2;
            TURTLE_SKULL_PROJECTILE_DAMAGE = 2;
            TURTLE_BACK_CANNON_PROJECTILE_DAMAGE = 1;
            TURTLE_GARPUN_PROJECTILE_DAMAGE = 2;



            #region Score prices balance

            // Prices on Score scale with difficulty: kill 50, 100, 200; bonus 10, 15, 20; life
            // 2000, 3000, 10000; missile 500, 700, 3000. They are written here with the rest of
            // the preset, so switching presets also switches what the player earns.
            Score.KILL_PRICE = 50;
            Score.BONUS_PRICE = 10;

            Score.LIFE_PRICE = 2000;
            Score.MISSLE_PRICE = 500;

            #endregion

            // Every preset writes this flag, false on Easy and Normal and true only on Hard.
            // Calling SetEasy after SetHard clears it again.
            Level.kostylEmitePowersOnShipDeath = false;
        }
        #endregion
        #region Normal Difficulty
        /// <summary>
        /// Writes the fullest field list of the three presets. Besides the values Easy and Hard
        /// set, it reassigns the Lesorub, Mantrid, Snowraider and SkyShip speed, timing, points and
        /// rotation fields to exactly their initializer values. A change to one of those
        /// initializers therefore needs the matching line here changed too, or SetNormal will
        /// override it.
        /// </summary>
        public static void SetNormal()
        {
            DIFF_STRING = "NORMAL";

            SHIP_HP = 7;

            // Normal starts with 3 missiles of at most 7, each dealing 14. Easy trades count for
            // 20 damage per missile.
            SHIP_MISSLES_COUNT = 3; //ракет
            SHIP_MISSLES_DAMAGE = 14; //но наносят больше урона
            SHIP_MAX_MISSLES_COUNT = 7;

            // Normal keeps 3 starting lives but caps at 5, one below Easy and one above Hard.
            SHIP_LIFES = 3;
            SHIP_MAX_LIFES = 5;

            // The score substitute here, 2000, is twice the field initializer.
            SHIP_HP_SCORE_ERSATZ = 2000;

            // Reads Settings.SHIP_INIT_LITTLE_POWER again on each call. A Settings change made
            // after startup reaches the ship only through SetNormal, because the field initializer
            // copied the value once.
            SHIP_INIT_LITTLE_POWER = Settings.SHIP_INIT_LITTLE_POWER;

            

            SPUTNIK_HP = 1;

            LITTLE_DELTA_HP = 1;

            // Normal and Hard share 8 for Big Delta HP. The projectile count separates them.
            BIG_DELTA_HP = 8;

            CLOCK_CANNON_HP = 5;

            ZUG_CANNON_HP = 2;

            //просто продублирую потом еще раз значения для сложности.
            BIG_DELTA_PROJECTILE_NO = 7;
            
            // Normal sits between Easy's 1000 and Hard's 700 for the sponson interval.
            ZEPPELIN_FIRE_RATE_SPONSONS = 800;
            ZEPPELIN_CANNON_NO = 3;
            
            CLOCK_CANNON_AIM_RATE = 870;
            ZUG_CANNON_AIM_RATE = 1350;

            // These four Zeppelin HP values equal the field initializers. Only the core differs on
            // Hard.
            ZEPPELIN_CORE_HP = 40;
            ZEPPELIN_CELL_HP = 100; 
            ZEPPELIN_SPONSON_HP = 40;
            ZEPPELIN_MORGENSTERN_HP = 50;

            BIRD_HP = 1;
            
            GATE_HP = 10; 
                       
            // WALL_CANNON_HP goes 4, 5, 7 across the presets, and Normal equals the initializer.
            WALL_CANNON_HP = 5;
            
            HELLI_HP = 30;
            MANTIS_HP = 200;

            WALL_CANNON_AIM_RATE = 3500;

            LESORUB_HP = 1;
            // Only SetNormal assigns LESORUB_SPEED, the wait and spin timings and LESORUB_POINTS,
            // and the values repeat the initializers. Easy and Hard leave them as they are.
            LESORUB_SPEED = 0;
            LESORUB_WAIT_BEFORE_AIM = 700;
            LESORUB_SPIN_BEFORE_AIM = 1000;
            LESORUB_PROJECTILE_SPEED = 30;
            LESORUB_PROJECTILE_DAMAGE = 2;
            LESORUB_POINTS = 300;


            // MANTRID_HAND_POINTS, SPEED and BEZIER_SPEED are assigned only here, with the
            // initializer values. HP and collision damage are set by all three presets.
            MANTRID_HAND_HP = 1;
            MANTRID_HAND_POINTS = 200;
            MANTRID_HAND_COLLISION_DAMAGE = 2;
            MANTRID_HAND_SPEED = 7;
            MANTRID_HAND_BEZIER_SPEED = 3400;
            

            // Snowraider points and Bezier speed appear only in this preset. HP here is 22,
            // against 15 on Easy and 30 on Hard.
            SNOWRAIDER_HP = 22;
            SNOWRAIDER_POINTS = 1200;
            SNOWRAIDER_COLLISION_DAMAGE = 2;
            SNOWRAIDER_BEZIER_SPEED = 8000;
            SNOWRAIDER_AIM_RATE = 1700;
            SNOWRAIDER_PROJECTILE_SPEED = 45;
            SNOWRAIDER_PROJECTILE_DAMAGE = 1;



            // The points, approach speed, big-cannon rotation, X speed and front-fight counts of
            // the SkyShip are assigned only by this preset, with values equal to their
            // initializers.
            SKYSHIP_POINTS = 30000;
          
            SKYSHIP_APPROACHING_SPEED = 10;
            SKYSHIP_SPONSON_PROJ_SPEED = 40;
            SKYSHIP_SPONSON_PROJ_DAMAGE = 1;
            SKYSHIP_BIG_CANNON_PROJ_SPEED = 50;
            SKYSHIP_BIG_CANNON_DAMAGE = 2;
            SKYSHIP_BIG_CANNON_AIM_RATE = 2000;
            SKYSHIP_BIG_CANNON_ROT_SPEED = 0.03f;
            SKYSHIP_FRONT_CANNON_AIM_RATE = 200;
            SKYSHIP_FRONT_CANNON_PROJ_SPEED = 50;
            SKYSHIP_FRONT_CANNON_DAMAGE = 1;

                       
            SKYSHIP_TOP_CANNON_AIM_RATE = 1800;
            SKYSHIP_TOP_CANNON_PROJ_SPEED = 30;
            SKYSHIP_TOP_CANNON_DAMAGE = 2;
            SKYSHIP_X_SPEED = 10;
            SKYSHIP_FRONT_CANNON_HP = 75;
            SKYSHIP_SPONSON_HP = 45;
            // Normal's top cannon HP of 250 sits between Easy's 150 and Hard's 350. Sponson HP is
            // 45 here, against the initializer's 35.
            SKYSHIP_TOP_CANNON_HP = 250;
            SKYSHIP_FRONT_FIGHT_PENDLING_COUNT = 3;
            SKYSHIP_FRONT_FIGHT_ROTATION_COUNT = 4;
        
            SKYSHIP_SPONSON_AIM_RATE = 500;

            SKYSHIP_JET_BEFORE_FIRE = 500;
            SKYSHIP_JET_FIRE_RATE = 5500;
            SKYSHIP_JET_FIRE_SPEED = 32;

            SKYSHIP_BACK_CANNON_HP_1 = 75;
            SKYSHIP_BACK_CANNON_HP_2 = 75;
            SKYSHIP_BACK_CANNON_AIM_RATE = 1000;
            SKYSHIP_BIG_CANNONS_FAST_AIM_RATE = 7500;
            // Only this preset writes the two fast rotation speeds, 0.07 and 0.02, which repeat
            // the initializers. The fire speed is lower than the aiming speed.
            SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED = 0.07f;
            SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED_FIRE = 0.02f;
            SKYSHIP_BIG_CANNONS_FAST_SPEED = 100;
            SKYSHIP_BIG_CANNONS_PROJ_SPEED_FAST = 40;
            SKYSHIP_BIG_CANNONS_FAST_DAMAGE = 4;
            
            SKYSHIP_CENTER_CANNON_AIM_RATE = 850;
            SKYSHIP_CENTER_CANNON_PROJ_SPEED = 25;
            SKYSHIP_CENTER_CANNON_DAMAGE = 2;
            SKYSHIP_CENTER_CANNON_ROT_SPEED = 0.04f;
            // The center cannon HP is written last in this block, unlike Easy and Hard, which
            // write it first. Order does not matter because no line in the preset reads it.
            SKYSHIP_CENTER_CANNON_HP = 300;

            FLYER_HP = 3;
            CAVE_CANNON_HP = 10;
            BOMB_HP = 15;
            // Normal's Killakopta HP of 17 is lower than the 22 set on Easy and Hard.
            KILLAKOPTA_HP = 17;
            CANCER_HP = 60;
            BEHOLDER_HP = 200;

            CAVE_CANNON_AIM_RATE = 1200;
            BOMB_PROJECTILE_SPEED = 40;
            KILLAKOPTA_AIM_RATE = 900;
            CANCER_AIM_RATE = 700;
            BEHOLDER_AIM_RATE = 5000;
            KILLAKOPTA_PROJECTILE_SPEED = 40;
            CAVE_CANNON_PROJECTILE_DAMAGE = 2;
            BOMB_PROJECTILE_DAMAGE = 2;
            KILLAKOPTA_PROJECTILE_DAMAGE = 2;
            CANCER_PROJECTILE_DAMAGE = 3;
            // Beholder shots deal 5 on Normal and Hard, against 3 on Easy.
            BEHOLDER_PROJECTILE_DAMAGE = 5;



            CASTLE_GATE_HP = 200;
            // Castle fire, laser and cannon HP step to 100, 170, 100 here. Hard keeps the laser at
            // 170 and raises fire and cannon to 110 and 140.
            CASTLE_FIRE_HP = 100;
            CASTLE_LASER_HP = 170;
            CASTLE_CANNON_HP = 100;

            CASTLE_CANNON_PROJECTILE_DAMAGE = 2;

            CASTLE_FIRE_DAMAGE = 2;
            CASTLE_LASER_DAMAGE = 3;


            SAND_CANNON_HP = 10;
            NAGIBATEL_HP = 100;
            LINESHIP_HP = 100;
            PANZER_HP = 400;
            PANZER_MINITOWER_HP = 200;
            PANZER_SPONSON_HP = 150;

            // Scorpy collision damage is 2 here, against 1 on Easy and Hard.
            SCORPY_COLLISION_DAMAGE = 2;
            SAND_CANNON_PROJECTILE_DAMAGE = 2;
            NAGIBATEL_PROJECTILE_DAMAGE_SIN = 3;
            // Wide Nagibatel shots deal 4 on Normal and Hard. Sine shots deal 3 here and 4 on
            // Hard.
            NAGIBATEL_PROJECTILE_DAMAGE_WIDE = 4;
            LINESHIP_MULTIMELTA_PROJECTILE_DAMAGE = 2;
            LINESHIP_CANNON_PROJECTILE_DAMAGE = 3;
            PANZER_MINITOWER_PROJECTILE_DAMAGE = 2;
            PANZER_SPONSON_PROJECTILE_DAMAGE = 1;
            PANZER_TOWER_PROJECTILE_DAMAGE = 4;

            // Normal drops more chunks than Easy, 12 against 7, at a shorter delay, 9000 against
            // 12000.
            PANZER_BOMBS_CHUNK_NO = 12;
            PANZER_BOMBS_DELAY = 9000;

            MONGOL_PROJECTILE_SPEED = 40;
            MONGOL_PROJECTILE_DAMAGE = 1;

            VULKAN_HP = 10;
            // Vulkan and Skorlupa intervals shorten by 200 from Easy to Normal (1100 to 900, 1400
            // to 1200).
            VULKAN_AIM_RATE = 900;
            SKORLUPA_HP = 40;
            SKORLUPA_AIM_RATE = 1200;
            SKORLUPA_PROJECTILE_SPEED = 15;

            // TURTLE_HP and CORE_HP equal Easy's. Only the mask and skull HP grow here.
            TURTLE_HP = 450;
            TURTLE_MASK_HP = 372;
            TURTLE_HEAD_HP = 483;
            TURTLE_SKULL_HP = 594;
            CORE_HP = 300;

            TURTLE_BOMB_AIM_RATE = 3200;

            TURTLE_GUTLING_AIM_COHERENCE = 400;
            TURTLE_GUTLING_BURST_NO = 12;

            TURTLE_SKULL_PROJECTILE_SPEED = 14;
            TURTLE_SKULL_PROJECTILE_NO = 22;
            // The back cannon interval shrinks from 600 on Easy to 400 here and 350 on Hard.
            TURTLE_BACK_CANNON_AIM_RATE = 400;
            TURTLE_BACK_CANNON_PROJECTILE_SPEED = 2;
            TURTLE_GARPUN_AIM_COHERENCE = 540;
            TURTLE_GARPUN_AIM_RATE = 1000;
            TURTLE_GARPUN_BURST_NO = 3;



            TURTLE_ORGAN_PROJECTILE_DAMAGE = 2;
            TURTLE_BOMB_PROJECTILE_DAMAGE = 3;
            TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE = 2;
            TURTLE_THRONE_PROJECTILE_DAMAGE = 2;
            TURTLE_GUTLING_PROJECTILE_DAMAGE = 2;
            TURTLE_SKULL_PROJECTILE_DAMAGE = 2;
            TURTLE_BACK_CANNON_PROJECTILE_DAMAGE = 1;
            TURTLE_GARPUN_PROJECTILE_DAMAGE = 3;

            #region Score prices balance

            // Normal's prices are double Easy's for kills and scale by 1.5 for bonuses and lives.
            Score.KILL_PRICE = 100;
            Score.BONUS_PRICE = 15;

            Score.LIFE_PRICE = 3000;
            Score.MISSLE_PRICE = 700;

            #endregion

            // Same value as Easy. Only SetHard sets this Level flag to true.
            Level.kostylEmitePowersOnShipDeath = false;
        }
        #endregion
        #region Hard Difficulty
        /// <summary>
        /// Applies the highest-pressure numbers: 5 ship HP, 2 of at most 4 lives, a full missile
        /// stock of 7, and more HP and shorter intervals for most enemies. Like SetEasy, it leaves
        /// the speed, timing and points fields that only SetNormal touches. It sets
        /// Level.kostylEmitePowersOnShipDeath to true, which no other preset does.
        /// </summary>
        public static void SetHard()
        {
            DIFF_STRING = "HARD";

            // Lowering SHIP_HP here does not change ZEPPELIN_MORGENSTERN_COLLISION_DAMAGE, which
            // copied SHIP_HP (7) once during type initialization.
            SHIP_HP = 5;

            // Start count equals the cap set two lines below, so the ship begins with a full stock
            // of 7.
            SHIP_MISSLES_COUNT = 7; //ракет
            SHIP_MISSLES_DAMAGE = 14; //но наносят больше урона
            SHIP_MAX_MISSLES_COUNT = 7;

            SHIP_LIFES = 2;
            SHIP_MAX_LIFES = 4;


            // The score substitute for HP triples the initializer, 3000 against 1000.
            SHIP_HP_SCORE_ERSATZ = 3000;

            // Reads SHIP_LITTLE_POWER_STEP at call time, 100 unless something has changed it, so
            // Hard starts with one step of little power.
            SHIP_INIT_LITTLE_POWER = SHIP_LITTLE_POWER_STEP;

            

            // Hard doubles Sputnik and bird HP from 1 to 2. No other preset raises them.
            SPUTNIK_HP = 2;

            LITTLE_DELTA_HP = 1;

            BIG_DELTA_HP = 8;
           
            CLOCK_CANNON_HP = 6;

            ZUG_CANNON_HP = 4;
            // Set next to its HP here, while Easy and Normal set it after the Zeppelin values.
            // Each preset writes it once, so the position has no effect.
            ZUG_CANNON_AIM_RATE = 1050;

            BIG_DELTA_PROJECTILE_NO = 9;
            
            ZEPPELIN_FIRE_RATE_SPONSONS = 700;
            ZEPPELIN_CANNON_NO = 4;

            CLOCK_CANNON_AIM_RATE = 770;

            ZEPPELIN_CORE_HP = 50;
            ZEPPELIN_CELL_HP = 100; 
            ZEPPELIN_SPONSON_HP = 40;
            ZEPPELIN_MORGENSTERN_HP = 50;

            BIRD_HP = 2;            

            // Hard roughly doubles the gate HP, 21 against 10 on the other presets.
            GATE_HP = 21;
                        
            WALL_CANNON_HP = 7;
            
            // Helicopter HP climbs 24, 30, 50, and Mantis HP 150, 200, 300.
            HELLI_HP = 50;
            MANTIS_HP = 300;

            WALL_CANNON_AIM_RATE =  2500;



            // Lesorub and Mantrid hands take 3 HP only here. Easy and Normal give them 1.
            LESORUB_HP = 3;
            MANTRID_HAND_HP = 3;
            SNOWRAIDER_HP = 30;

            LESORUB_PROJECTILE_SPEED = 35;
            LESORUB_PROJECTILE_DAMAGE = 2;
            MANTRID_HAND_COLLISION_DAMAGE = 3;
            // Snowraider collision damage reaches 5 here, the highest value of the three presets.
            SNOWRAIDER_COLLISION_DAMAGE = 5;
            SNOWRAIDER_AIM_RATE = 1300;
            SNOWRAIDER_PROJECTILE_SPEED = 45;
            SNOWRAIDER_PROJECTILE_DAMAGE = 2;



            SKYSHIP_CENTER_CANNON_HP = 400;
            SKYSHIP_FRONT_CANNON_HP = 100;
            SKYSHIP_BACK_CANNON_HP_1 = 100;
            SKYSHIP_BACK_CANNON_HP_2 = 100;
            // Hard lifts every SkyShip part's HP: center 400, front and back cannons 100, sponsons
            // 55, top 350.
            SKYSHIP_SPONSON_HP = 55;
            SKYSHIP_TOP_CANNON_HP = 350;

            SKYSHIP_SPONSON_PROJ_SPEED = 55;
            SKYSHIP_SPONSON_PROJ_DAMAGE = 2;
            // The shortest sponson interval of the three presets, 300 against 500 and 800.
            SKYSHIP_SPONSON_AIM_RATE = 300;
            SKYSHIP_BIG_CANNON_PROJ_SPEED = 50;
            SKYSHIP_BIG_CANNON_DAMAGE = 3;
            SKYSHIP_BIG_CANNON_AIM_RATE = 2000;
            SKYSHIP_FRONT_CANNON_AIM_RATE = 200;
            SKYSHIP_FRONT_CANNON_PROJ_SPEED = 50;
            SKYSHIP_FRONT_CANNON_DAMAGE = 2;
            SKYSHIP_TOP_CANNON_AIM_RATE = 1800;
            SKYSHIP_TOP_CANNON_PROJ_SPEED = 30;
            SKYSHIP_TOP_CANNON_DAMAGE = 2;

            SKYSHIP_JET_BEFORE_FIRE = 400;
            // Hard's jet interval, 3000, equals the field initializer. Easy and Normal lengthen
            // it.
            SKYSHIP_JET_FIRE_RATE = 3000;
            SKYSHIP_JET_FIRE_SPEED = 32;

            SKYSHIP_BACK_CANNON_AIM_RATE = 1000;
            SKYSHIP_BIG_CANNONS_FAST_AIM_RATE = 7500;
            SKYSHIP_BIG_CANNONS_FAST_SPEED = 100;
            SKYSHIP_BIG_CANNONS_PROJ_SPEED_FAST = 40;
            SKYSHIP_BIG_CANNONS_FAST_DAMAGE = 4;
            
            SKYSHIP_CENTER_CANNON_AIM_RATE = 850;
            SKYSHIP_CENTER_CANNON_PROJ_SPEED = 25;
            // Center cannon damage is 3 only on Hard. Its speed and aim rate match Normal.
            SKYSHIP_CENTER_CANNON_DAMAGE = 3;
            SKYSHIP_CENTER_CANNON_ROT_SPEED = 0.04f;

            FLYER_HP = 3;
            // Hard raises cave cannon HP to 13 and bomb HP to 17. Flyer HP stays 3 everywhere.
            CAVE_CANNON_HP = 13;
            BOMB_HP = 17;
            KILLAKOPTA_HP = 22;
            CANCER_HP = 60;
            BEHOLDER_HP = 200;


            CAVE_CANNON_AIM_RATE = 900;
            BOMB_PROJECTILE_SPEED = 40;
            // Killakopta aims faster here, 600 against 900 on Normal, and its shots move faster,
            // 55 against 40.
            KILLAKOPTA_AIM_RATE = 600;
            CANCER_AIM_RATE = 700;
            BEHOLDER_AIM_RATE = 4000;
            KILLAKOPTA_PROJECTILE_SPEED = 55;
            CAVE_CANNON_PROJECTILE_DAMAGE = 2;
            BOMB_PROJECTILE_DAMAGE = 2;
            KILLAKOPTA_PROJECTILE_DAMAGE = 3;
            CANCER_PROJECTILE_DAMAGE = 3;
            BEHOLDER_PROJECTILE_DAMAGE = 5;



            CASTLE_GATE_HP = 200;
            // Castle gate HP stays 200 in every preset. Hard raises only fire and cannon HP.
            CASTLE_FIRE_HP = 110;
            CASTLE_LASER_HP = 170;
            CASTLE_CANNON_HP = 140;

            CASTLE_CANNON_PROJECTILE_DAMAGE = 2;

            CASTLE_FIRE_DAMAGE = 2;

            CASTLE_LASER_DAMAGE = 3;



            SAND_CANNON_HP = 10;
            NAGIBATEL_HP = 100;
            // Lineship HP rises to 150 only here. Panzer parts grow to 500, 250 and 170.
            LINESHIP_HP = 150;
            PANZER_HP = 500;
            PANZER_MINITOWER_HP = 250;
            PANZER_SPONSON_HP = 170;

            SCORPY_COLLISION_DAMAGE = 1;
            SAND_CANNON_PROJECTILE_DAMAGE = 2;
            NAGIBATEL_PROJECTILE_DAMAGE_SIN = 4;
            NAGIBATEL_PROJECTILE_DAMAGE_WIDE = 4;
            LINESHIP_MULTIMELTA_PROJECTILE_DAMAGE = 3;
            LINESHIP_CANNON_PROJECTILE_DAMAGE = 4;
            PANZER_MINITOWER_PROJECTILE_DAMAGE = 3;
            PANZER_SPONSON_PROJECTILE_DAMAGE = 2;
            // Tower shots deal 6 here against 4 on Easy and Normal, the largest projectile damage
            // in this preset.
            PANZER_TOWER_PROJECTILE_DAMAGE = 6;

            // The most chunks with the shortest delay of the three presets, 14 and 8000.
            PANZER_BOMBS_CHUNK_NO = 14;
            PANZER_BOMBS_DELAY = 8000;


            MONGOL_PROJECTILE_SPEED = 45;
            MONGOL_PROJECTILE_DAMAGE = 2;

            // Vulkan and Skorlupa HP grow to 13 and 50 only here, and their intervals shorten
            // again.
            VULKAN_HP = 13;
            VULKAN_AIM_RATE = 800;
            SKORLUPA_HP = 50;
            SKORLUPA_AIM_RATE = 1100;
            SKORLUPA_PROJECTILE_SPEED = 17;

            TURTLE_HP = 450;
            TURTLE_MASK_HP = 483;
            TURTLE_HEAD_HP = 483;
            // Skull HP is 666 here, and CORE_HP is raised to 350 while the other presets use 300.
            TURTLE_SKULL_HP = 666;
            CORE_HP = 350;

            TURTLE_BOMB_AIM_RATE = 3200;

            TURTLE_GUTLING_AIM_COHERENCE = 300;
            TURTLE_GUTLING_BURST_NO = 12;

            // Skull shots get faster, 18 against 14, and more numerous, 26.
            TURTLE_SKULL_PROJECTILE_SPEED = 18;
            TURTLE_SKULL_PROJECTILE_NO = 26;
            TURTLE_BACK_CANNON_AIM_RATE = 350;
            // The existing field comment treats this speed as a spiral rotation setting. Hard
            // raises it from 2 to 3.
            TURTLE_BACK_CANNON_PROJECTILE_SPEED = 3;
            TURTLE_GARPUN_AIM_COHERENCE = 540;
            TURTLE_GARPUN_AIM_RATE = 1000;
            // The Garpun burst grows from 3 to 5 only on Hard.
            TURTLE_GARPUN_BURST_NO = 5;



            // Hard's turtle damage values are identical to Normal's.
            TURTLE_ORGAN_PROJECTILE_DAMAGE = 2;
            TURTLE_BOMB_PROJECTILE_DAMAGE = 3;
            TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE = 2;
            TURTLE_THRONE_PROJECTILE_DAMAGE = 2;
            TURTLE_GUTLING_PROJECTILE_DAMAGE = 2;
            TURTLE_SKULL_PROJECTILE_DAMAGE = 2;
            TURTLE_BACK_CANNON_PROJECTILE_DAMAGE = 1;
            TURTLE_GARPUN_PROJECTILE_DAMAGE = 3;

            #region Score prices balance
            // Life and missile prices jump far more than kill prices: a life costs 10000 here
            // against 3000 on Normal.
            Score.KILL_PRICE = 200;
            Score.BONUS_PRICE = 20;

            Score.LIFE_PRICE = 10000;
            Score.MISSLE_PRICE = 3000;
            #endregion

            // The only preset that turns this Level flag on. Any later SetEasy or SetNormal call
            // turns it off.
            Level.kostylEmitePowersOnShipDeath = true;
        }
        #endregion

        /// <summary>
        /// Each preset overwrites this label. The initial "NORMAL" is shown even though the fields
        /// still hold initializer values that differ from SetNormal's until a preset is called.
        /// </summary>
        public static string DIFF_STRING = "NORMAL";

        //корабль
        #region ship stuff
        //мы не хотим, чтобы кто-то играл с малой скоростью. это покидная игра (хотя и "править может только чистота"...)
        public static int SHIP_HP = 7;
        /// <summary>
        /// No preset changes speed, inertia, weapon damage or reload values, so they are the same
        /// on every difficulty.
        /// </summary>
        public static int SHIP_SPEED = 40;
        public static int SHIP_INERTION = 0; // 0:stops instantly, 40:floats in space
        
        public static int SHIP_WEAPON_DAMAGE = 1;
        public static int SHIP_WEAPON_RELOAD_TIME = 100;

        /// <summary>
        /// The initializer's 10 is replaced by 20 or 14 as soon as any preset runs.
        /// </summary>
        public static int SHIP_MISSLES_DAMAGE = 10;
        public static int SHIP_MISSLES_RELOAD_TIME = 20;
        /// <summary>
        /// The initializer of 7 matches Hard's start count. Easy and Normal lower it.
        /// </summary>
        public static int SHIP_MISSLES_COUNT = 7;
        public static int SHIP_MISSLES_ACTIVATE_TIME = 1000; // after release the ship still fires

        /// <summary>
        /// The initializer's 2 lives match Hard. Normal and Easy set 3.
        /// </summary>
        public static int SHIP_LIFES = 2;
        
        public static int SHIP_MAX_MISSLES_COUNT = 7;
        /// <summary>
        /// The initializer's cap of 3 is below every preset's cap (6, 5, 4).
        /// </summary>
        public static int SHIP_MAX_LIFES = 3;

        /// <summary>
        /// SetHard copies this value into SHIP_INIT_LITTLE_POWER when it runs, so changing it
        /// affects Hard's starting power only if done before that call.
        /// </summary>
        public static int SHIP_LITTLE_POWER_STEP = 100;
        /// <summary>
        /// Copies Settings.SHIP_INIT_LITTLE_POWER once, when this class is first initialized. Later
        /// Settings changes do not reach this field unless SetNormal runs.
        /// </summary>
        public static int SHIP_INIT_LITTLE_POWER = Settings.SHIP_INIT_LITTLE_POWER;

        /// <summary>
        /// No preset writes this blink count, so it is the same on every difficulty.
        /// </summary>
        public static int SHIP_BLINK_AFTER_DEATH_TIMES = 13;
        
        // after death if no other golden shots would have arrived
        // the player gets a consolation-prize for his sportsmanship ;-)
        public static int SHIP_HP_SCORE_ERSATZ = 1000;
        /// <summary>
        /// No preset writes these score substitutes. Only SHIP_HP_SCORE_ERSATZ varies with
        /// difficulty.
        /// </summary>
        public static int SHIP_MISSLE_SCORE_ERSATZ = 2000;
        public static int SHIP_POWER_SCORE_ERSATZ = 3000;
        public static int SHIP_LIFE_SCORE_ERSATZ = 5000;
        public static int SHIP_LITTLE_POWER_SCORE_ERSATZ = 3;
        public static int SHIP_SCORE_BONUS = 250;

        #endregion

        public static int NO_COLLISION_DAMAGE = 0; // ошибочно, забудь об этом.

        #region sputnik stuff

        //спутник
        public static int SPUTNIK_HP = 1;
        /// <summary>
        /// Apart from SPUTNIK_HP, no preset writes any Sputnik value.
        /// </summary>
        public static int SPUTNIK_BEZIER_SPEED = 3500; // 3.5 sekunden per passage
        public static int SPUTNIK_AIM_RATE = 700; //0.7 sec,
        public static int SPUTNIK_PROJECTILE_SPEED = 40;
        public static int SPUTNIK_PROJECTILE_DAMAGE = 1;
        public static int SPUTNIK_COLLISION_DAMAGE = 1;
        /// <summary>
        /// The ring count and ring speed are fixed, as no preset assigns them.
        /// </summary>
        public static int SPUTNIK_RING_COUNT = 16;
        public static int SPUTNIK_RING_SPEED = 11;
        public static int SPUTNIK_POINTS = 200;
        #endregion
        #region little delta stuff
        //малая Дельта
        public static int LITTLE_DELTA_HP = 2;
        /// <summary>
        /// Only Little Delta HP is preset-controlled, and every preset sets it to 1, below this
        /// region's initializer of 2.
        /// </summary>
        public static int LITTLE_DELTA_SPEED = 24;
        public static int LITTLE_DELTA_COLLISION_DAMAGE = 2;
        public static int LITTLE_DELTA_POINTS = 100;
        #endregion

        #region big delta stuff
        //Большая Дельта
        public static int BIG_DELTA_HP = 8;
        /// <summary>
        /// Only HP and projectile count change with difficulty. Speed, aim rate and damage keep
        /// these initializers.
        /// </summary>
        public static int BIG_DELTA_SPEED = 11;
        public static int BIG_DELTA_AIM_RATE = 900;
        public static int BIG_DELTA_PROJECTILE_SPEED = 30;
        public static int BIG_DELTA_PROJECTILE_DAMAGE = 2;
        /// <summary>
        /// The initializer equals Normal's 7.
        /// </summary>
        public static int BIG_DELTA_PROJECTILE_NO = 7;
        public static int BIG_DELTA_COLLISION_DAMAGE = 3;
        public static int BIG_DELTA_POINTS = 500;
        #endregion

        #region clock cannon stuff
        //часовая пушка
        public static int CLOCK_CANNON_HP = 5; //больше хп значит пушка толстая, у меня ее замочить с 2-х выстрелов не смогли.
        /// <summary>
        /// The initializer of 770 equals Hard's value, not Normal's 870.
        /// </summary>
        public static int CLOCK_CANNON_AIM_RATE = 770;
        public static int CLOCK_CANNON_PROJECTILE_SPEED = 40; //0.8 sec,
        public static int CLOCK_CANNON_PROJECTILE_DAMAGE = 1;
        /// <summary>
        /// A value of 0 is stored here and for the Zug cannon. No preset changes either.
        /// </summary>
        public static int CLOCK_CANNON_COLLISION_DAMAGE = 0;
        public static int CLOCK_CANNON_POINTS = 300;
        #endregion

        #region zug stuff
        //поезд
        public static int ZUG_SPEED = 36;
        public static int ZUG_CANNON_HP = 2;
        /// <summary>
        /// The initializer of 1650 equals Easy's value.
        /// </summary>
        public static int ZUG_CANNON_AIM_RATE = 1650;
        public static int ZUG_CANNON_PROJECTILE_SPEED = 32; //0.8 sec,
        public static int ZUG_CANNON_PROJECTILE_DAMAGE = 1;
        public static int ZUG_CANNON_COLLISION_DAMAGE = 0;
        public static int ZUG_CANNON_POINTS = 350;
        #endregion

        #region zeppelin stuff
        //Zeppelin
        public static int ZEPPELIN_CORE_HP = 40;
        /// <summary>
        /// The HP values of the four Zeppelin parts are assigned by every preset.
        /// </summary>
        public static int ZEPPELIN_CELL_HP = 100; //для каждого из 2-х типов cells
        public static int ZEPPELIN_SPONSON_HP = 40;
        public static int ZEPPELIN_MORGENSTERN_HP = 50;
        /// <summary>
        /// Zeppelin and Morgenstern points, fire rate and projectile values are not touched by any
        /// preset.
        /// </summary>
        public static int ZEPPELIN_POINTS = 10000;

        public static int ZEPPELIN_CANNON_PROJ_SPEED = 30;
        public static int ZEPPELIN_FIRE_RATE = 70; // 70ms - минимальный интервал между выстрелами в James Bond
        public static int ZEPPELIN_PROJECTILE_DAMAGE = 1;
        public static int ZEPPELIN_COLLISION_DAMAGE = 1;
        /// <summary>
        /// Static field initializers run in textual order, so this copies SHIP_HP's initial value
        /// of 7 once. A preset that later lowers SHIP_HP to 5 leaves this value at 7.
        /// </summary>
        public static int ZEPPELIN_MORGENSTERN_COLLISION_DAMAGE = SHIP_HP; //он круче большой дельты, и в нём сила есть, сила в нём есть.
        public static int ZEPPELIN_FIRE_SPUTNIK_RATE = 700;
        public static int ZEPPELIN_SPUTNIK_SPEED_ATSHIP = 3000;
        /// <summary>
        /// The initializer equals Hard's 700. Easy and Normal raise it.
        /// </summary>
        public static int ZEPPELIN_FIRE_RATE_SPONSONS = 700;
        public static int ZEPPELIN_XTX_MORGENSTERN_RATE = 3200; // чем больше, тем реже двигается
        public static int ZEPPELIN_DELTA_WAVE_SPEED = 70;
        /// <summary>
        /// The wave count and wave speed are fixed across presets.
        /// </summary>
        public static int ZEPPELIN_DELTAS_IN_WAVE = 16;
        public static int ZEPPELIN_MORGENSTERN_SPEED = 25;
        public static int ZEPPELIN_MORGENSTERN_RANGE = 400;
        public static int ZEPPELIN_MORGENSTERN_POINTS = 4000;
        /// <summary>
        /// The initializer of 3 equals Easy and Normal. Hard sets 4.
        /// </summary>
        public static int ZEPPELIN_CANNON_NO = 3;
        #endregion

        #region bird stuff
        //птичка
        public static int BIRD_HP = 1;
        public static int BIRD_SPEED = 36;
        public static int BIRD_COLLISION_DAMAGE = 1;
        public static int BIRD_POINTS = 200;
        /// <summary>
        /// No preset writes this field.
        /// </summary>
        public static int BIRD_PWR = 0;
        #endregion
        #region gate stuff
        //явные ворота
        public static int GATE_HP = 10;
        /// <summary>
        /// No preset changes this collision damage, so it is 100 on every difficulty while the
        /// ship's HP is 5 or 7.
        /// </summary>
        public static int GATE_COLLISION_DAMAGE = 100; // ouch
        public static int GATE_POINTS = 450;
        #endregion
        #region wall cannon stuff
        //настенная пушка
        public static int WALL_CANNON_HP = 5;
        /// <summary>
        /// Every preset rewrites this interval, to 4000, 3500 or 2500.
        /// </summary>
        public static int WALL_CANNON_AIM_RATE = 3500;  // самая медлительная из всех пушек	
        public static int WALL_CANNON_PROJECTILE_SPEED = 20;
        public static int WALL_CANNON_PROJECTILE_DAMAGE = 1;
        public static int WALL_CANNON_COLLISION_DAMAGE = 1;
        public static int WALL_CANNON_POINTS = 300;
        #endregion
        #region Stanok
        /// <summary>
        /// No preset touches any Stanok or press value.
        /// </summary>
        public static int STANOK_HP = 10;
        public static int PRESS_TIME_STAY_IN = 1500;
        public static int PRESS_SPEED_FORWARD = 40;
        public static int PRESS_TIME_STAY_OUT = 200;
        public static int PRESS_SPEED_BACK = 10;
        /// <summary>
        /// A float, unlike the int fields around it.
        /// </summary>
        public static float PRESS_BLADE_ROTATION_SPEED = 0.5f;
        #endregion
        #region Helicopter stuff
        /// <summary>
        /// Only HELLI_HP varies by preset. Speed, aim, projectile and screw values stay fixed.
        /// </summary>
        public static int HELLI_HP = 30;
        public static int HELLI_SPEED = 10;
        public static int HELLI_AIM_RATE = 1400;
        public static int HELLI_PROJECTILE_SPEED = 30;
        public static int HELLI_PROJECTILE_DAMAGE = 2;
        public static int HELLI_COLLISION_DAMAGE = 5;
        public static int HELLI_POINTS = 1000;
        public static float HELLI_SCREW_SPEED = 0.6f;

        #endregion

        #region Mantis stuff

        /// <summary>
        /// Only MANTIS_HP is preset-controlled. The approach, attack and Bluetenstaub values are
        /// fixed.
        /// </summary>
        public static float MANTIS_APROACHING_SPEED = 7;
        public static int MANTIS_PENDLING_BEFORE_ATTACK = 1;
        public static int MANTIS_HP = 200;
        public static int MANTIS_POINTS = 20000;
        #region projectile attack
        /// <summary>
        /// A float position value, kept separate from the int timings that follow.
        /// </summary>
        public static float MANTIS_APROACHING_END_Y = 128f;
        public static int MANTIS_AIM_RATE = 700;
        public static int MANTIS_PROJECTILE_SPEED = 50;
        public static int MANTIS_PROJECTILE_DAMAGE = 3;
        #endregion
        #region melee_attack
        public static float MANTIS_MELEE_ATTACK_SPEED = 30;
        public static int MANTIS_MELEE_WAIT_BEFORE_ATTACK = 100;
        #endregion
        #region power attack
        public static int MANTIS_POWER_PROJECTILE_SPEED = 100;
        /// <summary>
        /// The period of 1000 is about 30 times this aim rate of 33.
        /// </summary>
        public static int MANTIS_POWER_AIM_RATE = 33;
        public static int MANTIS_POWER_AIM_TIME_PERIOD = 1000;
        #endregion
        #region big daddy
        /// <summary>
        /// The Bluetenstaub HP of 50 is not written by any preset, unlike MANTIS_HP.
        /// </summary>
        public static int MANTIS_BLUETENSTAUB_HP = 50;
        public static int MANTIS_BLUETENSTAUB_RATE = 1000;
        public static int MANTIS_BLUETENSTAUB_SPEED = 15;
        public static int MANTIS_BLUETENSTAUB_DAMAGE = 1;
        public static int MANTIS_BLUETENSTAUB_NO = 8;
        #endregion

        #endregion

        #region Lesorub stuff
        /// <summary>
        /// SetNormal rewrites all seven Lesorub fields with these same values. Easy and Hard change
        /// only HP and the projectile fields.
        /// </summary>
        public static int LESORUB_HP = 1;
        public static int LESORUB_SPEED = 0;
        public static int LESORUB_WAIT_BEFORE_AIM = 700;
        public static int LESORUB_SPIN_BEFORE_AIM = 1000;
        public static int LESORUB_PROJECTILE_SPEED = 30;
        public static int LESORUB_PROJECTILE_DAMAGE = 2;
        public static int LESORUB_POINTS = 300;
        #endregion

        #region Mantrid stuff
        /// <summary>
        /// HP and collision damage change per preset. Points, speed and Bezier speed are written
        /// only by SetNormal, with these values.
        /// </summary>
        public static int MANTRID_HAND_HP = 1;
        public static int MANTRID_HAND_POINTS = 200;
        public static int MANTRID_HAND_COLLISION_DAMAGE = 2;
        public static int MANTRID_HAND_SPEED = 7;
        public static int MANTRID_HAND_BEZIER_SPEED = 3400;
        #endregion
        #region Snowraider stuff
        /// <summary>
        /// SetNormal writes every Snowraider field with these exact values, so the initializers and
        /// the Normal preset agree here.
        /// </summary>
        public static int SNOWRAIDER_HP = 22;
        public static int SNOWRAIDER_POINTS = 1200;
        public static int SNOWRAIDER_COLLISION_DAMAGE = 2;
        public static int SNOWRAIDER_BEZIER_SPEED = 8000; //8 sec on real screen.
        public static int SNOWRAIDER_AIM_RATE = 1700; // 1.7 sec,
        public static int SNOWRAIDER_PROJECTILE_SPEED = 45; //0.8 sec,
        public static int SNOWRAIDER_PROJECTILE_DAMAGE = 1;
        #endregion

        #region SkyShip stuff
        /// <summary>
        /// Points and approach speed are written only by SetNormal, with the same numbers.
        /// </summary>
        public static int SKYSHIP_POINTS = 30000;
        public static int SKYSHIP_APPROACHING_SPEED = 10;

        public static int SKYSHIP_SPONSON_PROJ_SPEED = 40;
        public static int SKYSHIP_SPONSON_PROJ_DAMAGE = 1;

        public static int SKYSHIP_BIG_CANNON_PROJ_SPEED = 50;
        public static int SKYSHIP_BIG_CANNON_DAMAGE = 2;
        public static int SKYSHIP_BIG_CANNON_AIM_RATE = 2000;
        /// <summary>
        /// A float. SetNormal repeats 0.03, and Easy and Hard leave it.
        /// </summary>
        public static float SKYSHIP_BIG_CANNON_ROT_SPEED = 0.03f;

        public static int SKYSHIP_FRONT_CANNON_AIM_RATE = 200;
        public static int SKYSHIP_FRONT_CANNON_PROJ_SPEED = 50;
        public static int SKYSHIP_FRONT_CANNON_DAMAGE = 1;

       
        public static int SKYSHIP_TOP_CANNON_AIM_RATE = 1800;
        public static int SKYSHIP_TOP_CANNON_PROJ_SPEED = 30;
        public static int SKYSHIP_TOP_CANNON_DAMAGE = 2;

        public static int SKYSHIP_X_SPEED = 10;

        public static int SKYSHIP_FRONT_CANNON_HP = 75;
        /// <summary>
        /// The initializer of 35 is lower than all presets (40, 45, 55), so it applies only before
        /// a preset runs.
        /// </summary>
        public static int SKYSHIP_SPONSON_HP = 35;
        public static int SKYSHIP_TOP_CANNON_HP = 250;

        /// <summary>
        /// Only SetNormal writes these two counts, with the same 3 and 4.
        /// </summary>
        public static int SKYSHIP_FRONT_FIGHT_PENDLING_COUNT = 3;
        public static int SKYSHIP_FRONT_FIGHT_ROTATION_COUNT = 4;
      
        public static int SKYSHIP_SPONSON_AIM_RATE = 500;

        public static int SKYSHIP_JET_BEFORE_FIRE = 500;
        /// <summary>
        /// Matches Hard. Easy and Normal raise it to 6500 and 5500.
        /// </summary>
        public static int SKYSHIP_JET_FIRE_RATE = 3000;
        public static int SKYSHIP_JET_FIRE_SPEED = 32;

        public static int SKYSHIP_BACK_CANNON_HP_1 = 75;
        public static int SKYSHIP_BACK_CANNON_HP_2 = 75;
        public static int SKYSHIP_BACK_CANNON_AIM_RATE = 1000;
        public static int SKYSHIP_BIG_CANNONS_FAST_AIM_RATE = 7500;
        /// <summary>
        /// Both floats are written only by SetNormal, with these values.
        /// </summary>
        public static float SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED = 0.07f;
        public static float SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED_FIRE = 0.02f;
        public static int SKYSHIP_BIG_CANNONS_FAST_SPEED = 100;
        public static int SKYSHIP_BIG_CANNONS_PROJ_SPEED_FAST = 40;
        public static int SKYSHIP_BIG_CANNONS_FAST_DAMAGE = 4;
        
        public static int SKYSHIP_CENTER_CANNON_AIM_RATE = 850;
        public static int SKYSHIP_CENTER_CANNON_PROJ_SPEED = 25;
        public static int SKYSHIP_CENTER_CANNON_DAMAGE = 2;
        public static float SKYSHIP_CENTER_CANNON_ROT_SPEED = 0.04f;
        /// <summary>
        /// Matches Easy and Normal. Hard raises it to 400.
        /// </summary>
        public static int SKYSHIP_CENTER_CANNON_HP = 300;

        #endregion
        #region Flyer stuff
        /// <summary>
        /// Only FLYER_HP is in the presets, and all three set 3, so every Flyer value is fixed
        /// across difficulties.
        /// </summary>
        public static int FLYER_HP = 3;
        public static int FLYER_SPEED = 18;
        public static int FLYER_COLLISION_DAMAGE = 3;
        public static int FLYER_POINTS = 300;
        public static int FLYER_PROJECTILE_SPEED = 40;
        public static int FLYER_PROJECTILE_DAMAGE = 2;
        public static int FLYER_AIM_RATE = 3000;
        #endregion
        #region Cave cannon stuff
        /// <summary>
        /// The initializer of 7 is lower than every preset (10, 10, 13).
        /// </summary>
        public static int CAVE_CANNON_HP = 7;
        public static int CAVE_CANNON_AIM_RATE = 1770;
        public static int CAVE_CANNON_PROJECTILE_SPEED = 30; //0.8 sec,
        public static int CAVE_CANNON_PROJECTILE_DAMAGE = 2;
        public static int CAVE_CANNON_COLLISION_DAMAGE = 0;
        public static int CAVE_CANNON_POINTS = 500;
        #endregion
        #region bomb stuff
        public static int BOMB_HP = 10;
        public static int BOMB_MOVE_SPEED = 8;
        /// <summary>
        /// No preset writes the two bomb timing fields, the move speed or the chunk count.
        /// </summary>
        public static int BOMB_TIME_BEFORE_EXPLOSION_CONST = 3000;
        public static int BOMB_TIME_BEFORE_EXPLOSION_RAND = 3000;
        public static int BOMB_PROJECTILE_SPEED = 30; // chunks
        public static int BOMB_PROJECTILE_DAMAGE = 2; // chunks
		/// <summary>
		/// A tab-indented line in a space-indented block. The value is not written by any preset.
		/// </summary>
		public static int BOMB_COLLISION_DAMAGE = 4;
        public static int BOMB_POINTS = 700;
        public static int BOMB_CHUNK_NO = 8;
        #endregion

        #region Killakopta stuff
        /// <summary>
        /// The initializer HP of 15 is below all presets (22, 17, 22). Aim rate, speed and damage
        /// are also rewritten.
        /// </summary>
        public static int KILLAKOPTA_HP = 15;
        public static int KILLAKOPTA_SPEED = 8;
        public static int KILLAKOPTA_AIM_RATE = 1200;
        public static int KILLAKOPTA_PROJECTILE_SPEED = 30;
        public static int KILLAKOPTA_PROJECTILE_DAMAGE = 1;
        public static int KILLAKOPTA_COLLISION_DAMAGE = 4;
        public static int KILLAKOPTA_POINTS = 1000;

        public static int KILLAKOPTA_DIST_FROM_CENTER = 384; //небольшой радиус.
        public static float KILLAKOPTA_DO_CIRCLES_SPEED = 0.01f; // радиан за итерацию игрового цикла врага.
        #endregion

        #region Cancer stuff
        /// <summary>
        /// The initializer HP of 30 is below every preset (50, 60, 60). Speed and collision damage
        /// are fixed.
        /// </summary>
        public static int CANCER_HP = 30;
        public static int CANCER_SPEED = 16;
        public static int CANCER_AIM_RATE = 800;
        public static int CANCER_PROJECTILE_SPEED = 50;
        public static int CANCER_PROJECTILE_DAMAGE = 1;
        public static int CANCER_COLLISION_DAMAGE = 10; // infinite, that is
        public static int CANCER_POINTS = 5000;
        #endregion

        #region Beholder stuff
        /// <summary>
        /// HP, aim rate and projectile damage are rewritten by presets. Speed, projectile speed,
        /// charge time and laser duration are fixed.
        /// </summary>
        public static int BEHOLDER_HP = 140;
        public static int BEHOLDER_SPEED = 16;
        public static int BEHOLDER_AIM_RATE = 6000;
        public static int BEHOLDER_PROJECTILE_SPEED = 300;
        public static int BEHOLDER_PROJECTILE_DAMAGE = 5;
        public static int BEHOLDER_COLLISION_DAMAGE = 10; // infinite, that is
        public static int BEHOLDER_POINTS = 10000;

        public static int BEHOLDER_CHARGE_TIME = 2000;
        public static int BEHOLDER_LASER_DURATION = 6000;

        #endregion

        #region Castle stuff

        /// <summary>
        /// Castle points and every aim, duration and coherence value are fixed. Only HP and damage
        /// are set by presets.
        /// </summary>
        public static int CASTLE_POINTS = 30000;

        public static int CASTLE_CANNON_AIM_RATE = 1200;
        public static int CASTLE_CANNON_PROJECTILE_SPEED = 40;
        /// <summary>
        /// Every preset sets this to 2, so 0 applies only before the first preset call.
        /// </summary>
        public static int CASTLE_CANNON_PROJECTILE_DAMAGE = 0;

        public static int CASTLE_FIRE_AIM_RATE = 10000;
        public static int CASTLE_FIRE_AIM_DURATION = 5000;

        /// <summary>
        /// These three timings (12000, 6000, 1000) equal the Panzer tower's aim rate, duration and
        /// charge below.
        /// </summary>
        public static int CASTLE_LASER_AIM_RATE = 12000;
        public static int CASTLE_LASER_AIM_DURATION = 6000;
        public static int CASTLE_LASER_CHARGE_BEFORE_AIM = 1000;
        public static int CASTLE_LASER_BEAM_SPEED = 100;

        public static int CASTLE_FIRE_COHERENCE = 40;
        public static int CASTLE_FIRE_SPEED = 500;
        /// <summary>
        /// The initializer of 3 is lowered to 2 by every preset. Laser damage stays 3 everywhere.
        /// </summary>
        public static int CASTLE_FIRE_DAMAGE = 3;

        public static int CASTLE_LASER_COHERENCE = 100;
        public static int CASTLE_LASER_SPEED = 100;
        public static int CASTLE_LASER_DAMAGE = 3;

        public static int CASTLE_GATE_HP = 200;
        public static int CASTLE_FIRE_HP = 80;
        /// <summary>
        /// Laser and cannon HP start at 60 but are raised by every preset.
        /// </summary>
        public static int CASTLE_LASER_HP = 60;
        public static int CASTLE_CANNON_HP = 60;

        #endregion

        #region Desert things stuff
        /// <summary>
        /// Of the Scorpy values, only collision damage is preset-controlled. The two speeds and
        /// points are fixed.
        /// </summary>
        public static int SCORPY_HP = 1;
        public static int SCORPY_SPEED_1 = 26;
        public static int SCORPY_SPEED_R= 16;
        public static int SCORPY_COLLISION_DAMAGE = 1;
        public static int SCORPY_POINTS = 300;


        /// <summary>
        /// HP and projectile damage come from presets. The aim rate of 1770 matches the cave
        /// cannon's initializer.
        /// </summary>
        public static int SAND_CANNON_HP = 10;
        public static int SAND_CANNON_AIM_RATE = 1770;
        public static int SAND_CANNON_PROJECTILE_SPEED = 30;
        public static int SAND_CANNON_PROJECTILE_DAMAGE = 2;
        public static int SAND_CANNON_COLLISION_DAMAGE = 0;
        public static int SAND_CANNON_POINTS = 500;


        /// <summary>
        /// Only HP and the two damage values are preset-controlled. Speeds, aim rates, lengths and
        /// the wide shot count of 42 stay fixed.
        /// </summary>
        public static int NAGIBATEL_HP = 100;
        public static int NAGIBATEL_SPEED = 13;
        public static int NAGIBATEL_COLLISION_DAMAGE = 4;
        public static int NAGIBATEL_SIN_AIM_RATE = 200;
        public static int NAGIBATEL_SIN_AIM_LENGHT = 5000;
        public static int NAGIBATEL_PROJECTILE_SPEED_SIN = 55;
        public static int NAGIBATEL_PROJECTILE_DAMAGE_SIN = 2;
        public static int NAGIBATEL_WIDE_AIM_RATE = 100;
        public static int NAGIBATEL_WIDE_AIM_NO = 42;
        public static int NAGIBATEL_WIDE_AIM_LENGHT = 3500;
        public static int NAGIBATEL_PROJECTILE_SPEED_WIDE = 55;
        public static int NAGIBATEL_PROJECTILE_DAMAGE_WIDE = 2;
        public static int NAGIBATEL_POINTS = 3000;

        /// <summary>
        /// HP and both damage values come from the presets. The slow speed of 4 and the aim rates
        /// are fixed.
        /// </summary>
        public static int LINESHIP_HP = 100;
        public static int LINESHIP_SPEED = 4;
        public static int LINESHIP_COLLISION_DAMAGE = 4;
        public static int LINESHIP_MULTIMELTA_AIM_RATE = 370;
        public static int LINESHIP_MULTIMELTA_PROJECTILE_SPEED = 20;
        public static int LINESHIP_MULTIMELTA_PROJECTILE_DAMAGE = 2;
        public static int LINESHIP_CANNON_AIM_RATE = 666;
        public static int LINESHIP_CANNON_PROJECTILE_SPEED = 20;
        public static int LINESHIP_CANNON_PROJECTILE_DAMAGE = 2;
        public static int LINESHIP_POINTS = 5000;


        /// <summary>
        /// The initializers equal SetNormal's HP values. Damage values and the bomb chunk count and
        /// delay are rewritten by each preset.
        /// </summary>
        public static int PANZER_HP = 400;
        public static int PANZER_MINITOWER_HP = 200;
        public static int PANZER_SPONSON_HP = 150;
        public static int PANZER_SPEED = 16;
        public static int PANZER_COLLISION_DAMAGE = 10; // infinite, that is
        public static int PANZER_MINITOWER_SPEED = 10;
        public static int PANZER_MINITOWER_PROJECTILE_DAMAGE = 2;
        public static int PANZER_MINITOWER_AIM_RATE = 2500;
        public static int PANZER_SPONSON_SPEED = 10;
        public static int PANZER_SPONSON_PROJECTILE_DAMAGE = 1;
        public static int PANZER_SPONSON_AIM_RATE = 3000;
        /// <summary>
        /// These tower timings are fixed, and they match the castle laser's 12000, 6000 and 1000.
        /// </summary>
        public static int PANZER_TOWER_AIM_RATE = 12000;
        public static int PANZER_TOWER_AIM_DURATION = 6000;
        public static int PANZER_TOWER_CHARGE_BEFORE_AIM = 1000;
        
        public static int PANZER_TOWER_SPEED = 100;
        public static int PANZER_TOWER_PROJECTILE_DAMAGE = 4;
        /// <summary>
        /// Coherence and speed equal the castle laser's 100 and 100.
        /// </summary>
        public static int PANZER_TOWER_COHERENCE = 100;
        
        public static int PANZER_POINTS = 30000;


        /// <summary>
        /// The initializers equal Easy's 7 chunks and 12000 delay.
        /// </summary>
        public static int PANZER_BOMBS_CHUNK_NO = 7;
        public static int PANZER_BOMBS_DELAY = 12000;

        #endregion

        #region Hell Delta stuff
        /// <summary>
        /// No preset writes any Hell Delta value.
        /// </summary>
        public static int HELLDELTA_HP = 1;
        public static int HELLDELTA_SPEED = 30;
        public static int HELLDELTA_COLLISION_DAMAGE = 2;
        public static int HELLDELTA_POINTS = 300;
        #endregion
        #region Mongol stuff
        /// <summary>
        /// Projectile speed and damage are preset-controlled. HP, speed, collision damage and
        /// points are fixed.
        /// </summary>
        public static int MONGOL_HP = 1;
        public static int MONGOL_SPEED = 30;
        public static int MONGOL_COLLISION_DAMAGE = 3;
        public static int MONGOL_PROJECTILE_SPEED = 45;
        public static int MONGOL_PROJECTILE_DAMAGE = 1;
        
        public static int MONGOL_POINTS = 700;
        #endregion
        #region vulkan stuff
        /// <summary>
        /// The initializer's aim rate of 500 is shorter than every preset's (1100, 900, 800).
        /// </summary>
        public static int VULKAN_HP = 10;
        public static int VULKAN_SPEED = 0;
        public static int VULKAN_COLLISION_DAMAGE = 4;
        public static int VULKAN_POINTS = 2000;
        public static int VULKAN_PROJECTILE_SPEED = 25;
        public static int VULKAN_PROJECTILE_DAMAGE = 2;
        public static int VULKAN_AIM_RATE = 500;
        #endregion
        #region Skorlupa stuff
        /// <summary>
        /// HP, aim rate and projectile speed change per preset. Size, the three phase speeds,
        /// middle time and points are fixed.
        /// </summary>
        public static int SKORLUPA_HP = 40;
        public static int SKORLUPA_SIZE = 192;
        public static int SKORLUPA_START_SPEED = 5;
        public static int SKORLUPA_MIDDLE_SPEED = 2;
        public static int SKORLUPA_GOAWAY_SPEED = 13;
        public static int SKORLUPA_MIDDLE_TIME = 8000;
        public static int SKORLUPA_COLLISION_DAMAGE = 7;
        public static int SKORLUPA_PROJECTILE_SPEED = 15;
        public static int SKORLUPA_PROJECTILE_DAMAGE = 2;
        public static int SKORLUPA_AIM_RATE = 700;
        public static int SKORLUPA_POINTS = 10000;
        #endregion
        #region Turtle stuff
        /// <summary>
        /// Every preset sets TURTLE_HP to 450 and raises the mask, head and skull HP above these
        /// initializers.
        /// </summary>
        public static int TURTLE_HP = 300;
        public static int TURTLE_MASK_HP = 222;
        public static int TURTLE_HEAD_HP = 333;
        public static int TURTLE_SKULL_HP = 222;
        public static int TURTLE_SPEED = 36;
        /// <summary>
        /// This collision damage is far above any SHIP_HP the presets set (5 or 7), and no preset
        /// changes it.
        /// </summary>
        public static int TURTLE_COLLISION_DAMAGE = 100500; // ouch
        public static int TURTLE_POINTS = 1000;

        public static int TURTLE_APPROACHING_SPEED = 12;
        public static int TURTLE_ORGAN_PROJECTILE_SPEED = 15;
        /// <summary>
        /// Organ damage is 2 here and in every preset, while speed and aim rate are fixed.
        /// </summary>
        public static int TURTLE_ORGAN_PROJECTILE_DAMAGE = 2;
        public static int TURTLE_ORGAN_AIM_RATE = 700;


        public static int TURTLE_BOMB_PROJECTILE_SPEED = 10;
        public static int TURTLE_BOMB_PROJECTILE_DAMAGE = 3;
        /// <summary>
        /// The aim rate is 3200 in every preset, so this value never changes with difficulty.
        /// </summary>
        public static int TURTLE_BOMB_AIM_RATE = 3200; //3.2 sec = 5 sec/meter
        
        public static int TURTLE_BOMB_CHUNK_PROJECTILE_SPEED = 20;
        public static int TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE = 1;

        public static int TURTLE_THRONE_PROJECTILE_SPEED = 45;
        public static int TURTLE_THRONE_PROJECTILE_DAMAGE = 2;
        public static int TURTLE_THRONE_AIM_RATE = 1400;

        public static int TURTLE_GUTLING_PROJECTILE_SPEED = 14;
        /// <summary>
        /// Every preset raises this to 2 and rewrites the burst and coherence values. The short X
        /// time stays fixed.
        /// </summary>
        public static int TURTLE_GUTLING_PROJECTILE_DAMAGE = 1;
        public static int TURTLE_GUTLING_AIM_COHERENCE = 240;
        public static int TURTLE_GUTLING_BURST_NO = 16;
        public static int TURTLE_GUTLING_SHORT_X_TIME = 2000; //no aiming => shooting forward

        public static int TURTLE_GARPUN_PROJECTILE_SPEED = 14;
        public static int TURTLE_GARPUN_PROJECTILE_DAMAGE = 3;
        /// <summary>
        /// All presets raise the coherence to 540. The aim rate stays 1000, and the burst is 3
        /// except on Hard (5).
        /// </summary>
        public static int TURTLE_GARPUN_AIM_COHERENCE = 240;
        public static int TURTLE_GARPUN_AIM_RATE = 1000;
        public static int TURTLE_GARPUN_BURST_NO = 3;


        public static int TURTLE_SKULL_PROJECTILE_SPEED = 14;
        public static int TURTLE_SKULL_PROJECTILE_DAMAGE = 3;
        /// <summary>
        /// The initializer's 24 is replaced by 16, 22 or 26, and skull damage drops from 3 to 2 in
        /// every preset.
        /// </summary>
        public static int TURTLE_SKULL_PROJECTILE_NO = 24;
		

		public static int TURTLE_BACK_CANNON_AIM_RATE = 400;
		//what's the usage of projectile speed parameter for cannon? I used it to set spiral rotation speed in level editor
        public static int TURTLE_BACK_CANNON_PROJECTILE_SPEED = 2;
        /// <summary>
        /// All presets lower this to 1.
        /// </summary>
        public static int TURTLE_BACK_CANNON_PROJECTILE_DAMAGE = 3;

        public static int CORE_DOGONIM_SPEED = 15;
        /// <summary>
        /// The initializer of 200 is raised to 300 by Easy and Normal and to 350 by Hard. The chase
        /// speed and collision damage are fixed.
        /// </summary>
        public static int CORE_HP = 200;
		public static int CORE_COLLISION_DAMAGE = 10;

        /// <summary>
        /// No preset writes any core option value, so option HP, danmaku, laser and the time before
        /// taran are the same on every difficulty.
        /// </summary>
        public static int CORE_OPTION_HP = 999;
        public static int CORE_OPTION_DANMAKU_SPEED = 10;
        public static int CORE_OPTION_DANMAKU_DAMAGE = 2;
        public static int CORE_OPTION_DANMAKU_AIM_RATE = 1000;
        public static int CORE_OPTION_LASER_SPEED = 6;
        public static int CORE_OPTION_LASER_DAMAGE = 2;

        public static int CORE_OPTION_TIME_BEFORE_TARAN = 3000;
		#endregion
    }
}
