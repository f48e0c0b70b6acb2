/*
 * Runs a scene that spawns objects from a scripted list and ends when the spawner has nothing left
 * and every object in the game layer is trash. DoUpdate keeps the answer of any Dialog that has
 * become trash, and GetAnswer returns it; it is null until some dialog is done.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    class ScriptedScene : Scene
    {
        private string answer;

        public ScriptedScene(Background bg, System.Collections.Generic.List<ScriptedObject> scriptedObjects, ContentManager sceneContent)
            : base(bg, sceneContent)
        {
            spawner.SetScriptedObjects(scriptedObjects);
        }

        public override void DoUpdate(GameTime gameTime)
        {
            SpawnScriptedObjects(gameTime);

            foreach (GameObject gameObject in gameLayer)
                if(gameObject is Dialog) {
                    Dialog dialog = ((Dialog)gameObject);
                    // Re-read on every update while a finished dialog stays in the layer. If
                    // several are finished, the last one in iteration order wins.
                    if(dialog.IsTrash()) {
                        answer = dialog.GetAnswer();
                    }
                }
        }

        public override bool IsEnded()
        {
            // An empty game layer counts as finished, so only the spawner check can hold the scene
            // open.
            bool isTrash = true;
            foreach (GameObject gameObject in gameLayer)
                if (!gameObject.IsTrash())
                    isTrash = false;

            return isTrash && !spawner.HasMoreScriptedObjectsToSpawn();
        }

        public override void Draw(Camera camera)
        {
            DrawScene(camera);
        }

        public override string GetAnswer()
        {
            return answer;
        }
    }
}
