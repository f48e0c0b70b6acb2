/*
 * Runs a boss enemy as a state machine. Update moves and animates it according to mantisState, and
 * one-shot or repeating actions on GetTimer() and bluetenstaubTimer perform the state changes that
 * must wait. The boss descends to a set height, then sways sideways firing aimed shots. It
 * alternates two attacks: a downward lunge, whose blade collision polygon is moved into reach only
 * while the arms are out, and a charged five-shot spread aimed where the ship stood when charging
 * ended. Below a health threshold it also fires ring volleys from its wings. Draw builds the body
 * from many sprites posed by the pulsers Update advances, and OnCollision applies damage and runs
 * the timed death sequence that ends in Level.Win.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class Mantis : Enemy
    {


        /// <summary>
        /// Set by the death sequence 3840 ms after death. IsTrash returns it, and once it is set
        /// IsTrash also makes every Schalter in the game layer vulnerable.
        /// </summary>
        private bool trash = false;
        /// <summary>
        /// Second timer, advanced in every Update after the state switch. It carries the repeating
        /// wing volley and the delayed restart of AimPendling after a power fire. It lives apart
        /// from GetTimer() so that GetTimer().Clear() calls do not remove these actions. It is
        /// cleared at death and again on every DEAD frame.
        /// </summary>
        private Timer bluetenstaubTimer = new Timer();
        /// <summary>
        /// Makes the low-health block in Update run once, so the repeating wing volley is scheduled
        /// once and the sway speed is multiplied by 1.5 only once.
        /// </summary>
        private bool emmitBluetenstab = false;
        /// <summary>
        /// True while the random delay before CHARGE_POWER_FIRE is pending. Without it, PENDLING
        /// would clear the timer and schedule a new delay on every frame of the wait, and the
        /// charge would never start.
        /// </summary>
        private bool gonnaPowerFire = false;

        private Animation body256Anim;
        private Animation body202Anim;
        private Animation body128Anim;
        private Animation body90Anim;
        private Animation joinAnim;
        private Animation joinLittleAnim;
        private Animation legUpAnim;
        private Animation legDownAnim;
        private Animation engineAnim;
        private Animation headAnim;
        private Animation eyeAnim;
        private Animation eyeDeadAnim;
        private Animation toothAnim;
        private Animation handBaseAnim;
        private Animation handMiddleAnim;
        private Animation handBladeAnim;
        private Animation wingAnim;
        private Animation projAnim;
        private Animation porshenAnim;


        private Animation asterix128Anim;
        private Animation asterix96Anim;
        private Animation asterix64Anim;
        private Animation asterix32Anim;

        private readonly Vector2 engineOffset = new Vector2(128, 128);
        /// <summary>
        /// All offsets are relative to pos inside the 256x384 bounds. headOffset (128,192) puts the
        /// head on the vertical centre line. The head collision polygon, both muzzle positions and
        /// the blade polygon are all measured from it.
        /// </summary>
        private readonly Vector2 headOffset = new Vector2(128, 192);
        /// <summary>
        /// Recomputed every Update so the head faces the player ship. fixedHeadAngle is the copy
        /// frozen when a power fire starts; it aims the whole burst and is drawn instead of
        /// headAngle while POWER_FIRE or DEAD.
        /// </summary>
        private float headAngle;
        private float fixedHeadAngle;
        private readonly Vector2 leftWingOffset = new Vector2(108, 160);
        private readonly Vector2 rightWingOffset = new Vector2(148, 160);

        /// <summary>
        /// Holds a vector, not a position: from the power-fire muzzle to the ship's centre at the
        /// moment charging ends. Every AimPowerFire call in one burst therefore aims at that same
        /// point, even after the ship moves.
        /// </summary>
        private Vector2 fixedShipPos = Vector2.Zero;
        /// <summary>
        /// Sideways sway, built in the constructor. Its count of completed swings decides when
        /// PENDLING may start an attack, which is why every attack resets that count.
        /// </summary>
        private Pulser xMovementPulser;
        private float asterixRotation = 0;

        private static float LEGS_ROTATION_SPEED = 0.12f;
        /// <summary>
        /// Joints are mirrored about x 128, the middle of the 256-wide body. With upperLegsOffset
        /// 16, the upper joints sit at x 80 and 176 and the lower ones at x 96 and 160. Left limbs
        /// use an angle and right limbs its negation.
        /// </summary>
        private static readonly float upperLegsOffset = 16f;
        private Vector2 leftUpperJoinOffset = new Vector2(64 + upperLegsOffset, 148);
        private Vector2 rightUpperJoinOffset =  new Vector2(192 - upperLegsOffset, 148);
        private Vector2 leftLowerJoinOffset = new Vector2(64 + upperLegsOffset * 2, 192);
        private Vector2 rightLowerJoinOffset = new Vector2(192 - upperLegsOffset * 2, 192);
        /// <summary>
        /// Pulsers for the walking pose drawn while goVertikal is true. Compared with the
        /// xMovementPulser construction, the arguments read as start value, lower bound, upper
        /// bound and speed per 100 ms. The upper leg swings between PI/2 and 3PI/4, the lower leg
        /// between PI/4 and PI/2, and the foot pulser runs at half speed.
        /// </summary>
        private Pulser upperLegAngle = new Pulser((float)(Math.PI / 2), (float)(Math.PI / 2), (float)(Math.PI * 3 / 4), LEGS_ROTATION_SPEED);
        private Pulser lowerLegAngle = new Pulser((float)(Math.PI / 2), (float)(Math.PI / 2 /2), (float)(Math.PI / 2), LEGS_ROTATION_SPEED);
        private Pulser downLegAngle = new Pulser(0, -(float)(Math.PI / 2 / 2 / 2), 0, LEGS_ROTATION_SPEED/2);

        /// <summary>
        /// Pulsers for the sideways pose drawn while goVertikal is false. Left starts at 3PI/4 and
        /// right at PI within the same bounds, so the two sides start at opposite ends of their
        /// swing.
        /// </summary>
        private Pulser leftLegAngleH = new Pulser((float)(Math.PI * 3 / 4), (float)(Math.PI * 3 / 4), (float)(Math.PI), LEGS_ROTATION_SPEED);
        private Pulser rightLegAngleH = new Pulser((float)(Math.PI), (float)(Math.PI * 3 / 4), (float)(Math.PI), LEGS_ROTATION_SPEED);
        private Pulser downLegAngleH = new Pulser((float)(Math.PI / 2 / 2 / 2), 0, (float)(Math.PI / 2 / 2 / 2), LEGS_ROTATION_SPEED/2);
        private Pulser downLegAngleH2 = new Pulser(0, -(float)(Math.PI / 2 / 2 / 2), 0, LEGS_ROTATION_SPEED/2);


        /// <summary>
        /// Jaw opening. Only UpdatePulsers advances it, and CHARGE_POWER_FIRE holds it at its
        /// maximum so the jaws stay wide while charging.
        /// </summary>
        private Pulser teethAngle = new Pulser(0, (float)(Math.PI / 2 / 2 / 2), (float)(Math.PI / 2 / 2), LEGS_ROTATION_SPEED/2);
        /// <summary>
        /// Three pistons on the engine, each given its own starting phase in the constructor.
        /// </summary>
        private Pulser[] porshenPulser = new Pulser[3];

        /// <summary>
        /// Arm joints as Ranges. They do not swing on their own; they move only while their
        /// growState says so. The base raises the arms before a lunge, and the middle and blade
        /// joints unfold and fold during MELEE. The speeds 0.3, 0.6 and 0.9 make the outer joints
        /// move faster than the inner ones.
        /// </summary>
        private Range handBladeAngle = new Range((float)(Math.PI / 2 / 2 / 2), -(float)(Math.PI / 2 + Math.PI / 2 / 2 / 2), (float)(Math.PI / 2), 0.9f);
        private Range handMiddleAngle = new Range((float)(Math.PI * 7 / 8), (float)(Math.PI / 2 / 2 / 2), (float)(Math.PI * 7 / 8), 0.6f);
        private Range handBaseAngle = new Range((float)(Math.PI / 2 / 2 / 2), (float)(Math.PI / 2 / 2 / 2), (float)(Math.PI * 3 / 8), 0.3f);

        /// <summary>
        /// Wing flap. It advances only below MANTIS_BLUETENSTAUB_HP. The wing tips are where the
        /// wing volley starts, so successive volleys come from shifting points.
        /// </summary>
        private Pulser wingsAngle = new Pulser((float)(Math.PI * 7 / 8), (float)(Math.PI * 7 / 8), (float)(Math.PI), LEGS_ROTATION_SPEED / 2);


        /// <summary>
        /// Eye pulse between 255 and 0. During a charge its value is copied into the green and blue
        /// of eyeColor while red stays 255, so the eye pulses between white and red. Seven counts
        /// end the charge.
        /// </summary>
        private Pulser eyeBlinkPulser = new Pulser(255, 0, 255, 300);
        private Color eyeColor = new Color(255, 255, 255);
        private Color headColor = Color.White;

        /// <summary>
        /// Lunge depth. pos.Y follows this range during MELEE, from MANTIS_APROACHING_END_Y, where
        /// the approach stops, down to 192 px below it.
        /// </summary>
        private Range yMovement = new Range(Balance.MANTIS_APROACHING_END_Y, Balance.MANTIS_APROACHING_END_Y, Balance.MANTIS_APROACHING_END_Y + 192, Balance.MANTIS_MELEE_ATTACK_SPEED);
        /// <summary>
        /// Chooses which leg set Draw uses. It is set false on reaching PENDLING and true when a
        /// lunge starts.
        /// </summary>
        private bool goVertikal = true;         

        static Action eq;
        static Action er;

        private float ASTERIX_ROTATION_SPEED = 0.2f;


        public enum MantisState
        {
            STAY_BEFORE_MELEE, APPROACHING, PENDLING, MELEE, CHARGE_POWER_FIRE, POWER_FIRE, DEAD
        }

        /// <summary>
        /// Current phase; the boss starts by walking in. The field below names the attack PENDLING
        /// leads to. A lunge sets it to POWER_FIRE and the end of a power fire sets it back to
        /// MELEE, so the two attacks alternate, starting with MELEE.
        /// </summary>
        public MantisState mantisState = MantisState.APPROACHING;
        public MantisState mantisStateAfterPendling = MantisState.MELEE;


        /// <summary>
        /// Advanced only inside UpdatePulsers, so its sounds can play only in APPROACHING, PENDLING
        /// and MELEE.
        /// </summary>
        private Timer nojkiSndTimer = new Timer();
        private static readonly int X_SPEED = 15;

        /// <summary>
        /// Kept as one list object whose points SetCollisionPolyBlades rewrites in place. This
        /// moves the blade hit area between a parked spot and the lunge position without adding
        /// another polygon.
        /// </summary>
        private readonly List<Vector2> bladesCollisionPoly;
       

        public Mantis(Vector2 pos): base(pos, 0, new Rectangle(0, 0, 256, 384), Balance.MANTIS_HP, Balance.ZEPPELIN_COLLISION_DAMAGE)
        {
            

            MediaPlayer.Stop();
            MediaPlayer.Play(AudioManager.bossBattle);

            // Both repeating actions run for the whole fight and check the state themselves. A
            // state change switches between the 650 ms walking rhythm and the 220 ms lunge rhythm
            // without any rescheduling.
            nojkiSndTimer.Clear();
            nojkiSndTimer.ScheduleAction(() =>
            {
                if (mantisState == MantisState.PENDLING || mantisState == MantisState.APPROACHING)
                {
                    AudioManager.PlaySound(AudioManager.s40[@"klazanie 40nozhki.wav"]);
                }
            }, 650, true);


            nojkiSndTimer.ScheduleAction(() =>
            {
                if (mantisState == MantisState.MELEE)
                {
                    AudioManager.PlaySound(AudioManager.s40[@"klazanie 40nozhki.wav"]);
                }
            }, 220, true);

            


            baseAnim = new Animation(TextureManager.voidAnim);
            body256Anim = new Animation(TextureManager.lvl2_mantis_body_256);
            body202Anim = new Animation(TextureManager.lvl2_mantis_body_202);
            body128Anim = new Animation(TextureManager.lvl2_mantis_body_128);
            body90Anim = new Animation(TextureManager.lvl2_mantis_body_90);
            joinAnim = new Animation(TextureManager.lvl2_mantis_join);
            joinLittleAnim = new Animation(TextureManager.lvl2_mantis_join_little);
            legUpAnim = new Animation(TextureManager.lvl2_mantis_leg_up);
            legDownAnim = new Animation(TextureManager.lvl2_mantis_leg_down);
            engineAnim = new Animation(TextureManager.lvl2_mantis_engine);
            headAnim = new Animation(TextureManager.lvl2_mantis_head);
            eyeAnim = new Animation(TextureManager.lvl2_mantis_eye);
            eyeDeadAnim = new Animation(TextureManager.lvl2_mantis_eye_dead);
            toothAnim = new Animation(TextureManager.lvl2_mantis_tooth);
            handBaseAnim = new Animation(TextureManager.lvl2_mantis_hand_base);
            handMiddleAnim = new Animation(TextureManager.lvl2_mantis_hand_middle);
            handBladeAnim = new Animation(TextureManager.lvl2_mantis_hand_blade);
            wingAnim = new Animation(TextureManager.lvl2_mantis_wing);
            deathAnim = new Animation(TextureManager.voidAnim);
            projAnim = new Animation(TextureManager.lvl2_mantis_power_fire_proj);
            porshenAnim = new Animation(TextureManager.lvl2_mantis_porshen);

            asterix128Anim = new Animation(TextureManager.asterix128);
            asterix96Anim = new Animation(TextureManager.asterix96);
            asterix64Anim = new Animation(TextureManager.asterix64);
            asterix32Anim = new Animation(TextureManager.asterix32);   


            // Covers 700 px centred on the spawn X. For example, a boss spawned at X 100 sways
            // between -250 and 450.
            xMovementPulser = new Pulser(pos.X, pos.X - 350, pos.X + 350, X_SPEED);

            SetCollisionType(CollisionDetector.CollisionType.POLY);
            // Head hit box: the rectangle of the head image, moved so the image is centred on
            // headOffset, the same point the head is drawn around.
            List<Vector2> list = CollisionDetector.MakeRectPoly(headAnim.Image);
            for (int i = 0; i < list.Count; i++)
            {
                list[i] += headOffset - new Vector2(headAnim.Image.Width / 2, headAnim.Image.Height / 2);
            }
            AddCollisionPolygon(list);


            // The blade polygon is registered now but parked. With offset (0,2000),
            // SetCollisionPolyBlades shifts it by headOffset - (0,2000) = (128,-1808), far from
            // the body, so it cannot hit the ship until a lunge moves it.
            bladesCollisionPoly = CollisionDetector.MakeRectPoly(new Rectangle(0, 0, 128, 192));
            AddCollisionPolygon(bladesCollisionPoly);
            SetCollisionPolyBlades(bladesCollisionPoly, new Vector2(0, 2000));


            Vector2[] ASTERIXOFFSETS = new Vector2[] {new Vector2(4, 0), new Vector2(14, 0), new Vector2(44, 0), new Vector2(56, 0)};
            foreach(Vector2 asterixoffset in ASTERIXOFFSETS)
            {
                ParticleEmitter engineEm = new ParticleEmitter(StarGame.textureManager.jetSmokeParticle, pos, new Vector2(0f, 30f));
                engineEm.SetMountOffset(engineOffset + asterixoffset + new Vector2(-32, -48));
                engineEm.SetMaxParticles(7);
                engineEm.SetParticleEmittionFreq(100);
                engineEm.SetScaleVariation(1f);
                engineEm.SetMaxMoveLength(32f);
                engineEm.SetMinDrawDistance(0);
                engineEm.SetMoveDirectionVariation(44);
                engineEm.SetMoveDirection(new Vector2(0, -1));
            }

            // Starting values 0, 16 and 32 within the 0..32 stroke put neighbouring pistons half a
            // stroke apart, so they do not move in step.
            porshenPulser[0] = new Pulser(0, 0, 32, 4);
            porshenPulser[1] = new Pulser(16, 0, 32, 4);
            porshenPulser[2] = new Pulser(32, 0, 32, 4);

            // Four smoke effects at fixed offsets, added to the inherited effects list.
            MyParticleEffect pipe_EM1 = new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(-24, -102), true, false);
            MyParticleEffect pipe_EM2 = new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(-8, -110), true, false);
            MyParticleEffect pipe_EM3 = new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(24, -106), true, false);
            MyParticleEffect pipe_EM4 = new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(8, -114), true, false);
            effects.Add(pipe_EM1);
            effects.Add(pipe_EM2);
            effects.Add(pipe_EM3);
            effects.Add(pipe_EM4);

            SceneManager.GetLevel().Alarm(TextureManager.alarm_level_2);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
           

           // Scheduled actions fire here, before the state switch, so a state they set is handled
           // in the same frame.
           GetTimer().Update(gameTime);
           // Recomputed every frame, which makes the head track the ship. Draw replaces it with
           // fixedHeadAngle while POWER_FIRE or DEAD.
           headAngle = (float)Misc.AngleToTarget(pos + headOffset, StarGame.GetShipPlayer1().GetCenter()) - (float)Math.PI;


           // The pistons stop once the boss is dead.
           if (mantisState != MantisState.DEAD)
           {
               porshenPulser[0].Update(gameTime);
               porshenPulser[1].Update(gameTime);
               porshenPulser[2].Update(gameTime);
           }
            

            switch (mantisState)
            {
                // Used twice: after the approach while waiting for the gate, and just before a
                // lunge. Only the arm base moves, raising the arms.
                case MantisState.STAY_BEFORE_MELEE:
                    handBaseAngle.Update(gameTime);
                    break;

                case MantisState.APPROACHING:
                    // The descent ends on the first frame pos.Y passes MANTIS_APROACHING_END_Y,
                    // because the test uses >.
                    pos.Y += Misc.GetOffsetPro100Ms(gameTime, Balance.MANTIS_APROACHING_SPEED);
                    UpdatePulsers(gameTime);
                    if (pos.Y > Balance.MANTIS_APROACHING_END_Y)
                    {
                        mantisState = MantisState.STAY_BEFORE_MELEE;
                        // Opens the gate and lever. The OnMax callback on BigGate.angleUpper ends
                        // the pause: it gives control back to the player, enters PENDLING, starts
                        // the repeating AimPendling and makes the ship mortal again.
                        Schalter.hebelAngle.growState = BigGate.angleDown.growState = BigGate.angleUpper.growState = Range.GrowState.GROW_UP;
                        BigGate.angleUpper.OnMax(() =>
                        {
                            StarGame.GetLevel().UnblockShipInput();
                            mantisState = MantisState.PENDLING;
                            goVertikal = false;
                            GetTimer().ScheduleAction(AimPendling, Balance.MANTIS_AIM_RATE, true);
                            Level.ship.Immortal = false;
                        });
                        // Set false again in the death sequence.
                        BigGate.killShipOnCollision = true;
                    }
                    break;

                case MantisState.PENDLING:
                    goVertikal = false;
                    // The sway is written straight into pos.X, so the pulser alone decides the
                    // horizontal position here.
                    xMovementPulser.Update(gameTime);
                    pos.X = (float)(Range)xMovementPulser;

                    UpdatePulsers(gameTime);

                    if (mantisStateAfterPendling == MantisState.MELEE)
                    {
                        // A lunge needs at least MANTIS_PENDLING_BEFORE_ATTACK completed swings
                        // and the ship's centre inside a narrow band. For a width of 256, the
                        // ship's X must lie between pos.X + 118 and pos.X + 138, a 20 px band
                        // around the body's centre line.
                        const int planeRassekatelLength = 118;
                        if (xMovementPulser.GetCount() >= Balance.MANTIS_PENDLING_BEFORE_ATTACK && StarGame.GetShipPlayer1().GetCenter().X > (pos.X + planeRassekatelLength) && StarGame.GetShipPlayer1().GetCenter().X < (pos.X + bounds.Width - planeRassekatelLength))
                        {
                            // Resetting the count means the next attack waits for a fresh set of
                            // swings.
                            xMovementPulser.ResetCount();
                            mantisState = MantisState.STAY_BEFORE_MELEE;
                            handBaseAngle.growState = Range.GrowState.GROW_UP;
                            // The lunge starts only after MANTIS_MELEE_WAIT_BEFORE_ATTACK, which
                            // gives the arm base time to rise.
                            GetTimer().ScheduleAction(() =>
                            {
                                mantisState = MantisState.MELEE;
                                AudioManager.PlaySound(AudioManager.s40[@"rassekanie vozduha lezviyami.wav"]);
                                mantisStateAfterPendling = MantisState.POWER_FIRE;
                                handBaseAngle.growState = Range.GrowState.GROW_DOWN;
                                yMovement.growState = Range.GrowState.GROW_UP;
                                handMiddleAngle.growState = Range.GrowState.GROW_DOWN;
                                handBladeAngle.growState = Range.GrowState.GROW_UP;
                                handBladeAngle.OnMax(() => handBladeAngle.growState = Range.GrowState.GROW_DOWN);
                                // Stops the repeating AimPendling, so no aimed shots are fired
                                // during the lunge. It is started again when yMovement returns to
                                // its minimum.
                                GetTimer().Clear();
                                goVertikal = true;

                                // Legs move four times as fast during the lunge.
                                upperLegAngle.speedPro100Ms = LEGS_ROTATION_SPEED * 4;
                                lowerLegAngle.speedPro100Ms = LEGS_ROTATION_SPEED * 4;
                                downLegAngle.speedPro100Ms = LEGS_ROTATION_SPEED * 4/2;
                                // The blade hit area is moved into reach when the middle joint
                                // reaches its minimum, which means the arms are out. The shift
                                // headOffset - (64,224) = (64,-32) puts the 128x192 rectangle at x
                                // 64..192, y -32..160 from pos. At the maximum it is parked again
                                // with a shift of (0,2000).
                                handMiddleAngle.OnMin(() =>
                                {
                                    SetCollisionPolyBlades(  bladesCollisionPoly, headOffset - new Vector2(64, 256 - 32));
                        
                                });
                                handMiddleAngle.OnMax(() =>
                                {
                                    SetCollisionPolyBlades( bladesCollisionPoly, headOffset - new Vector2(0, 2000));
                                });
                            }, Balance.MANTIS_MELEE_WAIT_BEFORE_ATTACK, false);
                        }
                    }
                    else
                    {
                        // Once enough swings are done, a power fire is scheduled after a random
                        // 0..3999 ms delay.
                        if (xMovementPulser.GetCount() >= Balance.MANTIS_PENDLING_BEFORE_ATTACK && mantisStateAfterPendling == MantisState.POWER_FIRE && !gonnaPowerFire)
                        {
                            // Stops AimPendling before the charge.
                            GetTimer().Clear();
                            GetTimer().ScheduleAction(() =>
                            {
                                mantisState = MantisState.CHARGE_POWER_FIRE;
                                gonnaPowerFire = false;
                            }, Misc.rand.Next(4000));
                            gonnaPowerFire = true;
                        }
                    }
                    break;

                // The lunge descends until yMovement reaches its maximum, 192 px lower. The
                // callback then reverses it and folds the arms. The blade first rises only to
                // PI/8, then is fixed and its maximum is restored to PI/2 for the next lunge. Back
                // at the minimum, the boss returns to PENDLING and resumes aimed fire.
                case MantisState.MELEE:
                    UpdatePulsers(gameTime);
                    handBaseAngle.Update(gameTime);
                    yMovement.Update(gameTime);
                    handMiddleAngle.Update(gameTime);
                    handBladeAngle.Update(gameTime);

                    yMovement.OnMax(() =>
                    {
                        yMovement.growState = Range.GrowState.GROW_DOWN;
                        handMiddleAngle.growState = Range.GrowState.GROW_UP;
                        handBladeAngle.growState = Range.GrowState.GROW_UP;
                        handBladeAngle.SetMax(((float)Math.PI / 2)/4);
                        handBladeAngle.OnMax(() =>
                        {
                            handBladeAngle.growState = Range.GrowState.FIX;
                            handBladeAngle.SetMax((float)Math.PI / 2);
                        });
                        yMovement.OnMin(() =>
                        {
                            mantisState = MantisState.PENDLING;
                            xMovementPulser.ResetCount();
                            GetTimer().ScheduleAction(AimPendling, Balance.MANTIS_AIM_RATE, true);
                        });
                    });
                    pos.Y = (float)(Range)yMovement;
                    break;

                case MantisState.CHARGE_POWER_FIRE:
                    // Charging: the eye pulses and the jaws are held fully open until the pulser
                    // has counted seven times.
                    eyeBlinkPulser.Update(gameTime);
                    eyeColor.G = (byte)(float)(Range)eyeBlinkPulser;
                    eyeColor.B = (byte)(float)(Range)eyeBlinkPulser;
                    teethAngle.Value = teethAngle.Max;
                    if (eyeBlinkPulser.GetCount() >= 7)
                    {
                        xMovementPulser.ResetCount();
                        mantisState = MantisState.POWER_FIRE;
                        eyeBlinkPulser.ResetCount();
                        eyeColor = Color.White;
                        // The head angle is frozen so the burst and the drawn head keep one
                        // direction.
                        fixedHeadAngle = headAngle;

                        // Muzzle point from the frozen angle. Subtracting it from the ship's
                        // centre gives the fixed aim vector.
                        Vector2 center = pos + headOffset + Geom2DHelper.MakeTentakle(fixedHeadAngle, -44);
                        fixedShipPos = StarGame.GetShipPlayer1().GetCenter() - center;

                        // Two actions follow: the repeating AimPowerFire and a one-shot end after
                        // MANTIS_POWER_AIM_TIME_PERIOD. The Clear in that end also removes the
                        // repeating AimPowerFire.
                        GetTimer().ScheduleAction(() => { AimPowerFire(); }, Balance.MANTIS_POWER_AIM_RATE, true);
                        GetTimer().ScheduleAction(() => {
                            mantisState = MantisState.PENDLING;
                            mantisStateAfterPendling = MantisState.MELEE;
                            GetTimer().Clear();

                        }, Balance.MANTIS_POWER_AIM_TIME_PERIOD);

                        // Placed on the other timer and 30 ms after the end, so the
                        // GetTimer().Clear() in the end cannot remove this restart of AimPendling.
                        bluetenstaubTimer.ScheduleAction(() =>
                        {
                            GetTimer().ScheduleAction(AimPendling, Balance.MANTIS_AIM_RATE, true);
                        }, Balance.MANTIS_POWER_AIM_TIME_PERIOD + 30);
                    }
                    break;

                case MantisState.DEAD:
                    // Cleared on every DEAD frame, so no wing volley or AimPendling restart can
                    // run after death.
                    bluetenstaubTimer.Clear();
                    break;

                case MantisState.POWER_FIRE:
                    // Nothing to do per frame; the timer actions scheduled at charge end drive
                    // this phase.
                    break;

                default:
                    throw new Exception("Unknown mantis state u faggot");
            }

            // Runs once, because of the flag. The hp > 0 test keeps it from starting on the frame
            // the boss dies.
            if (hp <= Balance.MANTIS_BLUETENSTAUB_HP && !emmitBluetenstab && hp > 0)
            {
                
                // From here the wing volley repeats every MANTIS_BLUETENSTAUB_RATE until the timer
                // is cleared.
                bluetenstaubTimer.ScheduleAction(() => EmmitBluetenstab(), Balance.MANTIS_BLUETENSTAUB_RATE, true);
                emmitBluetenstab = true;
                xMovementPulser.speedPro100Ms *= 1.5f;
                AudioManager.PlaySound(AudioManager.alarm4);
            }

            // Advanced after the block above, so a volley scheduled this frame is counted from
            // now.
            bluetenstaubTimer.Update(gameTime);

            if (hp <= Balance.MANTIS_BLUETENSTAUB_HP && mantisState != MantisState.DEAD)
                wingsAngle.Update(gameTime);
        }

        public override void Draw(Camera camera)
        {
            // In the ONLYPOLY debug mode all sprites are skipped and only base.Draw below runs.
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
            //hauptkörper:
            camera.Draw(body256Anim, pos + new Vector2(0 + 128, 0 + 0), 0, new Vector2(12, 0), drawColor);

            camera.Draw(body128Anim, pos + new Vector2(64, 0 + 64), -(float)Misc.PIDIV2, new Vector2(12, 0), drawColor);
            camera.Draw(body90Anim, pos + new Vector2(64 + 32, 148), -(float)Misc.PIDIV2, new Vector2(12, 0), drawColor);
            camera.Draw(body90Anim, pos + new Vector2(0 + 128, 0), (float)Misc.PIDIV4, new Vector2(12, 0), drawColor);
            camera.Draw(body90Anim, pos + new Vector2(0 + 128, 0), -(float)Misc.PIDIV4, new Vector2(12, 0), drawColor);
            camera.Draw(body202Anim, pos + new Vector2(0 + 64, 0 + 64), -((float)Misc.PIDIV4 / 2 - 0.05f), new Vector2(12, 0), drawColor);
            camera.Draw(body202Anim, pos + new Vector2(128 + 64, 0 + 64), ((float)Misc.PIDIV4 / 2 - 0.05f), new Vector2(12, 0), drawColor);





            //kräfte
            camera.Draw(joinAnim.Image, pos + new Vector2(128, 0), -asterixRotation * 2, new Vector2(16, 16), drawColor);
            // Spinning discs turn at multiples of asterixRotation with alternating signs, so
            // neighbouring discs counter-rotate.
            camera.Draw(joinAnim.Image, pos + new Vector2(0 + 64, 0 + 64), asterixRotation, new Vector2(16, 16), drawColor);
            camera.Draw(joinAnim.Image, pos + new Vector2(64 + 128, 0 + 64), -asterixRotation, new Vector2(16, 16), drawColor);

            camera.Draw(asterix96Anim.Image, pos + new Vector2(128, 0 + 64), null, drawColor, asterixRotation / 1.5f, new Vector2(48, 48), new Vector2(1, 1), 0, 1);
            camera.Draw(asterix64Anim.Image, pos + new Vector2(128, 0 + 64), null, drawColor, -asterixRotation, new Vector2(32, 32), new Vector2(1, 1), 0, 1);
            camera.Draw(asterix32Anim.Image, pos + new Vector2(128, 0 + 64), null, drawColor, asterixRotation * 2, new Vector2(16, 16), new Vector2(1, 1), 0, 1);
            camera.Draw(joinLittleAnim.Image, pos + new Vector2(128, 0 + 64), null, drawColor, -asterixRotation * 3, new Vector2(12, 12), new Vector2(1, 1), 0, 1);

            //skelet
            camera.Draw(wingAnim, pos + leftWingOffset, (float)(Range)wingsAngle, new Vector2(0 + 32, 0), drawColor);
            camera.Draw(wingAnim, pos + rightWingOffset, -(float)(Range)wingsAngle, new Vector2(0 + 32, 0), drawColor);
            camera.Draw(engineAnim, pos + engineOffset, 0, new Vector2(0 + 32, 32 + 16), drawColor);

            
                //engineporshen
                camera.Draw(porshenAnim, pos + engineOffset + new Vector2(-24, -4 + (float)(Range)porshenPulser[0]), drawColor);
                camera.Draw(porshenAnim, pos + engineOffset + new Vector2(-4, -4 + (float)(Range)porshenPulser[1]), drawColor);
                camera.Draw(porshenAnim, pos + engineOffset + new Vector2(+16, -4 + (float)(Range)porshenPulser[2]), drawColor);
                      
            
            

            // Walking pose. Each lower segment hangs from the end of its upper segment; that end
            // point is MakeTentakle with the joint angle and length 48. The right side negates
            // every angle to mirror the left.
            if (goVertikal)
            {
                //joints
                camera.Draw(legUpAnim.Image, pos + leftUpperJoinOffset, (float)(Range)upperLegAngle, new Vector2(8, 0), drawColor);
                camera.Draw(legUpAnim.Image, pos + rightUpperJoinOffset, -(float)(Range)upperLegAngle, new Vector2(8, 0), drawColor);

                camera.Draw(legUpAnim.Image, pos + leftLowerJoinOffset, (float)(Range)lowerLegAngle, new Vector2(8, 0), drawColor);
                camera.Draw(legUpAnim.Image, pos + rightLowerJoinOffset, -(float)(Range)lowerLegAngle, new Vector2(8, 0), drawColor);

                //legs
                camera.Draw(legDownAnim, pos + leftUpperJoinOffset + Geom2DHelper.MakeTentakle((float)(Range)upperLegAngle, 48, (float)Math.PI * 1 / 2), (float)(Range)downLegAngle, new Vector2(8, 8), drawColor);
                camera.Draw(legDownAnim, pos + rightUpperJoinOffset + Geom2DHelper.MakeTentakle(-(float)(Range)upperLegAngle, 48, (float)Math.PI * 1 / 2), -(float)(Range)downLegAngle, new Vector2(8, 8), drawColor);

                camera.Draw(legDownAnim, pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle((float)(Range)lowerLegAngle, 48, (float)Math.PI * 1 / 2), -(float)Misc.PIDIV4 - (float)(Range)downLegAngle, new Vector2(8, 8), drawColor);
                camera.Draw(legDownAnim, pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-(float)(Range)lowerLegAngle, 48, (float)Math.PI * 1 / 2), (float)Misc.PIDIV4 + (float)(Range)downLegAngle, new Vector2(8, 8), drawColor);

                //krafte
                camera.Draw(joinAnim.Image, pos + leftUpperJoinOffset, asterixRotation, new Vector2(16, 16), drawColor);
                camera.Draw(joinAnim.Image, pos + rightUpperJoinOffset, -asterixRotation, new Vector2(16, 16), drawColor);
                camera.Draw(joinAnim.Image, pos + leftLowerJoinOffset, asterixRotation, new Vector2(16, 16), drawColor);
                camera.Draw(joinAnim.Image, pos + rightLowerJoinOffset, -asterixRotation, new Vector2(16, 16), drawColor);

                //krafte klein
                camera.Draw(joinLittleAnim.Image, pos + leftUpperJoinOffset + Geom2DHelper.MakeTentakle((float)(Range)upperLegAngle, 48, (float)Math.PI * 1 / 2), -asterixRotation * 2, new Vector2(12, 12), drawColor);
                camera.Draw(joinLittleAnim.Image, pos + rightUpperJoinOffset + Geom2DHelper.MakeTentakle(-(float)(Range)upperLegAngle, 48, (float)Math.PI * 1 / 2), asterixRotation * 2, new Vector2(12, 12), drawColor);

                camera.Draw(joinLittleAnim.Image, pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle((float)(Range)lowerLegAngle, 48, (float)Math.PI * 1 / 2), -asterixRotation * 2, new Vector2(12, 12), drawColor);
                camera.Draw(joinLittleAnim.Image, pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-(float)(Range)lowerLegAngle, 48, (float)Math.PI * 1 / 2), asterixRotation * 2, new Vector2(12, 12), drawColor);
                
            }
            //die handle-biests
            else
            {
                //legs
                camera.Draw(legDownAnim, pos + leftUpperJoinOffset + Geom2DHelper.MakeTentakle((float)(Range)leftLegAngleH, 48, (float)Math.PI * 1 / 2), (float)(Range)downLegAngleH, new Vector2(8, 8), drawColor);
                camera.Draw(legDownAnim, pos + rightUpperJoinOffset + Geom2DHelper.MakeTentakle(-(float)(Range)rightLegAngleH, 48, (float)Math.PI * 1 / 2), (float)(Range)downLegAngleH2, new Vector2(8, 8), drawColor);

                //joints
                camera.Draw(legUpAnim.Image, pos + leftUpperJoinOffset, (float)(Range)leftLegAngleH, new Vector2(8, 0), drawColor);
                camera.Draw(legUpAnim.Image, pos + rightUpperJoinOffset, -(float)(Range)rightLegAngleH, new Vector2(8, 0), drawColor);

                //krafte klein
                camera.Draw(joinLittleAnim.Image, pos + leftUpperJoinOffset + Geom2DHelper.MakeTentakle((float)(Range)leftLegAngleH, 48, (float)Math.PI * 1 / 2), asterixRotation * 2, new Vector2(12, 12), drawColor);
                camera.Draw(joinLittleAnim.Image, pos + rightUpperJoinOffset + Geom2DHelper.MakeTentakle(-(float)(Range)rightLegAngleH, 48, (float)Math.PI * 1 / 2), asterixRotation * 2, new Vector2(12, 12), drawColor);
                camera.Draw(joinAnim.Image, pos + leftUpperJoinOffset, -asterixRotation, new Vector2(16, 16), drawColor);
                camera.Draw(joinAnim.Image, pos + rightUpperJoinOffset, -asterixRotation, new Vector2(16, 16), drawColor);

                camera.Draw(legDownAnim, pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle((float)(Range)rightLegAngleH, 48, (float)Math.PI * 1 / 2), -(float)(Range)downLegAngleH + (float)Misc.PIDIV4 /2 , new Vector2(8, 8), drawColor);
                camera.Draw(legDownAnim, pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-(float)(Range)leftLegAngleH, 48, (float)Math.PI * 1 / 2), -(float)(Range)downLegAngleH2 - (float)Misc.PIDIV4 /2, new Vector2(8, 8), drawColor);

                //joints
                camera.Draw(legUpAnim.Image, pos + leftLowerJoinOffset, (float)(Range)rightLegAngleH, new Vector2(8, 0), drawColor);
                camera.Draw(legUpAnim.Image, pos + rightLowerJoinOffset, -(float)(Range)leftLegAngleH, new Vector2(8, 0), drawColor);

                //krafte klein
                camera.Draw(joinLittleAnim.Image, pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle((float)(Range)rightLegAngleH, 48, (float)Math.PI * 1 / 2), -asterixRotation * 2, new Vector2(12, 12), drawColor);
                camera.Draw(joinLittleAnim.Image, pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-(float)(Range)leftLegAngleH, 48, (float)Math.PI * 1 / 2), -asterixRotation * 2, new Vector2(12, 12), drawColor);

                camera.Draw(joinAnim.Image, pos + leftLowerJoinOffset, asterixRotation, new Vector2(16, 16), drawColor);
                camera.Draw(joinAnim.Image, pos + rightLowerJoinOffset, asterixRotation, new Vector2(16, 16), drawColor);

            }





            //handle
            //handle links
            camera.Draw(handBaseAnim, pos + leftLowerJoinOffset, (float)handBaseAngle, new Vector2(6, 0), drawColor);
            Vector2 x = pos + leftLowerJoinOffset + Geom2DHelper.MakeTentakle((float)handBaseAngle, 4 * 8, (float)Math.PI * 1 / 2);
            camera.Draw(handMiddleAnim, x, (float)handMiddleAngle, new Vector2(12, 0), drawColor);
            Vector2 y = x + Geom2DHelper.MakeTentakle((float)handMiddleAngle, 12 * 8, (float)Math.PI * 1 / 2);
            camera.Draw(handBladeAnim, y, (float)handBladeAngle, new Vector2(12, 0), drawColor);
            //handle rechts
            camera.Draw(handBaseAnim, pos + rightLowerJoinOffset, -(float)handBaseAngle, new Vector2(6, 0), drawColor);
            x = pos + rightLowerJoinOffset + Geom2DHelper.MakeTentakle(-(float)handBaseAngle, 4 * 8, (float)Math.PI * 1 / 2);
            camera.Draw(handMiddleAnim, x, -(float)handMiddleAngle, new Vector2(12, 0), drawColor);
            y = x + Geom2DHelper.MakeTentakle(-(float)handMiddleAngle, 12 * 8, (float)Math.PI * 1 / 2);
            camera.Draw(handBladeAnim.Image, y, null, drawColor, -(float)handBladeAngle, new Vector2(36, 0), Vector2.One, SpriteEffects.FlipHorizontally, 1);


            //turret
            if (mantisState == MantisState.POWER_FIRE || mantisState == MantisState.DEAD)
            {
                headAngle = fixedHeadAngle;
            }
            // Teeth and eyes are placed by rotating fixed head-local points with the head. The two
            // teeth use opposite signs of teethAngle, so the jaws open symmetrically.
            Vector2 tooth1Pos = pos + headOffset + Geom2DHelper.RotatePoint(new Vector2(-12, 16), headAngle);
            Vector2 tooth2Pos = pos + headOffset + Geom2DHelper.RotatePoint(new Vector2(12, 16), headAngle);
            camera.Draw(toothAnim, tooth1Pos, headAngle + (float)(Range)teethAngle, new Vector2(0 + 4, 0), drawColor);
            camera.Draw(toothAnim.Image, tooth2Pos, null, drawColor, headAngle - (float)(Range)teethAngle, new Vector2(0 + 28, 0), Vector2.One, SpriteEffects.FlipHorizontally, 1);
            camera.Draw(headAnim, pos + headOffset, headAngle, new Vector2(24, 32), headColor);
            // A separate eye sprite is used once dead.
            Animation eyeAnimN = mantisState == MantisState.DEAD ? eyeDeadAnim : eyeAnim;
            Vector2 eyePosl = pos + headOffset + Geom2DHelper.RotatePoint(new Vector2(-16, 8), headAngle);
            Vector2 eyePosr = pos + headOffset + Geom2DHelper.RotatePoint(new Vector2(16, 8), headAngle);
            camera.Draw(eyeAnimN, eyePosl, headAngle - ((float)Misc.PIDIV4 / 2), new Vector2(0 + 12, 0 + 16), eyeColor);
            camera.Draw(eyeAnimN, eyePosr, eyeColor, headAngle + ((float)Misc.PIDIV4 / 2), new Vector2(0 + 12, 0 + 16), SpriteEffects.FlipHorizontally);


           

               
            }

            // Runs in every debug mode, including ONLYPOLY.
            base.Draw(camera);
        }

        /// <summary>
        /// Advances the walking animation. It is called only in APPROACHING, PENDLING and MELEE, so
        /// legs, teeth, leg sounds and disc spin all freeze in the other states. asterixRotation
        /// only grows.
        /// </summary>
        private void UpdatePulsers(GameTime gameTime)
        {
            upperLegAngle.Update(gameTime);
            lowerLegAngle.Update(gameTime);
            downLegAngle.Update(gameTime);
            leftLegAngleH.Update(gameTime);
            rightLegAngleH.Update(gameTime);
            downLegAngleH.Update(gameTime);
            downLegAngleH2.Update(gameTime);
            teethAngle.Update(gameTime);
            nojkiSndTimer.Update(gameTime);
            asterixRotation += Misc.GetOffsetPro100Ms(gameTime, ASTERIX_ROTATION_SPEED);
        }

        /// <summary>
        /// Single aimed shot. The muzzle is taken 32 px along the head angle, and the velocity is
        /// the unit direction to the ship times MANTIS_PROJECTILE_SPEED. The sprite is rotated to
        /// match that velocity.
        /// </summary>
        private void AimPendling()
        {
            Vector2 center = pos + headOffset + Geom2DHelper.MakeTentakle(headAngle, -32);
            Vector2 dir = StarGame.GetShipPlayer1().GetCenter() - center;
            dir.Normalize();
            dir *= Balance.MANTIS_PROJECTILE_SPEED;
            EnemyProjectile proj = new EnemyProjectile(center, new Rectangle(0, 0, 16, 16), TextureManager.bullet_arrow_24[TextureManager.BULLET_RED].MakeAnim(), Balance.MANTIS_PROJECTILE_DAMAGE, dir, false, 8);
            proj._rotation = (float)Misc.AngleToTarget(Vector2.Zero, dir);
            proj.motionBlur = 5;
            StarGame.sceneManager.Add(proj);
            AudioManager.PlaySound(AudioManager.cannon_shoot);
        }

        /// <summary>
        /// Five shots from one muzzle 44 px along fixedHeadAngle. One aims straight at the fixed
        /// ship vector; the others aim at points moved 24 and 48 px to either side, perpendicular
        /// to the head direction. Because the side offset is added before normalizing, a farther
        /// ship gives a narrower fan. At 240 px, 24 px is about 5.7 degrees and 48 px about 11.3
        /// degrees.
        /// </summary>
        private void AimPowerFire()
        {
            int d = 24;

            Vector2 center0 = pos + headOffset + Geom2DHelper.MakeTentakle(fixedHeadAngle, -44);
            Vector2 dir0 = fixedShipPos + Geom2DHelper.MakeTentakle(fixedHeadAngle + (float)Misc.PIDIV2, d);
            dir0.Normalize();
            dir0 *= Balance.MANTIS_POWER_PROJECTILE_SPEED;
            // new Vector2(12) subtracts 12 from both coordinates, so the 24x24 box is centred on
            // the muzzle.
            EnemyProjectile proj0 = new EnemyProjectile(center0 - new Vector2(24 / 2), new Rectangle(0, 0, 24, 24), projAnim, Balance.MANTIS_PROJECTILE_DAMAGE, dir0, true, 24 / 2);
            proj0.drawColor = Color.White;
            proj0.motionBlur = 5;
            StarGame.sceneManager.Add(proj0);


            Vector2 center1 = pos + headOffset + Geom2DHelper.MakeTentakle(fixedHeadAngle, -44);
            Vector2 dir1 = fixedShipPos + Geom2DHelper.MakeTentakle(fixedHeadAngle - (float)Misc.PIDIV2, d);
            dir1.Normalize();
            dir1 *= Balance.MANTIS_POWER_PROJECTILE_SPEED;
            EnemyProjectile proj1 = new EnemyProjectile(center1 - new Vector2(24 / 2), new Rectangle(0, 0, 24, 24), projAnim, Balance.MANTIS_PROJECTILE_DAMAGE, dir1, true, 24 / 2);
            proj1.drawColor = Color.White;
            proj1.motionBlur = 5;
            StarGame.sceneManager.Add(proj1);


            Vector2 center2 = pos + headOffset + Geom2DHelper.MakeTentakle(fixedHeadAngle, -44);
            Vector2 dir2 = fixedShipPos + Geom2DHelper.MakeTentakle(fixedHeadAngle + (float)Misc.PIDIV2, d * 2);
            dir2.Normalize();
            dir2 *= Balance.MANTIS_POWER_PROJECTILE_SPEED;
            EnemyProjectile proj2 = new EnemyProjectile(center2 - new Vector2(24 / 2), new Rectangle(0, 0, 24, 24), projAnim, Balance.MANTIS_PROJECTILE_DAMAGE, dir2, true, 24 / 2);
            proj2.drawColor = Color.White;
            proj2.motionBlur = 5;
            StarGame.sceneManager.Add(proj2);

            Vector2 center3 = pos + headOffset + Geom2DHelper.MakeTentakle(fixedHeadAngle, -44);
            Vector2 dir3 = fixedShipPos + Geom2DHelper.MakeTentakle(fixedHeadAngle - (float)Misc.PIDIV2, d * 2);
            dir3.Normalize();
            dir3 *= Balance.MANTIS_POWER_PROJECTILE_SPEED;
            EnemyProjectile proj3 = new EnemyProjectile(center3 - new Vector2(24 / 2), new Rectangle(0, 0, 24, 24), projAnim, Balance.MANTIS_PROJECTILE_DAMAGE, dir3, true, 24 / 2);
            proj3.drawColor = Color.White;
            StarGame.sceneManager.Add(proj3);

            Vector2 center4 = pos + headOffset + Geom2DHelper.MakeTentakle(fixedHeadAngle, -44);
            // The middle shot of the fan, aimed at the fixed ship vector with no side offset.
            Vector2 dir4 = fixedShipPos;
            dir4.Normalize();
            dir4 *= Balance.MANTIS_POWER_PROJECTILE_SPEED;
            EnemyProjectile proj4 = new EnemyProjectile(center4 - new Vector2(24 / 2), new Rectangle(0, 0, 24, 24), projAnim, Balance.MANTIS_PROJECTILE_DAMAGE, dir4, true, 24 / 2);
            proj4.drawColor = Color.White;
            StarGame.sceneManager.Add(proj4);

            AudioManager.PlaySound(AudioManager.shoot_fast);
        }

        /// <summary>
        /// Builds a fresh 128x192 rectangle, shifts it by headOffset - offset, and copies the
        /// points into destPoly one by one. The list object stays the same, and destPoly needs at
        /// least as many points as MakeRectPoly returns, which holds because bladesCollisionPoly
        /// was made by the same call.
        /// </summary>
        private void SetCollisionPolyBlades(List<Vector2> destPoly, Vector2 offset)
        {
            List<Vector2> list = CollisionDetector.MakeRectPoly(new Rectangle(0, 0, 128, 192));
            for (int i = 0; i < list.Count; i++)
            {
                list[i] += headOffset - offset;
            }
            for (int i = 0; i < list.Count; i++)
            {
                destPoly[i] = list[i];
            }
        }

        public override void OnCollision(GameObject go)
        {
            // Touching the ship kills it only during MELEE and only if it is not immortal. Outside
            // a lunge, contact does nothing in this method.
            if (go is Ship && mantisState == MantisState.MELEE)
            {
                Ship ship = (Ship)go;
                if (!ship.Immortal)
                {
                    ship.hp = 0;
                }
            }

            else if (go is Projectile)
            {
                Projectile p = (Projectile)go;
                // Every projectile hit lowers hp, tints the head by the remaining health and
                // flashes it.
                hp -= p.Damage;
                AudioManager.PlaySound(AudioManager.dmg);
                UpdateHeadColor();
                BlinkHead();
            }
            // The DEAD check makes the death sequence run once.
            if (hp <= 0 && mantisState != MantisState.DEAD)
            {
                mantisState = MantisState.DEAD;
                // The player is immortal during the death sequence.
                Level.ship.Immortal = true;
                // Clearing both timers stops every pending attack, and the blades are parked far
                // away.
                GetTimer().Clear();
                bluetenstaubTimer.Clear();
                SetCollisionPolyBlades(bladesCollisionPoly, new Vector2(0, 2000));
                int n = 0;
                // 128 explosions, one every 26 ms, the last at 3302 ms. n ends at 128 and sets the
                // later delays.
                for (n = 0; n < 128; n++)
                {
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(-48, -128), 200, TextureManager.explosionAnim, TextureManager.asterix8));
                    }, n * 26);

                }
                Bonus.BonusMultiExplosion(GetCenter() + new Vector2(), 18, Bonus.BonusType.LITTLE_POWER, 24, 16, 150);

              




                // Closes the lever and the upper gate.
                Schalter.hebelAngle.growState = BigGate.angleUpper.growState = Range.GrowState.GROW_DOWN;
                // At 128 * 30 = 3840 ms the boss reports itself as trash and the background scroll
                // speeds up.
                GetTimer().ScheduleAction(() =>
               {
                   trash = true;
                   StarGame.GetScene().bgScrollSpeed.growState = Range.GrowState.GROW_UP;
               }, n * 30);


                // The win at 7680 ms is scheduled on the player ship's timer rather than this
                // object's, because this object flags itself as trash at 3840 ms.
                StarGame.GetShipPlayer1().GetTimer().ScheduleAction(() =>
                {
                    Level.Win();
                }, n * 30 * 2);

                

                BigGate.killShipOnCollision = false;

                Level.ship.score += Balance.MANTIS_POINTS;

               


                AudioManager.PlaySound(AudioManager.s40[@"basovii zvuk vzriva.wav"]);
                AudioManager.PlaySound(AudioManager.s40[@"basovii zvuk vzriva.wav"]);
                AudioManager.PlaySound(AudioManager.s40[@"vzriv 4egoto bolshogo 1.wav"]);
                GetTimer().ScheduleAction(() =>
                {
                    AudioManager.PlaySound(AudioManager.s40[@"vzriv 4egoto bolshogo 2.wav"]);
                }, 1 * 1000);
                

                // Any bullets still in flight are turned into bonuses.
                Level.TransformAllBulletsInBonus();
            }
            


        }


        /// <summary>
        /// Fires two rings of MANTIS_BLUETENSTAUB_NO directions, one from each wing tip, found 192
        /// px along the wing angle. The right ring mirrors the left angle. Each direction is
        /// normalized and scaled to MANTIS_BLUETENSTAUB_SPEED.
        /// </summary>
        private void EmmitBluetenstab()
        {
            int PROJ_NO = Balance.MANTIS_BLUETENSTAUB_NO;
            Vector2 startOffsetL = pos + leftWingOffset + Geom2DHelper.MakeTentakle((float)(Range)wingsAngle, -192);
            Vector2 startOffsetR = pos + rightWingOffset + Geom2DHelper.MakeTentakle(-(float)(Range)wingsAngle, -192);

            foreach (Vector2 v in Misc.GetVectorsCircularFromCenter(PROJ_NO))
            {

                Vector2 v1 = v;
                v1.Normalize();
                v1 *= Balance.MANTIS_BLUETENSTAUB_SPEED;
                EnemyProjectile PROJ_BLUETENSTAUB1 = new EnemyProjectile(startOffsetL, new Rectangle(0, 0, 12, 12), TextureManager.bullet_green_12.MakeAnim(), Balance.MANTIS_BLUETENSTAUB_DAMAGE, v1, false, 6);
                PROJ_BLUETENSTAUB1._rotation = (float)Misc.AngleToTarget(Vector2.Zero, v1);
                PROJ_BLUETENSTAUB1.motionBlur = 5;
                // Vector2 is a struct, so the projectile already holds the scaled copy. This
                // normalization only prepares the test below.
                v1.Normalize();
                // Drops directions whose unit Y is -0.2 or less. For example, (0,-1) is dropped
                // while (1,0) and (0,1) are kept.
                if (v1.Y > -0.2f)
                    StarGame.sceneManager.Add(PROJ_BLUETENSTAUB1);

            }
            foreach (Vector2 v in Misc.GetVectorsCircularFromCenter(PROJ_NO))
            {

                Vector2 v2 = v;
                v2.Normalize();
                v2 *= Balance.MANTIS_BLUETENSTAUB_SPEED;
                EnemyProjectile PROJ_BLUETENSTAUB2 = new EnemyProjectile(startOffsetR, new Rectangle(0, 0, 12, 12), TextureManager.bullet_green_12.MakeAnim(), Balance.MANTIS_BLUETENSTAUB_DAMAGE, v2, false, 6);
                PROJ_BLUETENSTAUB2._rotation = (float)Misc.AngleToTarget(Vector2.Zero, v2);
                v2.Normalize();
                if (v2.Y > -0.2f)
                    StarGame.sceneManager.Add(PROJ_BLUETENSTAUB2);

            }
            AudioManager.PlaySound(AudioManager.shoot_fast);
        }

        /// <summary>
        /// Turns the head gray for 27 ms, then restores the health tint.
        /// </summary>
        public void BlinkHead()
        {
            headColor = Color.Gray;
            GetTimer().ScheduleAction(() =>
            {
                UpdateHeadColor();
            }, 27);
        }

        /// <summary>
        /// Red stays full while green and blue fall with health. At full hp the head is white, at
        /// half hp it is (1,0.75,0.75), and at zero it is (1,0.5,0.5).
        /// </summary>
        private void UpdateHeadColor()
        {
            headColor = new Color(1, 0.5f + 0.5f * hp / Balance.MANTIS_HP, 0.5f + 0.5f * hp / Balance.MANTIS_HP);
        }

        /// <summary>
        /// The boss adds no head-cost value.
        /// </summary>
        protected override int GetHeadCostValue()
        {
            return 0;
        }

        /// <summary>
        /// Empty; the death sounds are played in OnCollision.
        /// </summary>
        protected override void PlayDeathSound()
        {
        }

        /// <summary>
        /// Once trash is set, every call also marks each Schalter in the game layer vulnerable.
        /// </summary>
        public override bool IsTrash()
        {
            if (trash)
            {
                foreach (GameObject go in SceneManager.GetLevel().GetGameLayer())
                {
                    if (go is Schalter)
                    {
                        Schalter sch = (Schalter)go;
                        sch.valnurable = true;
                    }
                }
            }
            return trash;
        }
    }
}
