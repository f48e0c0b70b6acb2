/*
 * Destructible or fixed 64×64 wall block that scrolls with the background and is drawn as four
 * 32×32 bricks. Each brick's shape depends on which of the block's eight neighbours are also
 * walls. MakeBricks must be called once before Update or Draw, since both touch all four bricks.
 * Update moves the block and its bricks by the same offset from GetScrollDownOffset. The block
 * becomes trash once scrolled down or, if destroyable, when hit by the ship or shot down.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Wall : GameObject
    {
        WallBrick nwBrick;
        WallBrick noBrick;
        WallBrick swBrick;
        WallBrick soBrick;

        public static int emptySpaceFromWallToBB = 5;
        bool bricksAreMade;

        public bool isDestroyable = false;
        private bool trash = false;

        public Wall(Vector2 pos) : base(pos, 0, new Rectangle(0, 0, 64, 64), 2)
        {
            // Collision uses a polygon covering the full 64×64 block rather than a radius.
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(0, 0, 64, 64)));
        }

        public override void OnCollision(GameObject go)
        {
            if (isDestroyable)
            {
                if (go is Projectile)
                {
                    Projectile p = (Projectile)go;
                    this.hp -= p.Damage;
                }

                // Touching the ship removes a destroyable wall at once; projectiles remove it only
                // once hp drops below 1.
                if (go is Ship || (go is Projectile && hp < 1))
                {
                    this.trash = true;
                }
            }
        }

        public override bool IsTrash()
        {
            return IsScrolledDown() || trash;
        }

        public override void Update(GameTime gameTime)
        {
            float offset = GetScrollDownOffset(gameTime);

            // When the global flag is set, the wall and its bricks stop moving.
            if (Misc.dontScrollWallsAnymore)
            {
                offset = 0;
            }

            this.pos.Y += offset;

            this.nwBrick.pos.Y += offset;
            this.noBrick.pos.Y += offset;
            this.swBrick.pos.Y += offset;
            this.soBrick.pos.Y += offset;
        }

        public override void Draw(Camera camera)
        {
            nwBrick.Draw(camera);
            noBrick.Draw(camera);
            swBrick.Draw(camera);
            soBrick.Draw(camera);

            base.Draw(camera);
        }

        public override void DrawShadow(Camera camera)
        {
            //no shadows here
        }

        public static float GetScrollDownOffset(GameTime gameTime)
        {
            // Speed = 6400 / (step * 100 / bgSpeed) = 64 * bgSpeed / step per 100 ms; with step 32
            // and scroll speed 16, that is 32 per 100 ms. Above 16, the step grows by 1 when speed
            // divided by the default is 1, else by 20, which lowers the result.
            float brokenWallStepY = Misc.GetStepY();

            if (StarGame.GetScene().GetBgScrollSpeed() > 16)
            {
                brokenWallStepY += StarGame.GetScene().GetBgScrollSpeed() / Scene.BG_SCROLL_SPEED_DEFAULT == 1 ? 1 : 20;
            }
            float speed = StarGame.GetScene().GetBgScrollSpeed();
            float brokenWallStepYPro100Ms = brokenWallStepY * 100 / speed;
            float brokenWallSpeedPro100Ms = 6400 / brokenWallStepYPro100Ms;     

            return Misc.GetOffsetPro100Ms(gameTime, brokenWallSpeedPro100Ms);
        }

        public void MakeBricks(bool nw, bool n, bool no, bool w, bool o, bool sw, bool s, bool so)
        {
            // A second call throws instead of replacing the bricks.
            if (bricksAreMade) throw new Exception("You are trying make brick in wall twice! The bricks are already made.");
            
            // Each brick takes a diagonal neighbour plus two edge neighbours: nwBrick uses (nw, n,
            // w) at the top left, noBrick (no, o, n) at (32, 0), swBrick (so, s, o) at (32, 32)
            // and soBrick (sw, w, s) at (0, 32). The last argument picks the rotation set.
            WallBrick.BrickType type = GetBrickType(nw, n, w, 1);
            nwBrick = new WallBrick(this.pos, type);
            type = GetBrickType(no, o, n, 2);
            noBrick = new WallBrick(this.pos + new Vector2(32, 0), type);
            type = GetBrickType(so, s, o, 3);
            swBrick = new WallBrick(this.pos + new Vector2(32, 32), type);
            type = GetBrickType(sw, w, s, 4);
            soBrick = new WallBrick(this.pos + new Vector2(0, 32), type);

            bricksAreMade = true;
        }

        private WallBrick.BrickType GetBrickType(bool first, bool second, bool third, int posInWall)
        {
            WallBrick.BrickType Type90, Type180, typeCross_90, typeCorner_225, typeWall_90, typeCorner45, typeWall, typeFull;
            // posInWall 1 to 4 selects the brick variants rotated for that corner; any other value
            // throws ArgumentException.
            if (posInWall == 1)
            {
                Type90 = WallBrick.BrickType.SIDE_90;
                Type180 = WallBrick.BrickType.SIDE_90;
                typeCross_90 = WallBrick.BrickType.CROSS_ROOT;
                typeCorner_225 = WallBrick.BrickType.CORNER;
                typeWall_90 = WallBrick.BrickType.SIDE;
                typeCorner45 = WallBrick.BrickType.CORNER;
                typeWall = WallBrick.BrickType.SIDE;
                typeFull = WallBrick.BrickType.FULL;
            }
            else if (posInWall == 2)
            {
                Type90 = WallBrick.BrickType.SIDE_180;
                Type180 = WallBrick.BrickType.SIDE_180;
                typeCross_90 = WallBrick.BrickType.CROSS_ROOT_90;
                typeCorner_225 = WallBrick.BrickType.CORNER_90;
                typeWall_90 = WallBrick.BrickType.SIDE_90;
                typeCorner45 = WallBrick.BrickType.CORNER_90;
                typeWall = WallBrick.BrickType.SIDE_90;
                typeFull = WallBrick.BrickType.FULL;
            }
            else if (posInWall == 3)
            {
                Type90 = WallBrick.BrickType.SIDE_270;
                Type180 = WallBrick.BrickType.SIDE_270;
                typeCross_90 = WallBrick.BrickType.CROSS_ROOT_180;
                typeCorner_225 = WallBrick.BrickType.CORNER_180;
                typeWall_90 = WallBrick.BrickType.SIDE_180;
                typeCorner45 = WallBrick.BrickType.CORNER_180;
                typeWall = WallBrick.BrickType.SIDE_180;
                typeFull = WallBrick.BrickType.FULL;
            }
            else if (posInWall == 4)
            {
                Type90 = WallBrick.BrickType.SIDE;
                Type180 = WallBrick.BrickType.SIDE;
                typeCross_90 = WallBrick.BrickType.CROSS_ROOT_270;
                typeCorner_225 = WallBrick.BrickType.CORNER_270;
                typeWall_90 = WallBrick.BrickType.SIDE_270;
                typeCorner45 = WallBrick.BrickType.CORNER_270;
                typeWall = WallBrick.BrickType.SIDE_270;
                typeFull = WallBrick.BrickType.FULL;
            }
            else throw new ArgumentException("Position in Wall can be only 1, 2, 3 or 4.");

            // first is the diagonal neighbour. With it: all three give typeFull, plus second
            // typeWall, plus third Type180, alone typeCorner45. Without it: second and third give
            // typeCross_90, second alone typeWall_90, third alone Type90, none typeCorner_225.
            // Example: posInWall 2 with first and third true returns SIDE_180.
            if (first)
            {
                if (second)
                {
                    if (third) return typeFull;
                    return typeWall;
                }
                if (third) return Type180;
                return typeCorner45;
            }
            if (second)
            {
                if (third) return typeCross_90;
                return typeWall_90;
            }
            if (third) return Type90;
            return typeCorner_225;
        }
    }
}
