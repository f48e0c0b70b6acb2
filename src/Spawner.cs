/*
 * Turns level map text into game objects. Each map is an array of row strings, and each row is a
 * semicolon-separated list of descriptors of the form "symbol-column". SpawnMapObjects,
 * SpawnSkyObjects and SpawnEarthObjects take one row by index, pass each non-empty descriptor to
 * Spawn, and then set the row to null so it spawns only once. Spawn turns the column into a pixel
 * x and picks a constructor for the symbol, trying the level 5 or level 6 table before the shared
 * switch. It then scales the main object's y by the current background scroll speed and records
 * spawn statistics. For the main map, the previous, current and next row strings are kept in
 * fields so each wall can learn which of its neighbours are walls, while scripted objects are
 * released from a separate list by level time.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Runtime.Serialization.Formatters;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using StarAttack;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
 
 

namespace StarAttack
{
    /// <summary>
    /// Holds one level's rows and scripted objects. The setters must run before the matching spawn
    /// method: SpawnMapObjects, SpawnScriptedObjects, HasMoreScriptedObjectsToSpawn and the default
    /// branch of GetBossLocation read map or scriptedObjects without a null check, so calling them
    /// first throws NullReferenceException. SpawnSkyObjects and SpawnEarthObjects do check their
    /// arrays and return an empty list when none was set.
    /// </summary>
    public class Spawner
    {

        TextureManager textureManager = StarGame.textureManager;
        
        /// <summary>
        /// Bounds for skyObjectSpawnRate, with the lower bound in X and the upper in Y of a
        /// Vector2. They are cast to int when the rate is drawn in the constructor.
        /// </summary>
        Vector2 skyObjectSpawnRateMinMax;
        int skyObjectSpawnRate;
        /// <summary>
        /// Minimum and maximum count pair (1 and 3), stored in a Vector2 the same way as the rate
        /// bounds.
        /// </summary>
        Vector2 skyObjectSpawnAmountMinMax;
        List<AnimationFlyweight> skyObjectsAnims;
        string[] earthMap;
        /// <summary>
        /// Main map rows indexed by posY. SpawnMapObjects overwrites each handled row with null, so
        /// the array also records which rows are done. SetMap stores the caller's array reference,
        /// so the caller sees those rows become null as well.
        /// </summary>
        string[] map;
        string[] skyMap;

        /// <summary>
        /// Objects that are released by level time rather than by map row. SpawnSkyObjects removes
        /// each one from this same list as it hands it out.
        /// </summary>
        List<ScriptedObject> scriptedObjects;

        /// <summary>
        /// Static count of Spawn calls, shared by every Spawner. It goes up once per descriptor,
        /// even when nothing is created. Cases "A" and "B" read it to decide which Sputniks call
        /// FiresSomethimes, so adding, removing or reordering descriptors that spawn earlier
        /// changes which sputniks fire. Nothing in this class resets it.
        /// </summary>
        public static UInt32 spawn_counter;

        /// <summary>
        /// Static count of "U" descriptors spawned so far, shared by all instances. The "U" case
        /// turns it into the Sputnik's numeric argument.
        /// </summary>
        private static int tmp;

        public Spawner()
        {
       
            // Random.Next excludes its upper bound, so the rate drawn below falls in 30..6999 and
            // never equals 7000.
            skyObjectSpawnRateMinMax = new Vector2(30, 7000); 

            skyObjectSpawnAmountMinMax = new Vector2(1, 3); 

            skyObjectSpawnRate = Misc.rand.Next((int)skyObjectSpawnRateMinMax.X,
                (int)skyObjectSpawnRateMinMax.Y);

            // Sky animation pool, holding one cloud animation.
            skyObjectsAnims = new List<AnimationFlyweight>();
            skyObjectsAnims.Add(
            TextureManager.cloudLevel0bAnim);
        }

        /// <summary>
        /// Returns every scripted object whose spawn time has been reached, in list order, and
        /// removes each one so it is returned only once. Objects that fall due at the same time
        /// come out in the same call. Calling again with the same or an earlier time returns an
        /// empty array once the due objects are gone. SetScriptedObjects must have been called
        /// first.
        /// </summary>
        public GameObject[] SpawnScriptedObjects(long totalLevelTime)
        { 
            List<GameObject> rezult = new List<GameObject>();
            List<ScriptedObject> removeThose = new List<ScriptedObject>();
            // Matches are collected first and removed in a second loop. Removing from a List<T>
            // while a foreach walks it throws InvalidOperationException.
            foreach (var so in scriptedObjects)
            {
                // The <= test releases an object due exactly now. For example, spawn time 5000
                // with level time 5000 spawns, while level time 4999 waits for a later call.
                if (so.spawnTimeInMiliseconds <= totalLevelTime)
                { 
                    rezult.Add(so);
                    removeThose.Add(so);
                }
            }
            foreach (var so in removeThose)
            {
                scriptedObjects.Remove(so);
            }

            // ScriptedObject entries are added to a List<GameObject>, so the array holds them
            // typed as GameObject.
            return rezult.ToArray();
        }

       
        /// <summary>
        /// Rolling three-row window that SpawnMapObjects fills and the wall helpers read. Only the
        /// main map updates it; the sky and earth spawners leave it alone.
        /// </summary>
        string lastRow;
        string thisRow;
        string nextRow;

        /**
         * @param posY Map position row Number. Starts from level beginning.
         * 
         * @return   Array of GameObjects defined in position.
         * 
         */
        public GameObject[] SpawnMapObjects(int posY)
        {
            // Builds every object described in row posY of the main map and configures wall
            // neighbours through Preconfigure. The result is empty when posY is past the end, when
            // the row was already spawned, or when the row holds only empty pieces. A negative
            // posY is not checked here; indexing the array with it throws
            // IndexOutOfRangeException.
            List<GameObject> rezult = new List<GameObject>();

            // Past-the-end and already-spawned rows return without touching lastRow, thisRow or
            // nextRow. A repeated call therefore cannot shift the neighbour window.
            if (posY<map.Length && map[posY]!=null){

                // thisRow still holds the row from the previous successful call. lastRow is the
                // row directly below only when rows are requested in order with no gaps; after a
                // skipped row it points at an older row.
                lastRow = thisRow; 
                thisRow = map[posY];

                // On the last row there is nothing above, so nextRow becomes null and HasWallAt
                // reports no walls in that direction.
                if (posY + 1 < map.Length)
                {
                    // The next row has not been spawned yet when rows go in order, so it still
                    // holds its text. If it had been spawned already, this reads null.
                    nextRow = map[posY + 1];
                }
                else
                {
                    nextRow = null;
                }

                string rowDescriptor=map[posY];
                // Each piece is one descriptor such as "W-6". Symbols are matched exactly later
                // on, so a space inside a piece becomes part of the symbol.
                foreach(string objDesc in rowDescriptor.Split(';'))
                {
                    // Empty pieces come from a leading, trailing or doubled ';'. For example,
                    // "A-3;;B-5;" splits into "A-3", "", "B-5", "", and only the two real
                    // descriptors spawn.
                    if (!objDesc.Equals("")){
                    List<GameObject> spawnedObjects = Spawn(objDesc);
                    foreach (var objectToSpawn in spawnedObjects)
                    {
                        // Preconfigure runs once per created object. A descriptor that yields
                        // several objects passes the same objDesc for each, so every Wall among
                        // them gets the neighbour info of that descriptor's column.
                        GameObject preConfiguredObject = Preconfigure(objectToSpawn, posY, objDesc);
                        rezult.Add(preConfiguredObject);
                    }
                    }
                }
                
                // The row is set to null only after all its descriptors are built. This makes a
                // second call with the same posY return an empty array.
                map[posY] = null;
            }

            return rezult.ToArray();
        }
        /// <summary>
        /// Level 5 table, tried by Spawn before the shared switch while the scene is level 5. It
        /// returns null for a symbol it does not know, so that symbol falls through to the shared
        /// table. Each hit is a single object at a fixed negative y, with x shifted by the amount
        /// shown in its case.
        /// </summary>
        private GameObject SpawnLevel5(string spawnChar, int x)
        {

            

            // Several of these symbols ("O", "0", "o", "A" to "F", "H", "K", "L", "R", "T", "Z"
            // and the smiley and suit signs) also exist in the shared switch with other objects.
            // While the scene is level 5, this table wins for them.
            switch (spawnChar)
            {
                case "O":
                    return new EarthTower(new Vector2(x - 32,//X
                -128),TextureManager.lvl5_bg_shater_128, 0 );
                case "0": 
                    return new EarthTower(new Vector2(x-32,//X
                -128),TextureManager.lvl5_bg_shater_96, 0 );
                case "o":
                    return new EarthTower(new Vector2(x,//X
                -128),TextureManager.lvl5_bg_shater_big, 0 );
                case "G":
                    return new EarthTower(new Vector2(x+32,//X
                -128),TextureManager.lvl5_bg_walls_gate, 0 );
                case "☺":
                    return new EarthTower(new Vector2(x,//X
                -128),TextureManager.lvl5_bg_walls_add_d, 0 );
                case "☻":
                    // "☻" is the only case here with y -127 instead of -128, and it also shifts x
                    // by -32.
                    return new EarthTower(new Vector2(x-32,//X
                -127),TextureManager.lvl5_bg_walls_add_u, 0 );
                case "♥":
                    return new EarthTower(new Vector2(x,//X
                -128),TextureManager.lvl5_bg_walls_add_l, 0 );
                case "♦":
                    return new EarthTower(new Vector2(x,//X
                -128),TextureManager.lvl5_bg_walls_add_r, 0 );
                case "♣":
                    return new EarthTower(new Vector2(x,//X
                -128),TextureManager.lvl5_bg_stones2, 0 );
                case "♠":
                    return new EarthTower(new Vector2(x,//X
                -128),TextureManager.lvl5_bg_steam2, 0 );
                case "○":
                    // The anonymous delegate captures eath_ali, so the action scheduled 2000 timer
                    // units later sets the flag on this particular tower. Until then
                    // startDelayedAnim stays false.
                    EarthTower eath_ali = new EarthTower(new Vector2(x,//X
                -128),TextureManager.lvl5_bg_shai_halud, 0 );
                    eath_ali.startDelayedAnim = false;
                    eath_ali.GetTimer().ScheduleAction(
                    delegate()
                    {
                        eath_ali.startDelayedAnim = true; 
                    }
                    , 2000);
                    return eath_ali;
                case "H":
                    return new EarthTower(new Vector2(x+32,//X
                -128),TextureManager.lvl5_bg_house_128x128, 0 );
                case "L":
                    return new EarthTower(new Vector2(x,//X
                -192),TextureManager.lvl5_bg_house_128x192L, 0 );
                case "R":
                    return new EarthTower(new Vector2(x,//X
                -192),TextureManager.lvl5_bg_house_128x192R, 0 );
                case "T":
                    return new EarthTower(new Vector2(x-32,//X
                -128),TextureManager.lvl5_bg_house_256x128, 0 );
                case "K":
                    return new EarthTower(new Vector2(x-32,//X
                -192),TextureManager.lvl5_bg_sah1, 0 );
                case "Z":
                    return new EarthTower(new Vector2(x-32,//X
                -192),TextureManager.lvl5_bg_oazis, 0 );
                case "Ƀ":
                    return new EarthTower(new Vector2(x,//X
                -64),TextureManager.lvl5_bg_waterwell, 0 );
                case "F":
                    // PyramidFactory receives only the pixel x; its y is not set here. Spawn still
                    // scales whatever y it has by the scroll speed.
                    return new PyramidFactory(x );
                case "A":
                    // "A", "B" and "C" share the x+20, -320 placement and differ only in the
                    // pyramid animation.
                    return new EarthTower(new Vector2(x+20,//X
                -320),TextureManager.lvl5_bg_pyramid_1, 0 );
                case "B":
                     return new EarthTower(new Vector2(x+20,//X
                -320),TextureManager.lvl5_bg_pyramid_2, 0 );
                case "C":
                    return new EarthTower(new Vector2(x+20,//X
                -320),TextureManager.lvl5_bg_pyramid_3, 0 );
                case "D":
                    return new EarthTower(new Vector2(x ,//X
                -64),TextureManager.lvl5_bg_griffin, 0 );
                case "E":
                    return new EarthTower(new Vector2(x ,//X
                -64),TextureManager.lvl5_bg_griffin2, 0 );
                
                default:
                    return null;
            }
        }
        /// <summary>
        /// Level 6 table, used the same way as the level 5 one: null sends the symbol on to the
        /// shared switch. Lower-case "a", "b" and upper-case "C" through "W" override the shared
        /// meanings of those letters while the scene is level 6.
        /// </summary>
        private GameObject SpawnLevel6(string spawnChar, int x)
        {

            

            switch (spawnChar)
            {
                    
                case "a":
                            return new EarthTower(new Vector2(x ,//X
                        -128),TextureManager.lvl6_env_kristall, 0 );
                case "b":
                        return new EarthTower(new Vector2(x ,//X
                    -256),TextureManager.lvl6_env_vulcan_256, 0 );
                case "C":
                        return new EarthTower(new Vector2(x ,//X
                    -384),TextureManager.lvl6_bg_inferno_castle, 0 );
                case "D":
                        return new EarthTower(new Vector2(x ,//X
                    -64),TextureManager.lvl6_env_provolka_koljuchaja, 0 );
                case "E":
                    return new EarthTower(new Vector2(x ,//X
                    -64),TextureManager.lvl6_env_meshki, 0 );
                case "F":
                    // "F" and the next five symbols all place a Vyshka at -640. They differ only
                    // in the numeric argument (0, 0, 45, 225, 135, 315) and the true or false
                    // flag.
                    return new Vyshka(new Vector2(x ,//X
                    -640), 0, false );
                case "☹":
                    return new Vyshka(new Vector2(x ,//X
                    -640), 0 , true);  
                case "ⓧ":
                    return new Vyshka(new Vector2(x ,//X
                    -640), 45, false);
                case "ⓨ":
                    return new Vyshka(new Vector2(x ,//X
                    -640), 225, true);
                case "♆":
                    return new Vyshka(new Vector2(x ,//X
                    -640), 135, false);
                case "ⓩ":
                    return new Vyshka(new Vector2(x ,//X
                                        -640), 315, true);
                case "G":
                            return new EarthTower(new Vector2(x ,//X
                        -128),TextureManager.lvl6_bg_gnezdo, 0 );
                case "₱":
                            // "₱" uses the same gnezdo animation as "G", but at y -384 instead of
                            // -128.
                            return new EarthTower(new Vector2(x ,//X
                        -384),TextureManager.lvl6_bg_gnezdo, 0 );
                case "H":
                            return new EarthTower(new Vector2(x ,//X
                        -192),TextureManager.lvl6_bg_house_destroyed, 0 );
                case "I":
                            return new EarthTower(new Vector2(x ,//X
                        -384),TextureManager.lvl6_bg_sputnik_factory, 0 );
                case "J":
                            return new EarthTower(new Vector2(x ,//X
                        -64),TextureManager.lvl6_bg_tank_ej, 0 );
                case "K":
                            return new EarthTower(new Vector2(x ,//X
                        -128),TextureManager.lvl6_bg_skulls_a, 0 );
                case "L":
                            return new EarthTower(new Vector2(x ,//X
                        -96),TextureManager.lvl6_bg_rosted_machine_1, 0 );
                case "M":
                            return new EarthTower(new Vector2(x ,//X
                        -96),TextureManager.lvl6_bg_rosted_machine_2, 0 );
                case "N":
                            return new EarthTower(new Vector2(x ,//X
                        -128),TextureManager.lvl6_bg_rosted_machine_3, 0 );
                case "O":
                            return new EarthTower(new Vector2(x ,//X
                        -64),TextureManager.lvl6_bg_angel_statue, 0 );
                case "P":
                            return new EarthTower(new Vector2(x ,//X
                        -256),TextureManager.lvl6_bg_tunnel, 0 );
                case "R":
                            return new EarthTower(new Vector2(x ,//X
                        -64),TextureManager.lvl6_bg_sirena, 0 );
                case "U":
                            // "U" and "W" repeat "R" and "V" with 180 as the last argument instead
                            // of 0.
                            return new EarthTower(new Vector2(x ,//X
                                    -64),TextureManager.lvl6_bg_sirena, 180 );
                case "V":
                            return new EarthTower(new Vector2(x ,//X
                        -64),TextureManager.lvl6_bg_matjugalnik, 0 );
                case "W":
                            return new EarthTower(new Vector2(x ,//X
                        -64),TextureManager.lvl6_bg_matjugalnik, 180 );
                case "✖":
                            return new EarthTower(new Vector2(x ,//X
                        -128),TextureManager.lvl6_env_mostik, 0 );
                case "❧":
                            return new EarthTower(new Vector2(x ,//X
                        -192),TextureManager.lvl6_bg_big_kamni, 0 );
                case "☎":
                    // "☎" is the only case here that moves x left by 128 and passes 90 as the last
                    // argument.
                    return new EarthTower(new Vector2(x-128 ,//X
                        -64),TextureManager.lvl6_bg_gryzly, 90 );
                case "✗":
                    // CloudGenerator takes no position. Any y it starts with is still multiplied
                    // by the scroll-speed ratio in Spawn.
                    return new CloudGenerator(TextureManager.lvl6_bg_dark_cloud,0.3f );
                 
                default:
                    return null;
            }
        }

        /**
         * 
         * @param objectStringDescriptor  "Char5-335" part of a map.
         * 
         * @return A game object created from map definition. Usually only one object is returned but in some 
         * cases several objects are created from one description.
         */
        private List<GameObject> Spawn( string objectStringDescriptor )
        {
            // Only the first two pieces are read. A descriptor without '-' makes operator_and_x[1]
            // throw IndexOutOfRangeException. A column written with a minus sign, as in "A--3",
            // splits into "A", "", "3", and int.Parse("") throws FormatException.
            string[] operator_and_x = objectStringDescriptor.Split('-');

            int XX = int.Parse(operator_and_x[1]);
            // Converts the map column to pixels. XX*1024 is computed before the integer division,
            // so truncation happens only once. Column 0 maps to x = 128, and each later column
            // adds 1024/CHARS_IN_ROW pixels, so column CHARS_IN_ROW would fall at 1152.
            int x =  128 + XX*1024/MapParser.CHARS_IN_ROW  ;

            // Extra objects are added to this list directly inside the switch. The single main
            // object goes into go, and go is appended last, after its y has been scaled.
            List<GameObject> objectsToSpawn = new List<GameObject>();

            GameObject go =null;

            string operatorar = operator_and_x[0];

            // Skeleton animations handed to the Stamper cases. A new list is built on every call,
            // so each Stamper gets its own list instance.
            List<AnimationFlyweight> payTextureAnims = new List<AnimationFlyweight>();
            payTextureAnims.Add(TextureManager.lvl6_bg_skeleton_b);
            payTextureAnims.Add(TextureManager.lvl6_bg_skeleton_cow_b);

            // When the level table returns an object, the symbol is replaced by the sentinel
            // string. The shared switch then lands on its empty sentinel case instead of building
            // a second object or throwing from default.
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_5)
            {
            GameObject donttouch;
            donttouch = SpawnLevel5(operatorar, x);
            if (donttouch != null)
            {
                go = donttouch;
                operatorar = "VALUE OVERWRITTEN TO SKIP MAIN SWITCH";
            }
            }

            // Same handling for level 6. Only one of the two scene checks can match, because
            // sceneID is compared against two different values.
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_6)
            {
            GameObject donttouch;
            donttouch = SpawnLevel6(operatorar, x);
            if (donttouch != null)
            {
                go = donttouch;
                operatorar = "VALUE OVERWRITTEN TO SKIP MAIN SWITCH";
            }
            }

            // Shared symbol table for every level. Most cases either set go or append to
            // objectsToSpawn; a few only play a sound or call into the level and create nothing.
            switch (operatorar)
            {


                case "ʍ":
                    // -64 * 6 places the object 384 pixels above y 0, before the scroll-speed
                    // scaling applied later.
                    go = new EarthTower(new Vector2(x,//X
                    -64 * 6),
                    TextureManager.lvl1_bg_sputnik_factory, 0);
                    break;
                // "Ï" and "ƒ" create no object, so objectsToSpawn stays empty and the warning
                // after the switch fires for them.
                case "Ï":
                    AudioManager.PlaySound(AudioManager.river);
                    break;
                case "ƒ":
                    SceneManager.GetLevel().Alarm(TextureManager.alarm_level_5);
                    break;
                case "Á":
                    float xxx = x;
                    // Each xxx += 64 inside an argument runs before that constructor call. The
                    // seven Korovans therefore sit at x, x+64, ..., x+384, all at y -64. They go
                    // straight into the list, so the later y scaling for go does not touch them.
                    objectsToSpawn.Add(new Korovan(new Vector2(xxx, -64), TextureManager.lvl5_bg_korovan3));
                    objectsToSpawn.Add(new Korovan(new Vector2(xxx+=64.0f, -64), TextureManager.lvl5_bg_korovan2));
                    objectsToSpawn.Add(new Korovan(new Vector2(xxx+=64.0f, -64), TextureManager.lvl5_bg_korovan1));
                    objectsToSpawn.Add(new Korovan(new Vector2(xxx+=64.0f, -64), TextureManager.lvl5_bg_korovan));
                    objectsToSpawn.Add(new Korovan(new Vector2(xxx+=64.0f, -64), TextureManager.lvl5_bg_korovan1));
                    objectsToSpawn.Add(new Korovan(new Vector2(xxx+=64.0f, -64), TextureManager.lvl5_bg_korovan2));
                    objectsToSpawn.Add(new Korovan(new Vector2(xxx+=64.0f, -64), TextureManager.lvl5_bg_korovan));
                    
                   break;
                case "Â":
                    go = new EarthTower(new Vector2(x,//X
                    -64 * 6),
                    TextureManager.lvl1_env_rails_curve, 0);
                    break;
                case "Þ":
                    go = new EarthTower(new Vector2(x,//X
                    -64 * 8),
                    TextureManager.lvl5_bg_palace, 0);
                    break;
                case "♋":
                    // The four Stamper symbols differ in start height (-192, -256, -320, -576) and
                    // in their three numeric arguments. All of them share the skeleton list built
                    // above.
                    go = new Stamper(new Vector2(x,
                    -64 * 3), payTextureAnims, 2, 2, 12);
                    break;
                case "ϡ":
                    go = new Stamper(new Vector2(x,
                    -64 * 4), payTextureAnims, 2, 3, 16);
                    break;
                case "♮":
                    go = new Stamper(new Vector2(x,
                    -64 * 5), payTextureAnims, 4, 4, 48);
                    break;
                case "✎":
                    go = new Stamper(new Vector2(x,
                    -64 * 9), payTextureAnims, 12, 8, 300);
                    break;
                case "ã":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 2), TextureManager.lvl5_bg_brunnen, 0);
                    break;
                case "✯":
                    // Builds an 8 by 8 grid of 64 barrels. Columns step 26 px from x+24 to x+206,
                    // and rows step 35 px from -315 up to -70. Each barrel draws its own number:
                    // below 0.6 gives barrel_1, below 0.97 gives barrel_2, and anything else gives
                    // barrel_3, which is roughly 60, 37 and 3 percent.
                    for (var c = 0; c < 8; c++)
                    {
                        for (var r = 0; r < 8; r++)
                        {
                            double aaa = Misc.rand.NextDouble();
                            AnimationFlyweight anim;
                            if (aaa < 0.6f)
                                anim = TextureManager.lvl5_env_barrel_1;
                            else if (aaa < 0.97f)
                                anim = TextureManager.lvl5_env_barrel_2;
                            else
                                anim = TextureManager.lvl5_env_barrel_3;
                            objectsToSpawn.Add(new EarthTower(
                    new Vector2(24 + x + c * 26, 
                                -35 * 9 + 35 * r), anim, 0));
                        }
                    }
                    break;
                case "À":
                    // Alarms are added to the list directly and are not scaled by the scroll
                    // speed. Their y values here are positive, unlike most spawn positions.
                    objectsToSpawn.Add(new Alarm(new Vector2(x, 128), MathHelper.PiOver2, true));
                    break;
                case "©":
                    // "©", "╣" and "║" ignore the map column and always place their warning at x
                    // 640.
                    objectsToSpawn.Add(new Alarm(new Vector2(640, 64 * 2 + 48), TextureManager.warn_gate));
                    break;
                case "╣":
                    objectsToSpawn.Add(new Alarm(new Vector2(640, 64 * 2 + 48), TextureManager.warn_two_ways));
                    break;
                case "║":
                    objectsToSpawn.Add(new Alarm(new Vector2(640, 40 + 64 * 4), TextureManager.warn_narrow));
                    break;
                case "╗":
                    // "╗" builds three alarms in a row at x-64, x and x+64, all at y 528. Only the
                    // middle one passes the extra true argument.
                    objectsToSpawn.Add(new Alarm(new Vector2(x, 16 + 64 * 8), MathHelper.PiOver2, true));
                    objectsToSpawn.Add(new Alarm(new Vector2(x + 64, 16 + 64 * 8), MathHelper.PiOver2));
                    objectsToSpawn.Add(new Alarm(new Vector2(x - 64, 16 + 64 * 8), MathHelper.PiOver2));
                    break;
                case "¢":
                    // "¢" and "╝" place their alarms at fixed coordinates, independent of the map
                    // column.
                    objectsToSpawn.Add(new Alarm(new Vector2(320, 64), -MathHelper.Pi, true));
                    objectsToSpawn.Add(new Alarm(new Vector2(960, 64 * 5), 0));
                    objectsToSpawn.Add(new Alarm(new Vector2(320, 64 * 8 + 40), -MathHelper.Pi));
                    break;
                case "╝":
                    objectsToSpawn.Add(new Alarm(new Vector2(320, 64 + 32), -MathHelper.PiOver2 * 3 / 2, true));
                    objectsToSpawn.Add(new Alarm(new Vector2(960, 64 + 32), -MathHelper.PiOver2 / 2));
                    objectsToSpawn.Add(new Alarm(new Vector2(320, 64 * 6 + 48), MathHelper.PiOver2 * 3 / 2));
                    objectsToSpawn.Add(new Alarm(new Vector2(960, 64 * 6 + 48), MathHelper.PiOver2 / 2));
                    break;
                // Sevivon discs in three groups of two rings, all starting at (616, -480). The
                // third argument drops by 48 per ring: 432, 384, ..., 192. Slots are TwoPi/48
                // apart and each group stops short of a full turn, filling 44, 40 and 33 of the 48
                // slots. That gives 234 discs, with the sound played once.
                case "Ø":
                    AudioManager.PlaySound(AudioManager.s40["vrashenie disca.wav"]);
                    for (var r = 0; r < 2; r++)
                    {
                        float angStep = 48;
                        for (var tetta = 0; tetta < 44; tetta++)
                        {
                            int y = 432;
                            // Division and multiplication bind tighter than subtraction, so the
                            // value is (TwoPi/48)*tetta - 1. The -1, -3.1 and -4.5 offsets give
                            // each group a different starting value, and the second argument
                            // changes sign from one group to the next.
                            Sevivon she = new Sevivon(new Vector2(616, -y - 48), 0.07f, y - (r *48), MathHelper.TwoPi / angStep * tetta - 1);
                            objectsToSpawn.Add(she);
                        }
                    }
                    for (var r = 2; r < 4; r++)
                    {
                        float angStep = 48;
                        for (var tetta = 0; tetta < 40; tetta++)
                        {
                            int y = 432;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), -0.13f, y - (r *48), MathHelper.TwoPi / angStep * tetta - 3.1f);
                            objectsToSpawn.Add(she);
                        }
                    }
                    for (var r = 4; r < 6; r++)
                    {
                        float angStep = 48;
                        for (var tetta = 0; tetta < 33; tetta++)
                        {
                            int y = 432;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), 0.13f, y - (r *48), MathHelper.TwoPi / angStep * tetta - 4.5f);
                            objectsToSpawn.Add(she);
                        }
                    }
                    break;
                // Uses 24 slots instead of 48. Two rings of 21 discs have third arguments 288 and
                // 240, and two rings of 15 discs have 192 and 144, for 72 discs in total.
                case "£":
                    AudioManager.PlaySound(AudioManager.s40["vrashenie disca.wav"]);
                    for (var r = 0; r < 2; r++)
                    {
                        float angStep = 24;
                        for (var tetta = 0; tetta < 21; tetta++)
                        {
                            int y = 288;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), 0.1f, y - (r *48), MathHelper.TwoPi / angStep * tetta - 1);
                            objectsToSpawn.Add(she);
                        }
                    }
                    for (var r = 2; r < 4; r++)
                    {
                        float angStep = 24;
                        for (var tetta = 0; tetta < 15; tetta++)
                        {
                            int y = 288;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), -0.17f, y - (r *48), MathHelper.TwoPi / angStep * tetta - 1);
                            objectsToSpawn.Add(she);
                        }
                    }
                    break;
                // Seven rings of 21 discs each, 147 in all. The third argument runs from 288 down
                // to 0, so the last ring gets 288 - 6*48 = 0.
                case "ø":
                    AudioManager.PlaySound(AudioManager.s40["vrashenie disca.wav"]);
                    for (var r = 0; r < 7; r++)
                    {
                        float angStep = 24;
                        for (var tetta = 0; tetta < 21; tetta++)
                        {
                            int y = 288;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), 0.1f, y - (r *48), MathHelper.TwoPi / angStep * tetta - 1);
                            objectsToSpawn.Add(she);
                        }
                    }
                    break;
               // Same layout as "ø", but with -0.1 as the second argument and an offset of -0.01
               // instead of -1.
               case "ÿ":
                    AudioManager.PlaySound(AudioManager.s40["vrashenie disca.wav"]);
                    for (var r = 0; r < 7; r++)
                    {
                        float angStep = 24;
                        for (var tetta = 0; tetta < 21; tetta++)
                        {
                            int y = 288;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), -0.1f, y - (r *48), MathHelper.TwoPi / angStep * tetta - 0.01f);
                            objectsToSpawn.Add(she);
                        }
                    }
                    break;
               // The inner loop bound is angStep itself, so each ring gets exactly 4 evenly spaced
               // discs, 28 in total. "û" below does the same with 5 per ring, 35 in total.
               case "ù":
                    AudioManager.PlaySound(AudioManager.s40["vrashenie disca.wav"]);
                    for (var r = 0; r < 7; r++)
                    {
                        float angStep = 4;
                        for (var tetta = 0; tetta < angStep; tetta++)
                        {
                            int y = 288;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), -0.12f, y - (r *48), MathHelper.TwoPi / angStep * tetta - 0.2f);
                            objectsToSpawn.Add(she);
                        }
                    }
                    break;
               case "û":
                    AudioManager.PlaySound(AudioManager.s40["vrashenie disca.wav"]);
                    for (var r = 0; r < 7; r++)
                    {
                        float angStep = 5;
                        for (var tetta = 0; tetta < angStep; tetta++)
                        {
                            int y = 288;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), 0.12f, y - (r *48), MathHelper.TwoPi / angStep * tetta);
                            objectsToSpawn.Add(she);
                        }
                    }
                    break;
               // One disc per ring, each with angle argument 0, giving 7 discs stacked in the same
               // direction. The extra braces inside the loop only limit scope.
               case "ò":
                    AudioManager.PlaySound(AudioManager.s40["vrashenie disca.wav"]);
                    for (var r = 0; r < 7; r++)
                    {
                        {
                            int y = 288;
                            Sevivon she =
                                new Sevivon(new Vector2(616, -y - 48), 0.32f, y - (r *48), 0);
                            objectsToSpawn.Add(she);
                        }
                    }
                    break;
               case "‰":
                    go = new EarthTower(new Vector2(x,//X
                        -128),
                        TextureManager.lvl5_bg_barxan_2, 0);
                     break;
               case "Ÿ":
                    go = new EarthTower(new Vector2(x,//X
                        -128),
                        TextureManager.lvl5_bg_barxan_1, 0);
                    break;
               case "½":
                    go = new EarthTower(new Vector2(x,//X
                        -128),
                        TextureManager.lvl4_bg_kit, 0);
                    ((EarthTower)go).xSpeed = -5; 
                     break;
               case "»":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl4_bg_fisher, 0);
                    break;
               case "⣿":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl1_env_ovca, 0);
                    break;
               case "⣾":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl1_env_volk, 0);
                    break;
               case "⣽":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl1_env_lisa, 0);
                    break;
               case "⣼":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl1_env_medved, 0);
                    break;
               case "⣻":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl1_env_los, 0);
                    break;
               case "⣺":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl1_env_svinka, 0);
                    break;
               case "⡼":
                   go = new EarthTower(new Vector2(x,//X
                       -64),
                       TextureManager.lvl3_env_narwhal, 0);
                   break;
               case "⡻":
                   go = new EarthTower(new Vector2(x,//X
                       -64),
                       TextureManager.lvl3_env_orca, 0);
                   break;
               case "⡸":
                   go = new EarthTower(new Vector2(x,//X
                       -64),
                       TextureManager.lvl3_env_irbis, 0);
                   break;
               case "⡪":
                   go = new EarthTower(new Vector2(x,//X
                       -64 - 27),
                       TextureManager.lvl5_env_lvy, 0);
                   break;
               case "⡇":
                   go = new EarthTower(new Vector2(x,//X
                       -64),
                       TextureManager.lvl5_env_varan, 0);
                   break;
               case "㈀":
                   go = new EarthTower(new Vector2(x,//X
                       -64),
                       TextureManager.lvl5_env_slon, 0);
                   break;
               case "㈢":
                   go = new EarthTower(new Vector2(x,//X
                       -64),
                       TextureManager.lvl5_env_nosorog, 0);
                   break;
               case "«":
                   go = new EarthTower(new Vector2(x,//X
                       -128),
                       TextureManager.lvl4_bg_xijina, 0);
                   break;
               case "Ù":
                    go = new EarthTower(new Vector2(x,//X
                        -128),
                        TextureManager.lvl4_bg_korall, 0);
                    break;
               case "¾":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl4_bg_fish_farm, 0);
                    break;
               case "‗":
                    Vector2 barkasPos = new Vector2(x,//X
                        -64 * 2);
                    AnimationFlyweight shipAnim;
                    // NextDouble() > 0.666 picks ship about a third of the time and ship2
                    // otherwise.
                    if (Misc.rand.NextDouble() > 0.666)
                        shipAnim = TextureManager.lvl4_bg_ship;
                    else  
                        shipAnim = TextureManager.lvl4_bg_ship2;
                    go = new EarthTower(barkasPos,
                        shipAnim, -30 + Misc.rand.Next(60));
                     

                    break;
               case "±":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 6),
                        TextureManager.lvl4_bg_prichal, 0);
                    break;
               case "´":
                    go = new Factory(new Vector2(x,//X
                        -64 * 3));
                    break;
               case "¯":
                    go = new EarthTower(new Vector2(x,//X
                        -128),
                        TextureManager.lvl4_bg_vodovorot, 0);
                    break;
               case "ô":
                    go = new EarthTower(new Vector2(x,//X
                        -64 *3),
                        TextureManager.lvl4_bg_utes, 0);
                    break;
               case "ö":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl3_morj, 0);
                    break;
               case "Æ":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl3_oil_tower, 0);
                    break;
               case "É":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl3_eskimo, 0);
                    break;
               case "Ñ":
                    Vector2 sudnoZaSnegompos = new Vector2(x,//X
                        -64 * 3);
                    AnimationFlyweight sudnoZaSneg;
                    // An even split between the two boat animations.
                    if (Misc.rand.NextDouble() > 0.5)
                        sudnoZaSneg = TextureManager.lvl3_boat;
                    else  
                        sudnoZaSneg = TextureManager.lvl3_boat__2;
                    go = new EarthTower(sudnoZaSnegompos,
                        sudnoZaSneg, 0);

                    break;
               case "ѷ":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl3_boat_1, 0);
                    break;
               case "ѵ":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl3_boat_2, 0);
                    break;
               case "ѳ":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl3_boat_3, 0);
                    break;
               case "ѱ":
                    go = new EarthTower(new Vector2(x-48,//X
                        -128),
                        TextureManager.lvl3_bridge, 0);
                   break;
               case "z":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 6),
                        TextureManager.lvl3_pri4al, 0);
                    break;
               case "ë":
                    go = new EarthTower(new Vector2(x,//X
                        -128 * 2),
                        TextureManager.lvl3_house_2, 0);
                    break;
               case "è":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl3_house_1, 0);
                    break;
               case "ï":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl3_snow_well, 0);
                    break;
               case "ì":
                    go = new EarthTower(new Vector2(x,//X
                        -64 *3),
                        TextureManager.lvl3_observatory, 0);
                    ((EarthTower)go).kostylRotatingAnim = TextureManager.lvl3_observatory_teleskop.MakeAnim();
                    break;
               case "Ä":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 3),
                        TextureManager.lvl3_kristall, 0);
                   break;
               case "Ͼ":
                    go = new EarthTower(new Vector2(x,//X
                        -64 *3),
                        TextureManager.lvl3_big_delta_in_snow, 0);
                   break;
               case "Å":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 2),
                        TextureManager.lvl3_snow_logs, 0);
                   break;
               case "ê":
                    go = new EarthTower(new Vector2(x,//X
                        -64),
                        TextureManager.lvl3_polar_bear, 0);
                   break;
               case "@":
                    go = new EarthTower(new Vector2(x,//X
                        -64 * 4),
                        TextureManager.lvl3_lesopilka, 0);
                   break;
               case "Ô":
            // The three trash cases each get a random last argument from 0 to 359, plus small
            // fixed x and y offsets.
            go = new EarthTower(new Vector2(x+23,//X 
                        -82 + 25),
                        TextureManager.lvl2_env_trash_1, 
                        Misc.rand.Next(360));
                   break;
               case "Õ":
                    go = new EarthTower(new Vector2(x + 23,//X 
                        -82 + 5),
                        TextureManager.lvl2_env_trash_2,
                        Misc.rand.Next(360));
                    break;
               case "Ò":
                    go = new EarthTower(new Vector2(x + 11,//X 
                        -82 + 33),
                        TextureManager.lvl2_env_trash_3,
                        Misc.rand.Next(360));
                    break;
               case "█":
                    // The same 8 by 8 barrel grid and 60/37/3 percent split as "✯", but using the
                    // lvl2 barrel animations.
                    for (var c = 0; c < 8; c++)
                    {
                        for (var r = 0; r < 8; r++)
                        {
                            double aaa = Misc.rand.NextDouble();
                            AnimationFlyweight anim;
                            if (aaa < 0.6f)
                                anim = TextureManager.lvl2_env_barrel_1;
                            else if (aaa < 0.97f)
                                anim = TextureManager.lvl2_env_barrel_2;
                            else
                                anim = TextureManager.lvl2_env_barrel_3;
                            objectsToSpawn.Add(new EarthTower(
                    new Vector2(24 + x + c * 26,
                                -35 * 9 + 35 * r), anim, 0));
                        }
                    }
                    break;
               case "÷":
                   double a = Misc.rand.NextDouble();
                    AnimationFlyweight ani;
                    // Four gargoyle animations, each picked with a 25 percent chance from one
                    // random draw.
                    if (a < 0.25f)
                        ani = TextureManager.lvl2_env_garg_1;
                    else if (a < 0.5f)
                        ani = TextureManager.lvl2_env_garg_2;
                    else if (a < 0.75f) 
                        ani = TextureManager.lvl2_env_garg_3;
                    else
                        ani = TextureManager.lvl2_env_garg_4;
                    go = new EarthTower(new Vector2(x + 29,//X 
                            -64 + 5),
                            ani,0);
                     break;
               case "¥":
                    double aq = Misc.rand.NextDouble();
                    AnimationFlyweight ania;
                    if (aq < 0.25f)
                        ania = TextureManager.lvl2_env_garg_1;
                    else if (aq < 0.5f)
                        ania = TextureManager.lvl2_env_garg_2;
                    else if (aq < 0.75f)
                        ania = TextureManager.lvl2_env_garg_3;
                    else
                        ania = TextureManager.lvl2_env_garg_4;
                    // Same random gargoyle choice as "÷", shifted 64 pixels to the left.
                    go = new EarthTower(new Vector2(x + 29 - 64,//X 
                            -64 + 5),
                            ania, 0);
                    break;
               case "Ö":
                    go = new EarthTower(new Vector2(x,//X 
                        -64 * 2),
                        TextureManager.lvl2_env_logs, 0);
                    break;
               case "Ü":
                    go = new EarthTower(new Vector2(x + 53,//X 
                        -64 * 6 - 13),
                        TextureManager.lvl2_env_boiler, 0);
                    break;
               case "²":
                    go = new EarthTower(new Vector2(x,//X 
                        -64 * 8),
                        TextureManager.lvl2_env_plane_pipeline, 0);
                    break;
               case "³":
                    go = new Stanok(new Vector2(x,//X 
                        -64 * 3));
                    break;
               case "■":
                    // "■" turns on all four torch flags. The four cases after it each turn on
                    // exactly one flag and differ in start y: -128 for "°", -64 for the others.
                    go = new SimpleWall(new Vector2(x, -128),
                        TextureManager.lvl2_wall);
                    ((go as SimpleWall)).torchFromDown = true;
                    ((go as SimpleWall)).torchFromUp = true;
                    ((go as SimpleWall)).torchFromLeft = true;
                    ((go as SimpleWall)).torchFromRight = true;
                    break;
               case "¸":
                    go = new SimpleWall(new Vector2(x, -64),
                        TextureManager.lvl2_wall);
                    ((go as SimpleWall)).torchFromDown = true;
                    break;
               case "°":
                    go = new SimpleWall(new Vector2(x, -128),
                        TextureManager.lvl2_wall);
                    ((go as SimpleWall)).torchFromUp = true;
                    break;
               case "¨":
                    go = new SimpleWall(new Vector2(x, -64),
                        TextureManager.lvl2_wall); 
                     ((go as SimpleWall)).torchFromLeft = true;
                    break;
               case "·":
                    go = new SimpleWall(new Vector2(x, -64),
                        TextureManager.lvl2_wall);
                    ( (go as SimpleWall) ).torchFromRight = true;
                    break;
               case "¤":
                    go = new EarthTower(new Vector2(x,
                    -64 * 3),
                        TextureManager.lvl2_env_church, 0);
                    break;
               case ".":
                    go = new EarthTower(new Vector2(x + 32,
                    -64 * 5),
                        TextureManager.lvl2_env_bruecke, 0);
                    break;
               case "A":
            go = new Sputnik(new Vector2(x,//X
                    -32), 16,
                    Sputnik.ROUTE_CURVE_LEFT);
                    // spawn_counter holds the number of Spawn calls made before this one. The
                    // third and ninth calls overall (counter 2 and 8) make an "A" Sputnik fire,
                    // but only if those calls happen to be "A" descriptors.
                    if ((spawn_counter == 2 || spawn_counter == 8))
                    {
                        ((Sputnik)go).FiresSomethimes();
                    }
            break; 
               case "B":
            go = new Sputnik(new Vector2(x,//X
                    -63), 16,
                    Sputnik.ROUTE_CURVE_RIGHT); 
                    // In the same way, a "B" Sputnik fires only when it is the tenth Spawn call
                    // overall (counter 9).
                    if((spawn_counter==9 ))
                    {
                        ((Sputnik)go).FiresSomethimes();
                    }
            break; 
               case "C":
                    go = new BigDelta(new Vector2(x,//X
                -128),//Y
                Balance.BIG_DELTA_SPEED);
            break;
               case "D":
                    AnimationFlyweight aw;
                    Vector2 poss = new Vector2(x,//X
                -512);
            // Next(100) > 50 is true for 51..99, which is 49 values out of 100. house_1 is
            // therefore slightly less likely than house_3. "E" to "K" below repeat this choice.
            if (Misc.rand.Next(100) > 50)
                aw = TextureManager.lvl1_env_house_1;
            else   
                aw = TextureManager.lvl1_env_house_3;
                    go = new EarthTower(poss, 
                aw, 0); break;
            
               case "E":
                
                AnimationFlyweight ss;
                    Vector2 posss = new Vector2(x,//X
                -512);
            if (Misc.rand.Next(100) > 50)
                ss = TextureManager.lvl1_env_house_1;
            else   
                ss = TextureManager.lvl1_env_house_3;
                    // "E" to "K" step the last argument by 45 each: 45, 90, 135, 180, 225, 270,
                    // 315. Only "F" (90) and "J" (270) also shift x by -32.
                    go = new EarthTower(posss, 
                ss, 45); break;
               case "F":
                
                AnimationFlyweight ds;
                    Vector2 posssg = new Vector2(x-32,//X
                -512);
            if (Misc.rand.Next(100) > 50)
                ds = TextureManager.lvl1_env_house_1;
            else   
                ds = TextureManager.lvl1_env_house_3;
                    go = new EarthTower(posssg, 
                ds, 90); break;
               case "G":
                
                AnimationFlyweight fa;
                    Vector2 possssf = new Vector2(x,//X
                -512);
            if (Misc.rand.Next(100) > 50)
                fa = TextureManager.lvl1_env_house_1;
            else   
                fa = TextureManager.lvl1_env_house_3;
                    go = new EarthTower(possssf, 
                fa, 135); break;
               case "H":
                
                AnimationFlyweight fq;
                    Vector2 possssp = new Vector2(x,//X
                -512);
            if (Misc.rand.Next(100) > 50)
                fq = TextureManager.lvl1_env_house_1;
            else   
                fq = TextureManager.lvl1_env_house_3;
                    go = new EarthTower(possssp, 
                fq, 180); break;
               case "I":
                
                AnimationFlyweight fw;
                    Vector2 posssssa = new Vector2(x,//X
                -512);
            if (Misc.rand.Next(100) > 50)
                fw = TextureManager.lvl1_env_house_1;
            else   
                fw = TextureManager.lvl1_env_house_3;
                    go = new EarthTower(posssssa, 
                fw, 225); break;
               case "J":
                
                AnimationFlyweight fe;
                    Vector2 possssssf = new Vector2(x-32,//X
                -512);
            if (Misc.rand.Next(100) > 50)
                fe = TextureManager.lvl1_env_house_1;
            else   
                fe = TextureManager.lvl1_env_house_3;
                    go = new EarthTower(possssssf, 
                fe, 270); break;
               case "K":
                
                AnimationFlyweight fr;
                    Vector2 possssssg = new Vector2(x,//X
                -512);
            if (Misc.rand.Next(100) > 50)
                fr = TextureManager.lvl1_env_house_1;
            else   
                fr = TextureManager.lvl1_env_house_3;
                    go = new EarthTower(possssssg, 
                fr, 315); break;
               case "L":
                    go = new EarthTower(new Vector2(x,//X
                -512),//Y
                TextureManager.lvl1_env_house_2, 0); break;
            
               case "M":
                    go = new EarthTower(new Vector2(x,
                -512), TextureManager.lvl1_env_brunnen, 0); break;
            
               case "é":
                    go = new EarthTower(new Vector2(x,
                -64 * 4.5f), TextureManager.lvl1_env_bruecke, 0); break;
            
               case "æ":
                    go = new EarthTower(new Vector2(x,
                -256), TextureManager.lvl1_env_bruecke2, 0); break;
            
               case "à":
                    go = new EarthTower(new Vector2(x,
                -256), TextureManager.lvl1_env_vokzal, 0); break;
            
               case "å":
                    go = new EarthTower(new Vector2(x,
                -256), TextureManager.lvl1_env_peron, 0); break;
            
               case ":":
                    go = new EarthTower(new Vector2(x,
                -256), TextureManager.lvl1_env_house_rich, 0); break;
            
               case "N":
            // The cannon's projectile animation and sound are assigned after construction. "â"
            // below builds the same cannon shifted 24 px left and 24 px lower.
            go = new ClockCannon(new Vector2(x,//X
                -64 * 2.75f),
                TextureManager.lvl1_en_clock_cannon_base,
                TextureManager.lvl1_en_clock_cannon, 
                new Vector2(64 * 0.75f, 64 * 1.5f),
                new Vector2(16, -32), 
                86,
                Balance.CLOCK_CANNON_HP);
            ((ClockCannon)go).projAnim =
                TextureManager.bullet_cannon_16[TextureManager.BULLET_RED].MakeAnim();
            ((ClockCannon)go).shoot_sound = AudioManager.cannon_shoot;
            break;

               case "â":
            go = new ClockCannon(new Vector2(x-24,//X
                -64 * 2.75f+24),
                TextureManager.lvl1_en_clock_cannon_base,
                TextureManager.lvl1_en_clock_cannon,
                new Vector2(64 * 0.75f, 64 * 1.5f),
                new Vector2(16, -32), 
                86,
                Balance.CLOCK_CANNON_HP);
            ((ClockCannon)go).projAnim = 
                TextureManager.bullet_cannon_16[TextureManager.BULLET_RED].MakeAnim();
            ((ClockCannon)go).shoot_sound = AudioManager.cannon_shoot;
            break;

               case "O":
                // Two LittleDeltas, the second 80 px higher. Only the one in go has its y scaled
                // by the scroll speed; the other keeps -208 as written.
                go = new LittleDelta(new Vector2(x,//X
                        -128), Balance.LITTLE_DELTA_SPEED);
                objectsToSpawn.Add(new LittleDelta(new Vector2(x,//X
                    -128 - 80), Balance.LITTLE_DELTA_SPEED));
                break; 
               // The ring count is twice Balance.SPUTNIK_RING_COUNT. "R" below uses fixed values
               // of 12 sputniks and 24.
               case "P":objectsToSpawn.AddRange(MakeRing(Balance.SPUTNIK_RING_COUNT*2,
                            Balance.SPUTNIK_RING_SPEED)); break;
               case "Q":
                    go = new Zeppelin(new Vector2(x, -64 * 6 - 16));
                    break;
               case "R":
                    objectsToSpawn.AddRange(MakeRing(12, 24));break;
               case "S":
                    // "S" enters at -640 with ZUG_SPEED. "T" starts at 1360 with the speed
                    // negated. Both y values are still multiplied by the scroll ratio.
                    go = new Zug(new Vector2(x,
                        -64 * 10), 16, Balance.ZUG_SPEED); break;
               case "T":
                    go = new Zug(new Vector2(x,
                        1280 + 80), 16, -Balance.ZUG_SPEED); break;
               case "U":go = new Sputnik(new Vector2(x,//X 
                   -32), 16 + tmp/2*4, Sputnik.ROUTE_SPIRAL); 
                   tmp++;
                   break;
               case "V":
                    // The five bonus letters "V" to "Z" differ only in BonusType and all sit 16 px
                    // left of the column x.
                    go = new Bonus(new Vector2(x-16,//X
                        -64), Bonus.BonusType.POWER); break;
               case "W":
                    go = new Bonus(new Vector2(x-16,//X
                        -64), Bonus.BonusType.MISSLE); break;
               case "X":
                    go = new Bonus(new Vector2(x-16,//X
                        -64), Bonus.BonusType.HP); break;
               case "Y":
                    go = new Bonus(new Vector2(x-16,//X
                        -64), Bonus.BonusType.LIFE); break;
               case "Z":
                    go = new Bonus(new Vector2(x-16,//X
                        -64), Bonus.BonusType.SCORE); break;
               case "q":
                    go = new Bird(new Vector2(x,//X
                        -64), Balance.BIRD_SPEED); break;
               case "w":
                    go = new SimpleWall(new Vector2(x,//X
                        -64),
                        TextureManager.lvl2_wall); break;
               case "❁":
                    // Builds one wall at -64 plus a row at -576: five walls from x to x+256, a
                    // BigGate at x+320, and five walls from x+704 to x+960. Only the first wall
                    // goes into go and gets y scaling.
                    go = new SimpleWall(new Vector2(x,//X
                -64*1), TextureManager.lvl2_wall);
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 1,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 2,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 3,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 4,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new BigGate(new Vector2(x + 64 * 5,//X
                -64*9), true));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 11,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 12,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 13,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 14,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 15,//X
                -64*9), TextureManager.lvl2_wall));
                    break; 
               case "✭":
                    // "✭" keeps just the two end walls of that row, at x and x+960.
                    go = new SimpleWall(new Vector2(x,//X
                -64*1), TextureManager.lvl2_wall);
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x,//X
                -64*9), TextureManager.lvl2_wall));
                    objectsToSpawn.Add(new SimpleWall(new Vector2(x + 64 * 15,//X
                -64*9), TextureManager.lvl2_wall));
                    break; 
               case "e":
                        go = new Gate(new Vector2(x,
                            -64*1)); break;
               case "f":
                        go = new WallCannon(new Vector2(x,
                            -64*1), WallCannon.Alligment.E); break;
               case "g":
                        go = new WallCannon(new Vector2(x,
                            -64*1), WallCannon.Alligment.W); break;
               case "h":
                        go = new WallCannon(new Vector2(x,
                            -64*1), WallCannon.Alligment.S); break;
               case "i":
                        go = new WallCannon(new Vector2(x,
                            -64*1), WallCannon.Alligment.N); break;
               case "j":
                        // The Press constructor takes the position, an angle (0 or Pi here), a
                        // Range and five Balance timing and speed values. "k" differs from "j"
                        // only in the angle.
                        go = new Press(new Vector2(x,//X
                            -64*3), 0, new Range(0, 264, 0),
                        Balance.PRESS_TIME_STAY_IN,
                        Balance.PRESS_SPEED_FORWARD,
                        Balance.PRESS_TIME_STAY_OUT,
                        Balance.PRESS_SPEED_BACK,
                        Balance.PRESS_BLADE_ROTATION_SPEED); 
                        break;
               case "k":
                        go = new Press(new Vector2(x,
                            -64*3), MathHelper.Pi, new Range(0, 264, 0),
                        Balance.PRESS_TIME_STAY_IN,
                        Balance.PRESS_SPEED_FORWARD,
                        Balance.PRESS_TIME_STAY_OUT,
                        Balance.PRESS_SPEED_BACK,
                        Balance.PRESS_BLADE_ROTATION_SPEED);
                        break;
               case "l":
                        // "l" and "m" use a shorter range of 0..200 and a fixed 1 in both stay
                        // slots. "m" sits at -448, points the other way and multiplies the back
                        // speed by 4.
                        go = new Press(new Vector2(x,
                            -64*1), -MathHelper.PiOver2, new Range(0, 200, 0),
                            1,
                        Balance.PRESS_SPEED_FORWARD,
                            1,
                        Balance.PRESS_SPEED_BACK,
                        Balance.PRESS_BLADE_ROTATION_SPEED);
                        break;
               case "m":
                        go = new Press(new Vector2(x,
                            -64*7), MathHelper.PiOver2, new Range(0, 200, 0),
                            1, Balance.PRESS_SPEED_FORWARD,
                            1, Balance.PRESS_SPEED_BACK*4,
                        Balance.PRESS_BLADE_ROTATION_SPEED);
                        break;
               case "n":
                        // The two Helli cases differ only in the last argument, 64 versus 260.
                        go = new Helli(new Vector2(x,
                            -64*3 - 4),
                            Balance.HELLI_SPEED,
                            64); break;
               case "o":
                        go = new Helli(new Vector2(x,
                            -64*3 - 4),
                            Balance.HELLI_SPEED,
                            64*4+4); break;
               case "p":
            go = new Press(new Vector2(x,
                            -64 * 3), MathHelper.Pi, new Range(0, 264, 0),
                             Balance.PRESS_TIME_STAY_IN,
                        Balance.PRESS_SPEED_FORWARD,
                             Balance.PRESS_TIME_STAY_OUT,
                        Balance.PRESS_SPEED_BACK,
                        Balance.PRESS_BLADE_ROTATION_SPEED  
                            ); 
                        ( (Press)go ).SetRotationSpeed(0.05f);
                        break;
               case "r":
            Press dwclp =
                new Press(new Vector2(x,
                            -64 * 3), MathHelper.Pi, new Range(0, 264, 0),
                             Balance.PRESS_TIME_STAY_IN,
                        Balance.PRESS_SPEED_FORWARD,
                             Balance.PRESS_TIME_STAY_OUT,
                        Balance.PRESS_SPEED_BACK,
                        Balance.PRESS_BLADE_ROTATION_SPEED);
            dwclp.SetRotationSpeed(-0.07f);
            go = dwclp;
                        break;
               case "s":
                    go = new Centipede(new Vector2(x,
                -64*2), false); break;
               case "t":
                    // The three Asterix cases ignore the map column: each starts at the left edge
                    // of Misc.titleSafeArea plus 64, at -896. They differ only in the last value.
                    go = new Asterix(new Vector2(Misc.titleSafeArea.Left + 64,
                -896), 896, 0.04f); break;
               case "u":
                    go = new Asterix(new Vector2(Misc.titleSafeArea.Left + 64,
                -896), 896, -0.06f); break;
               case "v":
                    go = new Asterix(new Vector2(Misc.titleSafeArea.Left + 64,
                -896), 896, -0.03f); break;
               case "x":
                    // "x", "y", "c" and "d" use a Range of 0..136 (64*2+8) and literal timing
                    // values instead of Balance ones. "x" and "y" use 30 and 20; "c" and "d" use
                    // 10 and 40.
                    go = new Press(new Vector2(x, //X 
                            -64 * 3), 0, new Range(0, 64 * 2 + 8, 0),
                        1000, 
                        30, 
                        1, 
                        20,
                        Balance.PRESS_BLADE_ROTATION_SPEED); 
                        break;
               case "y": 
                        go = new Press(new Vector2(x,  //X 
                            -64*3), MathHelper.Pi, new Range(0, 64*2+8, 0),
                        1000, 
                        30, 
                        1, 
                        20,
                        Balance.PRESS_BLADE_ROTATION_SPEED); 
                        break;
               case "a":
                go = new SimpleWall(new Vector2(x-64,//X
                -64), TextureManager.lvl2_wall);break;
               case "b":
                go = new SimpleWall(new Vector2(x+64,//X
                -64), TextureManager.lvl2_wall);break;
               case "c":
                go = new Press(new Vector2(x, //X 
                            -64 * 3), 0, 
                            new Range(0, 64*2+8, 0),
                            1000, 
                            10, 
                            1, 
                            40,
                        Balance.PRESS_BLADE_ROTATION_SPEED); 
                        break;
               case "d":
                        go = new Press(new Vector2(x, //X 
                            -64 * 3), MathHelper.Pi, 
                            new Range(0, 64*2+8, 0),
                            1000, 
                            10, 
                            1, 
                            40,
                        Balance.PRESS_BLADE_ROTATION_SPEED); 
                 break;
               case "▼":
            // The two background-speed manipulators differ only in the second argument, 0.175
            // versus 0.165.
            go = new BgSpeedManipulator(1,0.175f,0);
                break;
               case "✹":
            go = new BgSpeedManipulator(1,0.165f,0);
                break;
               case "☻":
                go = new EvilMan(new Vector2(x, -64 * 4));
                break;
               case "♪":go = new Level2SceneActivator();break;
               case "☺":go =new Schalter(new Vector2(x, -64*2)); break;
               case "♥":go =new BigGate(new Vector2(x, -64*1), true); break;
               case "♦":go =new BigGate(new Vector2(x, -64*1), false); break;
               // The Mantis is placed 128 px left of the horizontal screen middle at y 0, whatever
               // column the map gave.
               case "♣":go =new Mantis(new Vector2(Misc.screenWidth/2-(64*2),
                    64*0)); break;
               case "♠":go =new Centipede(new Vector2(x,
                -64*2), true); break;
               case "Ό":go =new Centipede(new Vector2(x,
                -64*2), true); break;
               case "•":go =new BgElement(new Vector2(x,
                -64), TextureManager.lvl3_elka,0f,1); break;
               case "◘":go =new BgElement(new Vector2(x,
                -64-16-16), TextureManager.lvl3_elka_upala); break;
               // Gets a random angle in [0, 2π) and a random value in [0.9, 1.1) from two separate
               // draws.
               case "○":go =new BgElement(new Vector2(x,
                -64), TextureManager.lvl3_penek,
                MathHelper.TwoPi*(float)Misc.rand.NextDouble(),
                0.9f + 0.2f*(float)Misc.rand.NextDouble(),
                true); break;
               // The four Lesorub symbols differ only in _rotation: -π/2, π/2, the constructor
               // default, and π.
               case "◙":go = new Lesorub(new Vector2(x,
                -64));
                go._rotation = -MathHelper.PiOver2;
                break;
               case "♂":go = new Lesorub(new Vector2(x,
                -64));
                go._rotation = MathHelper.PiOver2;
                break;
               case "♀":go = new Lesorub(new Vector2(x,
                -64));
                break;
               case "♫":go = new Lesorub(new Vector2(x,
                -64));
                go._rotation = MathHelper.Pi;
                break;
            // An unknown symbol throws with the symbol in the message. This aborts the whole row
            // in SpawnMapObjects or the sky/earth spawners. Placing the default label among the
            // other cases does not change matching in C#.
            default:
                throw new Exception("Default in switch Spawner.spawn(). "+
                    "Dont know how to spawn something, that was encoded as \""
                    + operator_and_x[0] + "\"");
            case "☼":
                // Adds one cubic Bezier path to the hand's AI. The curve runs from (13,-135) down
                // to (599,1230) with two control points in between.
                go = new MantridHand(
                    new Vector2(x,
                    -64), Balance.MANTRID_HAND_SPEED);
                go.ai.curves.Add(new BezierCurve( new Vector2(13,-135), new Vector2(603,200),   
                    new Vector2(631,649),   new Vector2(599,1230), (float)Balance.MANTRID_HAND_BEZIER_SPEED )); 
                break;
            case "◄":
                go = new MantridHand(
                    new Vector2(x,
                    -64), Balance.MANTRID_HAND_SPEED);
                // Mirror of "☼": each x is subtracted from Misc.screenWidth, and the end y is 1232
                // instead of 1230.
                go.ai.curves.Add(new BezierCurve( new Vector2(Misc.screenWidth-13,-135),
                    new Vector2(Misc.screenWidth-603,200),
                    new Vector2(Misc.screenWidth-631,649),
                    new Vector2(Misc.screenWidth-599,1232),
                    (float)Balance.MANTRID_HAND_BEZIER_SPEED ));
                break;
            case "↕":
                go = new MantridHand(
                     new Vector2(x ,
                    -64 ), Balance.MANTRID_HAND_SPEED);
                // "↕" enters from the left below the middle and leaves above the top. "‼" below
                // mirrors it horizontally with slightly different y values.
                go.ai.curves.Add(new BezierCurve( new Vector2(-243,647), new Vector2(286,527),   
                    new Vector2(648,400),   new Vector2(762,-335),
                    (float)Balance.MANTRID_HAND_BEZIER_SPEED )); 
                break;
            case "‼":
                go = new MantridHand(
                    new Vector2(x,
                    -64), Balance.MANTRID_HAND_SPEED);
                go.ai.curves.Add(new BezierCurve( new Vector2(Misc.screenWidth-(-243),577),
                    new Vector2(Misc.screenWidth-286,602),
                    new Vector2(Misc.screenWidth-648,407),
                    new Vector2(Misc.screenWidth-762,-335),
                    (float)Balance.MANTRID_HAND_BEZIER_SPEED));
                break;
            case "¶":
                go = new MantridHand(
                    new Vector2(x  ,
                    -64), Balance.MANTRID_HAND_SPEED);
                // "¶" crosses the upper part of the screen from left to right. "§" and "▬" reuse
                // the same x pattern lowered by ofst.
                go.ai.curves.Add(new BezierCurve( new Vector2(-243,126), new Vector2(198,30),   
                    new Vector2(1008,33),   new Vector2(1466,131),
                    (float)Balance.MANTRID_HAND_BEZIER_SPEED )); 
                break;
            case "§":
                go = new MantridHand(
                    new Vector2(x,
                    -64), Balance.MANTRID_HAND_SPEED);
                // ofst is 240 here (64*3+48). The same variable is reassigned in "▬", because C#
                // switch sections share one scope; deleting or moving this declaration stops "▬"
                // from compiling.
                float ofst = 64*3+ 48;
                go.ai.curves.Add(new BezierCurve( new Vector2(Misc.screenWidth-(-243),126+ofst),
                    new Vector2(Misc.screenWidth-198,30+ofst),
                    new Vector2(Misc.screenWidth-1008,33+ofst),
                    new Vector2(Misc.screenWidth-1466,131+ofst),
                    (float)Balance.MANTRID_HAND_BEZIER_SPEED)); 
                break;
            case "▬":
                go = new MantridHand(
                    new Vector2(x,
                    -64), Balance.MANTRID_HAND_SPEED);
                // 64*3*2 + 96 = 480, so this path runs 480 px below the "¶" path and is not
                // mirrored, unlike "§".
                ofst = 64*3*2+ 96;
                go.ai.curves.Add(new BezierCurve( new Vector2(-243,126+ofst), new Vector2(198,30+ofst),   
                    new Vector2(1008,33+ofst),   new Vector2(1466,131+ofst),
                    (float)Balance.MANTRID_HAND_BEZIER_SPEED )); 
                break;
            case "↨":
                // "↨" and "↓" both pass 1 and 0.7 and differ in the third argument (48 versus 15).
                // Each plays its sound three times in a row.
                go = new BgSpeedManipulator(1, 0.7f, 48);
                AudioManager.PlaySound(AudioManager.speed_up);
                AudioManager.PlaySound(AudioManager.speed_up);
                AudioManager.PlaySound(AudioManager.speed_up);
                break;
            case "#":
                 // The wall texture starts as lvl3_wall. Half the time it becomes wall1, and
                 // within that half there is a further one-in-ten chance of wall2. The overall
                 // split is 50 percent wall, 45 percent wall1 and 5 percent wall2.
                 AnimationFlyweight wall_anim = TextureManager.lvl3_wall;
                 
                         if(Misc.rand.NextDouble() < 0.5){{
                     wall_anim = TextureManager.lvl3_wall1;
                     if (Misc.rand.NextDouble() < 0.1){
                         wall_anim = TextureManager.lvl3_wall2;
                     }
                         }}
                 
                go = new SimpleWall(new Vector2(x,//X
                -64), wall_anim);break;
            case "↑":
                 // FloatingPlatform takes a position, a lower and an upper bound, and a fourth
                 // value. "↑" spans -160..160 with 24; "¹" spans 0..448 and "α" spans -448..0,
                 // both with their Range set to grow up.
                 go = new FloatingPlatform(new Vector2(x,//X
                 -64), -160,160, 24);
                break;
            case "¹":
                go = new FloatingPlatform(new Vector2(x,//X
                 -64), 0, 64*7, 24);
                  (go as FloatingPlatform).moveAmpl.growState = Range.GrowState.GROW_UP;
                   break;
            case "α":
                 go = new FloatingPlatform(new Vector2(x,//X
                 -64), -64*7, 0, 24);
                  (go as FloatingPlatform).moveAmpl.growState = Range.GrowState.GROW_UP;
                break;
            case "↓":
                go = new BgSpeedManipulator(1, 0.7f, 15);
                AudioManager.PlaySound(AudioManager.s40["tormogenie.wav"]);
                AudioManager.PlaySound(AudioManager.s40["tormogenie.wav"]);
                AudioManager.PlaySound(AudioManager.s40["tormogenie.wav"]);
                break;
            case "←":
                 // "←" and "∟" both span -256..256. "∟" uses 86 (64+16+6) instead of 64 and starts
                 // growing down.
                 go = new FloatingPlatform(new Vector2(x,//X
                 -64), -64*4,64*4, 64*1);
                break;
             case "∟":
                 go = new FloatingPlatform(new Vector2(x,//X
                 -64), -64*4,64*4, 64*1+16+6);
                 (go as FloatingPlatform).moveAmpl.growState = Range.GrowState.GROW_DOWN;
                break;
            case "↔":
                go = new Snowraider(new Vector2(x,-64*16), 2);
                // Snowraiders start far above the screen at -1024 and follow one Bezier path each.
                // "↔" goes left to right, and "▲" goes right to left along a lower arc.
                go.ai.curves.Add(new BezierCurve( new Vector2(-243,326), new Vector2(198,30),   
                    new Vector2(1008,33),   new Vector2(1466,336),
                    (float)Balance.SNOWRAIDER_BEZIER_SPEED )); 
                break;
            case "▲":
                go = new Snowraider(new Vector2(x,-64*16), 2);
                go.ai.curves.Add(new BezierCurve
                    ( new Vector2(1466,500), new Vector2(808,10+64*10),   
                    new Vector2(398,10+64*10),   new Vector2(-243,500),
                    (float)Balance.SNOWRAIDER_BEZIER_SPEED )); 
                break;
            case "!":
                go = new SkyShip();
                break;
            case "%":
                go = new Flyer(new Vector2(x, -64*3), Balance.FLYER_SPEED);
                break;
            case "&":
                // Configures a ClockCannon with cave values after construction. Clearing its timer
                // drops anything already scheduled on it, so the Aim action scheduled afterwards
                // is the only one left.
                ClockCannon asterixCannon = new ClockCannon(
                    new Vector2(x, -64 * 3), 
                    TextureManager.asterix128,
                    TextureManager.lvl4_cannon,
                    new Vector2(0, 0),
                    Vector2.Zero,
                    64*1,Balance.CAVE_CANNON_HP);
                asterixCannon.projDmg = (int)Balance.CAVE_CANNON_PROJECTILE_DAMAGE;
                asterixCannon.projSpeed = Balance.CAVE_CANNON_PROJECTILE_SPEED;
                asterixCannon.headCost = Balance.CAVE_CANNON_POINTS;
                asterixCannon.muzzleWidthDiv2 = 64*1;
                asterixCannon.shoot_sound = AudioManager.cannon_shoot;
                asterixCannon.GetTimer().Clear();
                 
                asterixCannon.GetTimer().ScheduleAction(asterixCannon.Aim, Balance.CAVE_CANNON_AIM_RATE, true);
                asterixCannon.projSize = new Rectangle(0, 0, 32, 32);
                asterixCannon.projAnim = TextureManager.bullet_cannon_32[TextureManager.BULLET_GREEN].MakeAnim();
                asterixCannon.projIsRotating = false;
                asterixCannon.projRadius = 16;
                asterixCannon.projColor = Color.White;
                go = asterixCannon;
                break;
            case "'":
                go = new Bomb(new Vector2(x, -64 * 3), 
                    Balance.BOMB_MOVE_SPEED, (int)Balance.BOMB_CHUNK_NO);
                break;
            case "(":
                go = new Killakopta(new Vector2(x, -256), Balance.KILLAKOPTA_SPEED);
                break;
            case ")":
                go = new Cancer(new Vector2(x, -256), Balance.KILLAKOPTA_SPEED);
                break;
            case "*":
                go = new SimpleWall(new Vector2(x, -64),
                        TextureManager.lvl4_wall); break;
            case "+":
                // Three points from Geom2DHelper.MakeTentakle at angles 0, 2π/3 and 4π/3 with 768
                // as the second argument. Each point is added to the screen centre to place one
                // Killakopta.
                Vector2[] tentaclePos = new Vector2[3];
                tentaclePos[0] = Geom2DHelper.MakeTentakle(0 * MathHelper.TwoPi / 3, 48 * 16);
                tentaclePos[1] = Geom2DHelper.MakeTentakle(1 * MathHelper.TwoPi / 3, 48 * 16);
                tentaclePos[2] = Geom2DHelper.MakeTentakle(2 * MathHelper.TwoPi / 3, 48 * 16);
                for (var tentacleNo = 0; tentacleNo < 3; tentacleNo++)
                {
                    // kl is declared inside the loop body, so each iteration has its own variable.
                    // Each delegate therefore schedules aiming on its own Killakopta.
                    Killakopta kl = new Killakopta(Vector2.Zero, Balance.KILLAKOPTA_SPEED);
                    kl.SetCenterIn(Misc.GetScreenCenter() + tentaclePos[tentacleNo]);
                    kl.ks = Killakopta.KillaState.GO_TO_SCREEN_CENTER;  
                    kl.GetTimer().Clear();
                    // The outer delay is evaluated right away: 1, 301 and 601 timer units for the
                    // three tentacles. When it fires, AimLeft is scheduled, and 100 units later
                    // AimRight is scheduled with the same flag.
                    kl.GetTimer().ScheduleAction( delegate()
                    {
                        kl.GetTimer().ScheduleAction(kl.AimLeft, Balance.KILLAKOPTA_AIM_RATE, true);
                        kl.GetTimer().ScheduleAction(delegate()
                        {
                            kl.GetTimer().ScheduleAction(kl.AimRight, Balance.KILLAKOPTA_AIM_RATE, true);
                        }, 100);
                    }, 1 + 300*tentacleNo);
                    objectsToSpawn.Add(kl);
                }
                break;
            case ",":
                // The Beholder's AI is started here with its aim rate, charge time and laser
                // duration, before go is scaled.
                Beholder beh = new Beholder(new Vector2(x, -64 * 4), Balance.BEHOLDER_SPEED);
                beh.StartSimpleAi( 
                    Balance.BEHOLDER_AIM_RATE,
                    Balance.BEHOLDER_CHARGE_TIME,
                    Balance.BEHOLDER_LASER_DURATION);
                    go = beh; break;
            case "/": go = new Castle(); break;
            case "0":
                go = new DummyBg(new Vector2(x - 32, -64 * 4), TextureManager.lvl1_env_house_pa); break;
            // Three ScorpiFlies in a diagonal at x-24, x and x+24, stepping up 48 px each (-64,
            // -112, -160). "2" mirrors the x offsets.
            case "1":ScorpiFly didsp1 = new ScorpiFly(new Vector2(x - 24, -64 * 1));
                objectsToSpawn.Add(new ScorpiFly(new Vector2(x, -64 * 1.75f)));
                objectsToSpawn.Add(new ScorpiFly(new Vector2(x + 24, -64 * 2.5f)));
                go = didsp1;
                break;
            case "2":ScorpiFly dids1p2 = new ScorpiFly(new Vector2(x + 24, -64 * 1));
                objectsToSpawn.Add(new ScorpiFly(new Vector2(x, -64 * 1.75f)));
                objectsToSpawn.Add(new ScorpiFly(new Vector2(x - 24, -64 * 2.5f)));
                go = dids1p2;
                break;
            case "3":
                // Three rotating ScorpiFlies at the same spot, with rror 0, 2π/3 and 4π/3 so they
                // sit a third of a turn apart. "4" is the same but with rspeed negated on all
                // three.
                ScorpiFly asds1 = new ScorpiFly(new Vector2(x+24, -64 * 2));
                ScorpiFly asds2 = new ScorpiFly(new Vector2(x+24, -64 * 2));
                ScorpiFly asds31 = new ScorpiFly(new Vector2(x+24, -64 * 2));
                asds1.rotate = true;
                asds2.rotate = true;
                asds31.rotate = true;
                asds2.rror = 1 * MathHelper.TwoPi / 3;
                asds31.rror = 2 * MathHelper.TwoPi / 3;

                objectsToSpawn.Add(asds2);
                objectsToSpawn.Add(asds31);
                go = asds1;
                break;
            case "4":
                ScorpiFly asd1 = new ScorpiFly(new Vector2(x + 24, -64 * 2));
                ScorpiFly asd2 = new ScorpiFly(new Vector2(x + 24 , -64 * 2));
                ScorpiFly asd3 = new ScorpiFly(new Vector2(x + 24, -64 * 2));
                asd1.rotate = true;
                asd2.rotate = true;
                asd3.rotate = true;
                asd1.rspeed *= -1;
                asd2.rspeed *= -1;
                asd3.rspeed *= -1;
                asd2.rror = 1 * MathHelper.TwoPi / 3;
                asd3.rror = 2 * MathHelper.TwoPi / 3;

                objectsToSpawn.Add(asd2);
                objectsToSpawn.Add(asd3);
                go = asd1;
                break;
            case "5":
                // Twelve outer ScorpiFlies with rradius 256 and halved rspeed, plus twelve inner
                // ones with rradius 208 (256-48) and rspeed halved and sign-flipped. rror steps by
                // 2π/12, which is 30 degrees, for 24 objects in total.
                var count = 12;
                var rr = 16 * 16;
                var d = 48;
                for (var i = 0; i < count; i++)
                {
                    ScorpiFly sc = new ScorpiFly(new Vector2(x + 24 + 16 * 2, -64 * 2 * 4));
                    sc.rotate = true;
                    sc.rradius = rr;
                    sc.rspeed /= 2;
                    sc.rror = i * (2 * MathHelper.Pi) / count;
                    // The last outer fly (i = 11) becomes go, so it alone gets y scaling and is
                    // appended after the other 23.
                    if (count == 1 + i)
                        go = sc;
                    else
                        objectsToSpawn.Add(sc);
                    ScorpiFly inner = new ScorpiFly(new Vector2(x + 24 + 16 * 2, -64 * 2 * 4));
                    inner.rotate = true;
                    inner.rradius = rr - d;
                    inner.rspeed /= -2;
                    inner.rror = i * (2 * MathHelper.Pi) / count;
                    objectsToSpawn.Add(inner);
                }
                break;
            case "6":
            ClockCannon sandCannon = new ClockCannon(
                new Vector2(x , -64 * 3), 
                TextureManager.asterix128,
                TextureManager.lvl5_sand_cannon,
                new Vector2(0,0),
                Vector2.Zero,
                64*1.5f,Balance.SAND_CANNON_HP);
                sandCannon.projDmg = (int) Balance.SAND_CANNON_PROJECTILE_DAMAGE;
                sandCannon.projSpeed = Balance.SAND_CANNON_PROJECTILE_SPEED;
                sandCannon.headCost = (int)Balance.SAND_CANNON_POINTS;
                sandCannon.muzzleWidthDiv2 = 64*0.75f;
                sandCannon.GetTimer().Clear();
                sandCannon.GetTimer().ScheduleAction(
                    sandCannon.Aim, Balance.SAND_CANNON_AIM_RATE, true); 
                sandCannon.projSize = new Rectangle(0, 0, 16, 16);
                sandCannon.projAnim = TextureManager.bullet_cannon_16[TextureManager.BULLET_GREEN].MakeAnim();
                sandCannon.projIsRotating = false;
                sandCannon.projRadius = 16 * 0.5f;
                sandCannon.shoot_sound = AudioManager.cannon_shoot;
                sandCannon.projColor = Color.White;
                go = sandCannon;
                break;
            case "7":
                // The Nagibatel waypoint lists use fixed screen coordinates: four points for "7",
                // three for "├" and two for "┬".
                var crpsPos1 = new List<Vector2>();
                crpsPos1.Add(new Vector2(900, 96));
                crpsPos1.Add(new Vector2(650, 150));
                crpsPos1.Add(new Vector2(300, 96));
                crpsPos1.Add(new Vector2(650, 150));
                go = new Nagibatel(new Vector2(x, -64 * 4), crpsPos1);
                break;
            case "8":
                go = new Lineship(new Vector2(x, -64 * 6 + 8));
                break;
            case "├":
                var crpsPos2 = new List<Vector2>();
                crpsPos2.Add(new Vector2(300, 96));
                crpsPos2.Add(new Vector2(650, 150));
                crpsPos2.Add(new Vector2(900, 96));
                go = new Nagibatel(new Vector2(x, -64 * 4), crpsPos2);
                break;
            case "┬":
                var crpsPos3 = new List<Vector2>();
                crpsPos3.Add(new Vector2(900, 96));
                crpsPos3.Add(new Vector2(300, 96));
                go = new Nagibatel(new Vector2(x, -64 * 4), crpsPos3);
                break;
            case "⌂":
                go = new Panzer();
                break;
            case "9":
                // Three waves of three Helldeltas. In wave i, the leader is at x with y -64 - 96i,
                // and the flanks are at x±64, 64 px higher. All 9 share one delegate per wave that
                // updates sinusoidPulser and copies it into _rotation.
                for (var i = 0; i < 3; i++)
                {
                    Helldelta.StrategyAi strategy = delegate(Helldelta me, GameTime gt)
                    {
                        me.sinusoidPulser.Update(gt); 
                        me._rotation = (float)me.sinusoidPulser;
                    };
                    Helldelta flankLeft = new Helldelta(new Vector2(x - 64,//X 
                -128 - i * 96), Balance.HELLDELTA_SPEED);
                    flankLeft.aiStaregy = strategy;
                    objectsToSpawn.Add(flankLeft);
                    Helldelta leader = new Helldelta(new Vector2(x,//X 
                -64 - i * 96), Balance.HELLDELTA_SPEED);
                    leader.aiStaregy = strategy;
                    objectsToSpawn.Add(leader);
                    Helldelta flankRight = new Helldelta(new Vector2(x + 64,//X 
                -128 - i * 96), Balance.HELLDELTA_SPEED);
                    flankRight.aiStaregy = strategy;
                    objectsToSpawn.Add(flankRight);
                }
                break;
            case "[":
                // Six Helldeltas from MakeLeft in two columns at y -64, -160 and -256. The left
                // column at x uses -3π/4, and the right column at x+128 uses 3π/4.
                var up1 = Helldelta.MakeLeft(new Vector2(x ,//X 
                -64), -MathHelper.Pi*3/4);
                var up2 = Helldelta.MakeLeft(new Vector2(x ,//X 
                -64-96), -MathHelper.Pi*3/4);
                var up3 = Helldelta.MakeLeft(new Vector2(x ,//X 
                -64-96*2), -MathHelper.Pi*3/4);
                    objectsToSpawn.Add(up1);
                    objectsToSpawn.Add(up2);
                    objectsToSpawn.Add(up3);
                    var up1m = Helldelta.MakeLeft(new Vector2(x + 128,//X 
                -64), MathHelper.Pi*3/4);
                    var up2m = Helldelta.MakeLeft(new Vector2(x + 128,//X 
                -64-96), MathHelper.Pi*3/4);
                    var up3m = Helldelta.MakeLeft(new Vector2(x+128 ,//X 
                -64-96*2), MathHelper.Pi*3/4);
                    objectsToSpawn.Add(up1m);
                    objectsToSpawn.Add(up2m);
                    objectsToSpawn.Add(up3m);
                break;
            case "]":
                // Mongols placed around the screen centre by MakeTentakle with 740 and shifted by
                // Misc.v32, each with _rotation equal to its angle. "]" uses 0 and ±π/3, which is
                // 3 Mongols.
                objectsToSpawn.Add( new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(0*2.0f*MathHelper.Pi/3, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = 0 });
                var hl = -1 * MathHelper.Pi / 3;
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(hl, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = hl });
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(-hl, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = -hl });
                break;
            case "î":
                objectsToSpawn.Add( new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(0*2.0f*MathHelper.Pi/3, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = 0 });
                var y5 = -1 * MathHelper.Pi / 3;
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(y5, 740 ) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = y5 });
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(-y5, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = -y5 });
                // Halving y5 adds a pair at ±π/6, so "î" spawns 5 Mongols. "¿" halves again to add
                // ±π/12, giving 7.
                y5 /= 2;
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(y5, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = y5 });
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(-y5, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = -y5 });
                break;
            case "¿" :
                objectsToSpawn.Add( new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(0*2.0f*MathHelper.Pi/3, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = 0 });
                var hu = -1 * MathHelper.Pi / 3;
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(hu, 740 ) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = hu });
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(-hu, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = -hu });
                hu /= 2;
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(hu, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = hu });
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(-hu, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = -hu });
                hu /= 2;
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(hu, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = hu });
                objectsToSpawn.Add(new Mongol(Misc.GetScreenCenter() +
                    Geom2DHelper.MakeTentakle(-hu, 740) - Misc.v32, 
                    Balance.MONGOL_SPEED) { _rotation = -hu });
                break; 
            case "^":
                Helldelta.StrategyAi sway = delegate(Helldelta me, GameTime gt)
                {
                    me.sinusoidPulser.Update(gt); 
                    me._rotation = (float)me.sinusoidPulser;
                };
                Helldelta firstDelta = new Helldelta(new Vector2(x, -64), Balance.HELLDELTA_SPEED);
                // Both deltas sway between -π/3 and π/3 via Pulser. The second one starts with
                // GROW_DOWN, so the two begin moving in opposite directions.
                firstDelta.sinusoidPulser = new Pulser(0, -MathHelper.Pi / 3, MathHelper.Pi / 3, 0.2f);
                firstDelta.aiStaregy = sway;
                objectsToSpawn.Add(firstDelta);
                Helldelta secondDelta = new Helldelta(new Vector2(x - 128, -64), Balance.HELLDELTA_SPEED);
                secondDelta.sinusoidPulser = new Pulser(0, -MathHelper.Pi / 3, MathHelper.Pi / 3, 0.2f);
                secondDelta.sinusoidPulser.growState = Range.GrowState.GROW_DOWN;
                secondDelta.aiStaregy = sway;
                objectsToSpawn.Add(secondDelta);
                break;
            case "ä":
                // The three Vulkan cases differ in x offset (-48 or +48) and _rotation (-π/2, π/2
                // or the default).
                objectsToSpawn.Add(new Vulkan(new Vector2(x - 48, -64 * 6), Balance.VULKAN_SPEED) { _rotation = -MathHelper.PiOver2 });
                break;
            case "{":
                objectsToSpawn.Add(new Vulkan(new Vector2(x + 48, -64 * 6), Balance.VULKAN_SPEED) { _rotation = MathHelper.PiOver2 });
                break;
            case "|":
                objectsToSpawn.Add(new Vulkan(new Vector2(x + 48, -64 * 6), Balance.VULKAN_SPEED));
                break;
            case "}":
                objectsToSpawn.Add(new Skorlupa(new Vector2(x + 32, -64 * 3)));
                break; 
            case "ü":
                // Turtle and Core use fixed positions, (256, -1088) and (448, 1200), and are added
                // directly, so they are not scaled.
                objectsToSpawn.Add(new Turtle(new Vector2(256, -64*17)));
                break;
            case "Ç":
                objectsToSpawn.Add(new Core(new Vector2(64*7, 64 *19 - 16)));
                break;
            case "ç":
                // "ç" and "µ" build exactly the same BigDelta as "C".
                go = new BigDelta(new Vector2(x,//X
                -128),//Y
                Balance.BIG_DELTA_SPEED);
                break;
            case "µ":
                go = new BigDelta(new Vector2(x,//X
                -128),//Y
                Balance.BIG_DELTA_SPEED);
                break;
            case "Ì":
                // These bonuses use the column x with no -16 shift and set scrollWithBg. The " "
                // case matches a descriptor whose symbol is a single space.
                go = new Bonus(new Vector2(x,//X
                    -64), Bonus.BonusType.LIFE); 
                ( go as Bonus ).scrollWithBg = true; 
                break; 
            case "Ê":
                go = new Bonus(new Vector2(x,//X
                    -64), Bonus.BonusType.POWER); 
                ( go as Bonus ).scrollWithBg = true; 
                break;
            case "Ã":
                go = new Bonus(new Vector2(x,//X
                    -64), Bonus.BonusType.HP); 
                ( go as Bonus ).scrollWithBg = true; 
                break;
            case " ":
                go = new Bonus(new Vector2(x,//X
                    -64), Bonus.BonusType.MISSLE); 
                ( go as Bonus ).scrollWithBg = true; 
                break;
            case "╔":
                go = new Bonus(new Vector2(x, -64),
                    Bonus.BonusType.LITTLE_POWER);
                ((go as Bonus)).scrollWithBg = true;
                break;
            // Reached only after a level table has already set go. The empty case keeps default
            // from throwing.
            case "VALUE OVERWRITTEN TO SKIP MAIN SWITCH":
            break;
            }


            // Scales only the main object's y by current scroll speed over the default. At the
            // default speed y is unchanged; at half the default, -512 becomes -256. go is appended
            // after the extras.
            if (null!=go)
            {
                //Adjust poisition according to BG scrolling speed
                go.pos.Y = go.pos.Y*(StarGame.GetScene().GetBgScrollSpeed() / Scene.BG_SCROLL_SPEED_DEFAULT);

                objectsToSpawn.Add(go);
            }

            // Incremented after the object is built, so the case that just ran saw the count of
            // earlier calls.
            Spawner.spawn_counter++;

            // Empty results happen for sound-only or level-call symbols such as "Ï" and "ƒ". They
            // are reported through Misc.Warn, not treated as errors.
            if (objectsToSpawn.Count == 0)
            {
                Misc.Warn("For char \"" + operator_and_x[0] + "\" nothing is spawned!");
            }

            // Every call's objects, including extras, are passed to Score.CountSpawnStatistic
            // before being returned.
            Score.CountSpawnStatistic(objectsToSpawn);

            return objectsToSpawn;
        }

       


         
        /// <summary>
        /// Stores the reference; rows are later set to null inside this same array.
        /// </summary>
        public void SetMap(string[] map)
        {
            this.map = map;
        }

        public void SetSkyMap(string[] skyMap)
        {
            this.skyMap = skyMap;
        }
        public void SetEarthMap(string[] earthMap)
        {
            this.earthMap = earthMap;
        }

        /// <summary>
        /// The list is kept by reference and emptied by SpawnScriptedObjects as objects fall due.
        /// </summary>
        public void SetScriptedObjects(List<ScriptedObject> scriptedObjects)
        {
            this.scriptedObjects = scriptedObjects;
        }

        /// <summary>
        /// Becomes false once every scripted object has been returned by SpawnScriptedObjects.
        /// </summary>
        public bool HasMoreScriptedObjectsToSpawn()
        {
            return scriptedObjects.Count > 0;
        }



        /// <summary>
        /// Like SpawnMapObjects, but it tolerates a missing sky map, skips Preconfigure and leaves
        /// the neighbour row fields alone. Walls spawned from the sky map therefore get no
        /// neighbour info from this path.
        /// </summary>
        public List<GameObject> SpawnSkyObjects(int posY)
        {
            List<GameObject> rezult = new List<GameObject>();
            if (skyMap!=null && posY < skyMap.Length){
                if (skyMap[posY] != null)
                {
                    string rowDescriptor = skyMap[posY];
                    foreach (string objDesc in rowDescriptor.Split(';'))
                    {
                        if (!objDesc.Equals(""))
                        {
                            rezult.AddRange( 
                                Spawn(objDesc) 
                            );
                        }
                    }
                // The row is blanked only when it existed, so the same posY yields nothing on
                // later calls.
                skyMap[posY] = null;
                }
            }

            return rezult;
        }

        /// <summary>
        /// Same flow as SpawnSkyObjects, applied to the earth map.
        /// </summary>
        public List<GameObject> SpawnEarthObjects(int posY)
        {
            List<GameObject> rezult = new List<GameObject>();
            if (earthMap != null && posY < earthMap.Length)
            {
                if (earthMap[posY] != null)
                {
                    string rowDescriptor = earthMap[posY];
                    foreach (string objDesc in rowDescriptor.Split(';'))
                    {
                        if (!objDesc.Equals(""))
                        {
                            rezult.AddRange(
                                Spawn(objDesc)
                            );
                        }
                    }
                earthMap[posY] = null;
                }
            }

            return rezult;
        }

        /// <summary>
        /// Reads the eight neighbouring cells from the three-row window and hands them to
        /// MakeBricks. nextRow counts as up and lastRow as down. posX is the map column, not the
        /// pixel x, because Preconfigure passes the parsed column.
        /// </summary>
        private void SetWallEnvirementInfo(Wall wall, int posY, int posX)
        {
            // At the first or last column, posX - 1 or posX + 1 simply matches no descriptor, so
            // that side counts as having no wall.
            bool upLeft = HasWallAt(nextRow, posX - 1);
            bool upCenter = HasWallAt(nextRow, posX);
            bool upRight = HasWallAt(nextRow, posX + 1);

            bool centerLeft = HasWallAt(thisRow, posX - 1);
            bool centerRight = HasWallAt(thisRow, posX + 1);

            bool downLeft = HasWallAt(lastRow, posX - 1);
            bool downCenter = HasWallAt(lastRow, posX );
            bool downRight = HasWallAt(lastRow, posX + 1);
            // A destroyable wall is always built as if it stood alone: all eight flags are
            // cleared, whatever is around it.
            if (wall.isDestroyable)
            {
                upLeft = false;
                upCenter = false;
                upRight = false;
                
                
                downLeft = false;
                downCenter = false;
                downRight = false;
                
                
                centerLeft = false;
                centerRight = false;
            } 

            wall.MakeBricks(upLeft, upCenter, upRight, 
                centerLeft, centerRight, 
                downLeft, downCenter, downRight);
        }

        /// <summary>
        /// Returns true only when row has a descriptor at exactly column posX whose symbol is "W"
        /// or "F". A null row, which happens at level start or past the last row, counts as no
        /// wall.
        /// </summary>
        private bool HasWallAt(string row, int posX)
        {
            if (null == row)
                return false;
            //"row" has structure "W-1;3;4;5;U-6;B-7f;Q-8;f"
            foreach (string wallDescriptor in row.Split(';'))
            {
                if (!wallDescriptor.Equals(""))
                {
                    // Every non-empty descriptor in the row is parsed, even ones at other columns.
                    // A descriptor without '-' or with a non-numeric column anywhere in a
                    // neighbour row throws here.
                    string[] opX = wallDescriptor.Split('-');
                    int wallPosX = int.Parse(opX[1]);
                    string type = opX[0];
                    if (wallPosX == posX)
                    {
                        if (type.Equals("W") || type.Equals("F"))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the four direct neighbours (up, left, right, down) using the same W/F test and
        /// passes them to Bind. The argument order is up, left, down, right.
        /// </summary>
        private void BindWallCannon(WallCannon cannon, int posY, int posX)
        {
            bool upHasWall = HasWallAt(nextRow, posX);
            bool leftHasWall = HasWallAt(thisRow, posX - 1);
            bool rightHasWall = HasWallAt(thisRow, posX + 1);
            bool downHasWall = HasWallAt(lastRow, posX);
            cannon.Bind(upHasWall, leftHasWall, downHasWall, rightHasWall);
        }

        /**
         * @brief Create wall and it's environment, add decorations.
         */
        private GameObject Preconfigure(GameObject objectToAdd, int posY, string objDesc)
        {
            //posY - position number from map description
            //objDesc - string that contains object description, for example:
            //W-6, S-5, ...

            if (objectToAdd is Wall)
            {
                // objDesc is split again here because Spawn keeps only the pixel x. The neighbour
                // lookup needs the raw map column.
                Wall wall = (Wall)objectToAdd;
                string[] operator_and_x = objDesc.Split('-');
                int XX = int.Parse(operator_and_x[1]);

                SetWallEnvirementInfo(wall, posY, XX);
            }
            if (objectToAdd is WallCannon)
            {
                WallCannon wc = (WallCannon)objectToAdd;
                string[] operator_and_x = objDesc.Split('-');
                int XX = int.Parse(operator_and_x[1]);
            }
            return objectToAdd;
        }

        /// <summary>
        /// Builds count Sputniks on a circle of radius 750 around the screen centre. Each gets
        /// ROUTE_RING with the given speed and a rotation from Misc.AngleToTarget toward the
        /// shifted centre.
        /// </summary>
        List<GameObject> MakeRing(int count, float speed)
        {
            List<GameObject> retValue = new List<GameObject>();

            foreach (var point in Misc.GetVectorsCircularFromCenter(count))
	            {
        
                    Vector2 pointOnCircle = point * 750f 
                    + Misc.GetScreenCenter();//middle.
                    // Both the point and the centre passed to AngleToTarget are shifted by (-32,
                    // -32), so the angle is the same as it would be between the unshifted points.
                    pointOnCircle += new Vector2(-(64/2),-(64/2));
                    float thisToRingCenter = 
                        Misc.AngleToTarget(Misc.GetScreenCenter() + new Vector2(-(64/2),-(64/2)), pointOnCircle);

                Sputnik sp = 
                new Sputnik(pointOnCircle ,
                    speed,
                    Sputnik.ROUTE_RING); 
                    sp._rotation = thisToRingCenter;
                    retValue.Add(sp);
            	}
            return retValue;
        }

        /// <summary>
        /// Returns a fixed number for levels 1 to 6 and map.Length for any other scene. The default
        /// case needs SetMap to have been called, or it throws NullReferenceException.
        /// </summary>
        public int GetBossLocation()
        {
            switch (SceneManager.sceneID)
                {
                    case (SceneManager.SceneID.LEVEL_1): return 270;
                    case (SceneManager.SceneID.LEVEL_2): return 358;
                    case (SceneManager.SceneID.LEVEL_3): return 415;
                    case (SceneManager.SceneID.LEVEL_4): return 355;
                    case (SceneManager.SceneID.LEVEL_5): return 379;
                    case (SceneManager.SceneID.LEVEL_6): return 420;
                    default: return map.Length;
                }
        }


    }
}
