/*
 * An enemy assembled from three pieces. They start at the two top corners and the bottom middle of
 * the screen and home towards mount points around the enemy's position at magnet_speed per update.
 * A piece counts as mounted once it is within 5 pixels, then it drifts down. While assembling, the
 * pieces are separate MagnetEnemyTile objects, exposed through GetTilesForCollDetect, each with
 * its own radius and damage. The enemy keeps the piece positions in might, wisdom and courage and
 * copies them into tiles. When all three are mounted, the state becomes DONE, the enemy's own
 * radius grows to 32, the tiles are killed and they are no longer offered for collision.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class MagnetEnemyTile : Enemy
    {
        bool trash = false;

        /// <summary>
        /// Bounds are 32 by 32, hp is 1 and the collision damage is replaced by dmg.
        /// </summary>
        public MagnetEnemyTile(Vector2 pos, float radius, int dmg) : base(pos, 0, new Rectangle(0, 0, 32, 32), 1, 1)
        {
            SetCollisionRadius(radius);
            this.collisionDamage = dmg;
        }

        protected override void PlayDeathSound()
        {
            
        }

        protected override int GetHeadCostValue()
        {
            // Random.Next excludes its upper bound, so this yields 1 to 3.
            return Misc.rand.Next(1, 3 + 1);
        }

        /// <summary>
        /// No animation or AI runs for a tile; MagnetEnemy sets its position directly.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            
        }

        /// <summary>
        /// Any collision, with whatever object, marks the tile dead and removable.
        /// </summary>
        public override void OnCollision(GameObject go)
        {
            trash = true;
            this.state = Enemy.State.DEAD;
            hp = -1;
        }

        public override bool IsTrash()
        {
            return trash || IsOutOfGameZone();
        }
    }

    public class MagnetEnemy : Enemy
    {
        /// <summary>
        /// ADDING lasts until all three pieces are mounted; nothing sets it back once it is DONE.
        /// </summary>
        private TriState tristate = TriState.ADDING;
        private Vector2 might;
        private Vector2 wisdom;
        private Vector2 courage;

        /// <summary>
        /// Once set, a flag stays set, so that piece stops homing for good.
        /// </summary>
        private bool m_mounted = false;
        private bool w_mounted = false;
        private bool c_mounted = false;

        public float tileCollRadius = 16;

        private List<GameObject> tiles = new List<GameObject>();

        private int magnet_speed = 4;

        private enum TriState
        {
            ADDING, DONE
        }

        public MagnetEnemy(Vector2 pos) : base(pos, 10, new Rectangle(0, 0, 32, 32), 1, 1)
        {
            baseAnim = new Animation(TextureManager.triforceEnemyAnim);
            deathAnim = new Animation(TextureManager.explosionAnim);
            might = Vector2.Zero + new Vector2(0, 0);
            wisdom = new Vector2(Misc.screenWidth - 32, 0);
            courage = new Vector2(Misc.screenWidth / 2 - 16, Misc.screenHeight - 32);

            tiles.Add(new MagnetEnemyTile(might, tileCollRadius, 2));
            tiles.Add(new MagnetEnemyTile(wisdom, tileCollRadius, 2));
            tiles.Add(new MagnetEnemyTile(courage, tileCollRadius, 2));
        }

        protected override int GetHeadCostValue()
        {
            return 1;
        }

        protected override void PlayDeathSound()
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (this.tristate == TriState.ADDING)
            {
                // A piece 100 pixels from its mount point moves 4 pixels per update; after 24
                // updates 4 pixels remain, and the next check marks it mounted. Normalize only
                // runs while the distance exceeds 5, so the direction is never zero.
                if (Vector2.Distance(might, GetMightMountPoint()) > 5 && !m_mounted)
                {
                    Vector2 direction = GetMightMountPoint() - might;
                    direction.Normalize();
                    direction *= magnet_speed;
                    might += direction;
                }
                else
                    m_mounted = true;

                if (Vector2.Distance(wisdom, GetWisdomMountPoint()) > 5 && !w_mounted)
                {
                    Vector2 direction = GetWisdomMountPoint() - wisdom;
                    direction.Normalize();
                    direction *= magnet_speed;
                    wisdom += direction;
                }
                else
                    w_mounted = true;

                if (Vector2.Distance(courage, GetCourageMountPoint()) > 5 && !c_mounted)
                {
                    Vector2 direction = GetCourageMountPoint() - courage;
                    direction.Normalize();
                    direction *= magnet_speed;
                    courage += direction;
                }
                else
                    c_mounted = true;

                // Mounted pieces drift down one pixel per update, the same pace as the body below,
                // so they stay near their mount points.
                if (m_mounted) { might.Y += 1; }
                if (w_mounted) { wisdom.Y += 1; }
                if (c_mounted) { courage.Y += 1; }

                tiles[0].pos = might;
                tiles[1].pos = wisdom;
                tiles[2].pos = courage;
            }

            // The body sinks one pixel per update in both states, regardless of elapsed time.
            pos.Y += 1;

            if (m_mounted && w_mounted && c_mounted)
            {
                tristate = TriState.DONE;
                SetCollisionRadius(32);
                // The ship is passed only to fill the argument; tile OnCollision ignores what it
                // collides with.
                foreach (MagnetEnemyTile t in tiles)
                    t.OnCollision(StarGame.GetShipPlayer1());
            }
        }

        public override void Draw(Camera camera)
        {
            // Pieces are drawn at their loose positions while assembling and at the mount points
            // afterwards; no separate sprite is drawn for the body.
            if (tristate == TriState.ADDING)
            {
                camera.Draw(baseAnim, might);
                camera.Draw(baseAnim, wisdom);
                camera.Draw(baseAnim, courage);
            } 
            else
            {
                camera.Draw(baseAnim, GetMightMountPoint());
                camera.Draw(baseAnim, GetWisdomMountPoint());
                camera.Draw(baseAnim, GetCourageMountPoint());
            }
            DrawDbgInfo(camera);
        }

        private Vector2 GetMightMountPoint()
        {
            // Mount offsets from pos form a triangle: (-16,-16), (16,-16) and (0,16).
            return pos + new Vector2(-16, -16);
        }

        private Vector2 GetWisdomMountPoint()
        {
            return pos + new Vector2(16, -16);
        }

        private Vector2 GetCourageMountPoint()
        {
            return pos + new Vector2(0, 16);
        }

        public List<GameObject> GetTilesForCollDetect()
        {
            if (tristate == TriState.ADDING)
                return tiles;
            // After assembly an empty list is returned, so callers can still iterate safely.
            return new List<GameObject>();
        }
    }

}
