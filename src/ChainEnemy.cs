/*
 * Moves a chained enemy: an AI or side attack moves the head position, and a Chain makes the body
 * follow it. Each Update passes the head to the chain, places one tile at each smoothed segment's
 * centre and then snaps pos back to the first segment. IsTrash and getHeadAngle read that chain
 * and those tiles.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    // ========================================================
    // ======================|    ChainEnemy    |==============
    // ========================================================
    public class ChainEnemy : Enemy
    {
        // ====================================================
        // ===========|    variables & Constructor    |========
        // ====================================================
        public int attackFromSide = 0;
        /// <summary>
        /// Baseline Y of the side attack; AttackFromSideAi adds the pulser's current value to it
        /// every frame.
        /// </summary>
        public int attackFromSideAxe = 300;

        private Animation headAnim;
        private Animation linkAnim;
        /// <summary>
        /// Segment count; it sets both the chain length and the number of tiles, so tile indices
        /// run from 0 to CHAIN_NO - 1.
        /// </summary>
        private int CHAIN_NO;
        protected int tileSize;
        private bool headshot = false;
        Pulser pulser = new Pulser(0, -50, 50, 57);

        List<ChainEnemyTile> tiles = null;
        protected Chain chain = null; // tiles will be drawn acoording to that chain.
        
        protected float sinusoidFactor = 1f; // for sinusoid calculation

        public ChainEnemy(Vector2 pos, 
                          AnimationFlyweight headAnim, 
                          AnimationFlyweight linkAnim, int chaiNo)
            : base(pos, 80, new Rectangle(), 500, 1){
            this.headAnim = new Animation(headAnim);
            this.linkAnim = new Animation(linkAnim);
            CHAIN_NO = chaiNo;
            chain = new Chain(pos, this.headAnim.Image, this.linkAnim.Image, CHAIN_NO);
            // The head image width serves as the tile size for every segment.
            tileSize = this.headAnim.Image.Width;
            tiles = new List<ChainEnemyTile>();
            

            for (int i = 0; i < CHAIN_NO; i++)
                tiles.Add(new ChainEnemyTile(pos, this.headAnim.Image.Width/2, 1, this));
        }

        // ====================================================
        // ====================|    Methods    |===============
        // ====================================================
        public override void Update(GameTime gameTime)
        {
            pulser.Update(gameTime);

            if (attackFromSide != 0)
                AttackFromSideAi(gameTime);
            else
                ai.Update(gameTime);

            chain.SetHeadPos(pos);
            chain.Update(gameTime);

            for (int i = 0; i < CHAIN_NO; i++)
            {
                // Adding half a tile moves each tile from the segment's smoothed point to its
                // centre.
                tiles[i].pos = chain.smoothBody[i] + new Vector2(tileSize / 2);

                // in order to get trash
                pos = chain.smoothBody[0];
            }
        }

        private void AttackFromSideAi(GameTime gameTime)
        {
            // The sign of attackFromSide gives the direction: -1 moves the head left by one
            // frame's speed offset, 1 moves it right.
            pos.X += attackFromSide * Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
            pos.Y = attackFromSideAxe + (float)(Range)pulser;

            chain.SetHeadPos(pos);
            chain.Update(gameTime);
        }

        protected void SinusoidAi(GameTime gameTime, float y, float x)
        {
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, y);
            // With sinusoidFactor 1, at Y = 90 the head steps a full x offset right, and at Y =
            // 270 it steps a full x offset left, so the path repeats every 360 units of Y.
            pos.X += (float)Math.Sin(MathHelper.ToRadians(pos.Y) * sinusoidFactor) * Misc.GetOffsetPro100Ms(gameTime, x);

            chain.SetHeadPos(pos);
            chain.Update(gameTime);
        }

        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                chain.Draw(camera, drawColor);

            DrawDbgInfo(camera);

            foreach (ChainEnemyTile t in tiles)
                t.DrawDbgInfo(camera);
        }

        public override void OnCollision(GameObject go)
        {
            if (headshot)
                headshot = false;
        }

        protected override void PlayDeathSound()
        {
        }

        protected override int GetHeadCostValue()
        {
            return 0;
        }

        public override bool IsTrash()
        {
            // pos and bounds are swapped for the chain's north-west point and bounding box so the
            // zone test covers the whole chain; only pos is restored.
            Vector2 temp = pos;
            pos = chain.GetNWPoint();

            bounds = chain.GetBoundingBox();

            bool rt = IsOutOfGameZoneTotally();
            pos = temp;
            return rt || hp < 1 ;
        }

        public List<ChainEnemyTile> GetTilesForCollDetect()
        {
            return tiles;
        }

        public Vector2 getTileCenter(int i)
        {
            return tiles[i].GetCenter();
        }

        public float getHeadAngle()
        {
            // Needs at least two tiles; it turns the angle from the second tile's centre to the
            // head's by pi.
            return Misc.AngleToTarget(getTileCenter(1), getTileCenter(0)) - MathHelper.Pi;
        }
    }
}
