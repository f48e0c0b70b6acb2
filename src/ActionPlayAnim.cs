namespace StarAttack
{
    /// <summary>
    /// plays an animation. If it is not a looped one the action lasts until
    /// the animation is ended, a looped one ends the action at once.
    /// </summary>
    public class ActionPlayAnim : ScriptedGameObjectAction
    {
        Animation anim;

        public ActionPlayAnim(ScriptedGameObject controlledObject, Animation anim)
            : base(controlledObject)
        {
            this.anim = anim;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            // This is set again on every tick while this action is current.
            controlledObject.SetAnim(anim);
        }

        public override bool IsEnded()
        {
            // A looped animation ends the action right after its first update, having only been
            // set.
            if (anim.IsLooped())
            {
                return true;
            }
            else
            {
                return anim.IsEnded();
            }
        }
    }
}
