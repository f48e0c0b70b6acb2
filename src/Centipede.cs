/*
 * A chain enemy that draws two animated mandibles at its head. Its head either sinks steadily
 * while swaying left and right, or follows the base class SinusoidAi movement. Both pulsers are
 * advanced in Update and read as float values in Update and Draw.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;


namespace StarAttack
{
    public class Centipede : ChainEnemy
    {
        private Animation mandibleAnim;
        private Pulser xPulser;
        private bool sinusoidAi;
        private Pulser mandiblePulser = new Pulser(0, 0, (float)(Math.PI / 16), 0.2f);

        public Centipede(Vector2 pos, bool sinusoidAi) : 
            base(pos, TextureManager.lvl2_centipede_head, 
            TextureManager.lvl2_centipede_base, 12)
        {
            this.moveSpeedPro100Ms = 30;

            // Init for ai
            {
                float lrd = 128;
                // The head sways 128 pixels to either side of its spawn X. For example, when
                // spawned at x=400 it moves between 272 and 528.
                xPulser = new Pulser(pos.X, pos.X - lrd, pos.X + lrd, moveSpeedPro100Ms);
            }

            mandibleAnim = new Animation(TextureManager.lvl2_centipede_mandible);
            this.isTilesExtractionDone = false;
            this.sinusoidAi = sinusoidAi;
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_5
                && pos.X > 800)
            {
                sinusoidFactor = -1;
            }
            this.ignoreScore = true;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            mandiblePulser.Update(gameTime);
            if (!sinusoidAi)
            {
                // In straight mode, Y grows by 30 for every 100 ms of game time, and the pulser
                // overwrites X on each frame.
                pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms);
                xPulser.Update(gameTime);
                pos.X = xPulser;
            }
            else
            {
                SinusoidAi(gameTime, 30, 38);
            }
        }

        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // The two mandibles mirror each other. With the pulser at π/32, one sits at head
                // angle +π/32 and the other at −π/32. Each is offset by MakeTentakle with −32
                // (−38+6) along its angle and ±16 across it, and the second is drawn flipped
                // horizontally.
                float rotHand = getHeadAngle() + mandiblePulser;
                Vector2 handPos = getTileCenter(0)
                    + Geom2DHelper.MakeTentakle(rotHand, -38f+6f)
                    + Geom2DHelper.MakeTentakle(rotHand + (float)(Math.PI / 2), -16f);
                camera.Draw(this.mandibleAnim, handPos, rotHand, new Vector2(22, 9),
                    drawColor);
                rotHand = getHeadAngle() - mandiblePulser;
                handPos = getTileCenter(0)
                    + Geom2DHelper.MakeTentakle(rotHand, -38f+6f)
                    + Geom2DHelper.MakeTentakle(rotHand + (float)(Math.PI / 2), 16f);
                camera.Draw(this.mandibleAnim.Image, handPos, null,
                    drawColor, rotHand,
                    new Vector2(22, 9), Vector2.One, SpriteEffects.FlipHorizontally, 1);
            }
            base.Draw(camera);
        }
    }
}
