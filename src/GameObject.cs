/*
 * Shared base for every scene object: position, bounds, hp, animation, particle emitters, AI,
 * timers and a collision body. Update advances the current animation, then each emitter, which is
 * moved to pos, then the AI. Draw renders the animation at the whole-pixel centre, then the
 * emitters, then the debug overlays chosen by Misc.dbgDraw. Collision geometry comes from
 * collisionBodyModel, either a circle of collisionRadius for DIST or polygons transformed by pos,
 * rotation and centre offset. GetAABB derives a box from whichever applies and stores it in
 * cachedAABB. Subclasses must supply OnCollision and IsTrash.
 */
using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public abstract class GameObject
    {
        /// <summary>
        /// Delay handed to ScheduleAction before the blink colour reverts to white.
        /// </summary>
        public static int BLINK_TIME = 27;

        public Vector2 pos;
        protected Vector2 speed;
        public Rectangle bounds;
        protected float moveSpeedPro100Ms;
        public Color drawColor = Color.White;
        protected List<ParticleEmitter> particleEmitters = new List<ParticleEmitter>();
        private Timer timer;
        public Ai ai;
        public int hp;
        public Animation baseAnim;
        public bool isTilesExtractionDone = false;
        private bool collisible = true;
        public Color blinkColor = new Color(255, 255, 255, 128);
        protected Explosion explosion;
        /// <summary>
        /// Rotation used both when drawing and when transforming the collision polygons and AABB.
        /// </summary>
        public float _rotation;

        /// <summary>
        /// Holds the box from the most recent GetAABB call and is refreshed only when that method
        /// runs.
        /// </summary>
        public Rectangle cachedAABB;

        public Vector2 shadowOffset = new Vector2(16, 16);
        public Color shadowColor = new Color(0, 0, 32, 64);
        public Vector2 shadowScale = new Vector2(0.7f, 0.7f);
        /// <summary>
        /// Timers are created lazily per name by GetTimer(string) and kept for the object's
        /// lifetime.
        /// </summary>
        private Dictionary<string, Timer> namedTimers = new Dictionary<string, Timer>();

        // I dunno how it is done in real games, but the game cannot blow up if collisonPolygon is null, so...
        public CollisionBody collisionBodyModel = new CollisionBody();

        public GameObject(Vector2 pos, float moveSpeedPro100Ms, Rectangle Bounds, int hp)
        {
            this.pos = pos;
            this.moveSpeedPro100Ms = moveSpeedPro100Ms;
            this.bounds = Bounds;
            this.hp = hp;

            this.speed = new Vector2();
            // Every object gets its own Ai bound to itself, so Update can call ai.Update without a
            // null check unless ai is reassigned.
            this.ai = new Ai(this);
        }

        public virtual void Update(GameTime gameTime)
        {
            Animation anim = GetCurrentAnim();

            if (anim != null)
                anim.Update(gameTime);

            foreach (ParticleEmitter pe in particleEmitters)
            {
                pe.Update(gameTime);
                pe.SetPos(pos);
            }

            ai.Update(gameTime);
        }

        public virtual void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                Animation anim = GetCurrentAnim();
                if (anim != null)
                {
                    Vector2 center = GetCenter();
                    // Truncating to whole pixels, for example 10.7 to 10, keeps sprites on exact
                    // pixel positions.
                    center.X = (int)center.X;
                    center.Y = (int)center.Y;
                    camera.Draw(anim, center, _rotation, drawColor);
                }

                foreach (ParticleEmitter pe in particleEmitters)
                    pe.Draw(camera);
            }

            // Debug info is still drawn in ONLYPOLY mode, where the sprite and emitters are
            // skipped.
            DrawDbgInfo(camera);
        }

        public virtual void DrawDbgInfo(Camera camera)
        {
            // POLY and ONLYPOLY draw the collision shape, AABB draws the box and its centre, and
            // POLYANDAABB draws all three; the AI overlay appears in any mode other than NONE.
            if (Misc.dbgDraw != Misc.DbgDraw.NONE)
            {
                if (Misc.dbgDraw == Misc.DbgDraw.POLY ||
                    Misc.dbgDraw == Misc.DbgDraw.ONLYPOLY)
                {
                    DbgDrawPoly(camera, Misc.dbgDrawColor);
                }
                else if (Misc.dbgDraw == Misc.DbgDraw.AABB)
                {
                    DbgDrawAABB(camera);
                    DbgDrawCenterAABB(camera);
                }
                else if (Misc.dbgDraw == Misc.DbgDraw.POLYANDAABB)
                {
                    DbgDrawPoly(camera, Misc.dbgDrawColor);
                    DbgDrawAABB(camera);
                    DbgDrawCenterAABB(camera);
                }
            }

            if (Misc.dbgDraw != Misc.DbgDraw.NONE)
                ai.DrawDbgInfo(camera);
        }

        protected void CheckBounds()
        {
            CheckBoundsX();
            CheckBoundsY();
        }

        protected void CheckBoundsX()
        {
            if (pos.X < Misc.titleSafeArea.X)
                pos.X = Misc.titleSafeArea.X;

            // The right limit subtracts the collision AABB width. With a safe area at X 40 and
            // width 800 and an AABB 64 wide, pos.X is capped at 776.
            float maxBound = Misc.titleSafeArea.X + Misc.titleSafeArea.Width - GetAABB().Width;
            if (pos.X > maxBound)
                pos.X = maxBound;
        }

        /// <summary>
        /// The vertical clamp uses the bounds height against the full screen height, not the safe
        /// area. With a screen 720 high and bounds 32 high, pos.Y is capped at 688.
        /// </summary>
        protected virtual void CheckBoundsY()
        {
            if (pos.Y < 0)
                pos.Y = 0;

            if (pos.Y + bounds.Height > Misc.screenHeight)
                pos.Y = Misc.screenHeight - bounds.Height;
        }

        /// <summary>
        /// Returns true only when the whole bounds box lies past an edge, so a partly visible
        /// object still counts as inside.
        /// </summary>
        public bool IsOutOfGameZone()
        {
            if (pos.X + bounds.Width < 0)
                return true;
            if (pos.X > Misc.worldWidth)
                return true;
            if (pos.Y + bounds.Height < 0)
                return true;
            if (pos.Y > Misc.screenHeight)
                return true;
            return false;
        }

        /// <summary>
        /// These margins are far wider, and the top allows 2500 pixels, so objects spawned well
        /// above the screen are not yet counted as gone.
        /// </summary>
        public bool IsOutOfGameZoneTotally()
        {
            if ((pos.X < -1000))
                return true;
            if (pos.X > Misc.worldWidth + 1000)
                return true;
            if (pos.Y < -2500)
                return true;
            if (pos.Y > Misc.screenHeight + 1000)
                return true;
            return false;
        }

        /// <summary>
        /// True only when the whole bounds box fits inside the world width and screen height.
        /// </summary>
        public bool IsFullInGameZone()
        {
            if (pos.X < 0)
                return false;
            if (pos.X + bounds.Width > Misc.worldWidth)
                return false;
            if (pos.Y < 0)
                return false;
            if (pos.Y + bounds.Height > Misc.screenHeight)
                return false;
            return true;
        }

        /// <summary>
        /// True once the bottom edge is more than offset pixels below the screen. With height 32,
        /// screen 720 and offset 32, it turns true when pos.Y passes 720.
        /// </summary>
        public bool IsScrolledDown(int offset)
        {
            return (pos.Y + bounds.Height > Misc.screenHeight + offset);
        }

        /// <summary>
        /// Using the object's own height as the margin means it reports true only once the object
        /// is wholly below the screen.
        /// </summary>
        public bool IsScrolledDown()
        {
            return (IsScrolledDown(bounds.Height));
        }

        /// <summary>
        /// The explosion is centred on the object, handed to the scene once, and then dropped, so
        /// later calls add nothing.
        /// </summary>
        public virtual void OnDeath()
        {
            if (explosion != null)
            {
                // center explosion to pos
                Vector2 nPos = new Vector2(GetCenter().X - explosion.GetWidth()/2, GetCenter().Y - explosion.GetHeight()/2);
                explosion.pos = nPos;
                StarGame.sceneManager.Add(explosion);
                explosion = null;
            }
        }

        public void SetExplosion(Explosion explosion)
        {
            this.explosion = explosion;
        }

        protected virtual Animation GetCurrentAnim()
        {
            return baseAnim;
        }

        public virtual void Blink()
        {
            // Any current drawColor is replaced and later reset to white, not to the colour it had
            // before.
            this.drawColor = blinkColor;
            GetTimer().ScheduleAction((() => { this.drawColor = Color.White; }), BLINK_TIME);
        }

        public void AddParticleEmitter(ParticleEmitter pe)
        {
            particleEmitters.Add(pe);
        }

        public bool IsCollisible()
        {
            return collisible;
        }

        public void SetCollisible(bool value)
        {
            collisible = value;
        }

        protected float GetMoveOffsetForTime(GameTime gameTime)
        {
            return Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
        }

        public virtual Memento GetMemento()
        {
            return new Memento(hp);
        }

        public virtual void SetMemento(Memento memento)
        {
            this.hp = memento.hp;
        }

        public Vector2 GetSpeed()
        {
            return speed;
        }

        public void DrawBB(Camera camera)
        {
            DrawBB(camera, Color.Yellow);
        }

        public void DrawBB(Camera camera, Color color)
        {
            camera.Draw(TextureManager.whitePixel, new Rectangle((int)pos.X, (int)pos.Y, bounds.Width, bounds.Height), color);
        }

        public Timer GetTimer(string name)
        {
            if (!namedTimers.ContainsKey(name))
                namedTimers[name] = new Timer();
            return namedTimers[name];
        }

        public Timer GetTimer()
        {
            if (timer == null)
                timer = new Timer();
            return timer;
        }

        protected void ScrollDownAsBg(GameTime gameTime)
        {
            // Moves down at the background scroll speed.
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
        }

        public CollisionDetector.CollisionType GetCollisionType()
        {
            return collisionBodyModel.collisionType;
        }

        public void SetCollisionType(CollisionDetector.CollisionType value)
        {
            collisionBodyModel.collisionType = value;
        }

        public void SetCollisionRadius(float value)
        {
            collisionBodyModel.collisionRadius = value;
        }

        public List<List<Vector2>> GetCollisionPolygons()
        {
            // The polygons are transformed afresh on each call from pos, rotation and centre
            // offset.
            return collisionBodyModel.GetTransformedInstance(pos, _rotation, GetCenterOffset());
        }

        public void AddCollisionPolygon(List<Vector2> poly)
        {
            collisionBodyModel.Add(poly);
        }

        public Vector2 GetCenterAABB()
        {
            Point p = GetAABB().Center;
            return new Vector2(p.X, p.Y);
        }

        public static Rectangle makeBoundsFromTexture(Texture2D img)
        {
            return new Rectangle(0, 0, img.Width, img.Height);
        }

        /// <summary>
        /// With the default GetCenter this is half the bounds size, for example (16,16) for a 32 by
        /// 32 object.
        /// </summary>
        public Vector2 GetCenterOffset()
        {
            return GetCenter() - pos;
        }

        public void DbgDrawPoly(Camera camera, Color color)
        {
            if (GetCollisionType() == CollisionDetector.CollisionType.DIST)
            {
                PrimitivePainter.DrawCircle(camera, GetCenter(), collisionBodyModel.collisionRadius, color);
            }
            else
                collisionBodyModel.Draw(camera, pos, _rotation, GetCenterOffset(), color);
        }

        public Rectangle GetAABB()
        {
            Rectangle rect;
            if (GetCollisionType() == CollisionDetector.CollisionType.DIST)
                rect = GetAABB(collisionBodyModel.collisionRadius);
            else
                rect = GetAABB(collisionBodyModel);
            this.cachedAABB = rect;
            return rect;
        }

        /// <summary>
        /// A square around the centre with side 2 * radius: radius 16 at centre (100,100) gives
        /// (84,84,32,32).
        /// </summary>
        private Rectangle GetAABB(float radius)
        {
            return new Rectangle((int)(GetCenter().X - radius),
                (int)(GetCenter().Y - radius),
                (int)(radius * 2.0f),
                (int)(radius * 2.0f));
        }

        private Rectangle GetAABB(CollisionBody collisionPolygon)
        {
            return collisionPolygon.GetAABB(pos, _rotation, GetCenterOffset());
        }

        public void DbgDrawAABB(Camera sb)
        {
            PrimitivePainter.drawingColor = Color.LightCoral;
            Rectangle aabb = this.GetAABB();
            // Widened by one pixel on each side so the outline sits just outside the box.
            aabb.X -= 1;
            aabb.Y -= 1;
            aabb.Width += 2;
            aabb.Height += 2;
            PrimitivePainter.DrawRect(sb, aabb);
            // The painter colour is left as red afterwards.
            PrimitivePainter.drawingColor = Color.Red;
        }

        public void DbgDrawCenterAABB(Camera sb)
        {
            PrimitivePainter.drawingColor = Color.LightCoral;
            PrimitivePainter.DrawCircle(sb, GetCenterAABB(), 3);
            PrimitivePainter.drawingColor = Color.Red;
        }

        public virtual Vector2 GetCenter()
        {
            // Integer halves, so a width of 33 gives an offset of 16.
            return pos + new Vector2(bounds.Width / 2, bounds.Height / 2);
        }

        public void SetCenterIn(Vector2 v)
        {
            // Places the object so that its centre lands on v.
            pos = v - GetCenterOffset();
        }

        protected void MoveAsBg(GameTime gameTime)
        {
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
        }

        protected void MoveDownWithMySp33d(GameTime gameTime)
        {
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
        }


        /// <summary>
        /// Taking the counter by ref lets it clear the caller's field. While the counter lives, it
        /// is moved to pos each call; once it is trash, onDeath runs and the field becomes null, so
        /// onDeath fires once.
        /// </summary>
        public static void UpdateHitCounter(ref HitCounter hc, GameTime gameTime, Vector2 pos, Action onDeath)
        {
            if (hc != null)
            {
                hc.pos = pos;
                if (hc.IsTrash())
                {
                    onDeath.Invoke();
                    hc = null;
                }
            }
        }

        public virtual void DrawShadow(Camera camera)
        {
            if (baseAnim != null && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // The shadow always uses baseAnim's current frame, offset from the centre, tinted
                // and scaled, whatever animation the object is showing.
                Vector2 pos = GetCenter() + shadowOffset;
                Vector2 origin = new Vector2(baseAnim.Image.Width/2, baseAnim.Image.Height/2);
                camera.Draw(baseAnim.Image, pos, baseAnim.GetSourceRectangle(), shadowColor, _rotation, origin, shadowScale, SpriteEffects.None, 1.0f);
            }
        }

        public void dbg_freeze_in_center()
        {
            // Debug helper that stops the object sinking so its AABB centre stays at or above
            // mid-screen.
            if (pos.Y + GetAABB().Height/2 > Misc.screenHeight/2)
            {
                pos.Y = (Misc.screenHeight/2) - (GetAABB().Height/2);
            }
        }

        public virtual void DropBonusDown(Bonus.BonusType t)
        {
            Bonus bonus1 = new Bonus(
                GetCenter(),
                t
            );
            // The constructor receives the centre as a position, so the bonus is shifted to be
            // truly centred on this object.
            bonus1.SetCenterIn(GetCenter());
            bonus1.fallDown = true;
            StarGame.sceneManager.Add(bonus1);
        }

        public abstract void OnCollision(GameObject go);
        public abstract bool IsTrash();

    }
}
