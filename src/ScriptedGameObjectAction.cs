/*
 * Base for steps a ScriptedGameObject runs in order; the owner calls Update each frame and
 * advances when IsEnded returns true.
 */
namespace StarAttack
{
    public abstract class ScriptedGameObjectAction
    {
        public ScriptedGameObject controlledObject;

        public abstract void Update(Microsoft.Xna.Framework.GameTime gameTime);
        public abstract bool IsEnded();

        public ScriptedGameObjectAction(ScriptedGameObject controlledObject)
        {
            this.controlledObject = controlledObject;
        }
    }
}
