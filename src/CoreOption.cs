/*
 * CoreOption is a ring member whose position Core sets every frame and whose AimDanmaku Core
 * calls. Its own Update only turns it toward the screen centre and advances its screw angle.
 * IsTrash always returns false.
 */
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class CoreOption : Enemy
    {
        Animation screwAnim;
        Animation garpun_proj;

        float screwAngle;

        /// <summary>
        /// Public so that Core can negate it for alternate options, making neighbouring screws spin
        /// in opposite directions.
        /// </summary>
        public float SCREW_ROTATION_SPEED = 0.3f;

        public CoreOption(Vector2 pos)
            : base(pos, 10, new Rectangle(0, 0, 128, 128), Balance.CORE_OPTION_HP, Balance.CORE_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.lvl6_turtle_core_option.MakeAnim();
            deathAnim = TextureManager.littleExplosionAnim.MakeAnim();
            screwAnim = TextureManager.lvl2_helli_screw_top.MakeAnim();
            garpun_proj = TextureManager.bullet_cannon_32[TextureManager.BULLET_GREEN].MakeAnim();

            diesOnShipCollision = false;

            SetCollisionRadius(64f);
        }

        protected override int GetHeadCostValue()
        {
            return 50;
        }

        protected override void PlayDeathSound()
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Faces the screen centre; AimDanmaku takes its firing direction from this angle.
            _rotation = Misc.AngleToTarget(GetCenter(), Misc.GetScreenCenter());
            screwAngle += Misc.GetOffsetPro100Ms(gameTime, SCREW_ROTATION_SPEED);
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);
            camera.Draw(screwAnim, GetCenter(), Color.White, screwAngle);
        }

        public override bool IsTrash()
        {
            return false;
        }

        public void AimDanmaku()
        {
            // The loop runs once, so i is 0 and the speed is exactly
            // Balance.CORE_OPTION_DANMAKU_SPEED.
            for(int i =0; i < 1;i++)
            {
                // The fire point lies 72 px from the centre, and the shot travels along the
                // centre-to-fire-point direction; its 32 by 32 box is placed at the fire point
                // minus Misc.v32.
                Vector2 firePoint = GetCenter() + Geom2DHelper.MakeTentakle(_rotation, -72, MathHelper.PiOver2);
                Vector2 uj = firePoint - GetCenter();
                uj.Normalize();
                uj *= Balance.CORE_OPTION_DANMAKU_SPEED + i * 3;

                EnemyProjectile p = new EnemyProjectile(firePoint - Misc.v32, new Rectangle(0, 0, 32, 32), garpun_proj, Balance.CORE_OPTION_DANMAKU_DAMAGE, uj, false, 16);
                p.drawColor = Color.Wheat;
                StarGame.sceneManager.Add(p);

                EmmitCannonSteam(p.GetCenter(), 350);
            }
            AudioManager.PlaySound(AudioManager.cannon_shoot);
        }

    }
}
