/*
 * Runs the level sequence. While the world map plays or a level is loading, only the map is
 * updated and drawn. Once the map ends and no scene exists, a background thread fills a new
 * ContentManager with that level's textures and audio and builds the Level. When a level ends, the
 * manager unloads it, advances the static sceneID, resets the ship, saves the newly unlocked level
 * and loads the next one, or after level 6 switches to the end comic. The shared
 * loadingLevelInThread flag keeps Update and Draw off the scene until the loader has assigned it.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using System;
using System.Threading;

using Microsoft.Xna.Framework.Media;

#endregion

namespace StarAttack
{
	/// <summary>
	/// Acts as a container to scenes
	/// </summary>
	public class SceneManager
	{
        /// <summary>
        /// Worldmap that is shown while a level is loading
        /// </summary>
        public static WorldMap worldMap = new WorldMap();

        /// <summary>
        /// Indicates ID of current scene
        /// </summary>
        public static SceneID sceneID = Settings.initSceneID;

        /// <summary>
        /// Indicates ID of scene. Available IDs are:
        /// LEVEL_1 - LEVEL_6 - each level;
        /// OUTTRO - end of the game;
        /// COMMON - common objects;
        /// </summary>
        public enum SceneID
        {
            /// <summary>
            /// Values run 0 to 5 for the levels, so a level's number is its value plus one, which
            /// is the number SwitchStateToNextScene saves.
            /// </summary>
            LEVEL_1 = 0,
            LEVEL_2 = 1,
            LEVEL_3 = 2,
            LEVEL_4 = 3,
            LEVEL_5 = 4,
            LEVEL_6 = 5,
            OUTTRO = 6,
            COMMON = 7,
        };

        /// <summary>
        /// Indicates scene
        /// </summary>
        public Scene scene;

        /// <summary>
        /// Indicates does level loads in thread or not
        /// </summary>
        public bool loadingLevelInThread = false;
		
		/// <summary>
		/// Constructs new instance of scene manager
		/// </summary>
		public SceneManager()
		{
		}

        /// <summary>
        /// Returns scene and tries casts it to Level
        /// </summary>
        /// <returns>Scene as Level</returns>
        public static Level GetLevel()
        {
            // Casting a null scene yields null; a scene that is not a Level throws
            // InvalidCastException.
            return (Level)StarGame.sceneManager.scene;
        }

		/// <summary>
		/// Updates this instance
		/// </summary>
		/// <param name="gameTime">Time elapsed <see cref="GameTime"/></param>
		public void Update(GameTime gameTime)
		{			
			// While the map has not ended or the loader is still running, the scene is not
			// touched; after a level ends, the old, already unloaded scene stays in the field
			// until LoadInThread replaces it, and this check keeps it from being updated.
			if (!worldMap.IsEnded() || loadingLevelInThread)
            {
                worldMap.Update(gameTime);
                return;
            }
			
			if (scene == null)
            {
                // The flag is set before the thread starts so that neither a later Update nor Draw
                // starts a second loader for the same level.
                loadingLevelInThread = true;
                Thread loadThread = new Thread(new ThreadStart(LoadInThread));
                loadThread.Start();
				return;
			}
			
			scene.Update(gameTime);
			
            // when level is ended, do some actions 
            if (scene.IsEnded())
			{
                // check is demo or not
                if (sceneID == SceneID.LEVEL_1 && Settings.isDemoPc)
                {
                    // show purchase screen
                    StarGame.purchase.ResetExitDelay();
                    // In the demo, finishing level 1 opens the purchase screen instead of
                    // advancing; the scene is neither unloaded nor replaced here.
                    StarGame.GetInstance().gameState = StarGame.GameState.BUY;
                    StarGame.purchase.goBackState = StarGame.GameState.GO;

                    MediaPlayer.Stop();
                    MediaPlayer.Play(AudioManager.dialog);  
                }
                else
                {
                    // clear memory
                    if (scene != null)
                    {
                        scene.Unload();
                    }
                    
                    // switch states
                    SwitchStateToNextScene();

                    // if next state outtro, load endcomic
                    if (sceneID != SceneID.OUTTRO)
                    {
                        // The next level loads in the background just as the first one did, with
                        // the map updated meanwhile.
                        loadingLevelInThread = true;
                        Thread loadThread = new Thread(new ThreadStart(LoadInThread));
                        loadThread.Start();
                    }
                    else
                    {
                        // LEVEL_OUTTRO is end level, load it
                        MediaPlayer.Stop();
                        MediaPlayer.Play(AudioManager.dialog);  

                        // The end comic's textures are loaded only if not already present, before
                        // the state switches to END_COMIC.
                        if (!TextureManager.isEndComicLoaded)
                        {
                            StarGame.textureManager.LoadEndComic();
                        }
                        
                        // change game state
                        StarGame.GetInstance().gameState = StarGame.GameState.END_COMIC;
                        
                        TextureManager.currentContentManager = new ContentManager(StarGame.GetInstance().Services, "Content");
                    }
                }
			}
		}

        private void LoadInThread()
        {
            ContentManager sceneContent = Load(sceneID);
            scene = GetScene(sceneContent);
            // Cleared last, after scene is assigned, so the game loop does not see loading
            // finished while the field is empty or still holds the previous level.
            loadingLevelInThread = false;
        }
		
		/// <summary>
		/// Draws scene
		/// </summary>
		/// <param name="camera">Camera to use</param>
		public void Draw(Camera camera)
		{
			if (!worldMap.IsEnded() || loadingLevelInThread)
            {
                worldMap.Draw(camera);
                // On the first level the missile hint is drawn over the map while the level loads.
                if (sceneID == SceneID.LEVEL_1)
                {
                    // show Missles help
                    StarGame.help.DrawMisslesHint(camera, true);
                }
                return;
            }

            if (loadingLevelInThread) return;

            // Draw can also start the loader when it runs before Update; the map is drawn for this
            // frame since no scene exists yet.
            if (scene == null)
            {
                loadingLevelInThread = true;
                Thread loadThread = new Thread(new ThreadStart(LoadInThread));
                loadThread.Start();

                worldMap.Draw(camera);
                return;
            }

			scene.Draw(camera);
		}
		
		/// <summary>
		/// Tries add GameObject to scene
		/// </summary>
		/// <param name="go">Object to add to scene</param>
		public void Add(GameObject go)
		{
			// Only Level scenes hold game objects; for any other scene, or null, the object is
			// dropped and a message written.
			if (scene is Level)
            {
				Level level = (Level)scene;
				level.Add(go);
			}
            else Misc.WriteLine("U a trying add object to Scene, but not level. Object: " + go + ". Scene: " + scene);
		}
		
		/// <summary>
		/// Gets scene
		/// </summary>
		/// <param name="sceneContent">Content for scene</param>
		public Scene GetScene(ContentManager sceneContent)
		{
			ScriptedObject.GetScriptedObjects(sceneID);
			
			switch (sceneID)
            {
            case SceneID.LEVEL_1:
                // Level 1 loads its background from a path, the others by a digit string; every
                // level gets empty enemy and boss maps and its own structures map.
                Background bgs1 = Background.Load("content/levels/level_0a/bg.txt");

                string[] enemiesMaps1 = MapParser.Parse(MapParser.LevelName.EMPTY);
                string[] structsMaps1 = MapParser.Parse(MapParser.LevelName.LEVEL_1);
                string[] bossMaps1 = MapParser.Parse(MapParser.LevelName.EMPTY);

                string levelName1 = "LEVEL 1: CITY";

                // Each level is given its music track, scripted objects, the content manager just
                // filled by Load and the boss avatar for this scene ID.
                Level level1 = new Level(bgs1, StarGame.audioManager.bg1, structsMaps1, bossMaps1, enemiesMaps1,
                    ScriptedObject.GetScriptedObjects(sceneID), levelName1, sceneContent, TextureManager.GetBossAvatar(sceneID));

                level1.introDialog = Dialog.makeDialogIntroLevel1();
                level1.outtroDialog = Dialog.makeDialogOuttroLevel1();
                return level1;

            case SceneID.LEVEL_2:
                Background bgs2 = Background.Load("2");

                string[] enemiesMaps2 = MapParser.Parse(MapParser.LevelName.EMPTY);
                string[] structsMaps2 = MapParser.Parse(MapParser.LevelName.LEVEL_2);
                string[] bossMaps2 = MapParser.Parse(MapParser.LevelName.EMPTY);

                string levelName2 = "LEVEL 2: CITADEL";

                Level level2 = new Level(bgs2, StarGame.audioManager.bg2, structsMaps2, bossMaps2, enemiesMaps2,
                    ScriptedObject.GetScriptedObjects(sceneID), levelName2, sceneContent, TextureManager.GetBossAvatar(sceneID));

                level2.introDialog = Dialog.makeDialogIntroLevel2();
                level2.outtroDialog = Dialog.makeDialogOuttroLevel2();

                return level2;

            case SceneID.LEVEL_3:
                Background bgs3 = Background.Load("3");

                string[] enemiesMaps3 = MapParser.Parse(MapParser.LevelName.EMPTY);
                string[] structsMaps3 = MapParser.Parse(MapParser.LevelName.LEVEL_3);
                string[] bossMaps3 = MapParser.Parse(MapParser.LevelName.EMPTY);

                string levelName3 = "LEVEL 3: ICE";

                Level level3 = new Level(bgs3, StarGame.audioManager.bg3, structsMaps3, bossMaps3, enemiesMaps3,
                    ScriptedObject.GetScriptedObjects(sceneID), levelName3, sceneContent, TextureManager.GetBossAvatar(sceneID));

                level3.introDialog = Dialog.makeDialogIntroLevel2();
                level3.outtroDialog = Dialog.makeDialogOuttroLevel3();
                return level3;

            case SceneID.LEVEL_4:
                Background bgs4 = Background.Load("4");

                string[] enemiesMaps4 = MapParser.Parse(MapParser.LevelName.EMPTY);
                string[] structsMaps4 = MapParser.Parse(MapParser.LevelName.LEVEL_4);
                string[] bossMaps4 = MapParser.Parse(MapParser.LevelName.EMPTY);

                string levelName4 = "LEVEL 4: SEA";

                Level level4 = new Level(bgs4, StarGame.audioManager.bg4, structsMaps4, bossMaps4, enemiesMaps4,
                    ScriptedObject.GetScriptedObjects(sceneID), levelName4, sceneContent, TextureManager.GetBossAvatar(sceneID));

                level4.introDialog = Dialog.makeDialogIntroLevel2();
                level4.outtroDialog = Dialog.makeDialogOuttroLevel4();
                return level4;

            case SceneID.LEVEL_5:
                Background bgs5 = Background.Load("5");

                string[] enemiesMaps5 = MapParser.Parse(MapParser.LevelName.EMPTY);
                string[] structsMaps5 = MapParser.Parse(MapParser.LevelName.LEVEL_5);
                string[] bossMaps5 = MapParser.Parse(MapParser.LevelName.EMPTY);

                // Level 5 clears Lineship.multimelta before the level is built.
                Lineship.multimelta = false;

                string levelName5 = "LEVEL 5: DESERT";

                Level level5 = new Level(bgs5, StarGame.audioManager.bg5, structsMaps5, bossMaps5, enemiesMaps5,
                    ScriptedObject.GetScriptedObjects(sceneID), levelName5, sceneContent, TextureManager.GetBossAvatar(sceneID));

                level5.introDialog = Dialog.makeDialogIntroLevel2();
                level5.outtroDialog = Dialog.makeDialogOuttroLevel5();
                return level5;

            case SceneID.LEVEL_6:
                Background bgs6 = Background.Load("6");

                string[] enemiesMaps6 = MapParser.Parse(MapParser.LevelName.EMPTY);
                string[] structsMaps6 = MapParser.Parse(MapParser.LevelName.LEVEL_6);
                string[] bossMaps6 = MapParser.Parse(MapParser.LevelName.EMPTY);

                string levelName6 = "LEVEL 6: HELL";

                Level level6 = new Level(bgs6, StarGame.audioManager.bg6, structsMaps6, bossMaps6, enemiesMaps6,
                    ScriptedObject.GetScriptedObjects(sceneID), levelName6, sceneContent, TextureManager.GetBossAvatar(sceneID));

                level6.introDialog = Dialog.makeDialogIntroLevel2();
                level6.outtroDialog = Dialog.makeDialogOuttroLevel6();
                return level6;

            default:
                // OUTTRO and COMMON have no level to build, so they throw.
                throw new Exception("Default in switch in \"LevelManager.GetLevel()\". State = " + sceneID);
            }
		}

        private void SwitchStateToNextScene()
        {
            // type becomes the number of the level being entered; LEVEL_6 to OUTTRO leaves it at
            // 1, so nothing is saved there. Example: from LEVEL_3, sceneID becomes LEVEL_4 and
            // type 4, which is stored for the current difficulty and written out.
            int type = 1;

            switch (sceneID)
            {
                case SceneID.LEVEL_1: 
                    sceneID = SceneID.LEVEL_2;
                    type = 2;
                    break;

                case SceneID.LEVEL_2:
                    sceneID = SceneID.LEVEL_3;
                    type = 3;
                    break;

                case SceneID.LEVEL_3:
                    sceneID = SceneID.LEVEL_4;
                    type = 4;
                    break;

                case SceneID.LEVEL_4:
                    sceneID = SceneID.LEVEL_5;
                    type = 5;
                    break;

                case SceneID.LEVEL_5:
                    sceneID = SceneID.LEVEL_6;
                    type = 6;
                    break;

                case SceneID.LEVEL_6:
                    sceneID = SceneID.OUTTRO;
                    break;

                default:
                    // Advancing from OUTTRO or COMMON throws.
                    throw new Exception("Default in switch in \"LevelManager.increaseLevel()\". State = " + sceneID);
            }

            if (Level.ship != null)
            {
                // The static ship is reused by the next level, so its hit points are refilled and
                // immortality cleared first.
                Level.ship.hp = Balance.SHIP_HP;
                Level.ship.Immortal = false;
            }

            // The map is told which level to travel to; Update keeps showing it until IsEnded
            // returns true.
            worldMap.SetDestLevel(sceneID);

            // save game level
            if (type != 1)
            {
                SaveGameHDD.prefs.SetAccessForCurrentDifficulty(type);
                SaveGameHDD.Save();
            }
        }
		
		/// <summary>
		/// Loads scene with textures and songs
		/// </summary>
		private ContentManager Load(SceneID id)
        {
            Misc.BeginProfiling();

            // Each scene gets its own ContentManager, so its textures and audio are kept apart
            // from content loaded elsewhere.
            ContentManager sceneContent = new ContentManager(StarGame.GetInstance().Services, "Content");

			// Load textures
			StarGame.textureManager.LoadLevel(id, sceneContent);
			StarGame.audioManager.Load(id, sceneContent);

            // loading_delay is in seconds: 2 becomes a 2000 ms sleep, spent on the loader thread,
            // so the map keeps animating.
            if (Settings.loading_delay != 0) Thread.Sleep(Settings.loading_delay * 1000);

            return sceneContent;
		}

        /// <summary>
        /// Unloads current scene if it not null, or prints "is null"
        /// </summary>
        public static void UnloadCurrentScene()
        {
            // Works on the scene of StarGame.sceneManager, not on any particular instance, since
            // the method is static.
            if (StarGame.sceneManager.scene == null)
            {
                Misc.WriteLine("is null");
                return;
            }

            StarGame.sceneManager.scene.Unload();
        }
	}
}
