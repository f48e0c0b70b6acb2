/*
 * Wall turret that opens after a delay, turns to face player one and fires along its barrel until
 * destroyed. The constructor schedules the switch to OPENING at 800 ms. Update advances the
 * current animation and the object's timer; once the opening animation ends, it moves to ACTIVE
 * and schedules Aim with a 570 ms interval. Projectile hits reduce hp, and at zero the cannon
 * turns DEAD, clears its timer so firing stops, and stops colliding.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Cannon : Wall
    {
        public enum State
        {
            CLOSED, OPENING, ACTIVE, CLOSING, DEAD
        }

        private Animation closedAnim;
        private Animation openingAnim;
        private Animation weaponAnim;
        private Animation diyingAnim;
        private Animation deathAnim;

        public State state = State.CLOSED;

        private float rotation = 0;
        /// <summary>
        /// Captured once at construction; the cannon keeps aiming at that ship object.
        /// </summary>
        private Ship target = StarGame.GetShipPlayer1();

        public Cannon(Vector2 pos) : base(pos)
        {
            this.closedAnim = new Animation(TextureManager.cannonAnim);
            this.openingAnim = new Animation(TextureManager.cannonOpenAnim);
            this.weaponAnim = new Animation(TextureManager.cannonWeaponAnim);
            this.diyingAnim = new Animation(TextureManager.explosionAnim);
            deathAnim = new Animation(TextureManager.cannonDeathAnim);

            Action action = () => { this.state = State.OPENING; };

            this.GetTimer().ScheduleAction(action, 800, false, 1);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            GetCurrentAnim().Update(gameTime);
            GetTimer().Update(gameTime);

            // The state changes in the same frame the opening animation ends, so Aim is scheduled
            // only once.
            if (this.state == State.OPENING && this.openingAnim.IsEnded())
            {
                state = State.ACTIVE;
                this.GetTimer().ScheduleAction(new Action(Aim), 570, true);
            }

            if (this.state == State.ACTIVE)
            {
                rotation = Misc.AngleToTarget(this.GetCenter(), this.target.GetCenter());
            }
            
            if (this.state == State.DEAD)
            {
                diyingAnim.Update(gameTime);
            }
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);
            camera.Draw(GetCurrentAnim(), pos);

            if (this.state == State.ACTIVE)
            {
                camera.Draw(weaponAnim.Image, pos, rotation);
            }
            else if (this.state == State.DEAD)
            {
                if (!this.diyingAnim.IsEnded())
                {
                    camera.Draw(diyingAnim, pos);
                }
            }

            camera.Draw(StarGame.textureManager.point4px, this.GetMuzzlePoint(), Color.Red);
        }

        /// <summary>
        /// ACTIVE reuses openingAnim as the body sprite beneath the rotated weapon image; CLOSING
        /// and any other unlisted state fall back to closedAnim.
        /// </summary>
        protected override Animation GetCurrentAnim()
        {
            switch (this.state)
            {
                case State.CLOSED:
                    return this.closedAnim;
                case State.OPENING:
                    return this.openingAnim;
                case State.ACTIVE:
                    return this.openingAnim;
                case State.DEAD:
                    return this.deathAnim;
                default:
                    return this.closedAnim;
            }
        }

        public override void OnCollision(GameObject go)
        {
            if (go is Projectile)
            {
                Projectile p = (Projectile)go;
                hp -= p.Damage;
            }

            // The hp check sits outside the projectile branch, so any collision while hp is
            // already at or below zero also re-runs the death step.
            if (hp <= 0)
            {
                this.state = State.DEAD;

                GetTimer().Clear();
                SetCollisible(false);
            }
        }

        public void Aim()
        {
            // The shot direction is muzzle minus centre, which is the barrel's current heading,
            // scaled to length 40.
            Vector2 movVec = GetMuzzlePoint() - GetCenter();
            movVec.Normalize();
            movVec *= 40;

            EnemyProjectile proj = new EnemyProjectile(this.GetMuzzlePoint(), new Rectangle(0, 0, 8, 8),
                new Animation(TextureManager.wallCannonProjectileAnim), 1, movVec, true, 4);

            StarGame.sceneManager.Add(proj);
        }

        private Vector2 GetMuzzlePoint()
        {
            // Point 32 px from the centre along the barrel. Subtracting π/2 makes rotation 0 point
            // up the screen: cos(-π/2) = 0 and sin(-π/2) = -1 give the offset (0, -32).
            return GetCenter() + new Vector2((float)(Math.Cos(rotation - Math.PI / 2) * 32), (float)(Math.Sin(rotation - Math.PI / 2) * 32));
        }
    }
}
