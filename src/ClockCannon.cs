/*
 * A turret enemy that turns its muzzle toward player one on every frame and fires on a repeating
 * timer. The constructor schedules Aim with period aimRate. Update turns the muzzle, ticks that
 * timer and pins muzzle-bound particle effects to the muzzle tip, which Aim computes from the same
 * rotation. Ground cannons scroll with the background and are dropped once scrolled away; the
 * others stay until their death animation ends or SetTrash is called.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace StarAttack
{
    public class ClockCannon : Enemy
    {
        public SoundEffect shoot_sound;

        private Animation cannonAnim;

        /// <summary>
        /// This is captured once in the constructor, so the cannon keeps tracking that same ship
        /// object.
        /// </summary>
        private Ship target;
        public bool onGround = true;
        public float muzzleWidthDiv2 = 16;
        private float muzzle_rotation;
        private float muzzleOffest;
        private Vector2 origin = new Vector2(48, 96);
        private Vector2 drawOffset = Vector2.Zero;

        //
        // Aiming
        //

        public float projSpeed = Balance.CLOCK_CANNON_PROJECTILE_SPEED;
        public int projDmg = Balance.CLOCK_CANNON_PROJECTILE_DAMAGE;
        /// <summary>
        /// This is read only when the constructor schedules Aim, and an int is passed by value, so
        /// changing it later does not change the firing period.
        /// </summary>
        public int aimRate = Balance.CLOCK_CANNON_AIM_RATE;
        public int headCost = Balance.CLOCK_CANNON_POINTS;
        public Rectangle projSize = new Rectangle(0, 0, 8, 8);
        public Animation projAnim = TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim();
        public float projRadius = 4;
        public bool projIsRotating = false;

        /// <summary>
        /// The constructor sets this to white. Aim keeps the projectile's own color only if null is
        /// assigned later.
        /// </summary>
        public Color? projColor = null;

        public ClockCannon(Vector2 pos, AnimationFlyweight basementAnim, AnimationFlyweight muzzleAnim, 
            Vector2 origin, Vector2 drawOffset, float muzzle, int hp) 
            : base(pos, 0, new Rectangle(0, 0, 128, 128), hp, Balance.CLOCK_CANNON_COLLISION_DAMAGE)
        {
            this.baseAnim = new Animation(basementAnim);
            this.cannonAnim = new Animation(muzzleAnim);

            this.origin = origin;
            this.drawOffset = drawOffset;
            this.muzzleOffest = muzzle;
            target = StarGame.GetShipPlayer1();
            this.SetCollisionRadius(basementAnim.Width / 2);

            deathAnim = new Animation(TextureManager.explosionAnim);
            
            GetTimer().ScheduleAction(Aim, aimRate, true);
            diesOnShipCollision = false;

            shoot_sound = AudioManager.s40["vistrel bolshim yadrom.wav"];

            projColor = Color.White;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (onGround)
            {
                Misc.ScrollAsBg(gameTime, this);
            }

            // The angle is updated before the timer runs, so a shot fired during this frame uses
            // the fresh angle.
            muzzle_rotation = Misc.AngleToTarget(GetCenter(), target.GetCenter());
            GetTimer().Update(gameTime);

            foreach (MyParticleEffect effect in effects)
            {
                if (effect.holdMeAmMuzzle)
                {
                    effect.pos = GetMuzzlePoint();
                }
            }
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);
            if (state != State.DEAD)
            {
                if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                {
                    camera.Draw(cannonAnim, GetCenter(), 
                        drawColor, muzzle_rotation, 
                        new Vector2(muzzleWidthDiv2, muzzleOffest));
                }
            }
        }

        protected override int GetHeadCostValue()
        {
            return headCost;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl2);
            // Bonuses drop only when hp has reached zero or below; any other call just plays the
            // explosion.
            if (hp <= 0)
            {
                Bonus.BonusExplosion(GetCenter(), 6, Bonus.BonusType.LITTLE_POWER);
            }
            
        }

        private Vector2 GetMuzzlePoint()
        {
            Vector2 pos = GetCenter();
            // The tip is the center plus MakeTentakle of the current rotation and muzzleOffest, so
            // it moves with the aim.
            return pos + Geom2DHelper.MakeTentakle(muzzle_rotation, muzzleOffest);
        }

        public void Aim()
        {
            if (state == State.DEAD)
            {
                return;
            }
            // Порядок координат важен
            Vector2 vel = GetMuzzlePoint() - GetCenter();
            vel.Normalize();
            vel *= projSpeed;
            EnemyProjectile projectile = new EnemyProjectile(
                GetMuzzlePoint(), projSize, projAnim,
                projDmg, vel, projIsRotating, projRadius);
            projectile.drawColor = projColor == null ? projectile.drawColor : (Color)projColor;
            // This turns the projectile sprite to face its direction of travel.
            projectile._rotation = Misc.AngleToTarget(Vector2.Zero, vel);
            projectile.motionBlur = 5;
            StarGame.sceneManager.Add(projectile);

            // The sound plays only while the cannon is fully inside the game zone, but the
            // projectile and the steam are created in either case.
            if (IsFullInGameZone())
            {
                AudioManager.PlaySound(shoot_sound);
            }
            EmmitCannonSteam(GetMuzzlePoint(), 200);
        }

        public override bool IsTrash()
        {
            if (onGround)
            {
                // A ground cannon is also dropped once IsScrolledDown(128) holds, even while it is
                // still alive.
                return base.IsTrash() || IsScrolledDown(128);
            }
            else
            {
                return (state == State.DEAD && deathAnim.IsEnded())
                    || trash;
            }
        }

        private bool trash = false;

        public void SetTrash()
        {
            this.trash = true;
        }

        public override void DrawShadow(Camera camera)
        {
            base.DrawShadow(camera);
            if (state != State.DEAD)
            {
                if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                {
                    camera.Draw(cannonAnim.Image, GetCenter() + shadowOffset, null, shadowColor,
                        muzzle_rotation, new Vector2(muzzleWidthDiv2, muzzleOffest),
                    shadowScale, SpriteEffects.None, 1f);
                }
            }
            // The particle effects are drawn here, in the shadow pass, and not in Draw.
            foreach (MyParticleEffect effect in effects)
            {
                effect.Draw(camera);
            }
        }
    }
}
