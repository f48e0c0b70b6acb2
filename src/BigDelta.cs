/*
 * A large enemy that drifts down the screen and fires a rotating ring of projectiles on a timer.
 * The constructor schedules Aim on the object's own timer. Update advances that timer only while
 * the enemy is not dead, so firing stops once it dies. The tower_rotation that Update raises each
 * frame turns the drawn muzzle and screws and also rotates every shot direction in Aim, so the
 * fire pattern spins with the visible tower.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class BigDelta : Enemy
    {
        private Animation tower;
        private Animation screw;
        /// <summary>
        /// Grows by 0.3 per 100 ms in Update and is never wrapped here. Draw reads it for the
        /// sprite angles and Aim reads it to turn the bullet directions.
        /// </summary>
        private float tower_rotation = 0;
        /// <summary>
        /// Nothing in this class changes it, so the muzzle is drawn exactly on the centre.
        /// </summary>
        private Vector2 towerOffset = new Vector2(0, 0);

        public BigDelta(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle(0, 0, TextureManager.lvl1_en_big_d_corpse.Width, TextureManager.lvl1_en_big_d_corpse.Height),
                Balance.BIG_DELTA_HP, Balance.BIG_DELTA_COLLISION_DAMAGE)
        {
            this.baseAnim = new Animation(TextureManager.lvl1_en_big_d_corpse);
            this.deathAnim = TextureManager.explosionAnim.MakeAnim();
            this.screw = new Animation(TextureManager.lvl1_en_big_d_screw);
            this.tower = new Animation(TextureManager.lvl1_en_big_d_muzzle);

            SetCollisionRadius(Geom2DHelper.ALIGN * 0.75f);
            // Aim runs only when the timer is advanced, which happens in Update after the
            // dead-state check.
            GetTimer().ScheduleAction(Aim, Balance.BIG_DELTA_AIM_RATE, true);

            base.scrolledDownSafetyOffset = 512; // the big heads and bodies must first went out of map
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // base.Update still runs for a dead object; the early return then freezes its
            // position, its firing timer and its spin.
            if (state == State.DEAD)
                return;

            this.pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);

            GetTimer().Update(gameTime);

            this.tower_rotation += Misc.GetOffsetPro100Ms(gameTime, 0.3f);
        }

        protected override int GetHeadCostValue()
        {
            return Balance.BIG_DELTA_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl2);
            if (hp <= 0) // Корпус взорвали - дропы!
            {
                Bonus.BonusExplosion(GetCenter(), 7, Bonus.BonusType.LITTLE_POWER);
            }
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            if (this.state == State.BASE && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                camera.Draw(tower, this.GetCenter() + towerOffset, tower_rotation, drawColor);
                float screw_speed_mul = 1.7f;
                // Each screw turns at 1.7 times the tower angle, with the sign flipped between the
                // right (x 48) and left (x -48) screws so the two sides counter-rotate; the small
                // added constants only offset each screw's phase.
                camera.Draw(screw, this.GetCenter() + new Vector2(48, 26), tower_rotation * screw_speed_mul + 0.3f, drawColor);
                camera.Draw(screw, this.GetCenter() + new Vector2(-48, 26), tower_rotation * -screw_speed_mul, drawColor);
                camera.Draw(screw, this.GetCenter() + new Vector2(48, -13), tower_rotation * screw_speed_mul + 0.7f, drawColor);
                camera.Draw(screw, this.GetCenter() + new Vector2(-48, -13), tower_rotation * -screw_speed_mul + 0.17f, drawColor);                
            }
        }

        private void Aim()
        {
            // Each of the BIG_DELTA_PROJECTILE_NO directions is rotated by tower_rotation and
            // rescaled to BIG_DELTA_PROJECTILE_SPEED. A fixed BIG_DELTA_SPEED is then added to Y,
            // so shots fired forward move faster than shots fired backward.
            foreach (Vector2 dir in Misc.GetVectorsCircularFromCenter(Balance.BIG_DELTA_PROJECTILE_NO))
            {
                Vector2 scrV = dir; // скроллинг вглубь
                scrV = Geom2DHelper.RotatePoint(scrV, tower_rotation);
                scrV.Normalize();
                scrV *= Balance.BIG_DELTA_PROJECTILE_SPEED;
                scrV.Y += Balance.BIG_DELTA_SPEED;

                // The spawn point lies 8 units from the centre along the final velocity, so each
                // bullet starts just ahead of the centre in its own flight direction.
                Vector2 ofs = scrV; // положение пули
                ofs.Normalize();
                ofs *= 8;
                EnemyProjectile bullet = new EnemyProjectile(ofs + GetCenter(), new Rectangle(0, 0, 8, 8), TextureManager.bullet_arrow_24[TextureManager.BULLET_RED].MakeAnim(), Balance.BIG_DELTA_PROJECTILE_DAMAGE, scrV, false, 12);
                bullet.drawColor = Color.White;
                bullet._rotation = Misc.AngleToTarget(Vector2.Zero, scrV);
                bullet.motionBlur = 5;
                // Pulling back by half of the 8x8 bounds centres the bullet's box on the spawn
                // point.
                bullet.pos.X -= 4;
                bullet.pos.Y -= 4;
                StarGame.sceneManager.Add(bullet);
            }
            AudioManager.PlaySound(AudioManager.s40["neobichnii vistrel.wav"]);
        }
    }
}
