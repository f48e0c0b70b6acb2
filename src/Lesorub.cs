/*
 * Runs a stationary enemy that scrolls with the background and swings an axe. At
 * LESORUB_WAIT_BEFORE_AIM a timer action swaps the axe's bounded swing for a fast unbounded
 * downward spin and plays a sound. Aim then fires at a random time in the second half of the spin
 * period and stops drawing the held axe. A small asterix sprite also spins beside the body.
 * Collision with the ship does not kill it, and a death with hp exhausted bursts three small power
 * bonuses.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{

    public class Lesorub : Enemy
    {
        private Animation axeAnim;
        private Animation asterixAnim;
        private float asterixAngle;
        /// <summary>
        /// The axe swings between pi/4 - 0.1 and pi/2 - 0.1 until the spin starts.
        /// </summary>
        private Pulser axeAngle = new Pulser(MathHelper.PiOver4 - 0.1f, MathHelper.PiOver4 - 0.1f, MathHelper.PiOver2 - 0.1f, 0.2f);
        private bool drawAxe = true;

        public Lesorub(Vector2 pos)
            : base(pos, 0, new Rectangle(0, 0, 64, 64), Balance.LESORUB_HP, 0)
        {

            
            baseAnim = new Animation(TextureManager.lvl3_en_lesorub_base);
            // Steam is chosen when the random draw is at most STEAM_CHANCE, so STEAM_CHANCE is the
            // steam probability.
            deathAnim =
                Misc.rand.NextDouble() > Enemy.STEAM_CHANCE ?
                TextureManager.littleExplosionAnim.MakeAnim() :
                TextureManager.explosionSteamAnim.MakeAnim();

            asterixAnim = new Animation(TextureManager.asterix32);
            shadowOffset = new Vector2(8);

            SetCollisionRadius(32);
            axeAnim = new Animation(TextureManager.lvl3_en_lesorub_axe);

            GetTimer().ScheduleAction(() => 
            {
                // Starting from the current value avoids a jump, and the float limits make the
                // spin effectively unbounded.
                axeAngle = new Pulser(axeAngle.Value, float.MinValue, float.MaxValue, 1.2f);
                axeAngle.growState = Range.GrowState.GROW_DOWN;
                AudioManager.PlaySound(AudioManager.s40["raskruchivanie topora.wav"]);
            }, Balance.LESORUB_WAIT_BEFORE_AIM);
            // Example: a wait of 1000 and a spin of 800 put Aim between 1400 and 1800, since 1000
            // + 400 + [0, 400) is truncated to an int.
            GetTimer().ScheduleAction(Aim, Balance.LESORUB_WAIT_BEFORE_AIM + (Balance.LESORUB_SPIN_BEFORE_AIM / 2) + (int)((Balance.LESORUB_SPIN_BEFORE_AIM / 2) * Misc.rand.NextDouble()));

            diesOnShipCollision = false;

        }

        protected override int GetHeadCostValue()
        {
            return Balance.LESORUB_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);
            // Clearing the timer cancels a pending Aim, so a dead Lesorub never throws.
            GetTimer().Clear();
            if (hp <= 0)
            {
                Bonus.BurstThreeRand(GetCenter(), Bonus.BonusType.LITTLE_POWER);
            }
        }
       
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            ScrollDownAsBg(gameTime);
            axeAngle.Update(gameTime);
            GetTimer().Update(gameTime);
            asterixAngle += Misc.GetOffsetPro100Ms(gameTime, 0.2f);
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            // Extra parts are hidden once dead, or when debug drawing shows only polygons.
            if (state != State.DEAD && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                if (drawAxe)
                {
                    // The origin (16, 48) is the pivot the axe swings around.
                    camera.Draw(axeAnim, pos + GetCenterOffset(), _rotation + axeAngle,
                        new Vector2(16, 48), drawColor);
                }

                // The asterix sits 4 pixels out from the center, at 0.75 pi plus the body
                // rotation.
                camera.Draw(asterixAnim, pos + GetCenterOffset() + Geom2DHelper.MakeTentakle(MathHelper.Pi * 0.75f + _rotation, 4), asterixAngle,
                    new Vector2(16), drawColor);
            }
        }

        private void Aim()
        {
            drawAxe = false;

            // The throw heads straight at the ship's center at this moment, scaled to
            // LESORUB_PROJECTILE_SPEED.
            Vector2 diff = Level.ship.GetCenter() - GetCenter();
            diff.Normalize();
            diff *= Balance.LESORUB_PROJECTILE_SPEED;

            var p = new EnemyProjectile(pos + GetCenterOffset(), new Rectangle(0, 0, 32, 48),
              new Animation(TextureManager.lvl3_en_lesorub_axe), Balance.LESORUB_PROJECTILE_DAMAGE, diff, true, 24);
            p.motionBlur = 5;
            StarGame.sceneManager.Add(p);
        }





    }
}
