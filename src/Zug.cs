/*
 * Runs a train enemy, a ChainEnemy whose head moves along Y at moveSpeed and carries cannons on
 * its wagons. The constructor spaces the cannons, sets them up and starts their aim timers. Update
 * moves the head and each live cannon by the same Y offset so they keep pace. OnDeath marks all
 * cannons as trash.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    // ========================================================
    // ========================|    Zug    |===================
    // ========================================================
    public class Zug : ChainEnemy
    {
        private Animation light;
        public float moveSpeed;
        private List<ClockCannon> cannons = new List<ClockCannon>();

        public Zug(Vector2 pos, int chainNo, float moveSpeed)
            : base(pos, TextureManager.lvl1_en_zug_head, TextureManager.lvl1_en_zug_wagen, chainNo)
        {
            drawColor = Color.LightGray;
            this.moveSpeed = moveSpeed;
            for (int i=0; i<chainNo-1; i+= 2) {
                // Cannons sit on every other wagon: with chainNo 5, i takes 0 and 2, giving
                // offsets -128 and -384; a negative moveSpeed mirrors them.
                Vector2 wagenPos = new Vector2(0, i * -128 - 128);
                if (moveSpeed < 0)
                    wagenPos *= -1;

                ClockCannon c = new ClockCannon(pos + wagenPos, 
                                                TextureManager.lvl1_en_zug_cannon_base, 
                                                TextureManager.lvl1_en_zug_cannon, 
                                                new Vector2(16, 48), 
                                                new Vector2(48, 16), 
                                                48, 
                                                Balance.ZUG_CANNON_HP);


                c.projSpeed = Balance.ZUG_CANNON_PROJECTILE_SPEED;
                c.projDmg = Balance.ZUG_CANNON_PROJECTILE_DAMAGE;
                // Adds random spread below a fifth of the base so cannons aim out of step; for a
                // base of 100, aimRate falls between 100 and 119.
                c.aimRate = Balance.ZUG_CANNON_AIM_RATE + Misc.rand.Next(Balance.ZUG_CANNON_AIM_RATE / 5);
                c.headCost = Balance.ZUG_CANNON_POINTS;
                c.projAnim = TextureManager.bullet_duga_12[TextureManager.BULLET_PURPLE].MakeAnim();
                c.projIsRotating = false;
                // The timer is cleared before Aim is scheduled to repeat at aimRate.
                c.GetTimer().Clear();
                c.shoot_sound = AudioManager.cannon_shoot;
                c.GetTimer().ScheduleAction(c.Aim, c.aimRate, true);
                c.onGround = false;

                cannons.Add(c);
            }
            isTilesExtractionDone = false;
            AudioManager.PlaySound(AudioManager.zug_truba);
            AudioManager.PlaySound(AudioManager.zug_vorbei);
            AudioManager.PlaySound(AudioManager.zug_vorbei);

            // light
            light = TextureManager.lvl1_en_zug_beam.MakeAnim();

            // effects
            effects.Add(new MyParticleEffect(TextureManager.zug_steam_emmiter,
                TextureManager.zug_steam_renderer, 
                new Vector2(16, 32), true, false));
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Runs after base.Update has snapped pos to the first segment, so the chain receives
            // the moved head next frame.
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeed);
            foreach (ClockCannon c in cannons)
            {
                if (!c.IsTrash())
                {
                    // The same offset as the head keeps each cannon at its place along the train;
                    // trashed cannons are skipped.
                    c.pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeed);
                }
            }

            foreach (MyParticleEffect effect in effects)
                effect.Update(gameTime, getTileCenter(0)); // move effect with head of the train
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);
            foreach (ClockCannon c in cannons)
            {
                if (!c.IsTrash())
                {
                    c.Draw(camera);
                }
            }
            
            // draw light:
            if (moveSpeed > 0)
                camera.Draw(light, pos);
            else
                camera.Draw(light.Image, pos + new Vector2(tileSize * 2),
                    MathHelper.Pi, new Vector2(tileSize * 2, 0));
        }

        public List<ClockCannon> GetCannons()
        {
            // Returns the list itself, so callers see the cannons that OnDeath marks as trash.
            return cannons;
        }

        public override void OnDeath()
        {
            base.OnDeath();

            // destroy all cannons
            foreach (ClockCannon c in cannons)
            {
                c.SetTrash();
            }
        }
    }
}
