/*
 * Two test classes check the game's helper rules. RuleTests builds Range, Interval, Timer,
 * RecordTable, map parsing and polygon helpers directly and steps them with hand-made frame times.
 * GameRuleTests gets the one shared GameFixture through the "game" collection and does all its
 * work inside f.Do, on the game's own thread. The spawner and collision tests call PlayLevel
 * first, so LEVEL_1 is running and past its intro. Every test in the collection shares one game
 * and one save folder, so the save test writes the original preferences and records back before it
 * ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;

namespace StarAttack.Tests
{
    /// <summary>The rules the jobs rest on that need no running game.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Gives one frame step: zero total time and the given elapsed time, fed to each Update
        /// call below.
        /// </summary>
        private static GameTime Elapsed(int milliseconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliseconds));
        }

        [Fact]
        public void RangeGrowsAtItsSpeedStopsAtItsBoundAndCallsBackOnce()
        {
            // The test expects one 100 ms step to move the value from 0 to 4. Two more 500 ms
            // steps carry it past 10; it is held at 10 there and the OnMax action runs just once.
            Range range = new Range(0f, 0f, 10f, 4f);
            int calls = 0;
            range.OnMax(() => calls++);
            range.growState = Range.GrowState.GROW_UP;
            range.Update(Elapsed(100));
            Assert.Equal(4f, range.GetValue());
            Assert.Equal(0, calls);
            range.Update(Elapsed(500));
            range.Update(Elapsed(500));
            Assert.Equal(10f, range.GetValue());
            Assert.Equal(1, calls);

            // A value set below the lower bound of 0 still counts as at the minimum.
            range.SetValue(-5f);
            Assert.True(range.IsMin());
        }

        [Fact]
        public void RangeGoToMovesItsBoundAndRunsTheActionThere()
        {
            // Starting at 5, a single 100 ms step is expected to reach the GoTo target of 2 and
            // run its action there.
            Range range = new Range(5f, 0f, 10f, 10f);
            bool arrived = false;
            range.GoTo(2f, () => arrived = true);
            range.Update(Elapsed(100));
            Assert.Equal(2f, range.GetValue());
            Assert.True(arrived);

            bool atOnce = false;
            // A GoTo to the value the range already holds runs its action at once, with no Update,
            // and leaves the range fixed.
            range.GoTo(2f, () => atOnce = true);
            Assert.True(atOnce);
            Assert.Equal(Range.GrowState.FIX, range.growState);
        }

        [Fact]
        public void IntervalClampsToItsBoundsAndCountsBothEnds()
        {
            // Bounds 2 and 5: setting 9 lands on the maximum, and taking away 10 lands on the
            // minimum. GetAmmount counts both ends: 5 - 2 + 1 = 4 values.
            Interval interval = new Interval(2, 5);
            interval.SetValue(9);
            Assert.True(interval.IsMax());
            interval.Decrement(10);
            Assert.True(interval.IsMin());
            Assert.Equal(4f, interval.GetAmmount());
        }

        [Fact]
        public void TimerRunsAOneShotOnceAndALoopItsNumberOfTimes()
        {
            // Twenty 10 ms steps cover 200 ms. The one-shot falls due at 50 ms and runs once. The
            // loop runs at 30, 60 and 90 ms and then stops at its count of 3, although the time
            // would allow six runs. Both entries are then gone.
            Timer timer = new Timer();
            int once = 0, looped = 0;
            timer.ScheduleAction(() => once++, 50);
            timer.ScheduleAction(() => looped++, 30, true, 3);
            for (int i = 0; i < 20; i++)
                timer.Update(Elapsed(10));
            Assert.Equal(1, once);
            Assert.Equal(3, looped);
            Assert.True(timer.IsEmpty());
        }

        [Fact]
        public void TimerCancelsAnActionAndNeverRunsOneWithNoTime()
        {
            // The loop runs once in the first 10 ms step and is then cancelled. The same action,
            // scheduled again with a delay of 0, never runs in the five steps after that, so the
            // count stays at 1.
            Timer timer = new Timer();
            int runs = 0;
            Action action = () => runs++;
            timer.LoopAction(action, 10);
            timer.Update(Elapsed(10));
            timer.CancelAction(action);
            timer.ScheduleAction(action, 0);
            for (int i = 0; i < 5; i++)
                timer.Update(Elapsed(10));
            Assert.Equal(1, runs);

            // An action that cancels itself leaves the entries after it as they were.
            int later = 0;
            // Declared before it is assigned, so that the lambda can pass itself to CancelAction.
            Action selfCancelling = null;
            selfCancelling = () => timer.CancelAction(selfCancelling);
            // Clear drops the entries left from the first half, so only the two entries below
            // remain.
            timer.Clear();
            timer.LoopAction(selfCancelling, 10);
            // This entry is due at 30 ms. The five steps cover 50 ms, so it must run exactly once,
            // even though the entry ahead of it removed itself during the first step.
            timer.ScheduleAction(() => later++, 30);
            for (int i = 0; i < 5; i++)
                timer.Update(Elapsed(10));
            Assert.Equal(1, later);
        }

        [Fact]
        public void ScoreMakesTheTopTenOnlyByBeatingAnEntry()
        {
            // An empty table admits no score. With one entry of 100, a score of 100 only ties it
            // and is refused, while 101 beats it and is accepted.
            RecordTable table = new RecordTable();
            Assert.False(table.IsScoreInTopTen(100));
            table.records.Add(new RecordTableEntry("Low", 100, "easy"));
            Assert.False(table.IsScoreInTopTen(100));
            Assert.True(table.IsScoreInTopTen(101));
        }

        [Fact]
        public void MapParserTurnsRowsIntoDescriptorsFromTheBottomRowUp()
        {
            // Each row is a run of zero or more descriptors, each made of one character, a dash,
            // digits and a semicolon, such as "O-5;". An empty row also matches. At least one row
            // of LEVEL_1 must hold a descriptor.
            Assert.Empty(MapParser.Parse(MapParser.LevelName.EMPTY));
            string[] map = MapParser.Parse(MapParser.LevelName.LEVEL_1);
            Assert.All(map, row => Assert.Matches("^(.-[0-9]+;)*$", row));
            Assert.Contains(map, row => row.Length > 0);
            // Each call gives a map of its own: the spawner empties the rows it has spawned.
            Assert.NotSame(map, MapParser.Parse(MapParser.LevelName.LEVEL_1));
        }

        [Fact]
        public void PolygonBoundsAndRotationFollowThePoints()
        {
            // The rectangle at (10, 20), 30 wide and 40 high, is turned into a polygon whose
            // bounding box gives back the same rectangle.
            List<Vector2> poly = Geom2DHelper.MakeCollisionRectPoly(new Rectangle(10, 20, 30, 40));
            Assert.Equal(new Rectangle(10, 20, 30, 40), Geom2DHelper.GetPolyAABB(poly));
            // Turning (1, 0) by a quarter turn must give (0, 1) to four decimal places, so
            // positive angles turn the +X axis toward +Y.
            Vector2 turned = Geom2DHelper.RotatePoint(new Vector2(1, 0), MathHelper.PiOver2);
            Assert.Equal(0f, turned.X, 4);
            Assert.Equal(1f, turned.Y, 4);
        }
    }

    /// <summary>The rules the jobs rest on that need the running game (content, save device).</summary>
    [Collection("game")]
    public class GameRuleTests
    {
        private readonly GameFixture f;

        /// <summary>
        /// xUnit passes in the fixture of the "game" collection, the same instance for every test
        /// class in that collection.
        /// </summary>
        public GameRuleTests(GameFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void MenuCursorStopsAtTheFirstAndLastItems()
        {
            // A menu built with a null first argument and two options. Up on the first item stays
            // on "One", and a second Down on the last item stays on "Two".
            Menu menu = new Menu(null, new[] { "One", "Two" }, MainMenu.menuFont, Vector2.Zero, false, StarGame.graphics);
            menu.Up();
            Assert.Equal("One", menu.getSelectedMenuOption());
            menu.Down();
            menu.Down();
            Assert.Equal("Two", menu.getSelectedMenuOption());
        }

        [Fact]
        public void TamperedSavesAreRefused()
        {
            f.Do(() => {
                RecordTable table = RecordTable.rt;
                // The stored hash of 1 does not fit the forged contents, so Load must keep the
                // same table instance rather than take the file.
                RecordTable forged = new RecordTable();
                forged.records.Add(new RecordTableEntry("Cheat", 9999999, "easy"));
                forged.hash = 1;
                SaveLoadManager.SaveScore(forged);
                RecordTable.Load();
                Assert.Same(table, RecordTable.rt);

                SaveGameHDD prefs = SaveGameHDD.prefs;
                // The check value is one more than MakeLvichka gives for these settings. After
                // loading, the music setting of 3 is kept, but the hard-mode level count falls
                // back to 1.
                SaveGameHDD edited = new SaveGameHDD();
                edited.music = 3;
                edited.levelOpenedHard = 6;
                edited.lvichka = edited.MakeLvichka() + 1;
                SaveLoadManager.Save(edited);
                SaveGameHDD.LoadLvichka();
                Assert.Equal(3, SaveGameHDD.prefs.music);
                Assert.Equal(1, SaveGameHDD.prefs.levelOpenedHard);
                // Writes the original preferences and records back, so later tests find the save
                // folder as it was.
                SaveGameHDD.prefs = prefs;
                SaveGameHDD.Save();
                RecordTable.Save();
            });
        }

        [Fact]
        public void SpawnerSpawnsARowOnceAtItsColumn()
        {
            f.PlayLevel(SceneManager.SceneID.LEVEL_1);
            f.Do(() => {
                Spawner spawner = new Spawner();
                // Row 0 is empty and spawns nothing. Row 1 holds one descriptor, "O-5;", at column
                // 5.
                spawner.SetMap(new[] { "", "O-5;" });
                Assert.Empty(spawner.SpawnMapObjects(0));
                GameObject[] spawned = spawner.SpawnMapObjects(1);
                Assert.IsType<LittleDelta>(spawned[0]);
                // Integer arithmetic: 5 * 1024 is divided by CHARS_IN_ROW and then added to the
                // 128 offset.
                Assert.Equal(128 + 5 * 1024 / MapParser.CHARS_IN_ROW, (int)spawned[0].pos.X);
                // Spawning row 1 a second time yields nothing, because the spawner emptied the row
                // the first time.
                Assert.Empty(spawner.SpawnMapObjects(1));
            });
        }

        [Fact]
        public void OnlyRegisteredPairsThatTouchCollide()
        {
            f.PlayLevel(SceneManager.SceneID.LEVEL_1);
            f.Do(() => {
                // The delta starts with 10 hit points. The projectile at x 900 does not touch it,
                // so no damage is done.
                LittleDelta delta = new LittleDelta(new Vector2(300, 300), 0);
                delta.hp = 10;
                Projectile far = new Projectile(new Vector2(900, 300), 0, new Rectangle(0, 0, 12, 12), TextureManager.bullet_circle_12[0].MakeAnim(), 1);
                CollisionDetector.CheckCollisions(new List<GameObject> { delta, far });
                Assert.Equal(10, delta.hp);

                // Moving the 12 by 12 projectile up and left by 6 centres it on the delta, and
                // each hit takes 1 point: 10 becomes 9.
                Projectile hit = new Projectile(delta.GetCenter() - new Vector2(6), 0, new Rectangle(0, 0, 12, 12), TextureManager.bullet_circle_12[0].MakeAnim(), 1);
                CollisionDetector.CheckCollisions(new List<GameObject> { delta, hit });
                Assert.Equal(9, delta.hp);

                hit = new Projectile(delta.GetCenter() - new Vector2(6), 0, new Rectangle(0, 0, 12, 12), TextureManager.bullet_circle_12[0].MakeAnim(), 1);
                // The same overlap, tested as a polygon this time, takes another point: 9 becomes
                // 8.
                hit.SetCollisionType(CollisionDetector.CollisionType.POLY);
                hit.AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(0, 0, 12, 12)));
                CollisionDetector.CheckCollisions(new List<GameObject> { delta, hit });
                Assert.Equal(8, delta.hp);

                // Two deltas placed on the same spot overlap, yet the delta loses no points,
                // because that pair is not one that collides.
                LittleDelta other = new LittleDelta(new Vector2(300, 300), 0);
                CollisionDetector.CheckCollisions(new List<GameObject> { delta, other });
                Assert.Equal(8, delta.hp);
            });
        }
    }
}
