/*
 * A weapon cycle for a shooting object: the weapon plays an activation animation, waits in an
 * active state, and on a shot spawns projectiles and returns to active. Callers check CanAim
 * before Aim, because Aim throws otherwise, and the next Update performs the shot. Shots are gated
 * by reload time, remaining ammo and the active state. WeaponSimple supplies the projectile
 * pattern, which depends on the weapon's direction mode and on a power level read from the ship
 * held by Level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public abstract class LightWeapon : Weapon
    {
        /// <summary>
        /// Set true by Update once the reload time has passed, and cleared by each shot.
        /// </summary>
        private bool canAim;
        /// <summary>
        /// Milliseconds since the last shot, summed from each frame's elapsed time.
        /// </summary>
        private long sinceLastFireTime;
        protected int reload_time;

        /// <summary>
        /// Direction mode of the projectile pattern; as an enum field it starts as FORWARD.
        /// </summary>
        public WeaponState weaponState;

        protected Animation fireAnim;

        public State state;

        /// <summary>
        /// The weapon starts in ON, so its activation animation plays before it can fire.
        /// </summary>
        public LightWeapon(GameObject investigator, int reload_time, int ammo, Animation activateAnim, Animation activeAnim, Animation fireAnim) :
            base(investigator, ammo, activateAnim, activeAnim)
        {
            this.reload_time = reload_time;
            this.fireAnim = fireAnim;
            this.state = State.ON;
            // Starts past the reload time so the first Update already allows aiming; the weapon
            // still has to reach ACTIVE first.
            this.sinceLastFireTime = reload_time + 1;
        }

        /// <summary>
        /// Starts a shot: resets the reload counter, uses one round and switches to FIRE. The
        /// projectiles are created by the next Update.
        /// </summary>
        public void Aim()
        {
            if (CanAim())
            {
                sinceLastFireTime = 0;
                canAim = false;
                fireAnim.Reset();
                state = State.FIRE;
                ammo--;
            }
            else
            {
                throw new Exception("U a trying aim, but you cant yet. U must always check with method \"CanAim()\"");
            }
        }

        public override void Update(GameTime gameTime)
        {

            // ON plays the activation animation until it ends and then moves to ACTIVE; ACTIVE
            // only animates; FIRE lasts a single Update. OFF and any other value reach the default
            // branch and throw.
            switch (state)
            {
                case State.ON:
                    activateAnim.Update(gameTime);
                    if (activateAnim.IsEnded())
                    {
                        fireAnim.Reset();
                        state = State.ACTIVE;
                    }
                    break;
                case State.ACTIVE:
                    activeAnim.Update(gameTime);
                    break;
                case State.FIRE:
                    fireAnim.Update(gameTime);

                    // DoAim builds the volley for the current mode and power level, and every
                    // projectile is handed to the scene manager.
                    foreach (Projectile p in DoAim())
                    {
                        StarGame.sceneManager.Add(p);
                    }

                    // The whole shot is handled within this one Update, so the weapon is back in
                    // ACTIVE before the next frame and fireAnim gets only a single update.
                    activeAnim.Reset();
                    state = State.ACTIVE;

                    PlaySound(State.FIRE);
                    break;
                default:
                    throw new Exception("Default in Weapon state Update. State is " + state);
            }

            // ElapsedGameTime.Milliseconds is only the milliseconds part of the frame time, so a
            // frame of one second or more adds less than its full length. Example: with a reload
            // of 300 and 16 ms frames, the counter reaches 304 on the 19th Update after a shot,
            // which sets canAim.
            sinceLastFireTime += gameTime.ElapsedGameTime.Milliseconds;
            if (sinceLastFireTime > reload_time) canAim = true;
        }

        public override void Draw(Camera camera)
        {
            Texture2D img;

            switch (state)
            {
                case State.ON:
                    img = activateAnim.Image;
                    break;
                case State.ACTIVE:
                    img = activeAnim.Image;
                    break;
                case State.FIRE:
                    img = fireAnim.Image;
                    break;
                default:
                    throw new Exception("Default in Weapon state Draw. State is " + state);
            }

            camera.Draw(img, GetPos(), Color.White);
        }


        /// <summary>
        /// All three conditions must hold: the reload has passed, the weapon is in ACTIVE, and at
        /// least one round is left.
        /// </summary>
        public bool CanAim() { return canAim && state == State.ACTIVE && ammo > 0; }

        /// <summary>
        /// Called with FIRE after each shot; subclasses choose the sound for each state.
        /// </summary>
        protected abstract void PlaySound(State state);






        /// <summary>
        /// Maps POWER_1 to 1 and POWER_2 to 2; every other value gives 3.
        /// </summary>
        public static int PowerLevel2Integer(PowerLevel pl)
        {
            if (pl == PowerLevel.POWER_1) return 1;
            else if (pl == PowerLevel.POWER_2) return 2;
            else return 3;
        }

        /// <summary>
        /// Reads the power of the ship held by Level, not the weapon's owner. Below one step gives
        /// POWER_1, below two steps gives POWER_2, and anything else gives POWER_3. With a step of
        /// 10, power 15 gives POWER_2 and power 20 gives POWER_3.
        /// </summary>
        public PowerLevel GetPowerLevel()
        {
            if( Level.ship.power < Balance.SHIP_LITTLE_POWER_STEP )
            {
                return PowerLevel.POWER_1;
            }
            else if( Level.ship.power < ( Balance.SHIP_LITTLE_POWER_STEP * 2 ) )
            {
                return PowerLevel.POWER_2;
            }
            else
            {
                return PowerLevel.POWER_3;
            }
        }

        /// <summary>
        /// ON is activating, ACTIVE is ready, and FIRE is the single Update in which a shot is
        /// made.
        /// </summary>
        public enum State
        {
            ON, ACTIVE, FIRE, OFF
        }

        /// <summary>
        /// Projectile pattern chosen by DoAim.
        /// </summary>
        public enum WeaponState
        {
            FORWARD, FORWARD_V, SIDE, BACK
        }

        public enum PowerLevel
        {
            POWER_1, POWER_2, POWER_3
        }

        public abstract Texture2D GetAvatar();
    }

    /// <summary>
    /// A basic gun with 65535 rounds (UInt16.MaxValue), the ship reload time and damage from
    /// Balance, and the same animation source for all three weapon states.
    /// </summary>
    public class WeaponSimple : LightWeapon
    {
        public WeaponSimple(GameObject investigator) :
            base( investigator, Balance.SHIP_WEAPON_RELOAD_TIME, UInt16.MaxValue, new Animation( TextureManager.voidDeathAnim ), new Animation( TextureManager.voidDeathAnim ), new Animation( TextureManager.voidDeathAnim ) ) { }

        /// <summary>
        /// Position of the weapon sprite: 8 left of the owner's horizontal center and 8 above the
        /// owner's pos.
        /// </summary>
        public override Vector2 GetPos()
        {
            Vector2 v_pos = investigator.pos;
            v_pos.X += (investigator.bounds.Width / 2) - 8;
            v_pos.Y -= 8;
            return v_pos;
        }

        /// <summary>
        /// Builds one volley. The spawn point, speed, shape, animation and damage are shared by all
        /// its projectiles, and the branch for weaponState and power level decides how many
        /// projectiles there are, their offsets and their directions.
        /// </summary>
        protected override Projectile [] DoAim()
        {
            Vector2 v_pos = investigator.pos;
            // The spawn point is 32 left of the owner's horizontal center (6 + 23 + 3) and 16
            // above its pos.
            v_pos.X += (investigator.bounds.Width / 2) - 6 - 23 - 3;
            v_pos.Y -= 16;

            // Projectile speed is five times the default background scroll speed; a Ship owner
            // adds the Y part of its projectile speed.
            float speed = Scene.BG_SCROLL_SPEED_DEFAULT * 5;

            if (investigator is Ship)
            {
                Ship ship = (Ship)investigator;
                speed += ship.GetSpeedForProjectiles().Y;
            }

            // One Animation object is made per volley and passed to each projectile in it.
            Animation anim = new Animation(TextureManager.simpleProjectileAnim);

            Rectangle rect = new Rectangle(0, 0, anim.Image.Width, anim.Image.Height);

            int damage = Balance.SHIP_WEAPON_DAMAGE;

            List<Projectile> list = new List<Projectile>();

            Projectile p;

            // Projectiles given no dir keep the direction Projectile sets by default. Counts for
            // power levels 1, 2 and 3 are: FORWARD 1, 2, 3; FORWARD_V 1, 2, 3; SIDE 2, 3, 5; BACK
            // 1, 2, 3.
            switch (weaponState)
            {
                case WeaponState.FORWARD:
                    if (GetPowerLevel() == PowerLevel.POWER_1)
                    {
                        p = new Projectile(v_pos, speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                    }else if (GetPowerLevel() == PowerLevel.POWER_2)
                    {
                        // Two parallel shots, offset WIDTH_16 to each side of the spawn point.
                        p = new Projectile(v_pos + new Vector2( Statics.WIDTH_16,  0), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( -Statics.WIDTH_16, 0), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                    }else if (GetPowerLevel() == PowerLevel.POWER_3)
                    {
                        // Adds a middle shot WIDTH_4 further up, between the two side shots.
                        p = new Projectile(v_pos + new Vector2( 0,  -Statics.WIDTH_4),  speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( Statics.WIDTH_16,  0),  speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( -Statics.WIDTH_16, 0),  speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                    }else
                    {
                        throw new Exception("Unhandeled power Level");
                    }
                    break;

                case WeaponState.FORWARD_V:
                    if (GetPowerLevel() == PowerLevel.POWER_1)
                    {
                        p = new Projectile(v_pos, speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                    }else if (GetPowerLevel() == PowerLevel.POWER_2)
                    {
                        // The directions (2, -10) and (-2, -10) are normalized to unit length,
                        // which tilts each shot about 11 degrees from the negative Y axis (the
                        // arctangent of 2/10).
                        p = new Projectile(v_pos + new Vector2(Statics.WIDTH_4, 0), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2( 2, -10); p.dir.Normalize(); list.Add(p);
                        p = new Projectile(v_pos + new Vector2(-Statics.WIDTH_4, 0), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(-2, -10); p.dir.Normalize(); list.Add(p);
                    }else if (GetPowerLevel() == PowerLevel.POWER_3)
                    {
                        p = new Projectile(v_pos, speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                        p = new Projectile(v_pos + new Vector2(Statics.WIDTH_4, 0), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2( 2, -10); p.dir.Normalize(); list.Add(p);
                        p = new Projectile(v_pos + new Vector2(-Statics.WIDTH_4, 0), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(-2, -10); p.dir.Normalize(); list.Add(p);
                    }else
                    {
                        throw new Exception("Unhandeled power Level");
                    }
                    break;

                case WeaponState.SIDE:
                    if (GetPowerLevel() == PowerLevel.POWER_1)
                    {
                        // Two shots fly straight out left and right, starting WIDTH_24 to each
                        // side of the spawn point and WIDTH_36 below it.
                        p = new Projectile(v_pos + new Vector2(-Statics.WIDTH_24, Statics.WIDTH_36), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(-1,0); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( Statics.WIDTH_24, Statics.WIDTH_36), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2( 1,0); list.Add(p);
                    }else if (GetPowerLevel() == PowerLevel.POWER_2)
                    {
                        // The higher levels add a shot in the default direction to the side shots.
                        p = new Projectile(v_pos, speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                        p = new Projectile(v_pos + new Vector2(-Statics.WIDTH_24, Statics.WIDTH_36), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(-1,0); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( Statics.WIDTH_24, Statics.WIDTH_36), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2( 1,0); list.Add(p);
                    }else if (GetPowerLevel() == PowerLevel.POWER_3)
                    {
                        p = new Projectile(v_pos, speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                        // POWER_3 fires two side pairs, at WIDTH_52 and WIDTH_20 below the spawn
                        // point.
                        p = new Projectile(v_pos + new Vector2(-Statics.WIDTH_24, Statics.WIDTH_52), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(-1,0); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( Statics.WIDTH_24, Statics.WIDTH_52), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2( 1,0); list.Add(p);
                        p = new Projectile(v_pos + new Vector2(-Statics.WIDTH_24, +Statics.WIDTH_20), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(-1,0); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( Statics.WIDTH_24, +Statics.WIDTH_20), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2( 1,0); list.Add(p);
                    }else
                    {
                        throw new Exception("Unhandeled power Level");
                    }
                    break;

                case WeaponState.BACK:
                    if (GetPowerLevel() == PowerLevel.POWER_1)
                    {
                        // BACK shots start WIDTH_64 below the spawn point and move along positive
                        // Y.
                        p = new Projectile(v_pos + new Vector2( 0, Statics.WIDTH_64), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(0,1); list.Add(p);
                    }else if (GetPowerLevel() == PowerLevel.POWER_2)
                    {
                        p = new Projectile(v_pos, speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( 0, Statics.WIDTH_64), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(0,1); list.Add(p);
                    }else if (GetPowerLevel() == PowerLevel.POWER_3)
                    {
                        p = new Projectile(v_pos, speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( -Statics.WIDTH_16, Statics.WIDTH_64), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(0,1); list.Add(p);
                        p = new Projectile(v_pos + new Vector2( Statics.WIDTH_16, Statics.WIDTH_64), speed, rect, anim, damage); p.SetCollisionRadius(Statics.WIDTH_4); p.dir = new Vector2(0,1); list.Add(p);
                    }else
                    {
                        throw new Exception("Unhandeled power Level");
                    }
                    break;

                default:
                    throw new Exception("weapon state mismatch");
            }

            return list.ToArray();
        }

        protected override void PlaySound(State state)
        {
            switch (state)
            {
                case State.FIRE:
                    // Only FIRE has a sound, looked up by file name in AudioManager.s40.
                    AudioManager.PlaySound(AudioManager.s40["vistrel igloi.wav"]);
                    break;
                case State.ACTIVE:
                    break;
                case State.ON:
                    break;
                default:
                    throw new Exception("Default in Weapon state Draw. State is " + state);
            }
        }

        /// <summary>
        /// The avatar is the first frame of voidAnim.
        /// </summary>
        public override Texture2D GetAvatar()
        {
            return TextureManager.voidAnim.images[0];
        }

        private void AimLeftSponson()
        {

        }
    }
}
