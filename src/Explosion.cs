/*
 * An explosion effect that plays one animation and, on its first Update, spreads a burst of chunk
 * objects from its center into the scene. It does not collide, and it reports itself as trash once
 * its animation ends. Chunk count, chunk speed and the direction pattern default to 16, 7 and
 * RANDOM unless a constructor sets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace StarAttack
{
    public class Explosion : GameObject
    {
        private const int DEFAULT_CHUNK_NO = 16;
        private const int DEFAULT_CHUNK_SPEED = 7;
        /// <summary>
        /// Static, so every explosion built without an algorithm argument uses the same pattern.
        /// </summary>
        private static ChunksAlgorithm defaultChunksAlgorithm = ChunksAlgorithm.RANDOM;

        /// <summary>
        /// Guards the one-time chunk emission in Update.
        /// </summary>
        private bool chunksAreEmitted = false;
        private AnimationFlyweight chunkAnim;
        private int chunkNo;
        private int chunkSpeed;
        private ChunksAlgorithm chunksAlgorithm;

        public enum ChunksAlgorithm {CIRCULAR, RANDOM, BUTTERFLY}

        public Explosion(Vector2 pos, AnimationFlyweight explosionAnim, AnimationFlyweight chunkAnim) :
            this(pos, explosionAnim, chunkAnim, DEFAULT_CHUNK_NO, DEFAULT_CHUNK_SPEED, defaultChunksAlgorithm) { }

        public Explosion(Vector2 pos, AnimationFlyweight explosionAnim, AnimationFlyweight chunkAnim, ChunksAlgorithm chunksAlgorithm) :
            this(pos, explosionAnim, chunkAnim, DEFAULT_CHUNK_NO, DEFAULT_CHUNK_SPEED, chunksAlgorithm) { }

        /// <summary>
        /// The 96x96 rectangle passed to the base constructor is replaced by a square the size of
        /// the explosion animation.
        /// </summary>
        public Explosion(Vector2 pos, AnimationFlyweight explosionAnim, AnimationFlyweight chunkAnim, int chunkNo, int chunkSpeed, ChunksAlgorithm chunksAlgorithm) :
            base(pos, 0, new Rectangle(0, 0, 96, 96), 0)
        {
            this.baseAnim = new Animation( explosionAnim );
            this.bounds = new Rectangle(0, 0, explosionAnim.Size, explosionAnim.Size);
            SetCollisible(false);

            this.chunkAnim = chunkAnim;
            this.chunkNo = chunkNo;
            this.chunkSpeed = chunkSpeed;

            this.chunksAlgorithm = chunksAlgorithm;
        }


        /// <summary>
        /// Reports the object as removable once its animation has finished.
        /// </summary>
        public override bool IsTrash()
        {
            return baseAnim.IsEnded();
        }
        public override void OnCollision(GameObject go) { }



        public int GetWidth()
        {
            return baseAnim.GetSourceRectangle().Width;
        }

        public int GetHeight()
        {
            return baseAnim.GetSourceRectangle().Height;
        }

        public override void Update(GameTime gameTime)
        {
            if (!chunksAreEmitted)
            {
                ExplosionChunk[] ec = EmiteExplosionChunks(); 
                foreach (ExplosionChunk e in ec) StarGame.sceneManager.Add(e);
                
                chunksAreEmitted = true;
            }


            base.Update(gameTime);
        }


        ////////// Vizualization

        private ExplosionChunk[] EmiteExplosionChunks()
        {
            // Each vector is a direction from the center, and chunkNo of them are requested.
            Vector2[] vs; // creation speed vectors
            List<ExplosionChunk> ecs = new List<ExplosionChunk>();

            switch (chunksAlgorithm)
            {
                case ChunksAlgorithm.CIRCULAR:
                    vs = Misc.GetVectorsCircularFromCenter(chunkNo);
                    break;
                case ChunksAlgorithm.RANDOM:
                    vs = Misc.GetVectorsRandomFromCenter(chunkNo);
                    break;
                // Only CIRCULAR and RANDOM build vectors; any other algorithm, BUTTERFLY included,
                // throws here.
                default:
                    throw new Exception("Default in switch in methode EmiteExplosionChunks in " + this);
            }

            foreach (Vector2 v in vs)
            {
                // Every chunk starts at the explosion's center with its direction vector times
                // chunkSpeed; for example, a vector (0, -1) with speed 7 gives (0, -7).
                ecs.Add(new ExplosionChunk(GetCenter(), v * chunkSpeed, chunkAnim));
            }

            return ecs.ToArray();
        }

        public override void Draw(Camera camera)
        {
            // In the ONLYPOLY debug mode the sprite is not drawn.
            if(Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                camera.Draw(GetCurrentAnim(), pos);
        }
    }
}
