/*
 * A scenery figure that scrolls with the background, spins three screws, puffs smoke from two
 * pipes and shows a folding hand chain. PushTheButton sets OPEN, and Update then grows handRange.
 * When handRange reaches its maximum, the OnMax callback switches to CLOSE, lowers
 * Schalter.hebelAngle and BigGate.angleUpper, adds a Mantis to the level and only then registers
 * the OnMin callback. Once the hand has folded back, that callback sets GO_AWAY and the figure
 * rises until IsOutOfGameZone marks it as trash. Projectile hits only play a sound.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    /// <summary>
    ///  просто злой человек где-то в геликоне 
    /// </summary>
    public class EvilMan : GameObject
    {
        private readonly Vector2 leftDownScrewOffset = new Vector2(16, 144);
        private readonly Vector2 rightDownScrewOffset = new Vector2(112, 144);
        private readonly Vector2 upScrewOffset = new Vector2(64, 16);        

        private Animation screwAnim;
        private float screwRotation = 0;

        private MyParticleEffect leftSmokeFromPipe;
        private MyParticleEffect rightSmokeFromPipe;

        private readonly Vector2 handPos = new Vector2(64, 128);
        private Animation hand;
        private Range handRange = new Range(0, (float)Math.PI / 4, 0.1f);
        private State state = State.STAY;

        /// <summary>
        /// Update counts this down by elapsed milliseconds, and Draw skips both smoke effects until
        /// it reaches zero, after about one second of game time.
        /// </summary>
        private int doNotDrawSteamKostyl = 1000; // дым от труб выплёвывается сразу в начале

        public EvilMan(Vector2 pos)
            : base(pos, 0, new Rectangle(0, 0, 128, 196), -1)
        {
            baseAnim = new Animation(TextureManager.lvl2_evil_man);
            screwAnim = new Animation(TextureManager.lvl2_helli_screw_top);
            hand = new Animation(TextureManager.lvl2_evil_man_hand);
            // OnMin is registered inside OnMax, so reaching the minimum before the hand has fully
            // opened does not trigger GO_AWAY.
            handRange.OnMax(delegate()
            {
                state = State.CLOSE;
                handRange.OnMin(delegate()
                {
                    state = State.GO_AWAY;                    
                });

                Schalter.hebelAngle.growState = Range.GrowState.GROW_DOWN;
                BigGate.angleUpper.growState = Range.GrowState.GROW_DOWN;

                // The Mantis starts 128 left of the screen center at y = −672 (−32 × 21).
                StarGame.GetLevel().Add(new Mantis(new Vector2(Misc.screenWidth / 2 - 128, -32 * 21)));

                AudioManager.PlaySound(AudioManager.ignore_shoot);
            });
            SetCollisionRadius(96);

            leftSmokeFromPipe = new MyParticleEffect(TextureManager.pipe_smoke_w_emmiter,
                TextureManager.pipe_smoke_w_renderer, new Vector2(-64, -76), true, false);
            rightSmokeFromPipe = new MyParticleEffect(TextureManager.pipe_smoke_e_emmiter,
                TextureManager.pipe_smoke_e_renderer, new Vector2(64, -76), true, false);
        }

        public override bool IsTrash()
        {
            return IsOutOfGameZone();
        }

        public override void OnDeath()
        {
            base.OnDeath();
        }

        public override void OnCollision(GameObject go)
        {
            if (go is Projectile)
            {
                AudioManager.PlaySound(AudioManager.ignore_shoot);
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            doNotDrawSteamKostyl -= gameTime.ElapsedGameTime.Milliseconds;

            MoveAsBg(gameTime);

            screwRotation += Misc.GetOffsetPro100Ms(gameTime, Balance.HELLI_SCREW_SPEED);

            handRange.Update(gameTime);

            // handRange.Update already ran above, so a growState set here takes effect on the next
            // frame; in STAY nothing is changed.
            if (state == State.OPEN)
            {
                handRange.growState = Range.GrowState.GROW_UP;
            }
            else if (state == State.CLOSE)
            {
                handRange.growState = Range.GrowState.GROW_DOWN;
            }
            else if (state == State.GO_AWAY)
            {
                // The figure keeps rising by GetOffsetPro100Ms of 11 each frame, and IsTrash
                // removes it once IsOutOfGameZone holds.
                pos.Y -= Misc.GetOffsetPro100Ms(gameTime, 11);
            }            

            leftSmokeFromPipe.Update(gameTime, GetCenter());
            rightSmokeFromPipe.Update(gameTime, GetCenter());
        }

        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // handRange is passed as the float angle of the first of ten segments.
                foreach (var i in GetHandPosAndRot(pos + handPos, 10, handRange))
                {
                    camera.Draw(hand.Image, i.pos, i.rotation, new Vector2(8, 64), drawColor);
                }

                if (doNotDrawSteamKostyl <= 0)
                {
                    leftSmokeFromPipe.Draw(camera);
                    rightSmokeFromPipe.Draw(camera);
                }
            }

            // The hand and smoke are drawn before the body and the screws after it, so the body
            // covers the hand and the screws sit on top.
            base.Draw(camera);

            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                camera.Draw(screwAnim, pos + leftDownScrewOffset, screwRotation, drawColor);                
                camera.Draw(screwAnim, pos + rightDownScrewOffset, -screwRotation, drawColor);
                camera.Draw(screwAnim, pos + upScrewOffset, screwRotation * 1.5f, drawColor);               
            }
        }

        public void PushTheButton()
        {
            state = State.OPEN;
        }

        private struct PosAndRot
        {
            public Vector2 pos;
            public float rotation;

            public PosAndRot(Vector2 pos, float rotation)
            {
                this.pos = pos;
                this.rotation = rotation;
            }
        }

        enum State
        {
            STAY,
            OPEN,
            CLOSE,
            GO_AWAY
        }

        /// <summary>
        /// Builds a zigzag of count joints. Each joint sits 64 from the previous one in the
        /// direction of its rotation minus π/2, and each rotation is π minus the previous one, so
        /// the angles alternate r and π − r. With commonRot 0 the steps are (0, −64) then (0, 64),
        /// folding the chain onto itself. With π/4 the steps are about (45.25, −45.25) then (45.25,
        /// 45.25), so every two joints move about 90.5 to the right. The first angle is capped at
        /// π/4.
        /// </summary>
        private static PosAndRot[] GetHandPosAndRot(Vector2 pos, int count, float commonRot)
        {
            var maxR = (float)Math.PI / 4;

            PosAndRot[] arr = new PosAndRot[count];
            arr[0].pos = pos;
            arr[0].rotation = Math.Min(commonRot, maxR);

            for (int i = 1; i < count; i++)
            {
                var sinusoyd = arr[i - 1].rotation - ((float)Math.PI / 2);
                
                arr[i].pos = arr[i - 1].pos + new Vector2(
                    (float)Math.Cos(sinusoyd) * 64,
                    (float)Math.Sin(sinusoyd) * 64
                    );

                arr[i].rotation = -arr[i - 1].rotation + (float)Math.PI;
            }
            
            return arr;
        }
    }
}
