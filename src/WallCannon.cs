/*
 * Wall-mounted turret that scrolls down with the background, turns its tube toward player one
 * within a sector fixed by its wall side, and fires a green bullet along the tube on a repeating
 * timer. Bind sets the body rotation and the allowed sector in degrees. Update eases rotationTube
 * toward the target angle and clamps it to that sector. Aim sends the bullet from the base point
 * toward the muzzle, so shots follow the tube, not the player directly. The static forceAim flag
 * makes the first cannon to update after it is set fire once and clear it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class WallCannon : Enemy
    {

        /// <summary>
        /// Passed to GetOffsetPro100Ms to get this frame's change in rotationTube, which is in
        /// radians.
        /// </summary>
        private float TUBE_SPEED = 0.14f;

        public enum Alligment { N, S, W, E };
        
        /// <summary>
        /// Body rotation in radians: one of 0, 90, 180 or 270 degrees, set by Bind. GetBasePoint
        /// and GetTubeOriginOffset choose their case from it.
        /// </summary>
        private float rotation;
        private float rotationTube;

        private Animation tubeAnim;
        private Ship target;


        /// <summary>
        /// Sector limits in degrees. They are compared against angles converted from radians.
        /// </summary>
        private int minRot;
        private int maxRot;


        private Animation light;

        public static bool forceAim = false;

        private Alligment a;


        public WallCannon(Vector2 pos, Alligment a)
             : base(pos, 0, new Rectangle(0, 0, 64, 64), Balance.WALL_CANNON_HP, Balance.WALL_CANNON_COLLISION_DAMAGE)
        {
            baseAnim = new Animation(TextureManager.wallCannonAnim);
            deathAnim = Misc.rand.NextDouble() > STEAM_CHANCE ? TextureManager.littleExplosionAnim.MakeAnim() : TextureManager.explosionSteamAnim.MakeAnim();
            deathAnim = TextureManager.explosionSohei1Anim.MakeAnim();
            tubeAnim = new Animation(TextureManager.wallCannonTubeAnim);
            target = StarGame.GetShipPlayer1();
            // Aim repeats at WALL_CANNON_AIM_RATE, but only while Update keeps advancing the
            // timer. Aim itself does nothing once the cannon is dead.
            this.GetTimer().ScheduleAction(Aim, Balance.WALL_CANNON_AIM_RATE, true, Timer.FOREVER);
            SetCollisionRadius(32f);
            this.a = a;
            this.light = TextureManager.blueLight.MakeAnim();


            // Bind checks s, then w, then o, so E (w and o set) binds at 90° with sector 10..170.
            // W binds at 270° (190..350), S at 180° (100..260) and N at 0° (-80..80).
            if (a == Alligment.E) Bind(false, true, false, true);
            else if (a == Alligment.W) Bind(false, false, false, true);
            else if (a == Alligment.S) Bind(true, false, false, false);
            else Bind(false, false, true, false);
                    
        }

        protected override int GetHeadCostValue()
        {
            return Balance.WALL_CANNON_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.glass);
            if (hp <= 0)
            {
                // Index list passed to BonusBurst with a count of 7. S adds 0 or 3 with even odds,
                // and N adds nothing, so its list stays empty.
                List<int> bts = new List<int>();
                if (a == Alligment.W)
                {
                    bts.Add(3);
                    bts.Add(4);
                    bts.Add(5);
                }
                else if (a == Alligment.E)
                {
                    bts.Add(0);
                    bts.Add(6);
                    bts.Add(5);
                }
                else if (a == Alligment.S)
                {
                    bts.Add(1);
                    bts.Add(2);

                    if (Misc.rand.NextDouble() > 0.5) bts.Add(0);
                    else bts.Add(3);
                }



                Bonus.BonusBurst(GetCenter(), 7, Bonus.BonusType.LITTLE_POWER, bts);
            }
        }

       

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            GetTimer().Update(gameTime);

            tubeAnim.Update(gameTime);

            MoveScrollDown(gameTime);

            // Angle from pos to the ship's center, brought into the range 0..2π.
            float desaierRot = Misc.AngleToTarget(this.pos, target.GetCenter());
            desaierRot = NormalizeAngle(desaierRot);

            // Only for the 0° cannon, whose sector crosses 0: angles above 270° drop by 360, so
            // 350° becomes -10° and falls inside -80..80.
            if (rotation == 0 && MathHelper.ToDegrees(desaierRot) > 270f)
            {
                desaierRot -= MathHelper.ToRadians(360);
            }

            // The tube turns only while the target is strictly inside the sector. Otherwise it
            // holds its angle.
            if (MathHelper.ToDegrees(desaierRot) > minRot 
                && MathHelper.ToDegrees(desaierRot) < maxRot)
            {
                
                // The 0.1 rad dead zone keeps the tube from jittering around the target. Each step
                // is TUBE_SPEED scaled by frame time.
                if (rotationTube - 0.1f > desaierRot) rotationTube -= Misc.GetOffsetPro100Ms(gameTime, TUBE_SPEED);
                else if (rotationTube  + 0.1f< desaierRot) rotationTube += Misc.GetOffsetPro100Ms(gameTime, TUBE_SPEED);
                

            }

            // The clamp pulls the tube back if a step overshoots the sector.
            if (MathHelper.ToDegrees(rotationTube) < minRot) rotationTube = MathHelper.ToRadians(minRot);
            else if (MathHelper.ToDegrees(rotationTube) > maxRot) rotationTube = MathHelper.ToRadians(maxRot);

            // The first cannon to update after forceAim is set fires once and clears the flag, so
            // the others do not fire.
            if (forceAim) { Aim(); forceAim = false; }
        }

        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // The tube pivots at its bottom middle. GetTubeOriginOffset puts that pivot on a
                // box edge chosen by rotation.
                Vector2 originTube = new Vector2(bounds.Width / 2, bounds.Height);
                Vector2 destTube = pos + GetTubeOriginOffset(originTube);
                if (!IsDead())
                {
                    camera.Draw(tubeAnim.Image, destTube, rotationTube, originTube, drawColor);
                    camera.Draw(light.Image, destTube + Geom2DHelper.MakeTentakle(rotationTube, 24), rotationTube, originTube, drawColor);
                }

                // Subtracting (-32, -32) moves the draw point 32 px right and down from pos, to go
                // with the Misc.v32 origin.
                Vector2 origin = new Vector2(-32);


                camera.Draw(GetCurrentAnim(), pos - origin, GetCurrentAnim().GetSourceRectangle(), drawColor
                    , rotation, Misc.v32);
            }
            
            DrawDbgInfo(camera);
        }

        public void Bind(bool n, bool w, bool s, bool o)
        {
            if (s)
            {
                // Each case gives a 160° sector centered on its rotation: 0±80, 90±80, 270±80 and
                // 180±80.
                rotation = 0;
                minRot = -80;
                maxRot = 80; 
            }
            else if (w)
            {
                rotation = MathHelper.ToRadians(90);
                minRot = 10;
                maxRot = 170;
            }
            else if (o)
            {
                rotation = MathHelper.ToRadians(270);
                minRot = 190;
                maxRot = 350;
            }
            else // n
            {
                rotation = MathHelper.ToRadians(180);
                minRot = 100;
                maxRot = 260;
            }
            // The tube starts pointing the same way as the body.
            rotationTube = rotation;
        }

        public override bool IsTrash()
        {
            // Removed when it scrolls past its image height, or when it is dead and its death
            // animation has finished.
            return IsScrolledDown(baseAnim.Image.Height) || (IsDead() && deathAnim.IsEnded());
        }

        
        public void MoveScrollDown(GameTime gameTime)
        {
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
        }

        private Vector2 GetTubeOriginOffset(Vector2 origin)
        {
            // compare with 0,90,180,270 (defaults)
            float epsilon = 0.01f;
            Vector2 v = Vector2.Zero;

            if (Math.Abs(this.rotation - 0) < epsilon) v = new Vector2(bounds.Width / 2, bounds.Height);
            else if (Math.Abs(this.rotation - MathHelper.ToRadians(90)) < epsilon) v = new Vector2(0, bounds.Height / 2);
            else if (Math.Abs(this.rotation - MathHelper.ToRadians(180)) < epsilon) v = new Vector2(bounds.Width / 2, 0);
            else v = new Vector2(bounds.Width, bounds.Height / 2);

            return v;
        }

        private float NormalizeAngle(float angle)
        {
            // Works in degrees. C#'s % keeps the sign, so -30° stays -30 and then becomes 330°,
            // while 400° becomes 40°.
            float a = MathHelper.ToDegrees(angle);
            a = a % 360;
            if (a < 0) a += 360;
            return MathHelper.ToRadians(a);
        }

        private void Aim()
        {
            // Stops a timer tick or forceAim after death from firing.
            if (this.hp <= 0 || state == State.DEAD) return;
            // Base to muzzle is 64 px along the tube, so the vector is never zero before
            // Normalize. It is then scaled to the projectile speed.
            Vector2 dir = GetMuzzlePoint() - GetBasePoint();
            
            dir.Normalize();
            dir *= Balance.WALL_CANNON_PROJECTILE_SPEED;
            // The spawn point is shifted 8 px left and up, half of the 16 px bullet size.
            EnemyProjectile proj = new EnemyProjectile(this.GetMuzzlePoint() + new Vector2(-8),
                new Rectangle(0, 0, 16, 16),
                TextureManager.bullet_green_16.MakeAnim(),
                Balance.WALL_CANNON_PROJECTILE_DAMAGE,
                dir,
                false,
                8);

            StarGame.sceneManager.Add(proj);
            AudioManager.PlaySound(AudioManager.s40["vzriv mal snaryada.wav"]);
        }

        private Vector2 GetMuzzlePoint()
        {
            Vector2 v = GetBasePoint();
            // 64 px along rotationTube - pi/2. At rotationTube 0 that gives (0, -64), straight up
            // from the base point.
            v.Y += (float)(Math.Sin(this.rotationTube - (Math.PI/2)) * 64);
            v.X += (float)(Math.Cos(this.rotationTube - (Math.PI/2)) * 64);
            return v;
        }

        private Vector2 GetBasePoint()
        {
            Vector2 basePoint = GetCenter();

            // The base point is the middle of one box edge: the bottom edge for 0, left for 90,
            // top for 180 and right otherwise.
            if (this.rotation == 0)
            {
                basePoint.Y += bounds.Height / 2;
            }
            else if (this.rotation == MathHelper.ToRadians(90))
            {
                basePoint.X -= bounds.Width / 2;
            }
            else if (this.rotation ==MathHelper.ToRadians(180))
            {
                basePoint.Y -= bounds.Height / 2;
            }
            else
            {
                basePoint.X += bounds.Width / 2;
            }

            return basePoint;
        }

        public override void DrawShadow(Camera camera)
        {
            // not drawing
        }
    }
}
