/*
 * Base class for one game level: it owns a background, a spawner and three lists of objects
 * (earth, game and sky layers), and steps and draws them each frame. Update first moves some enemy
 * types ahead of others in the game layer on certain levels. It then advances the level clock and
 * updates the background and all three layers, then calls the subclass's DoUpdate, the scroll
 * speed and a one-shot static hook. DrawScene paints the layers in a fixed order, with per-level
 * extras. Unload frees the scene's ContentManager once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace StarAttack
{
    public abstract class Scene
    {
        /// <summary>
        /// These statics feed the bgScrollSpeed Range created in each new scene, so a change to
        /// them reaches only scenes constructed afterwards. The default is read from Settings once,
        /// when the type is initialised.
        /// </summary>
        public static float BG_SCROLL_SPEED_DEFAULT = Settings.BG_SCROLL_SPEED_DEFAULT;
        public static float BG_SCROLL_SPEED_MAX = 75;
        public static float BG_SCROLL_SPEED_ACC = 1.75f;

        /// <summary>
        /// When true, DrawScene draws only the background, the earth layer, walls, gates and
        /// gargules, then returns before shadows, the sky or any other game object.
        /// </summary>
        public static bool dbgDraowOnlyEarthAndWalls = Settings.dbgDraowOnlyEarthAndWalls;


        /// <summary>
        /// Sum of ElapsedGameTime.Milliseconds over Update calls; the spawner uses it as the level
        /// clock. Milliseconds is only the millisecond part of the TimeSpan, so a single 1.2 s
        /// frame adds 200.
        /// </summary>
        protected long totalLevelTime;

        protected Spawner spawner;

        protected Vector2 bgPos;
        public Background bg;

        /// <summary>
        /// Update runs the layers in game, sky, earth order; DrawScene paints earth first, then
        /// game, then sky. None of them may be added to or removed from while Update or DrawScene
        /// is iterating it, or List's enumerator throws.
        /// </summary>
        protected List<GameObject> earthLayer;
        protected List<GameObject> gameLayer;
        protected List<GameObject> skyLayer;

        public ContentManager sceneContent;
        public abstract bool IsEnded();
        public abstract void DoUpdate(GameTime gameTime);
        public abstract void Draw(Camera camera);
        public abstract string GetAnswer();

        private bool isUnloaded;

        /// <summary>
        /// Shared by every scene: the next scene to finish Update calls it once, then clears it, so
        /// it must be set again to run again.
        /// </summary>
        public static Action dirtyHookAfterUpdate = null;

        /// <summary>
        /// Returns the current value of the scroll-speed Range as a float.
        /// </summary>
        public float GetBgScrollSpeed()
        {
            return bgScrollSpeed;
        }
        public Range bgScrollSpeed = new Range(BG_SCROLL_SPEED_DEFAULT, BG_SCROLL_SPEED_DEFAULT, BG_SCROLL_SPEED_MAX, BG_SCROLL_SPEED_ACC);

        /// <summary>
        /// Every layer starts empty; objects arrive later through the subclass or
        /// SpawnScriptedObjects.
        /// </summary>
        public Scene(Background bg, ContentManager sceneContent)
        {
            spawner = new Spawner();
            this.bg = bg;
            earthLayer = new List<GameObject>();
            gameLayer = new List<GameObject>();
            skyLayer = new List<GameObject>();

            this.sceneContent = sceneContent;
        }

        /// <summary>
        /// Draw order sets what appears on top: background, earth layer, game-object shadows,
        /// ordinary game objects, sky layer, gargules, Zug effects, level-6 extras, then the
        /// Turtle/Core/Dialog/projectile/CoreOption group last.
        /// </summary>
        protected void DrawScene(Camera camera)
        {
            if(Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                bg.Draw(camera);

            // Zugs are collected during the shadow pass so that their first effect can be painted
            // later, above the sky layer.
            List<Zug> zugs = new List<Zug>();
            foreach (GameObject obj in earthLayer)
            {
                obj.Draw(camera);
            }

            if (dbgDraowOnlyEarthAndWalls)
            {
                foreach (GameObject obj in gameLayer)
                {
                    if(obj is EarthObject || obj is SimpleWall || obj is Gate || obj is BigGate)
                        obj.Draw(camera);
                }

                DrawGargules(camera);
                return;
            }

            // All shadows are drawn before any game object body, so no shadow covers an object.
            foreach (GameObject obj in gameLayer)
            {
                if (obj is Zug)
                    zugs.Add((Zug)obj);

                obj.DrawShadow(camera);
            }

            foreach (GameObject obj in gameLayer)
            {
                // This type list and the one in the final loop must stay complements. A type left
                // out of both is never drawn, and one in both is drawn twice.
                if(!(obj is Turtle) && !(obj is Core) && !(obj is Dialog) && !(obj is EnemyProjectile) && !(obj is Projectile) && !(obj is CoreOption))
                    obj.Draw(camera);
            }

            foreach (GameObject obj in skyLayer)
            {
                obj.Draw(camera);
            }

            // On level 2 this paints the matching earth objects a second time, now above the game
            // and sky layers.
            DrawGargules(camera);

            foreach(Zug zug in zugs)
            {
                // Requires every Zug in the game layer to have at least one effect.
                zug.effects[0].Draw(camera);
            }

            if(SceneManager.sceneID == SceneManager.SceneID.LEVEL_6)
            {
                foreach (GameObject obj in earthLayer)
                {
                    if(obj is Vyshka)
                    {
                        Vyshka vyshka = (Vyshka)obj;
                        vyshka.DrawBeam(camera);
                    }
                }

                foreach (GameObject obj in gameLayer)
                {
                    if (obj is Skorlupa)
                    {
                        Skorlupa skorlupa = (Skorlupa)obj;
                        skorlupa.DrawAfterEffects(camera);
                    }
                }
            }

            // Drawn last so these types sit above everything else, including the level-6 beams and
            // after-effects.
            foreach (GameObject obj in gameLayer)
            {
                if(obj is Turtle || obj is Core || obj is Dialog || obj is EnemyProjectile || obj is Projectile || obj is CoreOption)
                    obj.Draw(camera);
            }


  

            

        }

        /// <summary>
        /// Only on level 2, and only earth objects whose base animation image is 70 pixels wide;
        /// objects with no baseAnim are skipped.
        /// </summary>
        private void DrawGargules(Camera camera)
        {
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_2)
            {
                foreach (GameObject obj in earthLayer)
                { 
                    //gargules
                    if(obj.baseAnim != null && obj.baseAnim.Image.Width == 70)
                       obj.Draw(camera); 
                }
            }
        }

        protected void SpawnScriptedObjects(GameTime gameTime)
        {
            // A null result means nothing is due at this time.
            GameObject[] objects = spawner.SpawnScriptedObjects(totalLevelTime);
            if(objects != null)
            {
                foreach (GameObject obj in objects)
                {
                    // Inserting each object at index 0 puts the batch in front of existing objects
                    // in reverse order: [a, b, c] ends up as c, b, a, followed by the old list.
                    gameLayer.Insert(0, obj);
                }
            }
        }


        public virtual void Update(GameTime gameTime)
        {
            // The reorders run before any object updates, so both this frame's updates and its
            // draw see the new order.
            kostylSortSnakesBeforeWalls();
            kostylSortLesorubsBeforeMantrid();
            kostylSortCancersBeforeFlyer();
            kostylSortCannnonsBeforeDeltas();



            totalLevelTime += gameTime.ElapsedGameTime.Milliseconds;
            bg.Update(gameTime);
            foreach (GameObject obj in gameLayer)
            {
                obj.Update(gameTime);
            }
            foreach (GameObject obj in skyLayer)
            {
                obj.Update(gameTime);
            }
            foreach (GameObject obj in earthLayer)
            {
                obj.Update(gameTime);
            }

            // The subclass hook runs after every built-in object has updated for this frame.
            DoUpdate(gameTime);

            bgScrollSpeed.Update(gameTime);

            if(dirtyHookAfterUpdate != null)
            {
                dirtyHookAfterUpdate();
                dirtyHookAfterUpdate = null;
            }
        }

        /// <summary>
        /// On level 1, when both types are present, every ClockCannon is moved just before the
        /// first LittleDelta. Cannons are removed, the first delta is found in the shortened list,
        /// and each cannon is inserted at that same index. This reverses their order on every call:
        /// [C1, D, C2] becomes [D], then [C1, D], then [C2, C1, D]; the next frame gives [C1, C2,
        /// D].
        /// </summary>
        private void kostylSortCannnonsBeforeDeltas()
        {
            if(SceneManager.sceneID != SceneManager.SceneID.LEVEL_1)
                return;

            bool cannonsExist = false, deltasExist = false;
            foreach(GameObject obj in gameLayer)
            {
                if(obj is ClockCannon)
                    cannonsExist = true;
                if(obj is LittleDelta)
                    deltasExist = true;
            }

            // With either type missing there is nothing to order, and the list is left as is.
            if(!cannonsExist || !deltasExist)
                return;

            List<ClockCannon> cannons = new List<ClockCannon>();
            foreach(GameObject obj in gameLayer)
            {
                if(obj is ClockCannon)
                    cannons.Add((ClockCannon)obj);
            }

            foreach(ClockCannon l in cannons)
            {
                gameLayer.Remove(l);
            }

            int index = -1;
            for(int i = 0; i < gameLayer.Count; i++)
            {
                if(gameLayer[i] is LittleDelta)
                {
                    index = i;
                    break;
                }
            }

            if(index == -1)
                return;

            foreach(ClockCannon l in cannons)
            {
                gameLayer.Insert(index, l);
            }
        }

        /// <summary>
        /// Same move on level 4: every Cancer goes just before the first Flyer. The flag named
        /// mantridsExist tracks Cancer and lesorubsExist tracks Flyer.
        /// </summary>
        private void kostylSortCancersBeforeFlyer()
        {
            if(SceneManager.sceneID != SceneManager.SceneID.LEVEL_4)
                return;

            bool mantridsExist = false, lesorubsExist = false;
            foreach(GameObject obj in gameLayer)
            {
                if(obj is Cancer)
                    mantridsExist = true;
                if(obj is Flyer)
                    lesorubsExist = true;
            }

            if(!mantridsExist || !lesorubsExist)
                return;

            List<Cancer> mantrids = new List<Cancer>();
            foreach(GameObject obj in gameLayer)
            {
                if(obj is Cancer)
                    mantrids.Add((Cancer)obj);
            }

            foreach(Cancer l in mantrids)
            {
                gameLayer.Remove(l);
            }

            int index = -1;
            for(int i = 0; i < gameLayer.Count; i++)
            {
                if(gameLayer[i] is Flyer)
                {
                    index = i;
                    break;
                }
            }

            if(index == -1)
                return;

            foreach(Cancer l in mantrids)
            {
                gameLayer.Insert(index, l);
            }
        }

        /// <summary>
        /// Same move on level 3: every Lesorub goes just before the first MantridHand. Here
        /// mantridsExist tracks Lesorub and lesorubsExist tracks MantridHand.
        /// </summary>
        private void kostylSortLesorubsBeforeMantrid()
        {
            if(SceneManager.sceneID != SceneManager.SceneID.LEVEL_3)
                return;

            bool mantridsExist = false, lesorubsExist = false;
            foreach(GameObject obj in gameLayer)
            {
                if(obj is Lesorub)
                    mantridsExist = true;
                if(obj is MantridHand)
                    lesorubsExist = true;
            }

            if(!mantridsExist || !lesorubsExist)
                return;

            List<Lesorub> mantrids = new List<Lesorub>();
            foreach(GameObject obj in gameLayer)
            {
                if(obj is Lesorub)
                    mantrids.Add((Lesorub)obj);
            }

            foreach(Lesorub l in mantrids)
            {
                gameLayer.Remove(l);
            }

            int index = -1;
            for(int i = 0; i < gameLayer.Count; i++)
            {
                if(gameLayer[i] is MantridHand)
                {
                    index = i;
                    break;
                }
            }

            if(index == -1)
                return;

            foreach(Lesorub l in mantrids)
            {
                gameLayer.Insert(index, l);
            }
        }

        /// <summary>
        /// Same move on level 2: every Centipede goes just before the first SimpleWall. Each call
        /// reverses the centipedes' relative order.
        /// </summary>
        private void kostylSortSnakesBeforeWalls()
        {
            if(SceneManager.sceneID != SceneManager.SceneID.LEVEL_2)
                return;

            bool snakesExists = false, wallsExist = false;
            foreach(GameObject obj in gameLayer)
            {
                if(obj is Centipede)
                    snakesExists = true;
                if(obj is SimpleWall)
                    wallsExist = true;
            }

            if(!snakesExists || !wallsExist)
                return;

            List<Centipede> snakes = new List<Centipede>();
            foreach(GameObject obj in gameLayer)
            {
                if(obj is Centipede)
                    snakes.Add((Centipede)obj);
            }

            foreach(Centipede s in snakes)
            {
                gameLayer.Remove(s);
            }

            int index = -1;
            for(int i = 0; i < gameLayer.Count; i++)
            {
                if(gameLayer[i] is SimpleWall)
                {
                    index = i;
                    break;
                }
            }

            if(index == -1)
                return;

            foreach(Centipede s in snakes)
            {
                gameLayer.Insert(index, s);
            }
        }
        /// <summary>
        /// Counts only the game layer, not the earth or sky layers.
        /// </summary>
        public int GetGameObjectNumber()
        {
            return gameLayer.Count;
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that change it change the scene.
        /// </summary>
        public List<GameObject> GetGameLayer()
        {
            return gameLayer;
        }

        /// <summary>
        /// The flag makes repeat calls do nothing, so an already disposed ContentManager is never
        /// unloaded or disposed again.
        /// </summary>
        public void Unload()
        {
            if(!isUnloaded)
            {
                sceneContent.Unload();
                sceneContent.Dispose();
                isUnloaded = true;
            }
        }
    }
}
