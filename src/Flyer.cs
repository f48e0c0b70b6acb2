/*
 * Runs a small enemy that moves straight down, drawn rotated by Pi, with a rectangle collision
 * polygon. It carries one ClockCannon that rides at a fixed offset and aims at FLYER_AIM_RATE. On
 * death it explodes, and only when its hp has run out does it scatter power bonuses.
 */
using Microsoft.Xna.Framework;

namespace StarAttack
{
    class Flyer : Enemy
    {
        ClockCannon cannon;
        public Flyer(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Microsoft.Xna.Framework.Rectangle(0, 0, 72, 96), Balance.FLYER_HP, Balance.FLYER_COLLISION_DAMAGE)
        {
            baseAnim = new Animation(TextureManager.lvl4_flyer_base);
            deathAnim = new Animation(TextureManager.voidDeathAnim);
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Microsoft.Xna.Framework.Rectangle(0, 0, 72, 96)));
            _rotation = MathHelper.Pi;

            // The cannon starts at pos+(36,48), but Update re-places it at pos+(-30,-28) every
            // frame before updating it.
            cannon = new ClockCannon(pos + new Vector2(36, 48)
                            , TextureManager.lvl1_en_zug_cannon_base
                            , TextureManager.lvl1_en_zug_cannon
                            , new Vector2(16, 48)
                            , Vector2.Zero
                            , 48
                            , Balance.ZUG_CANNON_HP);
            cannon.onGround = false;
            cannon.projDmg = Balance.FLYER_PROJECTILE_DAMAGE;
            cannon.projSpeed = Balance.FLYER_PROJECTILE_SPEED;
            cannon.projColor = Color.White;
            cannon.projAnim = TextureManager.bullet_circle_12[TextureManager.BULLET_RED].MakeAnim();
            cannon.GetTimer().Clear();
            // Clear drops whatever the cannon's timer already holds, so aiming follows
            // FLYER_AIM_RATE alone.
            cannon.GetTimer().ScheduleAction(cannon.Aim, Balance.FLYER_AIM_RATE, true);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (state == State.DEAD) return;

            // Moves down by moveSpeedPro100Ms per 100 ms of frame time.
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);

            GetTimer().Update(gameTime);

            cannon.pos = pos + new Vector2(-30, -28);
            cannon.Update(gameTime);

        }

        protected override int GetHeadCostValue()
        {
            return Balance.FLYER_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);
            // Bonuses drop only when hp has reached zero, so a death with hp still positive plays
            // the sound but scatters nothing; otherwise seven LITTLE_POWER bonuses appear.
            if (hp <= 0)
                Bonus.BonusExplosion(GetCenter(), 7, Bonus.BonusType.LITTLE_POWER);
        }

        public override void OnDeath()
        {
            base.OnDeath();
            // The two offsets add to (-48,-24) from the center.
            StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48) + new Vector2(0, 24), 0, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            // The cannon is drawn only in BASE, after the body.
            if (state == State.BASE)
                cannon.Draw(camera);
        }
    }
}
