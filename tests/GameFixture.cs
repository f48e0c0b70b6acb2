using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using EasyStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using StarAttack;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StarAttack.Tests
{
    /// <summary>
    /// Runs the one StarGame of the test run on a thread of its own (its GL context lives there),
    /// from its start to the main menu, with saves in a fresh folder. Tests hand it work through Do.
    /// </summary>
    public class GameFixture : IDisposable
    {
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private readonly Thread thread;
        private static readonly FieldInfo platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly PropertyInfo platformIsActive = platform.FieldType.GetProperty("IsActive");
        private static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly MethodInfo runQueuedWork = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
        public StarGame Game;

        public GameFixture()
        {
            SharedSaveDevice.RootPath = Path.Combine(Path.GetTempPath(), "StarAttackTests-" + Guid.NewGuid());
            thread = new Thread(() => {
                foreach (Action a in work.GetConsumingEnumerable())
                    a();
            });
            thread.Start();
            Do(() => {
                Game = StarGame.GetInstance();
                Game.RunOneFrame();
            });
            RunUntil(() => Game.gameState == StarGame.GameState.MAIN_MENU, 3000);
        }

        /// <summary>Runs the action on the game's thread and passes on what it throws.</summary>
        public void Do(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() => {
                    try { action(); } catch (Exception e) { error = e; }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
                throw new Exception("on the game thread", error);
        }

        /// <summary>Runs frames, the window kept active and the given keys held.</summary>
        public void Frames(int count, params Keys[] held)
        {
            Do(() => {
                for (int i = 0; i < count; i++)
                {
                    platformIsActive.SetValue(platform.GetValue(Game), true);
                    setKeys.Invoke(null, new object[] { new List<Keys>(held) });
                    Game.RunOneFrame();
                    // What the platform's own loop does after each frame: the GL work that the
                    // loading threads queued for this thread.
                    runQueuedWork.Invoke(null, null);
                }
            });
        }

        /// <summary>Presses and releases a key, one frame each.</summary>
        public void Press(Keys key)
        {
            Frames(1, key);
            Frames(1);
        }

        public void RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !done(); i++)
                Frames(1);
            Assert.True(done());
        }

        public object LevelState()
        {
            return typeof(Level).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SceneManager.GetLevel());
        }

        /// <summary>Runs the world map until the level has loaded in its thread and drawn.</summary>
        public void WaitForLevel()
        {
            RunUntil(() => StarGame.sceneManager.scene is Level && !StarGame.sceneManager.loadingLevelInThread, 3000);
            Frames(2);
        }

        /// <summary>Starts a level as the level select does, and plays past its intro dialog.</summary>
        public Level PlayLevel(SceneManager.SceneID id)
        {
            Do(() => {
                Balance.SetNormal();
                SceneManager.sceneID = id;
                Game.BeginGame();
            });
            WaitForLevel();
            for (int i = 0; i < 200 && LevelState().ToString() == "INTRO"; i++)
                Press(Keys.Enter);
            Assert.Equal("GO", LevelState().ToString());
            return SceneManager.GetLevel();
        }

        public void Dispose()
        {
            work.CompleteAdding();
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
