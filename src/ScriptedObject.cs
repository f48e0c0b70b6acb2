/*
 * Serves as a base for script-driven game objects: it stores a spawn delay in milliseconds, passes
 * a zero rotation and an empty rectangle to GameObject, and ignores collisions.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace StarAttack
{
    public abstract class ScriptedObject : GameObject
    {
        public int spawnTimeInMiliseconds;

        public ScriptedObject(int spawnTimeInMiliseconds, Vector2 startPos)
            : base(startPos, 0f, default(Rectangle), 0)
        {
            this.spawnTimeInMiliseconds = spawnTimeInMiliseconds;
        }

        public override void OnCollision(GameObject go)
        {
        }

        /// <summary>
        /// Returns a new, empty list for every scene id.
        /// </summary>
        public static List<ScriptedObject> GetScriptedObjects(SceneManager.SceneID id)
        {
            var result = new List<ScriptedObject>();

            return result;
        }
    }
}
