/*
 * A helicopter enemy moves by a three-state machine and fires from two recoiling cannons in turn.
 * Update moves it by its KillaState: down while facing the player's ship, toward the screen
 * centre, or around the centre at a fixed radius. ks starts at GO_DOWN, and goAwayTimer sets it
 * back to GO_DOWN after 17000. Its own timer alternates AimLeft and AimRight. The position helpers
 * derive every part from the centre and _rotation, and both Draw and the aim methods use them, so
 * drawn barrels and fired bullets line up.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StarAttack;

namespace StarAttack
{
    public class Killakopta : Enemy
    {
        /// <summary>
        /// Sideways distance of each side leg from the axis; a third leg is drawn at the centre.
        /// </summary>
        private static readonly int LEG_DIST = 42;
        /// <summary>
        /// Sideways distance of each cannon from the body's axis.
        /// </summary>
        private static readonly int CANNONS_DIST = 16;

        public enum KillaState { GO_DOWN, GO_TO_SCREEN_CENTER, DO_CIRCLES }

        private Animation gear96Anim,
                          gear64Anim,
                          screwAnim,
                          screwBaseAnim,
                          taleScrewAnim,

                          legAnim,

                          cockpitAnim,
                          cannonBaseAnim,
                          cannonMuzzleAnim;

        private float screwAngle;
        private float screwAngleSpeed = 0.6f;

        /// <summary>
        /// Recoil offsets for the cannons. Each shot sets one to grow, OnMax turns it back down,
        /// and the barrel position subtracts the value from 24.
        /// </summary>
        private Range leftCannonOffset = new Range(0, 16, 8);
        private Range rightCannonOffset = new Range(0, 16, 8);

        public KillaState ks;

        private float doCirclesAngle;

        private Timer goAwayTimer = new Timer();

        public Killakopta(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle(0, 0, 96, 192), Balance.KILLAKOPTA_HP, Balance.KILLAKOPTA_COLLISION_DAMAGE) 
        {
            baseAnim = new Animation(TextureManager.lvl4_killakopta_base);
            deathAnim = new Animation(TextureManager.voidDeathAnim);

            gear96Anim = new Animation(TextureManager.asterix96);
            gear64Anim = new Animation(TextureManager.asterix64);
            screwAnim = new Animation(TextureManager.lvl4_killakopta_screw);
            taleScrewAnim = new Animation(TextureManager.lvl4_killakopta_screw_tale);

            legAnim = new Animation(TextureManager.lvl4_killakopta_leg);

            cockpitAnim = TextureManager.lvl4_killakopta_cockpit.MakeAnim();
            cannonBaseAnim = TextureManager.lvl4_killakopta_cannon_base.MakeAnim();
            cannonMuzzleAnim = TextureManager.lvl4_killakopta_cannon_muzzle.MakeAnim();
            screwBaseAnim = TextureManager.lvl4_killakopta_screw_base.MakeAnim();

            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(0, 0, 96, 192)));

            // π is only the starting angle; in GO_DOWN, Update replaces it with the angle to the
            // ship.
            _rotation = (float) Math.PI;

            GetTimer().ScheduleAction(AimLeft, Balance.KILLAKOPTA_AIM_RATE, true);
            // AimRight's repeating schedule starts 100 after AimLeft's, so the cannons fire
            // alternately at the same rate rather than together.
            GetTimer().ScheduleAction(() => { GetTimer().ScheduleAction(AimRight, Balance.KILLAKOPTA_AIM_RATE, true); }, 100);

            SetExplosion(new Explosion(pos, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));

            // Whatever state ks has reached, after 17000 it is forced back to GO_DOWN, where
            // IsTrash uses the base rule again.
            goAwayTimer.ScheduleAction(() => { ks = KillaState.GO_DOWN; Misc.DrawTextOnScreen(ks); Misc.WriteLine(ks); }, 17000);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (state == State.DEAD) return;

            switch (ks)
            {
                case KillaState.GO_DOWN:
                    pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
                    _rotation = Misc.AngleToTarget(GetCenter(), Level.ship.GetCenter());
                    break;

                case KillaState.GO_TO_SCREEN_CENTER:
                    
                    var dir = (Misc.GetScreenCenter() - GetCenter());
                    dir.Normalize();
                    pos += dir*Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);

                    // Once within KILLAKOPTA_DIST_FROM_CENTER, the circle angle is seeded from the
                    // centre toward the current position, so circling continues from there.
                    if (Vector2.Distance(Misc.GetScreenCenter(), GetCenter()) <= Balance.KILLAKOPTA_DIST_FROM_CENTER)
                    {
                        ks = KillaState.DO_CIRCLES;
                        doCirclesAngle = Misc.AngleToTarget(Misc.GetScreenCenter(), GetCenter());
                    }

                    _rotation = Misc.AngleToTarget(GetCenter(), Misc.GetScreenCenter());
                    break;

                case KillaState.DO_CIRCLES:

                    _rotation = Misc.AngleToTarget(GetCenter(), Misc.GetScreenCenter());

                    // The angle grows by a fixed step on each Update call, not scaled by elapsed
                    // time. The centre is then placed on the circle of radius
                    // KILLAKOPTA_DIST_FROM_CENTER.
                    doCirclesAngle += Balance.KILLAKOPTA_DO_CIRCLES_SPEED;
                    SetCenterIn(Misc.GetScreenCenter() + Geom2DHelper.MakeTentakle(doCirclesAngle, Balance.KILLAKOPTA_DIST_FROM_CENTER));
                    break;
            }

            // Both timers advance only while alive, because Update returns earlier when the state
            // is DEAD.
            goAwayTimer.Update(gameTime);
            GetTimer().Update(gameTime);

            screwAngle += Misc.GetOffsetPro100Ms(gameTime, screwAngleSpeed);
            leftCannonOffset.Update(gameTime);
            rightCannonOffset.Update(gameTime);
        }

        public override void Draw(Camera camera)
        {
            // Legs and cannons are drawn before the body so it covers their inner ends; gears,
            // tail rotor, cockpit and blades come after and lie on top.
            if (state == State.BASE && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                camera.Draw(legAnim, GetLeftLeg(), drawColor, _rotation, new Vector2(16, 64));
                camera.Draw(legAnim, GetRightLeg(), drawColor, _rotation, new Vector2(16, 64));
                camera.Draw(legAnim, GetCenter(), drawColor, _rotation, new Vector2(16, 64));

                camera.Draw(cannonMuzzleAnim, GetLeftCannonStvol(), drawColor, _rotation, new Vector2(8, 24));
                camera.Draw(cannonMuzzleAnim, GetRightCannonStvol(), drawColor, _rotation, new Vector2(8, 24));

                camera.Draw(cannonBaseAnim, GetLeftCannonBase(), drawColor, _rotation, new Vector2(8, 16));
                camera.Draw(cannonBaseAnim, GetRightCannonBase(), drawColor, _rotation, new Vector2(8, 16));
            }

            base.Draw(camera);

            if (state == State.BASE && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // The large gear turns at half the rotor speed one way and the small one at full
                // speed the other way, both relative to the heading.
                camera.Draw(gear96Anim, GetAxe(), drawColor, _rotation + screwAngle/2, Misc.v48);
                camera.Draw(gear64Anim, GetAxe(), drawColor, _rotation - screwAngle, Misc.v32);
                // The tail rotor uses -screwAngle alone and ignores the heading.
                camera.Draw(taleScrewAnim, GetTale(), drawColor, -screwAngle, Misc.v32);

                camera.Draw(cockpitAnim, GetCockpit(), drawColor, _rotation, Misc.v32);

                var SCREW_COUNT = 5;
                // Five blades spaced 2π/5 apart, adding 0, 1.26, 2.51, 3.77 and 5.03 radians to
                // screwAngle.
                for (int i = 0; i < SCREW_COUNT; i++)
                {
                    camera.Draw(screwAnim, GetAxe(), drawColor, screwAngle + i * (float)(2 * Math.PI) / SCREW_COUNT, new Vector2(28, 93));
                }

                camera.Draw(screwBaseAnim, GetCenter(), drawColor, screwAngle, new Vector2(12));
            }
        }

        public override void OnDeath()
        {
            base.OnDeath();

            // Four extra random explosions are spread around the centre.
            for (int i = 0; i < 4; i++)
			{
                StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48), 48, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));   
			}
        }

        protected override int GetHeadCostValue()
        {
            return Balance.KILLAKOPTA_POINTS;
        }

        public override bool IsTrash()
        {
            // Only GO_DOWN uses the base rule. In the other states the helicopter becomes trash
            // only once dead with its death animation ended, so the base rule is not consulted
            // there.
            if (ks == KillaState.GO_DOWN) return base.IsTrash();
            return (state == State.DEAD && deathAnim.IsEnded());
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);

            // Bonuses drop only when killed by damage; the missile bonus has a 50% chance
            // (NextDouble() > 0.5).
            if (hp <= 0)
            {
                Bonus.BonusMultiExplosion(GetCenter(), 6, Bonus.BonusType.LITTLE_POWER, 16, 3, 100);
                if (Misc.rand.NextDouble() > 0.5) DropBonusDown(Bonus.BonusType.MISSLE);
            }
        }

        Vector2 GetAxe()
        {
            return GetCenter();
        }

        /// <summary>
        /// The negative length puts the tail rotor 80 behind the centre, opposite the heading.
        /// </summary>
        Vector2 GetTale()
        {
            return GetCenter() + Geom2DHelper.MakeTentakle(_rotation, -80);
        }

        
        Vector2 GetLeftLeg()
        {
            return GetAxe() + Geom2DHelper.MakeTentakle(_rotation + (float)Math.PI / 2, LEG_DIST);
        }

        Vector2 GetRightLeg()
        {
            return GetAxe() + Geom2DHelper.MakeTentakle(_rotation + (float)Math.PI / 2, -LEG_DIST);
        }

        Vector2 GetCockpit()
        {
            return GetCenter() + Geom2DHelper.MakeTentakle(_rotation, 64);
        }
        
        /// <summary>
        /// Cannon base: 96 ahead of the centre along the heading, then CANNONS_DIST to one side;
        /// the right cannon uses the negative side offset.
        /// </summary>
        Vector2 GetLeftCannonBase()
        {
            return GetCenter() + Geom2DHelper.MakeTentakle(_rotation, 96) + Geom2DHelper.MakeTentakle(_rotation + (float)Math.PI / 2, CANNONS_DIST);
        }

        Vector2 GetRightCannonBase()
        {
            return GetCenter() + Geom2DHelper.MakeTentakle(_rotation, 96) + Geom2DHelper.MakeTentakle(_rotation + (float)Math.PI / 2, -CANNONS_DIST);
        }

        /// <summary>
        /// The barrel point sits 24 ahead of its base minus the recoil offset, so the barrel pulls
        /// back toward the base as the offset grows.
        /// </summary>
        Vector2 GetLeftCannonStvol()
        {
            return GetLeftCannonBase() + Geom2DHelper.MakeTentakle(_rotation, 24 - leftCannonOffset);
        }

        Vector2 GetRightCannonStvol()
        {
            return GetRightCannonBase() + Geom2DHelper.MakeTentakle(_rotation, 24 - rightCannonOffset);
        }

        /// <summary>
        /// The muzzle is 16 further along the heading than the barrel point.
        /// </summary>
        Vector2 GetLeftCannonMuzzle()
        {
            return GetLeftCannonStvol() + Geom2DHelper.MakeTentakle(_rotation, 16);
        }

        Vector2 GetRightCannonMuzzle()
        {
            return GetRightCannonStvol() + Geom2DHelper.MakeTentakle(_rotation, 16);
        }
        

        /// <summary>
        /// Muzzle minus barrel is a vector of 16 along the heading. After normalising, the bullet
        /// flies along the helicopter's heading at KILLAKOPTA_PROJECTILE_SPEED.
        /// </summary>
        public void AimLeft()
        {
            var diretion = GetLeftCannonMuzzle() - GetLeftCannonStvol();
            diretion.Normalize();
            diretion *= Balance.KILLAKOPTA_PROJECTILE_SPEED;

            var bullet = new EnemyProjectile(GetLeftCannonMuzzle() - Misc.v4, new Rectangle(0, 0, 12, 12), TextureManager.bullet_circle_12[TextureManager.BULLET_GREEN].MakeAnim(), Balance.KILLAKOPTA_PROJECTILE_DAMAGE, diretion, true, 12);
            StarGame.sceneManager.Add(bullet);
            EmmitCannonSteam(bullet.GetCenter(), 150);

            // Starts the left barrel's recoil: the offset grows to its maximum, where the OnMax
            // callback turns it back down.
            leftCannonOffset.growState = Range.GrowState.GROW_UP;
            leftCannonOffset.OnMax(() => { leftCannonOffset.growState = Range.GrowState.GROW_DOWN; });

            AudioManager.PlaySound(AudioManager.s40["bistrii vistrel.wav"]);
        }

        public void AimRight()
        {
            var diretion = GetRightCannonMuzzle() - GetRightCannonStvol();
            diretion.Normalize();
            diretion *= Balance.KILLAKOPTA_PROJECTILE_SPEED;

            var bullet = new EnemyProjectile(GetRightCannonMuzzle() - Misc.v4, new Rectangle(0, 0, 12, 12), TextureManager.bullet_circle_12[TextureManager.BULLET_GREEN].MakeAnim(), Balance.KILLAKOPTA_PROJECTILE_DAMAGE, diretion, true, 12);
            StarGame.sceneManager.Add(bullet);
            EmmitCannonSteam(bullet.GetCenter(), 150);

            rightCannonOffset.growState = Range.GrowState.GROW_UP;
            rightCannonOffset.OnMax(() => { rightCannonOffset.growState = Range.GrowState.GROW_DOWN; });

            AudioManager.PlaySound(AudioManager.s40["bistrii vistrel.wav"]);
        }
    }
}
