/*
 * Drives the running game as a player would, through its menus, levels and save paths, then checks
 * its state fields, saved data and scene contents. Every test here shares the one game and its
 * thread from GameFixture, so each test inherits whatever state the test before it left, and
 * several reset that state first: the menu cursor, the record table, developer mode. Press and
 * Frames run whole frames on the game thread, and direct changes to game objects go through Do so
 * they land between frames. Level tests start from PlayLevel, which returns with the level already
 * past its intro and in GO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace StarAttack.Tests
{
    /// <summary>One test a job of the game, each driven by keys from the screen the program shows.</summary>
    [Collection("game")]
    public class JobTests
    {
        /// <summary>
        /// xUnit hands the same fixture to every test in the "game" collection, so this is the
        /// shared running game.
        /// </summary>
        private readonly GameFixture f;

        public JobTests(GameFixture fixture)
        {
            f = fixture;
        }

        /// <summary>
        /// This read runs on the test thread. Do blocks until the game thread has finished the
        /// queued work, so after a Press returns the game thread is idle and the value is settled.
        /// </summary>
        private StarGame.GameState State
        {
            get { return f.Game.gameState; }
        }

        /// <summary>
        /// Puts the game on the main menu with the cursor on the top entry, then steps down to the
        /// zero-based item. For example, item 2 means two Down presses, each followed by 30 frames.
        /// Setting the state and cursor inside Do makes the result independent of the screen the
        /// last test left.
        /// </summary>
        private void AtMainMenuItem(int item)
        {
            f.Do(() => {
                f.Game.gameState = StarGame.GameState.MAIN_MENU;
                StarGame.mainMenu.menu.cursor.SetValue(0);
            });
            // The menu takes keys again once its cursor has slid to the new item.
            for (int i = 0; i < item; i++)
            {
                f.Press(Keys.Down);
                f.Frames(30);
            }
        }

        [Fact]
        public void MainMenuOpensHelpAndCreditsAndTheyGoBack()
        {
            // Item 2 leads to HELP and item 4 to CREDITS, as the assertions check; Escape from
            // either screen must return to the main menu.
            AtMainMenuItem(2);
            f.Press(Keys.Enter);
            Assert.Equal(StarGame.GameState.HELP, State);
            f.Press(Keys.Escape);
            Assert.Equal(StarGame.GameState.MAIN_MENU, State);

            AtMainMenuItem(4);
            f.Press(Keys.Enter);
            Assert.Equal(StarGame.GameState.CREDITS, State);
            f.Press(Keys.Escape);
            Assert.Equal(StarGame.GameState.MAIN_MENU, State);
        }

        [Fact]
        public void NewGameSetsTheDifficultyAndGoesThroughLevelSelectAndComicIntoTheFirstLevel()
        {
            // Item 0 starts a new game and must open difficulty selection first.
            AtMainMenuItem(0);
            f.Press(Keys.Enter);
            Assert.Equal(StarGame.GameState.DIFFICULTY, State);
            // Up and then Enter must give the easy setting, checked through Balance.DIFF_STRING.
            f.Press(Keys.Up);
            f.Press(Keys.Enter);
            Assert.Equal("EASY", Balance.DIFF_STRING);
            Assert.Equal(StarGame.GameState.LEVEL_SELECT, State);
            // Enter on level select takes the first level, by way of the intro comic.
            f.Press(Keys.Enter);
            Assert.Equal(StarGame.GameState.INTRO_COMIC, State);
            Assert.Equal(SceneManager.SceneID.LEVEL_1, SceneManager.sceneID);
            // Escape leaves the comic, and the level then loads on its own thread, which
            // WaitForLevel waits out.
            f.Press(Keys.Escape);
            f.WaitForLevel();
            Assert.Equal(StarGame.GameState.GO, State);
        }

        [Fact]
        public void LevelBeginsWithItsIntroDialog()
        {
            // Starts level 2 through BeginGame rather than PlayLevel, so no Enter presses dismiss
            // its intro and the level must still be in INTRO with a live dialog.
            f.Do(() => {
                SceneManager.sceneID = SceneManager.SceneID.LEVEL_2;
                f.Game.BeginGame();
            });
            f.WaitForLevel();
            // Level keeps its state in a private field, so LevelState reads it by reflection and
            // the test compares it by enum name.
            Assert.Equal("INTRO", f.LevelState().ToString());
            Assert.False(SceneManager.GetLevel().introDialog.IsTrash());
        }

        [Fact]
        public void ShipMovesAndFires()
        {
            f.PlayLevel(SceneManager.SceneID.LEVEL_1);
            // Only the sign of the change counts: any gain in X after 20 frames of Right passes.
            float x = Level.ship.pos.X;
            f.Frames(20, Keys.Right);
            Assert.True(Level.ship.pos.X > x);
            // Holding Z for 20 frames must leave at least one Projectile in the game layer.
            f.Frames(20, Keys.Z);
            Assert.Contains(SceneManager.GetLevel().GetGameLayer(), go => go is Projectile);
        }

        [Fact]
        public void BossDeathWinsTheLevelAndSavesTheUnlock()
        {
            // The level object is kept so the Enter loop below can tell when the scene manager has
            // replaced it.
            Level level = f.PlayLevel(SceneManager.SceneID.LEVEL_1);
            Zeppelin boss = null;
            f.Do(() => {
                // Immortal keeps the ship alive while OnCollision with the ship delivers the
                // killing hits below.
                Level.ship.Immortal = true;
                boss = new Zeppelin(new Microsoft.Xna.Framework.Vector2(512, 64));
                StarGame.sceneManager.Add(boss);
            });
            // The boss is set to zero hp and hit by the ship twice, and the level must then reach
            // OUTTRO within 1000 frames.
            for (int stage = 0; stage < 2; stage++)
                f.Do(() => {
                    boss.hp = 0;
                    boss.OnCollision(Level.ship);
                });
            f.RunUntil(() => f.LevelState().ToString() == "OUTTRO", 1000);
            // Enter is pressed up to 400 times, until the scene is no longer this level.
            for (int i = 0; i < 400 && StarGame.sceneManager.scene == level; i++)
                f.Press(Keys.Enter);
            Assert.Equal(SceneManager.SceneID.LEVEL_2, SceneManager.sceneID);
            // The unlock is checked in memory on SaveGameHDD.prefs and again in the save read back
            // by SaveLoadManager.Load, which lives in the fixture's temporary folder.
            Assert.Equal(2, SaveGameHDD.prefs.levelOpenedNormal);
            Assert.Equal(2, SaveLoadManager.Load().levelOpenedNormal);
        }

        [Fact]
        public void PauseMenuRestartRestartsTheLevel()
        {
            Level level = f.PlayLevel(SceneManager.SceneID.LEVEL_1);
            f.Press(Keys.Escape);
            Assert.Equal(StarGame.GameState.PAUSE, State);
            // Three Downs and Enter, then Down and Enter again, must lead back to GO with a new
            // Level object in the scene.
            for (int i = 0; i < 3; i++)
                f.Press(Keys.Down);
            f.Press(Keys.Enter);
            f.Press(Keys.Down);
            f.Press(Keys.Enter);
            Assert.Equal(StarGame.GameState.GO, State);
            Assert.NotSame(level, StarGame.sceneManager.scene);
        }

        [Fact]
        public void GameOverLeadsToTheContinueScreenWhoseYesRestartsTheLevel()
        {
            Level level = f.PlayLevel(SceneManager.SceneID.LEVEL_1);
            // The global table is swapped for ten entries of int.MaxValue, so no score from this
            // run can outrank any of them.
            RecordTable table = RecordTable.rt;
            RecordTable.rt = new RecordTable();
            for (int i = 0; i < 10; i++)
                RecordTable.rt.records.Add(new RecordTableEntry("Best", int.MaxValue, "hard"));
            try
            {
                // With no lives left and no hp, the ship's next update ends the game.
                f.Do(() => {
                    Level.ship.lifes = 0;
                    Level.ship.hp = 0;
                });
                // The ship's explosion throws its chunks into the scene.
                f.RunUntil(() => level.GetGameLayer().Any(go => go is ExplosionChunk), 60);
                // Once the game-over message shows, Enter is pressed up to 600 times while the
                // state is still GO.
                f.RunUntil(() => level.showGameOverMsg, 300);
                for (int i = 0; i < 600 && State == StarGame.GameState.GO; i++)
                    f.Press(Keys.Enter);
                Assert.Equal(StarGame.GameState.CONTINUE, State);
                // Enter on the continue screen must restart the level as a new Level object.
                f.Press(Keys.Enter);
                Assert.Equal(StarGame.GameState.GO, State);
                Assert.NotSame(level, StarGame.sceneManager.scene);
            }
            finally
            {
                // Restoring in finally gives later tests the original records even when an
                // assertion above fails.
                RecordTable.rt = table;
            }
        }

        [Fact]
        public void HighScoreNameEnteredIsInTheTableAndReadBackAfterALoad()
        {
            f.Do(() => {
                // Opens name entry directly for a score of 123456, with the main menu as the
                // screen to return to, so no play is needed.
                StarGame.highScore.SetInputMode(true, 123456, StarGame.GameState.MAIN_MENU);
                f.Game.gameState = StarGame.GameState.HIGH_SCORE;
            });
            // The key sequence that follows must leave the name "AB" stored with the score given
            // above.
            f.Press(Keys.Enter);
            // The keyboard's B types its letter as the other letter keys do.
            f.Press(Keys.B);
            for (int i = 0; i < 3; i++)
                f.Press(Keys.Down);
            for (int i = 0; i < 10; i++)
                f.Press(Keys.Right);
            f.Press(Keys.Enter);
            Assert.Contains(RecordTable.rt.records, r => r.name == "AB" && r.score == 123456);

            // Replacing the table with an empty one before Load shows that the entry came back
            // from the save, not from memory.
            f.Do(() => {
                RecordTable.rt = new RecordTable();
                RecordTable.Load();
            });
            Assert.Contains(RecordTable.rt.records, r => r.name == "AB" && r.score == 123456);
        }

        [Fact]
        public void OptionChangedIsSavedAndReadBack()
        {
            AtMainMenuItem(1);
            f.Press(Keys.Enter);
            Assert.Equal(StarGame.GameState.OPTIONS, State);
            int volume = StarGame.musicVolume;
            // 10 is taken as the top volume, so a volume of 10 steps Left and any lower value
            // steps Right; either way it must change.
            f.Press(volume < 10 ? Keys.Right : Keys.Left);
            // Leaving options must save the value: SaveLoadManager.Load has to read back the
            // current volume.
            f.Press(Keys.Escape);
            Assert.Equal(StarGame.GameState.MAIN_MENU, State);
            Assert.NotEqual(volume, StarGame.musicVolume);
            Assert.Equal(StarGame.musicVolume, SaveLoadManager.Load().music);
        }

        [Fact]
        public void ExitInTrialOpensTheBuyScreen()
        {
            // Guide.IsTrialMode starts true and nothing in these tests sets it, so the exit entry
            // must open the buy screen.
            Assert.True(Guide.IsTrialMode);
            // Count - 1 is the zero-based index of the last menu entry.
            AtMainMenuItem(StarGame.mainMenu.menu.menuOptions.Count - 1);
            f.Press(Keys.Enter);
            Assert.Equal(StarGame.GameState.BUY, State);
        }

        [Fact]
        public void F6StepsTheMusicVolume()
        {
            AtMainMenuItem(0);
            int volume = StarGame.musicVolume;
            f.Press(Keys.F6);
            // F6 wraps at the top: 10 goes to 0, and any other value rises by one, so 4 becomes 5.
            Assert.Equal(volume == 10 ? 0 : volume + 1, StarGame.musicVolume);
        }

        [Fact]
        public void ConsoleOpensWithTildeAndATypedCommandTakesEffect()
        {
            f.PlayLevel(SceneManager.SceneID.LEVEL_1);
            f.Press(Keys.OemTilde);
            Assert.True(StarGame.console.IsActive());
            // The console gets 60 frames after opening before any letters are typed.
            f.Frames(60);
            foreach (Keys key in new[] { Keys.P, Keys.A, Keys.U, Keys.S, Keys.E, Keys.Enter })
                f.Press(key);
            Assert.Equal(StarGame.GameState.PAUSE, State);
            // Closing the console and restoring GO inside Do leaves the game playable for the
            // tests that follow.
            f.Do(() => {
                StarGame.console.Switch();
                f.Game.gameState = StarGame.GameState.GO;
            });
        }

        [Fact]
        public void DeveloperModeKeysDrawTheGridAndWinTheLevel()
        {
            f.PlayLevel(SceneManager.SceneID.LEVEL_1);
            // devMode is static and shared, so finally turns it off even when an assertion fails.
            Settings.devMode = true;
            try
            {
                // The first F8 must turn the grid on and the second turns it off again; R must
                // then take the level to OUTTRO within 600 frames.
                f.Press(Keys.F8);
                f.Frames(2);
                Assert.True(Settings.showBackGrid);
                f.Press(Keys.F8);
                f.Press(Keys.R);
                f.RunUntil(() => f.LevelState().ToString() == "OUTTRO", 600);
            }
            finally
            {
                Settings.devMode = false;
            }
        }

        [Fact]
        public void EachLevelMapSpawnsItsBoss()
        {
            // Each entry pairs a scene with the map it parses and the type of the boss that map
            // must spawn.
            foreach (var level in new[] {
                new { Id = SceneManager.SceneID.LEVEL_1, Map = MapParser.LevelName.LEVEL_1, Boss = typeof(Zeppelin) },
                new { Id = SceneManager.SceneID.LEVEL_2, Map = MapParser.LevelName.LEVEL_2, Boss = typeof(EvilMan) },
                new { Id = SceneManager.SceneID.LEVEL_3, Map = MapParser.LevelName.LEVEL_3, Boss = typeof(SkyShip) },
                new { Id = SceneManager.SceneID.LEVEL_4, Map = MapParser.LevelName.LEVEL_4, Boss = typeof(Castle) },
                new { Id = SceneManager.SceneID.LEVEL_5, Map = MapParser.LevelName.LEVEL_5, Boss = typeof(Panzer) },
                new { Id = SceneManager.SceneID.LEVEL_6, Map = MapParser.LevelName.LEVEL_6, Boss = typeof(Turtle) } })
            {
                f.PlayLevel(level.Id);
                f.Do(() => {
                    // A fresh Spawner spawns the parsed map row by row, and |= records whether any
                    // row produced the expected boss type.
                    Spawner spawner = new Spawner();
                    string[] map = MapParser.Parse(level.Map);
                    spawner.SetMap(map);
                    bool spawned = false;
                    for (int row = 0; row < map.Length; row++)
                        spawned |= spawner.SpawnMapObjects(row).Any(go => go.GetType() == level.Boss);
                    Assert.True(spawned);
                });
            }
            // Level 6's boss in its second phase: the back cannons' bullets deal their own damage.
            f.Do(() => {
                Level.ship.Immortal = true;
                Turtle turtle = new Turtle(new Microsoft.Xna.Framework.Vector2(512, 200));
                StarGame.sceneManager.Add(turtle);
                // AimBack is private, so it is invoked by reflection to fire the back-cannon
                // volley without playing to the second phase.
                typeof(Turtle).GetMethod("AimBack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(turtle, null);
            });
            // The volley's bullets are the projectiles that may leave the screen (EnemyProjectile is internal).
            Func<IEnumerable<GameObject>> volley = () => SceneManager.GetLevel().GetGameLayer().Where(go =>
                go.GetType().Name == "EnemyProjectile" && (bool)go.GetType().GetField("livesOutOfBounds").GetValue(go));
            // Waits up to 600 frames for the first volley bullet; every bullet found must then
            // carry Balance.TURTLE_BACK_CANNON_PROJECTILE_DAMAGE.
            f.RunUntil(() => volley().Any(), 600);
            Assert.All(volley(), p => Assert.Equal(Balance.TURTLE_BACK_CANNON_PROJECTILE_DAMAGE, p.GetType().GetProperty("Damage").GetValue(p)));
        }
    }
}
