/*
 * Short-lived object that plays a one-shot animation and becomes trash when it ends; looped
 * animations are rejected since they would never end, and collisions are ignored.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class TmpAnimGameObject : GameObject
    {
        public TmpAnimGameObject(Vector2 pos, AnimationFlyweight anim)
            :base(pos, 0, new Rectangle(), -1)
        {
            this.baseAnim = anim.MakeAnim();
            if (baseAnim.IsLooped())
                throw new Exception("LOLWUT? Anim object cannot be looped");
        }

        public override bool IsTrash()
        {
            return baseAnim.IsEnded();
        }

        public override void OnCollision(GameObject go)
        {
        }
    }
}
