/*
 * A GameObject placed at the origin that soaks up hits, using either a circle of the given radius
 * or a single polygon as its collision shape. Each projectile that isn't yet trash subtracts its
 * Damage from hp and fires the callback. The object reports itself as trash once hp is zero or
 * below, and any Ship touching it gets its hp set to 0.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class HitCounter : GameObject
    {
        private Action onCollision;

        public HitCounter(int hp, int radius, Action onCollision)
            : base(Vector2.Zero, 0, Rectangle.Empty, hp)
        {
            SetCollisionRadius(radius);
            this.onCollision = onCollision;
        }

        public HitCounter(int hp, List<Vector2> collisionPoly, Action onCollision)
            : base(Vector2.Zero, 0, Rectangle.Empty, hp)
        {
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(collisionPoly);
            this.onCollision = onCollision;
        }

        public override bool IsTrash()
        {
            return hp <= 0;
        }

        public override void OnCollision(GameObject go)
        {
            if (go is Projectile)
            {
                if (!go.IsTrash())
                {
                    Projectile proj = (Projectile)go;
                    hp -= proj.Damage;
                    // Fires on every counted hit, including the one that takes hp to zero or
                    // below. A null callback throws here.
                    onCollision();
                }
            }

            if (go is Ship)
            {
                Ship ship = (Ship)go;
                ship.hp = 0;
            }
        }
    }
}
