/*
 * A helicopter enemy that descends at its move speed until it reaches yBarrier, then sweeps left
 * and right across the title-safe area, driven by a Pulser, while its top rotors spin. A repeating
 * timer calls Aim, which fires three volleys: one straight down from the nose and one along each
 * side cannon's direction. Once the helicopter is sweeping, Aim adds the pulser's sideways speed
 * to the shots, then emits steam and schedules repeated shot sounds. A one-off timer later raises
 * yBarrier by a large amount, so the helicopter resumes descending. On death it schedules a series
 * of explosions and, if its hp ran out, scatters bonuses.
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
    public class Helli : Enemy
    {

        private Animation sponsonAnim;
        private Animation backScrewAnim;
        private Animation topTaleScrewAnim;
        private Animation topForwardScrewAnim;
        private Animation cannonAnim;
        private Animation light;

        private Pulser xPulser;
        private float yBarrier;

        /// <summary>
        /// These offsets are added to pos, the top-left of the 128 by 196 bounds. Negative values
        /// or values past 128 place parts outside the hull.
        /// </summary>
        private readonly Vector2 leftSponsonOffset = new Vector2(-16, 16);
        private readonly Vector2 rightSponsonOffset = new Vector2(80, 16);
        private readonly Vector2 leftBackScrewOffset = new Vector2(-16, -8);
        private readonly Vector2 rightBackScrewOffset = new Vector2(80, -8);
        private readonly Vector2 taleTopScrewOffset = new Vector2(16, 0);
        private readonly Vector2 forwardTopScrewOffset = new Vector2(32, 96);

        /// <summary>
        /// The nose muzzle sits at the horizontal centre (64) on the bottom edge (196).
        /// </summary>
        private readonly Vector2 centerCannonMuzzle = new Vector2(64, 196);

        /// <summary>
        /// A side cannon fires along muzzle minus base: (-48, 80) on the left and (48, 80) on the
        /// right, mirror images pointing down and outward.
        /// </summary>
        private readonly Vector2 leftCannonMuzzle = new Vector2(-32, 128);
        private readonly Vector2 leftCannonBase = new Vector2(16, 48);
        private readonly Vector2 rightCannonMuzzle = new Vector2(160, 128);
        private readonly Vector2 rightCannonBase = new Vector2(112, 48);
        
        private readonly Vector2 leftLightOffset = new Vector2(-8, 136);
        private readonly Vector2 rightLightOffset = new Vector2(72, 136);
        


        public Helli(Vector2 pos, float moveSpeed, float yBarrier)
            : base(pos, moveSpeed, new Rectangle(0, 0, 128, 196), Balance.HELLI_HP, Balance.HELLI_COLLISION_DAMAGE)
        {
            this.yBarrier = yBarrier;

            // The sweep keeps 96 pixels inside the title-safe area on each side. The extra 128 on
            // the right is the hull width, so the right edge of the sprite also stays inside. The
            // sweep runs at half the descent speed.
            xPulser = new Pulser(pos.X, Misc.titleSafeArea.Left + 96, Misc.titleSafeArea.Right - 128 - 96, moveSpeedPro100Ms/2);

            baseAnim = new Animation(TextureManager.lvl2_helli_base);
            deathAnim = TextureManager.explosionAnim.MakeAnim();
            
            sponsonAnim = new Animation(TextureManager.lvl2_helli_sponson);
            backScrewAnim = new Animation(TextureManager.lvl2_helli_screw_back);
            topTaleScrewAnim = new Animation(TextureManager.lvl2_helli_screw_top_big);
            topForwardScrewAnim = new Animation(TextureManager.lvl2_helli_screw_top);

            cannonAnim = new Animation(TextureManager.lvl2_helli_cannon);
            light = TextureManager.lvl2_helli_light.MakeAnim();
                

            SetCollisionType(CollisionDetector.CollisionType.POLY);
            // Collision uses a polygon made from the bounds rectangle rather than a radius.
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(bounds));



            GetTimer().ScheduleAction(Aim, Balance.HELLI_AIM_RATE, true);
            // Raising yBarrier far below the screen ends the sweep, because Update then takes the
            // descent branch again.
            GetTimer().ScheduleAction(() => this.yBarrier += 100500, 13000);

            effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_little_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(-48,  -104), true, false));
            effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_little_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(48,  -104), true, false));


            scrolledDownSafetyOffset = 512;
        }

        public override void Update(GameTime gameTime)
        {

            base.Update(gameTime);

            // In this method only the back rotor animation is advanced; the top rotors turn
            // through screwRotation instead.
            backScrewAnim.Update(gameTime);

            if (state == State.DEAD)
            {
                if (!boomDone)
                {
                    // Four repeating actions are scheduled at once, so every tick plays four
                    // explosion sounds and adds four random explosions near the centre.
                    for (int i = 0 ; i < 4 ; i++)
                        GetTimer().ScheduleAction(() =>
                        {
                            AudioManager.PlaySound(AudioManager.xpl2);
                            StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48), 48, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                        }, 70, true, 5);

                    // Update keeps running while the helicopter is dead, so this flag makes the
                    // death burst happen once.
                    boomDone = true;

                    if (hp <= 0)
                        Bonus.BonusExplosion(GetCenter(), 16, Bonus.BonusType.LITTLE_POWER);
                }


            }

            // The timer runs before the dead-state return so that the scheduled explosions still
            // play out after death.
            GetTimer().Update(gameTime);


            if (state == State.DEAD) return;

            // The helicopter descends until it reaches yBarrier, then its x comes from the pulser
            // each frame.
            if (pos.Y < yBarrier) pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
            else
            {
                xPulser.Update(gameTime);
                pos.X = xPulser;
            }

            screwRotation += Misc.GetOffsetPro100Ms(gameTime, Balance.HELLI_SCREW_SPEED);
        }

        private float screwRotation;
        private bool boomDone;

        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY && state != State.DEAD)
            {
                // The side cannons are drawn tilted by ±π/6 around their bases and painted before
                // base.Draw, so the hull covers them. The top rotors are drawn after the hull, so
                // they sit on top. When the debug mode shows only polygons, all parts are hidden.
                camera.Draw(cannonAnim.Image, pos + leftCannonBase, MathHelper.Pi / 6f, new Vector2(16, 0), drawColor);
                camera.Draw(cannonAnim.Image, pos + rightCannonBase, -MathHelper.Pi / 6f, new Vector2(16, 0), drawColor);

                camera.Draw(backScrewAnim, pos + leftBackScrewOffset, drawColor);
                camera.Draw(backScrewAnim, pos + rightBackScrewOffset, drawColor);
                camera.Draw(sponsonAnim, pos + leftSponsonOffset, drawColor);
                camera.Draw(sponsonAnim, pos + rightSponsonOffset, drawColor);  
            
                camera.Draw(light, pos + leftLightOffset, drawColor);
                camera.Draw(light, pos + rightLightOffset, drawColor);  
     
            }

            base.Draw(camera);

            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY && state != State.DEAD)
            {

                // The two top rotors turn at the same rate in opposite directions.
                camera.Draw(topForwardScrewAnim, pos + forwardTopScrewOffset + new Vector2(32), -screwRotation, drawColor);
                camera.Draw(topTaleScrewAnim, pos + taleTopScrewOffset + new Vector2(48), screwRotation, drawColor);
            }

         
        }

        override protected int GetHeadCostValue()
        {
            return Balance.HELLI_POINTS;
        }

        override protected void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl2);
        }

        private void Aim()
        {
            if (state == State.DEAD) return;

            // One animation instance is shared by every bullet created in this call.
            var bulletAnim = TextureManager.bullet_arrow_24[TextureManager.BULLET_ORANGE].MakeAnim();

            Vector2 p = Vector2.Zero;

            // The multiplier starts at 1 and grows in steps of 0.1 while it stays below 2. The
            // bullets of one volley share a direction at rising speeds, so they spread into a
            // line.
            for (float m = 1; m < 2; m += 0.1f)
            {
                Vector2 dir = new Vector2(0, 1);
                dir.Normalize();

                dir *= Balance.HELLI_PROJECTILE_SPEED * m;

                // While sweeping, the pulser's speed is added to x in the current sweep direction,
                // with GROW_DOWN taken as negative x. The volley therefore carries the
                // helicopter's sideways drift.
                if (pos.Y >= yBarrier) dir.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);

                EnemyProjectile ep = new EnemyProjectile(pos + centerCannonMuzzle + new Vector2(-8), new Rectangle(0, 0, 16, 16), bulletAnim, Balance.HELLI_PROJECTILE_DAMAGE, dir, false, 8);

                // Turns the arrow sprite to face along its velocity.
                ep._rotation = Misc.AngleToTarget(Vector2.Zero, dir);

                StarGame.sceneManager.Add(ep);

                // After the loop, p holds the centre of the last and fastest bullet, which is
                // where the steam appears.
                p = ep.GetCenter();
            }

            EmmitCannonSteam(p, 350);




            for (float m = 1; m < 2; m += 0.1f)
            {
                Vector2 dir = leftCannonMuzzle - leftCannonBase;
                dir.Normalize();

                dir *= Balance.HELLI_PROJECTILE_SPEED * m;

                if (pos.Y >= yBarrier) dir.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);

                EnemyProjectile ep = new EnemyProjectile(pos + leftCannonMuzzle + new Vector2(-8), new Rectangle(0, 0, 16, 16), bulletAnim, Balance.HELLI_PROJECTILE_DAMAGE, dir, false, 8);

                ep._rotation = Misc.AngleToTarget(Vector2.Zero, dir);

                StarGame.sceneManager.Add(ep);

                p = ep.GetCenter();
            }

            EmmitCannonSteam(p, 350);



            for (float m = 1; m < 2; m += 0.1f)
            {
                Vector2 dir = rightCannonMuzzle - rightCannonBase;
                dir.Normalize();

                dir *= Balance.HELLI_PROJECTILE_SPEED * m;

                if (pos.Y >= yBarrier) dir.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);

                EnemyProjectile ep = new EnemyProjectile(pos + rightCannonMuzzle + new Vector2(-8), new Rectangle(0, 0, 16, 16), bulletAnim, Balance.HELLI_PROJECTILE_DAMAGE, dir, false, 8);

                ep._rotation = Misc.AngleToTarget(Vector2.Zero, dir);

                StarGame.sceneManager.Add(ep);

                p = ep.GetCenter();
            }

            EmmitCannonSteam(p, 350);



            // The shot sound repeats through the timer, so each volley produces a burst of sounds
            // rather than one.
            GetTimer().ScheduleAction(() => AudioManager.PlaySound(AudioManager.s40["neobichnii vistrel.wav"]), 40, true, 7);
        }
    }
}
