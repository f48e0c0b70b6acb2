/*
 * A three-shot ship weapon. Each firing creates one projectile with no sideways speed and two
 * beside it that drift left and right. It plays a sound only in the FIRE state and shows the first
 * frame of voidAnim as its avatar.
 */
using System;

using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class WeaponTristate : LightWeapon
    {
        public WeaponTristate(Ship ship) : base(ship, 200, 300, 
            new Animation(TextureManager.voidDeathAnim), new Animation(TextureManager.voidDeathAnim), 
            new Animation(TextureManager.voidDeathAnim))
        {
        }

        public override Vector2 GetPos()
        {
            // The weapon position is 18 pixels left of the middle of the ship's bounds and 4
            // pixels above pos.Y.
            Vector2 pos = investigator.pos;
            pos.X += investigator.bounds.Width / 2 - 18;
            pos.Y -= 4;
            return pos;
        }

        protected override Projectile[] DoAim()
        {
            Vector2 pos = investigator.pos;
            pos.X += investigator.bounds.Width / 2;
            pos.Y -= 16;
            // All three shots share the Y velocity −BG_SCROLL_SPEED_DEFAULT. The side shots add X
            // velocities of +8 and −8.
            Vector2 velAlt = new Vector2(0, Scene.BG_SCROLL_SPEED_DEFAULT * -1); 
            Vector2 velRightAngleAlt = new Vector2(8, Scene.BG_SCROLL_SPEED_DEFAULT * -1);
            Vector2 velSharpAlt = new Vector2(-8, Scene.BG_SCROLL_SPEED_DEFAULT * -1);
            Animation anim = new Animation(TextureManager.simpleProjectileAnim);
            Rectangle rect = new Rectangle(0, 0, anim.Image.Width, anim.Image.Height);
            int dmg = 1;
            Projectile[] projectiles = new Projectile[3];
            // The same Animation instance, and a rectangle sized from its image, are passed to all
            // three shots.
            projectiles[0] = new ProjectileTristate(pos, velAlt, rect, anim, dmg);
            // The spawn X values are middle, then middle+10, then middle−10, because the shift of
            // 20 starts from middle+10. Each side shot therefore starts on the side it moves
            // toward.
            pos.X += 10;
            projectiles[1] = new ProjectileTristate(pos, velRightAngleAlt, rect, anim, dmg);
            pos.X -= 20;
            projectiles[2] = new ProjectileTristate(pos, velSharpAlt, rect, anim, dmg);
            projectiles[0].SetCollisionRadius(4);
            projectiles[1].SetCollisionRadius(4);
            projectiles[2].SetCollisionRadius(4);
            return projectiles;
        }

        protected override void PlaySound(State state)
        {
            switch (state)
            {
                case LightWeapon.State.FIRE:
                    {
                        AudioManager.PlaySound(StarGame.audioManager.w1f);
                        break;
                    }
                // The order of case labels does not matter in C#. ON and ACTIVE stay silent, and
                // only states other than FIRE, ON and ACTIVE reach the throwing default.
                default:
                    throw new Exception("Default in Weapon state Draw. State is " + state);
                case LightWeapon.State.ON:
                case LightWeapon.State.ACTIVE:
                    {
                        break;
                    }
            }
        }

        public override Microsoft.Xna.Framework.Graphics.Texture2D GetAvatar()
        {
            return TextureManager.voidAnim.images[0];
        }
    }
}
