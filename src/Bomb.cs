/*
 * An enemy cell drifts down carrying a ring of glass chunks and explodes on a randomised timer.
 * The constructor builds the chunks as EnemyProjectiles but keeps them in its own list, so Update
 * moves them and Draw draws them together with the bomb. When the timer fires, Explode lights the
 * chunks and marks the bomb as trash. OnDeath adds the chunks to the scene as live projectiles
 * when hp is above zero, or turns each into an explosion when the bomb was shot down.
 */
using Microsoft.Xna.Framework;
using ProjectMercury;
using ProjectMercury.Emitters;
using ProjectMercury.Renderers;
using System;
using System.Collections.Generic;


namespace StarAttack
{
    public class Bomb : Enemy
    {
        private Animation detonatorAnim, 
                          lampAnim,
                          lampLightAnim,
                          light;

        
        private ParticleEffect sparks_emmiter;
        private Renderer sparks_renderer;

        /// <summary>
        /// These are not added to the scene until OnDeath, so until then only this class moves and
        /// draws them.
        /// </summary>
        private List<EnemyProjectile> chunks = new List<EnemyProjectile>();
        private int chunkNo;

        private float detRotation;
        private bool trash;

        private float detRotationSpeed = -0.1f;

        public Bomb(Vector2 pos, float moveSpeed, int chunkNo)
            : base(pos, moveSpeed, new Rectangle(0, 0, 128, 128), Balance.BOMB_HP, Balance.BOMB_COLLISION_DAMAGE)
        {
            baseAnim = TextureManager.lvl4_bomb_cell.MakeAnim();
            deathAnim = TextureManager.voidDeathAnim.MakeAnim();

            detonatorAnim = TextureManager.lvl4_bomb_detonator.MakeAnim();

            lampAnim = TextureManager.lvl4_bomb_chunk.MakeAnim();
            lampLightAnim = TextureManager.lvl4_bomb_chunk_light.MakeAnim();

            light = TextureManager.blueLight.MakeAnim();

            this.chunkNo = chunkNo;

            SetCollisionRadius(64);
            diesOnShipCollision = true;

            sparks_emmiter = TextureManager.lvl4_bomb_sparks_emmiter;
            sparks_renderer = TextureManager.lvl4_bomb_sparks_renderer;

            // The delay lies between BOMB_TIME_BEFORE_EXPLOSION_CONST and that value plus
            // BOMB_TIME_BEFORE_EXPLOSION_RAND, so bombs spawned together do not all go off at
            // once. This timer is advanced in Update.
            GetTimer().ScheduleAction(Explode, Balance.BOMB_TIME_BEFORE_EXPLOSION_CONST + (int)(Balance.BOMB_TIME_BEFORE_EXPLOSION_RAND*Misc.rand.NextDouble()));
            foreach (var dir in Misc.GetVectorsCircularFromCenter(chunkNo))
            {
                // The speed uses the normalised direction, but the start point uses dir as given,
                // at GetCenter() + dir * 60. BOMB_MOVE_SPEED is added to the vertical component on
                // top of the outward speed.
                var v = dir;
                v.Normalize();
                v *= Balance.BOMB_PROJECTILE_SPEED;
                v.Y += Balance.BOMB_MOVE_SPEED;

                var chunk = new EnemyProjectile(GetCenter() + dir*60,
                    new Rectangle(0, 0, 0, 0),
                    lampAnim, 
                    Balance.BOMB_PROJECTILE_DAMAGE,
                    v,
                    false,
                    4);

                chunk.SetCollisionType(CollisionDetector.CollisionType.POLY);
                chunk.AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(-16, -48, 32, 96)));
                chunk.drawColor = Color.White;
                // Angle from the bomb's centre to the chunk, so each chunk points outward.
                chunk._rotation = Misc.AngleToTarget(GetCenter(), chunk.GetCenter());
                chunks.Add(chunk);
            }
        }

        protected override int GetHeadCostValue()
        {
            return Balance.BOMB_POINTS;
        }

        protected override void PlayDeathSound()
        {
            
        }

        public override bool IsTrash()
        {
            return trash || base.IsTrash();
        }

        public override void OnDeath()
        {
            base.OnDeath();

            // hp at or below zero means the bomb was destroyed by damage. Each chunk becomes an
            // explosion with a glass sound, and a bonus burst drops. Otherwise the chunks join the
            // scene and fly off with the velocities set in the constructor.
            if (hp <= 0)
            {
                foreach (var chunk in chunks)
                {
                    AudioManager.PlaySound(AudioManager.glass);
                    StarGame.sceneManager.Add(Misc.GetRandomExplosion(chunk.GetCenter() + new Vector2(-48), 0, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));  
                }

                Bonus.BonusExplosion(GetCenter(), 8, Bonus.BonusType.LITTLE_POWER, 64);
            }
            else
            {
                foreach (var chunk in chunks)
                {
                    StarGame.sceneManager.Add(chunk);
                }

                AudioManager.PlaySound(AudioManager.s40["vistrel steklom.wav"]);
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Once dead, the chunks are no longer carried along; released chunks move by their own
            // velocity.
            if (state == State.DEAD) return;

            pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
            foreach (var chunk in chunks)
            {
                chunk.pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
            }
            GetTimer().Update(gameTime);


            detRotation += Misc.GetOffsetPro100Ms(gameTime, detRotationSpeed);
            // Every Bomb takes the same emitter object from TextureManager. Each one triggers it
            // at its own detonator tip and turns the emitter's second part, a LineEmitter, to
            // follow the detonator angle.
            sparks_emmiter.Trigger(GetSparksPos());
            sparks_emmiter.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
            ((LineEmitter)sparks_emmiter[1]).Angle = detRotation + (float)Math.PI / 2;
        }

        public override void Draw(Camera camera)
        {
            base.Draw(camera);
            foreach (var chunk in chunks)
            {
                chunk.Draw(camera);
            }
            if (state == State.BASE && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                camera.Draw(detonatorAnim, pos + new Vector2(64, 64), drawColor, detRotation, new Vector2(32, 64));   

                // The camera's drawing is ended so the particle renderer can draw, then begun
                // again for what is drawn later.
                camera.End();
                sparks_renderer.RenderEffect(sparks_emmiter);
                camera.Begin();
            }
        }

        /// <summary>
        /// Starts from the centre of the 128 × 128 cell and adds MakeTentakle of detRotation + π/8
        /// with length 64, which places the point by the rotating detonator where sparks are
        /// triggered.
        /// </summary>
        Vector2 GetSparksPos()
        {
            return pos + new Vector2(64, 64) + Geom2DHelper.MakeTentakle(detRotation + (float)Math.PI / 8, 64);
        }

        /// <summary>
        /// Swaps each chunk to its lit image and light so the chunks glow once OnDeath releases
        /// them. It spawns one centred explosion and four random ones, then sets trash so IsTrash
        /// returns true.
        /// </summary>
        void Explode()
        {
            foreach (var chunk in chunks)
            {
                chunk.baseAnim = lampLightAnim;
                chunk.light = light;
                chunk.lightPosY = -32;
            }
            StarGame.sceneManager.Add(new Explosion(new Vector2(GetCenter().X-64, GetCenter().Y-64), TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
            for (var i = 0; i < 4; i++)
            {
                StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48), 48, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
            }
            
            trash = true;
        }

        public override void OnCollision(GameObject go)
        {
            // Hitting the ship marks the bomb as trash before the base collision handling runs.
            if (go is Ship) trash = true;
            base.OnCollision(go);
        }
    }
}
