/*
 * A static 32x32 wall tile. Its image is chosen by one of thirteen brick types, covering full,
 * side, corner and cross pieces plus rotated variants. InitAnims must run once before any brick is
 * built, because the constructor throws otherwise. Bricks ignore collisions, and they count as
 * trash once they have scrolled down.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class WallBrick : GameObject
    {
        /// <summary>
        /// The constructor checks this flag, and only InitAnims sets it.
        /// </summary>
        static bool animsInitDone = false;

        /// <summary>
        /// Every brick of a type gets this same Animation object as its baseAnim, so all bricks of
        /// that type share one animation state.
        /// </summary>
        static Animation fullWallAnim;
        static Animation sideWallAnim;
        static Animation cornerWallAnim;
        static Animation crossRootWallAnim;

        static Animation side90WallAnim;
        static Animation corner90WallAnim;
        static Animation crossRoot90WallAnim;

        static Animation side180WallAnim;
        static Animation corner180WallAnim;
        static Animation crossRoot180WallAnim;

        static Animation side270WallAnim;
        static Animation corner270WallAnim;
        static Animation crossRoot270WallAnim;

        public enum BrickType
        {
            FULL,
            SIDE,
            CORNER,
            CROSS_ROOT,

            SIDE_90,
            CORNER_90,
            CROSS_ROOT_90,

            SIDE_180,
            CORNER_180,
            CROSS_ROOT_180,

            SIDE_270,
            CORNER_270,
            CROSS_ROOT_270
        }

        WallBrick.BrickType brickType;

        /// <summary>
        /// Each flyweight is wrapped in one new Animation, which is shared by all later bricks.
        /// Calling this again replaces the shared objects for new bricks only. Bricks that already
        /// exist keep their old references.
        /// </summary>
        public static void InitAnims(AnimationFlyweight fullWallAnim,
            AnimationFlyweight sideWallAnim,
            AnimationFlyweight cornerWallAnim,
            AnimationFlyweight crossRootWallAnim,

            AnimationFlyweight side90WallAnim,
            AnimationFlyweight corner90WallAnim,
            AnimationFlyweight crossRoot90WallAnim,

            AnimationFlyweight side180WallAnim,
            AnimationFlyweight corner180WallAnim,
            AnimationFlyweight crossRoot180WallAnim,

            AnimationFlyweight side270WallAnim,
            AnimationFlyweight corner270WallAnim,
            AnimationFlyweight crossRoot270WallAnim)
        {
            WallBrick.fullWallAnim = new Animation(fullWallAnim);
            WallBrick.sideWallAnim = new Animation(sideWallAnim);
            WallBrick.cornerWallAnim = new Animation(cornerWallAnim);
            WallBrick.crossRootWallAnim = new Animation(crossRootWallAnim);

            WallBrick.side90WallAnim = new Animation(side90WallAnim);
            WallBrick.corner90WallAnim = new Animation(corner90WallAnim);
            WallBrick.crossRoot90WallAnim = new Animation(crossRoot90WallAnim);

            WallBrick.side180WallAnim = new Animation(side180WallAnim);
            WallBrick.corner180WallAnim = new Animation(corner180WallAnim);
            WallBrick.crossRoot180WallAnim = new Animation(crossRoot180WallAnim);

            WallBrick.side270WallAnim = new Animation(side270WallAnim);
            WallBrick.corner270WallAnim = new Animation(corner270WallAnim);
            WallBrick.crossRoot270WallAnim = new Animation(crossRoot270WallAnim);

            animsInitDone = true;
        }

        public WallBrick(Vector2 pos, WallBrick.BrickType brickType)
            : base(pos, 0, new Rectangle(0, 0, 32, 32), 1)
        {
            // Without this check, baseAnim would be set to null.
            if (!animsInitDone)
                throw new Exception("You need initilze anims first, before construct any walls!");

            this.brickType = brickType;

            // Each type maps to exactly one shared animation. Adding a type means adding a static
            // field, an InitAnims parameter and a case here.
            switch (brickType)
            {
                case BrickType.FULL:
                    baseAnim = fullWallAnim;
                    break;
                case BrickType.SIDE:
                    baseAnim = sideWallAnim;
                    break;
                case BrickType.CORNER:
                    baseAnim = cornerWallAnim;
                    break;
                case BrickType.CROSS_ROOT:
                    baseAnim = crossRootWallAnim;
                    break;
                case BrickType.SIDE_90:
                    baseAnim = side90WallAnim;
                    break;
                case BrickType.CORNER_90:
                    baseAnim = corner90WallAnim;
                    break;
                case BrickType.CROSS_ROOT_90:
                    baseAnim = crossRoot90WallAnim;
                    break;
                case BrickType.SIDE_180:
                    baseAnim = side180WallAnim;
                    break;
                case BrickType.CORNER_180:
                    baseAnim = corner180WallAnim;
                    break;
                case BrickType.CROSS_ROOT_180:
                    baseAnim = crossRoot180WallAnim;
                    break;
                case BrickType.SIDE_270:
                    baseAnim = side270WallAnim;
                    break;
                case BrickType.CORNER_270:
                    baseAnim = corner270WallAnim;
                    break;
                case BrickType.CROSS_ROOT_270:
                    baseAnim = crossRoot270WallAnim;
                    break;
                default:
                    // This is reached only for a value outside the declared enum, such as a cast
                    // integer.
                    throw new Exception("Default way in WallBrick. Brick type " + brickType);
            }
        }

        /// <summary>
        /// Collisions are ignored, so the brick takes no damage and does nothing on contact.
        /// </summary>
        public override void OnCollision(GameObject go)
        {
        }

        /// <summary>
        /// The brick is dropped once IsScrolledDown reports it.
        /// </summary>
        public override bool IsTrash()
        {
            return IsScrolledDown();
        }
    }
}
