using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    /// <summary>
    /// Enemy made of separately drawn parts (body, lamps, engine, four spinning skis, a
    /// three-barrel cannon and lights), with its cannon aimed at the player's ship and firing from
    /// three barrels in turn. The constructor queues every timed action on the object's own timer,
    /// which only advances when Update calls it. Draw computes the cannon point and the angle to
    /// the ship, and the Aim methods read those two fields to place and aim each shot, so shots use
    /// the values from the latest Draw. After a fixed delay the object marks itself trash, and on
    /// death it schedules a series of explosions on the level timer.
    /// </summary>
    public class Snowraider : Enemy
    {
        private Animation lampAnim;
        private Animation engineAnim;
        private Animation skiAnim;
        private Animation cannonBaseAnim;
        private Animation cannonStvolAnim;
        private Animation light;
        /// <summary>
        /// Set by a timed action in the constructor and joined with the base result in IsTrash.
        /// </summary>
        private bool trash = false;
        /// <summary>
        /// Spin angle of the skis, growing by 0.8 per 100 ms of game time; two skis turn with it
        /// and two against it.
        /// </summary>
        private float propAngle = 0;
        /// <summary>
        /// Both fields are written in Draw and read in Aim1, Aim2 and Aim3, and stay at zero until
        /// the first Draw.
        /// </summary>
        private Vector2 cannonBasePoint;
        private float angleToShip;
        /// <summary>
        /// Each pulser gives one barrel's recoil distance, turned into an offset along the aim
        /// angle in Draw.
        /// </summary>
        private Pulser otda4aPulser1 = new Pulser(-4, -4, 4, 4);
        private Pulser otda4aPulser2 = new Pulser(0, -4, 4, 4);
        private Pulser otda4aPulser3 = new Pulser(4, -4, 4, 4);

        public Snowraider(Vector2 pos, int chainNo)
            : base(
            pos,
            Balance.SNOWRAIDER_BEZIER_SPEED,
            new Rectangle(0, 0, 128, 256),
            Balance.SNOWRAIDER_HP,
            Balance.SNOWRAIDER_COLLISION_DAMAGE)
        {
            baseAnim = new Animation(TextureManager.lvl3_en_snowraider_body);
            lampAnim = new Animation(TextureManager.lvl3_en_snowraider_lamp);
            engineAnim = new Animation(TextureManager.lvl3_en_snowraider_engine);
            skiAnim = new Animation(TextureManager.lvl3_en_snowraider_ski);
            cannonBaseAnim = new Animation(TextureManager.lvl3_en_snowraider_cannon_base);
            cannonStvolAnim = new Animation(TextureManager.lvl3_en_snowraider_cannon_stvol);
            deathAnim = new Animation(TextureManager.lvl3_en_lesorub_death);
            light = TextureManager.blueLight.MakeAnim();

            // After 7000 on the object's timer the enemy asks to be removed, whether or not it was
            // destroyed.
            GetTimer().ScheduleAction(() => { trash = true; }, 7000);
            GetTimer().ScheduleAction(Aim1, Balance.SNOWRAIDER_AIM_RATE, true);
            // The three barrels fire at the same rate, with Aim2 and Aim3 starting a third and two
            // thirds of a period after Aim1, so the shots alternate instead of going off together.
            GetTimer().ScheduleAction(() => GetTimer().ScheduleAction(Aim2, Balance.SNOWRAIDER_AIM_RATE, true), Balance.SNOWRAIDER_AIM_RATE / 3);
            GetTimer().ScheduleAction(() => GetTimer().ScheduleAction(Aim3, Balance.SNOWRAIDER_AIM_RATE, true), Balance.SNOWRAIDER_AIM_RATE * 2 / 3);
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            // Hits only count inside a 64x64 square at (32, 148) of the 128x256 bounds, not across
            // the whole sprite.
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(32, 148, 64, 64)));
            // The enemy stays alive after touching the ship instead of being removed.
            diesOnShipCollision = false;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            otda4aPulser1.Update(gameTime);
            otda4aPulser2.Update(gameTime);
            otda4aPulser3.Update(gameTime);
            // The timer holding the constructor's actions advances only here; without this call
            // the enemy would never fire or expire.
            this.GetTimer().Update(gameTime);
            propAngle += Misc.GetOffsetPro100Ms(gameTime, 0.8f);
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);

            // The parts are skipped when only collision polygons are being drawn and once the
            // enemy is dead, leaving whatever the base draws.
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                if (state != State.DEAD)
                {
                    // The two lamps sit 110 pixels out at 101.25 and 78.75 degrees, 11.25 degrees
                    // to either side of the 90-degree line the engine uses.
                    Vector2 lCen1 = GetCenter() + Geom2DHelper.MakeTentakle(this._rotation, 110, 101.25f * MathHelper.Pi / 180);
                    Vector2 lCen2 = GetCenter() + Geom2DHelper.MakeTentakle(this._rotation, 110, 78.75f * MathHelper.Pi / 180);
                    camera.Draw(lampAnim, lCen1, drawColor, _rotation + MathHelper.Pi, new Vector2(16));
                    camera.Draw(lampAnim, lCen2, drawColor, _rotation + MathHelper.Pi, new Vector2(16));
                    Vector2 eCen = GetCenter() + Geom2DHelper.MakeTentakle(this._rotation, 48, 90 * MathHelper.Pi / 180);
                    camera.Draw(engineAnim, eCen, drawColor, _rotation + MathHelper.Pi, new Vector2(32));
                    Vector2 s1cen = GetCenter() + Geom2DHelper.MakeTentakle(this._rotation, 100, -120 * MathHelper.Pi / 180);
                    camera.Draw(skiAnim, s1cen, drawColor, propAngle, new Vector2(32));
                    Vector2 s2cen = GetCenter() + Geom2DHelper.MakeTentakle(this._rotation, 100, -60 * MathHelper.Pi / 180);
                    camera.Draw(skiAnim, s2cen, drawColor, -propAngle, new Vector2(32));
                    // A negative length places the point on the opposite side of the centre, so s3
                    // and s4 mirror s1 and s2 and the four skis form a square around the body.
                    Vector2 s3cen = GetCenter() + Geom2DHelper.MakeTentakle(this._rotation, -100, -120 * MathHelper.Pi / 180);
                    camera.Draw(skiAnim, s3cen, drawColor, -propAngle, new Vector2(32));
                    Vector2 s4cen = GetCenter() + Geom2DHelper.MakeTentakle(this._rotation, -100, -60 * MathHelper.Pi / 180);
                    camera.Draw(skiAnim, s4cen, drawColor, propAngle, new Vector2(32));
                    this.cannonBasePoint = GetCenter() + Geom2DHelper.MakeTentakle(this._rotation, 48);
                    // Adding Pi turns the angle to face away from the ship; the barrels are drawn
                    // along this angle and the Aim methods point shots back with a negative
                    // length.
                    this.angleToShip = Misc.AngleToTarget(cannonBasePoint, Level.ship.GetCenterAABB()) + MathHelper.Pi;
                    Vector2 otd1 = Geom2DHelper.MakeTentakle(this.angleToShip, (float)(Range)otda4aPulser1);
                    Vector2 otd2 = Geom2DHelper.MakeTentakle(this.angleToShip, (float)(Range)otda4aPulser2);
                    Vector2 otd3 = Geom2DHelper.MakeTentakle(this.angleToShip, (float)(Range)otda4aPulser3);
                    // The middle barrel uses pulser 1 and the side barrels sit 16 pixels off on
                    // the perpendicular with pulsers 2 and 3.
                    camera.Draw(cannonStvolAnim, cannonBasePoint + otd1, drawColor, this.angleToShip, new Vector2(8, 4));
                    camera.Draw(cannonStvolAnim, cannonBasePoint + Geom2DHelper.MakeTentakle(this.angleToShip + MathHelper.Pi / 2, 16) + otd2, drawColor, this.angleToShip, new Vector2(8, 4));
                    camera.Draw(cannonStvolAnim, cannonBasePoint + Geom2DHelper.MakeTentakle(this.angleToShip + MathHelper.Pi / 2, -16) + otd3, drawColor, this.angleToShip, new Vector2(8, 4));
                    camera.Draw(cannonBaseAnim, cannonBasePoint, drawColor, this.angleToShip, new Vector2(32));
                    // The lights are drawn last, untinted, over the lamps at the same centres.
                    camera.Draw(light, lCen1, Color.White, 0);
                    camera.Draw(light, lCen2, Color.White, 0);
                }
            }
        }

        protected override int GetHeadCostValue()
        {
            return Balance.SNOWRAIDER_POINTS;
        }

        protected override void PlayDeathSound()
        {
            // Only a real kill plays the effects, when the method runs with hp at zero or below.
            if (hp <= 0)
            {
                // Uses the level timer rather than this enemy's own, which only advances through
                // this object's Update; the action repeats every 70 and 5 is passed as its last
                // argument.
                StarGame.GetLevel().timer.ScheduleAction(() =>
                {
                    AudioManager.PlaySound(AudioManager.xpl2);
                    StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48), 48, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                }, 70, true, 5);
                // Scatters 6 missile bonuses around the centre.
                Bonus.BonusExplosion(GetCenter(), 6, Bonus.BonusType.MISSLE, 16);
            }
        }

        public override bool IsTrash()
        {
            return base.IsTrash() || trash;
        }

        private void Aim1()
        {
            if (state == State.DEAD) return;
            // The muzzle is 96 pixels from the cannon point in the direction of the ship, moved 16
            // pixels sideways; Aim2 uses no sideways shift and Aim3 uses -16.
            Vector2 ballPos = this.cannonBasePoint + Geom2DHelper.MakeTentakle(this.angleToShip, -96) + Geom2DHelper.MakeTentakle(this.angleToShip + MathHelper.Pi / 2, 16);
            Vector2 v = Geom2DHelper.MakeTentakle(this.angleToShip, -96);
            // The vector is normalised and then scaled, so the 96 only sets the direction and the
            // projectile speed comes from Balance alone.
            v.Normalize();
            v = v * Balance.SNOWRAIDER_PROJECTILE_SPEED;
            EnemyProjectile misle = new EnemyProjectile(ballPos, new Rectangle(0, 0, 8, 8), StarGame.textureManager.GetProjectile(this), Balance.SNOWRAIDER_PROJECTILE_DAMAGE, v, false, 4);
            StarGame.sceneManager.Add(misle);
            EmmitCannonSteam(misle.GetCenter(), 200);
            AudioManager.PlaySound(AudioManager.cannon_shoot);
        }

        private void Aim2()
        {
            // Timed actions keep firing after death, so each Aim method checks the state itself.
            if (state == State.DEAD) return;
            Vector2 ballPos = this.cannonBasePoint + Geom2DHelper.MakeTentakle(this.angleToShip, -96);
            Vector2 v = Geom2DHelper.MakeTentakle(this.angleToShip, -96);
            v.Normalize();
            v = v * Balance.SNOWRAIDER_PROJECTILE_SPEED;
            EnemyProjectile misle = new EnemyProjectile(ballPos, new Rectangle(0, 0, 8, 8), StarGame.textureManager.GetProjectile(this), Balance.SNOWRAIDER_PROJECTILE_DAMAGE, v, false, 4);
            StarGame.sceneManager.Add(misle);
            EmmitCannonSteam(misle.GetCenter(), 200);
            AudioManager.PlaySound(AudioManager.cannon_shoot);
        }

        private void Aim3()
        {
            if (state == State.DEAD) return;
            Vector2 ballPos = this.cannonBasePoint + Geom2DHelper.MakeTentakle(this.angleToShip, -96) + Geom2DHelper.MakeTentakle(this.angleToShip + MathHelper.Pi / 2, -16);
            Vector2 v = Geom2DHelper.MakeTentakle(this.angleToShip, -96);
            v.Normalize();
            v = v * Balance.SNOWRAIDER_PROJECTILE_SPEED;
            EnemyProjectile misle = new EnemyProjectile(ballPos, new Rectangle(0, 0, 8, 8), StarGame.textureManager.GetProjectile(this), Balance.SNOWRAIDER_PROJECTILE_DAMAGE, v, false, 4);
            StarGame.sceneManager.Add(misle);
            EmmitCannonSteam(misle.GetCenter(), 200);
            AudioManager.PlaySound(AudioManager.cannon_shoot);
        }
    }
}
