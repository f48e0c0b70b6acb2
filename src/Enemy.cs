/*
 * Base behaviour for hostile objects. It holds a movement or death state that picks the animation
 * GameObject draws, and it turns hits from projectiles and ships into damage, score and death.
 * OnCollision lowers hp by the projectile's damage. When hp drops below 1, or a ship touches an
 * enemy with diesOnShipCollision set, it switches to DEAD, restarts the death animation, credits
 * GetHeadCostValue to the ships, clears the AI curves and plays a sound. IsTrash releases the
 * enemy once its death animation has ended or it has scrolled below the screen. Effects in the
 * effects list are updated and drawn after the base object each frame.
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
    public abstract class Enemy : GameObject
    {
        public static double STEAM_CHANCE = 0.3f;

        public enum State
        {
            BASE, GO_LEFT, GO_RIGHT, DEAD, AIM
        };

        /// <summary>
        /// Selects the animation in GetCurrentAnim; DEAD also hides the shadow and debug overlay
        /// and makes further collisions no-ops.
        /// </summary>
        protected State state;

        protected Animation goLeftAnim;
        protected Animation goRightAnim;
        protected Animation deathAnim;
        protected Animation aimAnim;

        /// <summary>
        /// Set only when a projectile delivers the killing hit; it stays null after a ship
        /// collision or Die().
        /// </summary>
        public Projectile killedBy = null;

        public int collisionDamage;
        /// <summary>
        /// Zero makes IsTrash use the default scroll margin, which is the object's own height; any
        /// other value replaces that margin in pixels.
        /// </summary>
        protected int scrolledDownSafetyOffset = 0;
        public bool ignoreScore = false;

        public bool diesOnShipCollision = true;

        public List<MyParticleEffect> effects = new List<MyParticleEffect>();

        public Enemy(Vector2 pos, float moveSpeedPro100Ms, Rectangle Bounds, int hp, int collisionDamage)
            : base(pos, moveSpeedPro100Ms, Bounds, hp)
        {
            state = State.BASE;
            this.collisionDamage = collisionDamage;
        }
        /// <summary>
        /// A state whose animation field was never assigned yields null, which GameObject.Update
        /// and Draw simply skip.
        /// </summary>
        protected override Animation GetCurrentAnim()
        {
            switch(state)
            {
                case State.BASE:
                    return baseAnim;
                case State.GO_LEFT:
                    return goLeftAnim;
                case State.GO_RIGHT:
                    return goRightAnim;
                case State.DEAD:
                    return deathAnim;
                case State.AIM:
                    return aimAnim;
                default:
                    throw new Exception("Default control flaw in Switch Enemy::getCurrentAnim(). State "+state.ToString());
            }
        }

        protected abstract void PlayDeathSound();
        /// <summary>
        /// Called once per ship on a projectile kill, so an override that returns a random value
        /// gives each ship its own roll.
        /// </summary>
        protected abstract int GetHeadCostValue();

        public override void OnCollision(GameObject go)
        {
            // Ignoring hits on an already dead enemy stops a corpse from scoring, sounding or
            // dying twice while its death animation plays.
            if (go == this || state == State.DEAD)
                return;

            // A projectile already flagged as trash deals no damage here.
            if (go is Projectile && !go.IsTrash())
            {
                Projectile proj = (Projectile)go;
                hp -= proj.Damage;
                // Only a hit that leaves hp above zero blinks and plays the damage sound. For
                // example, hp 3 hit for 2 leaves 1 and blinks; a second hit leaves -1 and takes
                // the death branch below.
                if (hp > 0)
                {
                    Blink();
                    AudioManager.PlaySound(AudioManager.dmg);
                }
            }
            if ((go is Ship && diesOnShipCollision) || ((go is Projectile) && hp < 1))
            {
                // Clamps overkill, such as hp -1, and ship collisions to a consistent zero.
                hp = 0;
                deathAnim.Reset();

                state = State.DEAD;
                // Clears any blink tint so the death animation draws in its own colours.
                this.drawColor = Color.White;
                if (go is Projectile && !ignoreScore)
                {
                    Level.ship.score += this.GetHeadCostValue();
                    if (Level.ship2 != null)
                        Level.ship2.score += this.GetHeadCostValue();
                    StarGame.GetLevel().score.killed++;
                }
                // Clearing the AI curves stops scripted movement for the rest of the death
                // animation.
                ai.curves.Clear();

                PlayDeathSound();

                if (go is Projectile)
                    killedBy = (Projectile)go;
            }
        }

        public override bool IsTrash()
        {
            bool ffScrolled;
            if (scrolledDownSafetyOffset == 0)
                ffScrolled = IsScrolledDown();
            else
                ffScrolled = IsScrolledDown(scrolledDownSafetyOffset);
            // An enemy that scrolls off the bottom is released whatever its state, without waiting
            // for any animation.
            if (((this.state == State.DEAD) && deathAnim.IsEnded()) || ffScrolled)
            {
                return true;
            }
            return false;
        }
        public virtual bool IsDead()
        {
            return state == State.DEAD;
        }


        /// <summary>
        /// Only switches the state: hp, score, sound and the death animation are left untouched, so
        /// the death animation is not restarted here.
        /// </summary>
        public void Die()
        {
            this.state = State.DEAD;
        }

        protected void MoveWithSpeedAndAngle(GameTime gameTime)
        {
            this.pos += Geom2DHelper.MakeTentakle(_rotation, Misc.GetOffsetPro100Ms(gameTime, -moveSpeedPro100Ms));
        }

        public override void DrawShadow(Camera camera)
        {
            if (state != State.DEAD)
                base.DrawShadow(camera);     
        }

        public override void DrawDbgInfo(Camera camera)
        {
            if (state != State.DEAD)
                base.DrawDbgInfo(camera);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Effects are positioned at the enemy's centre each update, so they follow it as it
            // moves.
            foreach (MyParticleEffect e in effects)
                e.Update(gameTime, this.GetCenter());
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            foreach (MyParticleEffect e in effects)
                e.Draw(camera);
        }

        public void EmmitCannonSteam(Vector2 pos, int time)
        {
            var particleEffect = new MyParticleEffect(TextureManager.steam_cannon_emmiter, TextureManager.steam_cannon_renderer, pos, false, true);
            particleEffect.holdMeAmMuzzle = true;
            effects.Add(particleEffect);
            // The scheduled lambda captures this particular effect, so after `time` only this
            // instance leaves the list.
            SceneManager.GetLevel().timer.ScheduleAction((() => effects.Remove(particleEffect)), time);
        }
    }
}
