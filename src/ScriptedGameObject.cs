#region Using Statements

using System.Collections.Generic;
using Microsoft.Xna.Framework;

#endregion

namespace StarAttack
{
    /// <summary>
    /// Used to fake externally defined enemies. 
    /// 
    /// THe code executed can be specified by describing its behaviour via
    /// ScriptedGameObjectActions
    /// </summary>
    public class ScriptedGameObject : ScriptedObject
    {
        /// <summary>
        /// Null until an action sets it, and while null nothing is drawn or animated.
        /// </summary>
        Animation currentAnim;
        List<ScriptedGameObjectAction> actions;
        int currentAction;

        public ScriptedGameObject(Vector2 startPos, int spawnTimeInMiliseconds)
            : base(spawnTimeInMiliseconds, startPos)
        {
            actions = new List<ScriptedGameObjectAction>();
            currentAction = 0;
        }

        public override void Update(GameTime gameTime)
        {
            // An empty queue throws here, so at least one action must be scheduled before the
            // first update.
            actions[currentAction].Update(gameTime);

            if (currentAnim != null)
            {
                currentAnim.Update(gameTime);
            }

            if (actions[currentAction].IsEnded())
            {
                // The last action is never left: it keeps getting updated even after it has ended.
                if (currentAction < actions.Count - 1)
                {
                    currentAction++;
                }
            }
        }

        public override void Draw(Camera camera)
        {
            if (currentAnim != null)
            {
                camera.Draw(currentAnim.Image, this.pos, Color.White);
            }
        }

        public override void OnCollision(GameObject go)
        { }

        /// <summary>
        /// Always true, independent of the queue's progress.
        /// </summary>
        public override bool IsTrash()
        {
            return true;
        }

        public void SetAnim(Animation anim)
        {
            this.currentAnim = anim;
        }

        /// <summary>
        /// Actions run strictly in the order they are added; duplicates are run again when reached.
        /// </summary>
        public void scheduleAction(ScriptedGameObjectAction action)
        {
            //the idea is that actions will be executed
            //in the order in which they are recived.
            actions.Add(action);
        }
    }
}
