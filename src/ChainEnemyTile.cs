/*
 * A collision piece of a chain enemy. It does nothing in Update, passes every hit on to its owner
 * as one point of hp loss, and is discarded together with the owner.
 */
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class ChainEnemyTile : Enemy
    {
        private ChainEnemy owner;

        public ChainEnemyTile(Vector2 pos, float radius, int dmg, ChainEnemy owner)
            : base(pos, 0, new Rectangle(0, 0, (int)radius, (int)radius), 1, 1)
        {
            this.SetCollisionRadius(radius);
            this.collisionDamage = dmg;
            this.owner = owner;
        }

        protected override void PlayDeathSound()
        {
        }

        protected override int GetHeadCostValue()
        {
            // Random.Next excludes its upper bound, so a tile is worth 1 to 3.
            return Misc.rand.Next(1, 4);
        }

        public override void Update(GameTime gameTime)
        {
        }

        public override void OnCollision(GameObject go)
        {
            owner.hp--;
        }

        public override bool IsTrash()
        {
            return owner == null || owner.IsTrash();
        }
    }
}
