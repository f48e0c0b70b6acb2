/*
 * An enemy bullet that moves by a speed per 100 ms, can spin, and can sway sideways around the x
 * it had when a Pulser was attached. It is flagged as trash when it travels past a maximum
 * distance, hits a ship or projectile, or leaves the game zone. Draw lays fading ghost copies
 * along the direction of its previous position as a motion blur, then the base sprite, then an
 * optional light placed along its rotation.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    internal class EnemyProjectile : GameObject
    {
        public Animation light;
        public float lightPosY;

        private int damage;


        public bool trash;

        public bool rotating;

        private float maxDist;
        private Vector2 startPoint;

        /// <summary>
        /// The centre line for the pulser's sway, captured when the pulser is attached.
        /// </summary>
        private float hardLineX;

        private Pulser xPulser;

        public int MOTION_BLUR_OFFSET = 8;

        private Vector2 lastPos;

        public int motionBlur;


        public bool livesOutOfBounds;

        public Action deathAction;
        private float rotation_sp33d = 2.5f;

        public EnemyProjectile(Vector2 pos, Rectangle bounds, Animation anim, int damage, Vector2 speed, bool rotating, float collisionRadius)
            : base(pos, 0.0f, bounds, 1)
        {
            this.baseAnim = anim;

            this.damage = damage;
            this.speed = speed;
            this.rotating = rotating;

            SetCollisionRadius(collisionRadius);

            this.drawColor = Color.White;


            startPoint = pos;


            shadowOffset = new Vector2(4.0f);

            lastPos = pos;
        }


        public void SetMaxDist(float maxDest)
        {
            this.maxDist = maxDest;
        }

        public override void Update(GameTime gameTime)
        {
            // lastPos is the previous position moved down by this frame's background scroll, so
            // the blur direction allows for the scrolling background.
            lastPos = pos;
            lastPos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());

            pos += new Vector2(Misc.GetOffsetPro100Ms(gameTime, speed.X), Misc.GetOffsetPro100Ms(gameTime, speed.Y));




            if (rotating)
                _rotation -= Misc.GetOffsetPro100Ms(gameTime, rotation_sp33d);

            // A maxDist of zero, the default, turns the range limit off.
            if ((maxDist > 0) && Vector2.Distance(startPoint, pos) > maxDist)
                trash = true;


            if (xPulser != null)
            {
                xPulser.Update(gameTime);
                // Each frame this replaces the x motion that speed.X applied above.
                pos.X = hardLineX + xPulser.Value;
            }


            baseAnim.Update(gameTime);
        }
        public override void Draw(Camera camera)
        {
            Animation anim_ = GetCurrentAnim();

            if (anim_ != null && motionBlur > 0)
            {
                Color c = new Color(68, 68, 68, 68);

                // Ghost i sits MOTION_BLUR_OFFSET * i pixels toward lastPos, so the first ghost
                // lies at the centre. Each channel starts at 68 and drops by 12 per copy, so with
                // motionBlur 3 the copies use 68, 56 and 44.
                for (int i = 0; i < motionBlur; i++)
                {
                    Vector2 offset = lastPos - pos;
                    offset.Normalize();
                    offset *= MOTION_BLUR_OFFSET * i;

                    camera.Draw(anim_, GetCenter() + offset, this._rotation, c);

                    c.A -= 12;
                    c.R -= 12;
                    c.G -= 12;
                    c.B -= 12;
                }
                
            }

            base.Draw(camera);

            if (light != null)
                camera.Draw(light, GetCenter() + Geom2DHelper.MakeTentakle(_rotation, -lightPosY), _rotation,
                            Color.White);
        }

        public override bool IsTrash()
        {
            // livesOutOfBounds selects which out-of-zone test decides removal; the trash flag
            // removes the bullet either way.
            bool b = this.livesOutOfBounds ? this.IsOutOfGameZoneTotally() : this.IsOutOfGameZone();

            return b || trash;
        }

        public override void DrawDbgInfo(Camera camera)
        {
            Color dbg = Misc.dbgDrawColor;
            // The debug color is set to red for the base debug drawing and then restored, so other
            // objects keep their color.
            Misc.dbgDrawColor = Color.Red;
            base.DrawDbgInfo(camera);
            Misc.dbgDrawColor = dbg;
        }

        public override void OnCollision(GameObject go)
        {
            if (go is Ship || go is Projectile)
                trash = true;

        }

        public int Damage
        {
            get { return damage; }
        }


        public void SetSinusoid(Pulser p)
        {
            xPulser = p;
            // Call this after the position is final, because the current x becomes the centre of
            // the sway.
            hardLineX = pos.X;


        }


        public override void OnDeath()
        {
            base.OnDeath();
            if (deathAction != null) deathAction();

        }
    }
}
