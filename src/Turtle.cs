/*
 * Runs a multi-part boss enemy that descends into view, holds a scripted dialog, then steps
 * through attack phases driven by the tstate field, and finally sinks away under a long explosion
 * barrage. Update advances the base Enemy, the default timer and three hit counters (mask, then
 * head, then skull). It then ticks only the ranges and named timers that belong to the current
 * state, so a named timer's schedule pauses in every other state. The Aim methods add
 * EnemyProjectile objects to StarGame.sceneManager from mount points built by the Get... helpers.
 * Those helpers rotate body-local offsets by baseAngle around GetCenter, and Draw uses the same
 * helpers and angles, so sprites and bullet origins stay aligned.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;

namespace StarAttack
{
    /// <summary>
    /// Boss built on Enemy with a 768×768 rectangle and a 368 collision radius. The fight advances
    /// through its three HitCounter objects: the mask, then the head, then the skull. Breaking each
    /// one opens the next and changes which state loop runs.
    /// </summary>
    public class Turtle : Enemy
    {

        /// <summary>
        /// Sprite instances for the drawn parts, each made once in the constructor. Draw only reads
        /// them, except stalin_organ_cannon_anim, which the head-destruction handler replaces with
        /// the damaged variant.
        /// </summary>
        Animation eye_cannon_1_anim;
        Animation eye_cannon_2_anim;
        Animation eye_cannon_base_anim;
        Animation eye_cannon_proj;
        Animation garpun_base_anim;
        Animation hand_base_anim;
        Animation lokot_anim;
        Animation stalin_organ_base_anim;
        Animation stalin_organ_cannon_anim;
        Animation stalin_organ_cannon_d_anim;
        Animation base_anim;
        Animation head_anim;
        Animation head_cannon_anim;
        Animation jvalo_anim;
        Animation jvalo_base_anim;
        Animation king_anim;
        Animation king_cannon_anim;
        Animation kle6nya_anim;
        Animation mask_anim;
        Animation middle_anim;
        Animation pulemet_anim;
        Animation skull_anim;
        Animation skull_4_anim;
        Animation wirbel_anim;
        Animation gearAnim;
        Animation screwAnim;
        Animation axeAnim;
        Animation lopastAnim;
        Animation back_cannon_anim;
        Animation hand_anim;

        /// <summary>
        /// Animation handed to every projectile created by AimGarpuns.
        /// </summary>
        Animation garpun_proj;

        /// <summary>
        /// Gear spin in units per 100 ms, added up in Update without wrapping. Draw turns even
        /// screw slots by +gearsRotation and odd ones by its negative, so neighbouring screws
        /// counter-rotate.
        /// </summary>
        float GEARS_ROTATION_SPEED = .2f;
        float gearsRotation = 0f;

        /// <summary>
        /// Body rotation in radians, applied to every part through GetRotatedFromCenter. It starts
        /// as a Pulser swinging between -π/16 and π/16 (about ±11°) at .01 per 100 ms. It is
        /// replaced at each PIKIROVAT transition, eased to 0 and fixed during HEAD_CHANGE, and
        /// turned into a full-circle Range by AimBack. It only moves in states whose case calls
        /// baseAngle.Update.
        /// </summary>
        Range baseAngle = new Pulser(0f, -(float)(Math.PI / 16f), (float)(Math.PI / 16f), .01f);
        /// <summary>
        /// The constructor sets the right mandible growing down, so with equal limits and speed the
        /// two mandibles swing mirrored.
        /// </summary>
        Range mandibulaLeftAngle = new Pulser(0f, -.2f, .2f, .07f);
        Range mandibulaRightAngle = new Pulser(0f, -.2f, .2f, .07f);
        Range wirbelAngle = new Pulser(0f, -(float)(Math.PI / 8f), (float)(Math.PI / 8f), .02f);

        
        /// <summary>
        /// Drives the three blades drawn at the rear, which turn at half this angle in the reverse
        /// direction.
        /// </summary>
        float SCREW_ROTATION_SPEED = .2f;
        float screwAngle = 0f;

        float organLeftAngle;
        float organRightAngle;
        float headAngle;

        /// <summary>
        /// Eye cannon swings: the left one sweeps 0 to π/4 and the right one -π/4 to 0, each
        /// starting midway. The unequal speeds (.03 and .02) keep the two out of step. Both are
        /// ticked only in BOMBS, and AimBombs reads their current angle and direction of travel.
        /// </summary>
        Range eyeCannonLeftAngle = new Pulser((float)(Math.PI / 8), 0f, (float)(Math.PI / 4), .03f);
        Range eyeCannonRightAngle = new Pulser(-(float)(Math.PI / 8), -(float)(Math.PI / 4), 0f, .02f);

        /// <summary>
        /// Arm angles, relative to baseAngle. A hand angle pivots the arm at its shoulder point and
        /// a base angle turns the weapon at the arm's tip; the muzzle helpers add both. Hand angles
        /// move only in HEAD_CHANGE, after they are replaced by one-way Ranges. Gutling base angles
        /// sweep during AIM_GUTLING_BURST and garpun base angles during AIM_GARPUNS.
        /// </summary>
        Range leftGutlingHandBaseAngle = new Pulser(-((float)Math.PI / 2 + .5f), -2 * (float)Math.PI, 2 * (float)Math.PI, .02f);
        Range leftGutlingBaseAngle = new Pulser(-1.5f, -2f, -1f, .02f);
        Range rightGutlingHandBaseAngle = new Pulser((float)Math.PI / 2 + .5f, -2 * (float)Math.PI, 2 * (float)Math.PI, .02f);
        Range rightGutlingBaseAngle = new Pulser(1.5f, 1f, 2f, .02f);
        Range leftGarpunHandBaseAngle = new Pulser(-((float)Math.PI / 2 + .5f), -2 * (float)Math.PI, 2 * (float)Math.PI, .02f);
        Range leftGarpunBaseAngle = new Pulser(-1.5f, -2f, -1f, .02f);
        Range rightGarpunHandBaseAngle = new Pulser((float)Math.PI / 2 + .5f, -2 * (float)Math.PI, 2 * (float)Math.PI, .02f);
        Range rightGarpunBaseAngle = new Pulser(1.5f, 1f, 2f, .02f);
        /// <summary>
        /// Extra radius of the rear cannon ring beyond 320. AimBack grows it and starts firing once
        /// it reaches its maximum; SwitchToShortXMove sets it shrinking again.
        /// </summary>
        Range backCannonsOffset = new Range(0f, 64f, 12f);

        /// <summary>
        /// Handles of the two alarm callbacks scheduled when XMOVE starts. They are kept so
        /// HEAD_CHANGE can cancel them if the head falls before they fire.
        /// </summary>
        Action alarmAction1;
        Action alarmAction2; 

        /// <summary>
        /// Y at which both descents stop, in APPROACHING and in PIKIROVAT_END. HEAD_CHANGE also
        /// steers the center to 384 below it, at Y = 0.
        /// </summary>
        float END_APROACHING_POS_Y = -384f;
        /// <summary>
        /// Angular step of π/12 (15°) between the five barrels of each organ, so the barrels fan
        /// from -30° to +30°. Draw and AimStalinOrgans use the same step, so the shells leave the
        /// drawn barrels.
        /// </summary>
        float deltaOrgan = (float)Math.PI / 12;

        /// <summary>
        /// While the mask or head stands, the loop runs ORGANY, BOMBS, XMOVE, PIKIROVAT_OTXOD,
        /// PIKIROVAT_SLEVA_VNIZ, PIKIROVAT_SPRAVA_VVERX, PIKIROVAT_END and back to ORGANY. After
        /// the head falls, HEAD_CHANGE leads into SHORT_X_MOVE alternating with one of the four
        /// AIM_ states. BASE_DEATH is final.
        /// </summary>
        enum TurtleState { APPROACHING, ORGANY, BOMBS, XMOVE, PIKIROVAT_OTXOD, PIKIROVAT_SLEVA_VNIZ, PIKIROVAT_SPRAVA_VVERX, PIKIROVAT_END, HEAD_CHANGE, SHORT_X_MOVE, AIM_GUTLING_BURST, AIM_GARPUNS, AIM_SKULL, AIM_BACK, BASE_DEATH }

        /// <summary>
        /// Static, so every instance shares this attack index. A new instance continues the
        /// sequence where the previous one left it instead of starting at 0.
        /// </summary>
        static Ring second_fight_state = new Ring(4);

        /// <summary>
        /// Not set in the constructor, so it begins at the enum's first member, APPROACHING.
        /// </summary>
        TurtleState tstate;

        /// <summary>
        /// Drives the horizontal position between 0 and 384 (768 / 2 in integer math) at
        /// X_MOVE_SPEED per 100 ms. It is created on entering XMOVE or in SwitchToShortXMove, and
        /// AimThrone reads it to give bullets the body's sideways drift. It stays null until one of
        /// those runs.
        /// </summary>
        Pulser xPulser;
        float X_MOVE_SPEED = 8f;

        /// <summary>
        /// Per-part tints. The hit callbacks set them to blinkColor and schedule a reset to White
        /// after BLINK_TIME on the default timer.
        /// </summary>
        Color maskDrawColor = Color.White;
        Color headDrawColor = Color.White;
        Color skullDrawColor = Color.White;

        /// <summary>
        /// Set once the dialog is added. APPROACHING keeps running every frame until the dialog's
        /// end action changes the state, so without this flag a dialog would be added on each
        /// frame.
        /// </summary>
        bool dialog = false;

        /// <summary>
        /// While true, the mask is drawn over the head. The mask's destruction handler clears it.
        /// </summary>
        bool mask = true;
        /// <summary>
        /// Only maskHitCounter is added to the scene in the constructor. headHitCounter is added
        /// when the mask goes and skullHitCounter when the head goes, so the three can only be
        /// broken in that order.
        /// </summary>
        HitCounter maskHitCounter;
        HitCounter headHitCounter;
        HitCounter skullHitCounter;

        /// <summary>
        /// Swaps the head sprite for the skull and starts the eye particles. It is set midway
        /// through HEAD_CHANGE, when wirbelOffest peaks.
        /// </summary>
        bool skull = false;

        /// <summary>
        /// Particle effect and renderer from TextureManager. While skull is true, Update triggers
        /// the effect at both skull eyes each frame and Draw renders it.
        /// </summary>
        ProjectMercury.ParticleEffect eye_emmiter;
        ProjectMercury.Renderers.Renderer eye_renderer;

        /// <summary>
        /// Neck retraction from 0 up to 192 (768 / 4) at 5 per 100 ms, so each direction takes
        /// about 3.8 s (192 / 5 ≈ 38 steps). Raising it shortens the head's reach from 256 and
        /// moves the neck sprite the other way.
        /// </summary>
        Range wirbelOffest = new Range(0, 0, 768 / 4, 5f);
        /// <summary>
        /// How far the skull's projection sticks out beyond 64 units. AimSkull grows it, fires at
        /// the top, then retracts it.
        /// </summary>
        Range skull4elustOffset = new Range(0f, 32f, 3f);

        /// <summary>
        /// Builds the parts and counters but schedules no attack; the first organ volleys come from
        /// the dialog's end action in Update.
        /// </summary>
        public Turtle(Vector2 pos)
            : base(pos, Balance.TURTLE_SPEED, new Rectangle(0, 0, 768, 768), Balance.TURTLE_HP, Balance.TURTLE_COLLISION_DAMAGE)
        {
            // The Enemy's own base and death animations are TextureManager's void animations; the
            // visible body comes entirely from the part sprites in Draw.
            this.baseAnim = TextureManager.voidAnim.MakeAnim();
            this.deathAnim = TextureManager.voidDeathAnim.MakeAnim();
            this.SetCollisionRadius(368);

            // Raises the level's alarm with the level-6 alarm texture as soon as the boss is
            // built.
            SceneManager.GetLevel().Alarm(TextureManager.alarm_level_6);

            eye_cannon_1_anim = TextureManager.lvl6_turtle_eye_cannon_1.MakeAnim();
            eye_cannon_2_anim = TextureManager.lvl6_turtle_eye_cannon_2.MakeAnim();
            eye_cannon_base_anim = TextureManager.lvl6_turtle_eye_cannon_base.MakeAnim();
            eye_cannon_proj = TextureManager.bullet_cannon_32[TextureManager.BULLET_GREEN].MakeAnim();
            garpun_base_anim = TextureManager.lvl6_turtle_garpun_base.MakeAnim();
            hand_base_anim = TextureManager.lvl6_turtle_hand_base.MakeAnim();
            lokot_anim = TextureManager.lvl6_turtle_lokot.MakeAnim();
            stalin_organ_base_anim = TextureManager.lvl6_turtle_stalin_organ_base.MakeAnim();
            stalin_organ_cannon_anim = TextureManager.lvl6_turtle_stalin_organ_cannon.MakeAnim();
            stalin_organ_cannon_d_anim = TextureManager.lvl6_turtle_stalin_organ_cannon_d.MakeAnim();
            base_anim = TextureManager.lvl6_turtle_base.MakeAnim();
            head_anim = TextureManager.lvl6_turtle_head.MakeAnim();
            head_cannon_anim = TextureManager.lvl6_turtle_head_cannon.MakeAnim();
            jvalo_anim = TextureManager.lvl6_turtle_jvalo.MakeAnim();
            jvalo_base_anim = TextureManager.lvl6_turtle_jvalo_base.MakeAnim();
            king_anim = TextureManager.lvl6_turtle_king.MakeAnim();
            king_cannon_anim = TextureManager.lvl6_turtle_king_cannon.MakeAnim();
            kle6nya_anim = TextureManager.lvl6_turtle_kle6nya.MakeAnim();
            mask_anim = TextureManager.lvl6_turtle_mask.MakeAnim();
            middle_anim = TextureManager.lvl6_turtle_middle.MakeAnim();
            pulemet_anim = TextureManager.lvl6_turtle_pulemet.MakeAnim();
            skull_anim = TextureManager.lvl6_turtle_skull.MakeAnim();
            skull_4_anim = TextureManager.lvl6_turtle_skull_4.MakeAnim();
            wirbel_anim = TextureManager.lvl6_turtle_wirbel.MakeAnim();
            gearAnim = TextureManager.asterix32.MakeAnim();
            screwAnim = TextureManager.lvl2_helli_screw_top.MakeAnim();
            axeAnim = TextureManager.lvl6_turtle_lokot.MakeAnim();
            lopastAnim = TextureManager.lvl6_turtle_lopast.MakeAnim();
            back_cannon_anim = TextureManager.lvl6_turtle_back_cannon.MakeAnim();
            hand_anim = TextureManager.lvl6_turtle_hand.MakeAnim();
            garpun_proj = TextureManager.bullet_cannon_32[TextureManager.BULLET_GREEN].MakeAnim();

            mandibulaRightAngle.growState = Range.GrowState.GROW_DOWN;

            // While the state is APPROACHING, this callback plays the ignore sound and refills the
            // mask to full HP, so the mask cannot be broken before the fight starts. In any other
            // state it tints the mask with blinkColor until the scheduled reset.
            maskHitCounter = new HitCounter(Balance.TURTLE_MASK_HP, 64, () =>
                {
                    if (tstate == TurtleState.APPROACHING)
                    {
                        AudioManager.PlaySound(AudioManager.ignore_shoot);
                        maskHitCounter.hp = Balance.TURTLE_MASK_HP;
                    }
                    else
                    {
                        maskDrawColor = blinkColor;

                        GetTimer().ScheduleAction(() =>
                        {
                            maskDrawColor = Color.White;
                        }, BLINK_TIME);
                    }
                });

            // Registered with the scene at once, unlike the head and skull counters.
            StarGame.sceneManager.Add(maskHitCounter);

            headHitCounter = new HitCounter(Balance.TURTLE_HEAD_HP, 64, () =>
                {
                    headDrawColor = blinkColor;

                    GetTimer().ScheduleAction(() =>
                    {
                        headDrawColor = Color.White;
                    }, BLINK_TIME);
                });

            skullHitCounter = new HitCounter(Balance.TURTLE_SKULL_HP, 64, () =>
            {
                skullDrawColor = blinkColor;

                GetTimer().ScheduleAction(() =>
                {
                    skullDrawColor = Color.White;
                }, BLINK_TIME);
            });

            eye_emmiter = TextureManager.lvl6_turtle_eye_emmiter;
            eye_renderer = TextureManager.lvl6_turtle_eye_renderer;
        }

        /// <summary>
        /// Points awarded for this enemy, from Balance.TURTLE_POINTS.
        /// </summary>
        protected override int GetHeadCostValue()
        {
            return Balance.TURTLE_POINTS;
        }

        /// <summary>
        /// Left silent. The skull-destruction handler in Update stops the music, starts the win
        /// track and plays the explosion sounds itself.
        /// </summary>
        protected override void PlayDeathSound()
        {
           // do nothing here
        }

        /// <summary>
        /// Runs one second-phase attack picked by the shared ring: 0 gutling burst, 1 garpuns, 2
        /// skull, 3 back cannons. Each attack ends by calling SwitchToShortXMove, which schedules
        /// this method again, so the attacks follow one another in ring order.
        /// </summary>
        private void SeqAimStage2()
        {
            if (second_fight_state.GetValue() == 0)
                AimGutlingBurst();
            else if (second_fight_state.GetValue() == 1)
                AimGarpuns();
            else if (second_fight_state.GetValue() == 2)
                AimSkull();
            else if (second_fight_state.GetValue() == 3)
                AimBack();

            // Advanced after dispatch, so the next call runs the following attack.
            second_fight_state.Increment();
        }

        /// <summary>
        /// Spins the whole body one way through its full range while the rear cannon ring extends
        /// and fires volleys. The end of the spin calls SwitchToShortXMove.
        /// </summary>
        private void AimBack()
        {
            // The repeating volley from an earlier AimBack stays on the "back" timer, which is
            // only ticked in AIM_BACK. Clearing it here leaves only the schedule made below.
            GetTimer("back").Clear();

            tstate = TurtleState.AIM_BACK;

            // Rebuilt as a plain Range from the current angle, with ±2π limits and .15 rad per 100
            // ms. From 0 it grows to 2π in about 4.2 s (2π / .15 ≈ 42 steps). The next AimBack
            // then starts near 2π, which is above 0, and runs down to -2π in about 8.4 s.
            baseAngle = new Range(baseAngle.GetValue(), -2 * (float)Math.PI, 2 * (float)Math.PI, .15f);

            if (baseAngle.GetValue() > 0f)
            {
                baseAngle.growState = Range.GrowState.GROW_DOWN;
                
                baseAngle.OnMin(SwitchToShortXMove);           
            }
            else
            {
                baseAngle.growState = Range.GrowState.GROW_UP;

                baseAngle.OnMax(SwitchToShortXMove);
            }

            // Extends the ring; the OnMax handler below begins firing only once the ring is fully
            // out.
            backCannonsOffset.growState = Range.GrowState.GROW_UP;

            backCannonsOffset.OnMax(() =>
                {
                    GetTimer("back").ScheduleAction(() =>
                        {
                            AudioManager.PlaySound(AudioManager.s40["vistrel bolshim yadrom.wav"]);

                            int i = 0;

                            // Same 32 ring directions as Draw, with indices 6 to 10 skipped, so
                            // bullets leave only the 27 cannons that are drawn.
                            foreach (var p in Misc.GetVectorsCircularFromCenter(32))
                            {
                                if (i >= 6 && i <= 10)
                                {
                                    i++;

                                    continue;
                                }

                                float r = baseAngle + Misc.AngleToTarget(p, Vector2.Zero);

                                // Bullet origin: the rotated ring direction scaled to the cannon
                                // radius plus 32 and shifted by the same (0, 12) as Draw. Draw
                                // places the cannons at 320 + offset, so the shots appear just
                                // past the barrels.
                                Vector2 center = Geom2DHelper.RotatePoint(p, baseAngle) * (320 + backCannonsOffset + 32) + new Vector2(0f, 12f);
                                Vector2 realCenter = center + GetCenter();

                                // Outward direction, normalized and scaled to the configured
                                // projectile speed.
                                Vector2 speed = center - p;

                                speed.Normalize();
                                speed *= Balance.TURTLE_BACK_CANNON_PROJECTILE_SPEED;

                                // Half the outward vector, turned 90° toward the spin and scaled
                                // by 1.5 × the spin rate, adds the sideways motion of a point on
                                // the turning ring. The bullets therefore sweep along with the
                                // rotation.
                                Vector2 offset = center - p;

                                offset /= 2f;

                                if (baseAngle.growState == Range.GrowState.GROW_DOWN)
                                    speed += new Vector2(offset.Y, -offset.X) * 1.5f * baseAngle.speedPro100Ms;
                                else
                                    speed += new Vector2(-offset.Y, offset.X) * 1.5f * baseAngle.speedPro100Ms;

                                var elt = new EnemyProjectile(realCenter, new Rectangle(0, 0, 12, 12), TextureManager.bullet_circle_12[TextureManager.BULLET_RED].MakeAnim(), Balance.TURTLE_BACK_CANNON_PROJECTILE_DAMAGE, speed, true, 12 / 2);

                                elt.livesOutOfBounds = true;

                                StarGame.sceneManager.Add(elt);

                                EmmitCannonSteam(elt.GetCenter(), 50);

                                i++;
                            }

                        }, Balance.TURTLE_BACK_CANNON_AIM_RATE, true);
                });
        }

        /// <summary>
        /// Fires both arm guns together for a fixed number of shots while their barrels sweep, then
        /// returns to SHORT_X_MOVE one interval after the last shot.
        /// </summary>
        private void AimGutlingBurst()
        {
            tstate = TurtleState.AIM_GUTLING_BURST;

            // Random sweep speed for each gun in [π/32, π/16) rad per 100 ms, so the two streams
            // spread differently on each burst.
            leftGutlingBaseAngle.speedPro100Ms = (float)Math.PI / 32 + ((float)Math.PI / 32) * (float)Misc.rand.NextDouble();
            rightGutlingBaseAngle.speedPro100Ms = (float)Math.PI / 32 + ((float)Math.PI / 32) * (float)Misc.rand.NextDouble(); 

            // Both guns fire every TURTLE_GUTLING_AIM_COHERENCE ms for TURTLE_GUTLING_BURST_NO
            // runs, and the exit is scheduled one interval later. For example, with 100 ms and 10
            // shots the last shots land at 1000 ms and the switch at 1100 ms.
            GetTimer("gutling").ScheduleAction(AimLeftGutling, Balance.TURTLE_GUTLING_AIM_COHERENCE, true, Balance.TURTLE_GUTLING_BURST_NO);
            GetTimer("gutling").ScheduleAction(AimRightGutling, Balance.TURTLE_GUTLING_AIM_COHERENCE, true, Balance.TURTLE_GUTLING_BURST_NO);
            GetTimer("gutling").ScheduleAction(SwitchToShortXMove, Balance.TURTLE_GUTLING_AIM_COHERENCE * (Balance.TURTLE_GUTLING_BURST_NO + 1));

            AudioManager.PlaySound(AudioManager.shoot_fast);
        }

        /// <summary>
        /// Common exit of every second-phase attack and of HEAD_CHANGE. The body slides sideways
        /// for TURTLE_GUTLING_SHORT_X_TIME ms while the rear cannons retract, and then SeqAimStage2
        /// launches the next attack.
        /// </summary>
        private void SwitchToShortXMove()
        {
            tstate = TurtleState.SHORT_X_MOVE;

            // Null only if no XMOVE has run yet. Both branches start the pulser at the current X,
            // so the body does not jump sideways.
            if (xPulser == null)
                xPulser = new Pulser(pos.X, 0f, 768 / 2, X_MOVE_SPEED);
            else
            {
                xPulser.SetValue(pos.X);
            }

            // The "x_move" timer is ticked only in SHORT_X_MOVE, so the delay counts only time
            // spent in this state.
            GetTimer("x_move").ScheduleAction(SeqAimStage2, Balance.TURTLE_GUTLING_SHORT_X_TIME);

            backCannonsOffset.growState = Range.GrowState.GROW_DOWN;
        }

        /// <summary>
        /// Per frame: base update, continuous spins, the three hit counters with their destruction
        /// handlers, the default timer, skull particles, then the state step. The default timer
        /// runs in every state, so blinks, staggered explosions and alarms continue through phase
        /// changes. Named timers run only in states whose case ticks them.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            gearsRotation += Misc.GetOffsetPro100Ms(gameTime, GEARS_ROTATION_SPEED);
            screwAngle += Misc.GetOffsetPro100Ms(gameTime, SCREW_ROTATION_SPEED);

            mandibulaLeftAngle.Update(gameTime);
            mandibulaRightAngle.Update(gameTime);

            // Mask destroyed: 16 explosions at the head, added 77 ms apart (1, 78, ..., 1156 ms),
            // then the mask is hidden, the head counter joins the scene, and power and missile
            // bonuses drop. The state is left as it is, so the first-phase loop carries on against
            // the head.
            UpdateHitCounter
            (
                ref maskHitCounter,
                gameTime,
                GetHeadPos(),
                () =>
                {
                    for (var i = 0; i < 16; i++)
                    {
                        // Created now and only added later, so each explosion stays where the head
                        // was at the moment of destruction.
                        var r = Misc.GetRandomExplosion(GetHeadPos() - Misc.v64, 64, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);

                        GetTimer().ScheduleAction
                        (
                            () => 
                            {
                                StarGame.sceneManager.Add(r);
                                AudioManager.PlaySound(AudioManager.xpl);
                            },
                            1 + i * (68 + 9)
                        );

                        mask = false;

                        StarGame.sceneManager.Add(headHitCounter);
                    }

                    AudioManager.PlaySound(AudioManager.alarm4);

                    Bonus.BonusExplosion(GetHeadPos() - Misc.v64 + new Vector2(192f, -128f), 0, Bonus.BonusType.POWER);
                    Bonus.BonusExplosion(GetHeadPos() - Misc.v128 + new Vector2(192f, -128f), 7, Bonus.BonusType.MISSLE);                    
                }
            );

            // Head destroyed: explosions at the head and at both organ mounts, HP and missile
            // bonuses, damaged organ sprites, and outward-swinging arms, and HEAD_CHANGE begins.
            // It ends when the neck offset returns to its minimum, which calls SwitchToShortXMove
            // and starts the second phase.
            UpdateHitCounter
            (
                ref headHitCounter,
                gameTime,
                GetHeadPos(),
                () =>
                {
                    for (var i = 0; i < 16; i++)
                    {
                        var r = Misc.GetRandomExplosion(GetHeadPos() - Misc.v64, 64, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);

                        GetTimer().ScheduleAction
                        (
                            () =>
                            {
                                StarGame.sceneManager.Add(r);
                                AudioManager.PlaySound(AudioManager.xpl);
                            },
                            1 + i * (68 + 9)
                        );
                    }

                    Bonus.BonusExplosion(GetHeadPos() - Misc.v64 + new Vector2(32f, -128f), 0, Bonus.BonusType.HP);
                    Bonus.BonusExplosion(GetHeadPos() - Misc.v64 + new Vector2(32f, -128f), 3, Bonus.BonusType.MISSLE);

                    tstate = TurtleState.HEAD_CHANGE;

                    wirbelOffest.growState = Range.GrowState.GROW_UP;

                    // At full extension the neck starts back, the skull replaces the head, and
                    // baseAngle eases to 0 and then stays fixed. OnMin is registered here, so it
                    // belongs to the return stroke.
                    wirbelOffest.OnMax(() =>
                        {
                            wirbelOffest.growState = Range.GrowState.GROW_DOWN;                            

                            skull = true;
                            
                            baseAngle.GoTo(0f, () =>
                                {
                                    baseAngle.growState = Range.GrowState.FIX;
                                });

                            wirbelOffest.OnMin(SwitchToShortXMove);
                        });

                    for (var i = 0; i < 16; i++)
                    {
                        var r = Misc.GetRandomExplosion(GetRotatedFromCenter(new Vector2(-128f, 192f)) - Misc.v64, 64, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);

                        GetTimer().ScheduleAction
                        (
                            () =>
                            {
                                StarGame.sceneManager.Add(r);
                                AudioManager.PlaySound(AudioManager.xpl);
                            },
                            1 + i * (68 + 9)
                        );
                        
                    }

                    for (var i = 0; i < 16; i++)
                    {
                        var r = Misc.GetRandomExplosion(GetRotatedFromCenter(new Vector2(128f, 192f)) - Misc.v64, 64, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);

                        GetTimer().ScheduleAction
                        (
                            () =>
                            {                                
                                StarGame.sceneManager.Add(r);
                                AudioManager.PlaySound(AudioManager.xpl);
                            },
                            1 + i * (68 + 9)
                        );

                    }

                    stalin_organ_cannon_anim = stalin_organ_cannon_d_anim;

                    // Hand angles become one-way Ranges starting from their current values. The
                    // left ones grow down toward -7π/4 and the right ones up toward 7π/4, so the
                    // arms turn in opposite directions and stop at those limits while HEAD_CHANGE
                    // ticks them.
                    leftGutlingHandBaseAngle = new Range(leftGutlingHandBaseAngle, -2 * (float)Math.PI + .25f * (float)Math.PI, (float)Math.PI / 4, .05f);
                    leftGutlingHandBaseAngle.growState = Range.GrowState.GROW_DOWN;

                    leftGarpunHandBaseAngle = new Range((float)leftGutlingHandBaseAngle, -2 * (float)Math.PI + .25f * (float)Math.PI, (float)Math.PI / 4, .05f);
                    leftGarpunHandBaseAngle.growState = Range.GrowState.GROW_DOWN; 

                    rightGutlingHandBaseAngle = new Range(rightGutlingHandBaseAngle, 0f, 2 * (float)Math.PI - .25f * (float)Math.PI, .05f);
                    rightGutlingHandBaseAngle.growState = Range.GrowState.GROW_UP;

                    rightGarpunHandBaseAngle = new Range(rightGarpunHandBaseAngle, 0f, 2 * (float)Math.PI - .25f * (float)Math.PI, .05f);
                    rightGarpunHandBaseAngle.growState = Range.GrowState.GROW_UP;

                    // Added only now, so the skull takes no hits until the head is gone.
                    StarGame.sceneManager.Add(skullHitCounter);

                    AudioManager.PlaySound(AudioManager.alarm4);
                }
            );

            // Skull destroyed: BASE_DEATH begins, bullets on screen are turned into bonuses, the
            // win track starts, and a long explosion barrage follows the sinking body.
            UpdateHitCounter
             (
                 ref skullHitCounter,
                 gameTime,
                 GetHeadPos(),
                 () =>
                 {
                     tstate = TurtleState.BASE_DEATH;

                     Level.TransformAllBulletsInBonus();

                     MediaPlayer.Stop();
                     MediaPlayer.Play(AudioManager.win);

                     for (var i = 0; i < 16; i++)                                            
                     {
                         var r = Misc.GetRandomExplosion(GetHeadPos() - Misc.v64, 64, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);

                        GetTimer().ScheduleAction
                        (
                            () =>
                            {
                                StarGame.sceneManager.Add(r);
                                AudioManager.PlaySound(AudioManager.xpl);
                            },
                            1 + i * (68 + 9)
                        );
                     }

                     Bonus.BonusExplosion(new Vector2(640f, -1500f), 0, Bonus.BonusType.HP);

                     // 1024 explosions 8 ms apart, from 1 ms to 8185 ms (1 + 1023 × 8). Each reads
                     // GetCenter() when it fires, so the barrage follows the body as it sinks.
                     // About 70% use the large animation and about 10% play a sound.
                     for (var i = 0; i < 16 * 64; i++)
                     {
                         {
                             GetTimer().ScheduleAction
                             (
                                () =>
                                {
                                    var anim = Misc.rand.NextDouble() < .7 ? TextureManager.explosionAnim : TextureManager.littleExplosionAnim;

                                    var r = Misc.GetRandomExplosion(GetCenter() - Misc.v64, 400, anim, TextureManager.explosionChunkAnim);

                                    StarGame.sceneManager.Add(r);

                                    if (Misc.rand.NextDouble() < .1)
                                        AudioManager.PlaySound(AudioManager.xpl2);
                                },
                                1 + i * (9 - 1)
                             );
                         }
                     }

                     // Three bonus bursts 200 units above the center: one in the middle and one
                     // 192 units to each side.
                     Bonus.BonusMultiExplosion
                     (
                        GetCenter() + new Vector2(0, -200), 12, Bonus.BonusType.LITTLE_POWER, 24, (int)(12 + 4f), 20 + 200
                     );

                     Bonus.BonusMultiExplosion
                    (
                       GetCenter() + new Vector2(192, -200), 12, Bonus.BonusType.LITTLE_POWER, 24, (int)(12 + 4f), 20 + 200
                    );

                     Bonus.BonusMultiExplosion
                    (
                       GetCenter() + new Vector2(-192, -200), 12, Bonus.BonusType.LITTLE_POWER, 24, (int)(12 + 4f), 20 + 200
                    );
                 }
             );

            

            GetTimer().Update(gameTime);

            // Re-triggered at the current eye positions each frame, so the particles follow the
            // skull; elapsed time is passed in seconds.
            if (skull)
            {
                eye_emmiter.Trigger(GetLeftSkullEyePos());
                eye_emmiter.Trigger(GetRightSkullEyePos());
                eye_emmiter.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
            }

            switch (tstate)
            {
                case TurtleState.BASE_DEATH:

                    // Sinks at 20 units per 100 ms (200 per second), tinted and not collidable,
                    // until IsTrash sees Y past 1000.
                    pos.Y += Misc.GetOffsetPro100Ms(gameTime, 20f);

                    drawColor = blinkColor;
                    skullDrawColor = blinkColor;

                    SetCollisible(false);

                    break;

                case TurtleState.AIM_BACK:
                    // Ticks the spin, the ring extension and the repeating volley. The spin's
                    // OnMin or OnMax callback ends the state.
                    GetTimer("back").Update(gameTime);
                    baseAngle.Update(gameTime);
                    backCannonsOffset.Update(gameTime);
                    break;

                case TurtleState.AIM_SKULL:                    
                    // Only the skull timer and the projection offset move; the offset's callbacks
                    // fire the volley and end the state.
                    GetTimer("skull").Update(gameTime);
                    skull4elustOffset.Update(gameTime);
                    break;

                case TurtleState.AIM_GARPUNS:
                    // The garpun barrels keep sweeping until the 2000 ms exit. All shots left when
                    // the state was entered.
                    GetTimer("garpuns").Update(gameTime);
                    leftGarpunBaseAngle.Update(gameTime);
                    rightGarpunBaseAngle.Update(gameTime);
                    break;

                case TurtleState.AIM_GUTLING_BURST:
                    // Barrels sweep while the gutling timer fires, so successive bullets fan
                    // across the arc.
                    leftGutlingBaseAngle.Update(gameTime);
                    rightGutlingBaseAngle.Update(gameTime);
                    GetTimer("gutling").Update(gameTime);
                    break;

                case TurtleState.SHORT_X_MOVE:
                    // Range values convert implicitly to float, so pos.X follows the pulser
                    // directly.
                    xPulser.Update(gameTime);
                    pos.X = xPulser;
                    GetTimer("x_move").Update(gameTime);
                    // Still ticked here so the ring, which SwitchToShortXMove set to shrink,
                    // actually retracts.
                    backCannonsOffset.Update(gameTime);
                    break;

                case TurtleState.HEAD_CHANGE:
                    // MoveTo drifts the center toward (640, 0) at a third of the move speed while
                    // the neck and arms animate. Its return value is not needed, because the
                    // neck's OnMin callback ends the state.
                    wirbelOffest.Update(gameTime);
                    baseAngle.Update(gameTime);

                    MoveTo(gameTime, new Vector2(640f, END_APROACHING_POS_Y + 768f / 2));

                    leftGutlingHandBaseAngle.Update(gameTime);
                    rightGutlingHandBaseAngle.Update(gameTime);
                    leftGarpunHandBaseAngle.Update(gameTime);
                    rightGarpunHandBaseAngle.Update(gameTime);

                    // Cancelled on each HEAD_CHANGE frame, so alarms scheduled by the first-phase
                    // XMOVE do not go off after the head has fallen.
                    if (alarmAction1 != null)
                        GetTimer().CancelAction(alarmAction1);
                    if (alarmAction2 != null)
                        GetTimer().CancelAction(alarmAction2);
                    break;

                // Descends back to the stop line, then restarts the loop with three organ volleys,
                // scheduled the same way as in the dialog's end action.
                case TurtleState.PIKIROVAT_END:

                    if (pos.Y < END_APROACHING_POS_Y)
                    {
                        pos.Y += Misc.GetOffsetPro100Ms(gameTime, Balance.TURTLE_APPROACHING_SPEED);
                    }
                    else
                    {
                        tstate = TurtleState.ORGANY;

                        GetTimer("organ").Clear();

                        GetTimer("organ").ScheduleAction(AimStalinOrgans, Balance.TURTLE_ORGAN_AIM_RATE, true, 3);
                    }

                    break;

                // Climbs diagonally up and right at 50 per 100 ms on each axis, bombing as it
                // goes, until above -1000. It then resets to (256, -1088) above the play area,
                // restores the initial swing, and drops any pending bomb shots.
                case TurtleState.PIKIROVAT_SPRAVA_VVERX:

                    if (pos.Y >= -1000)
                    {
                        pos.Y -= Misc.GetOffsetPro100Ms(gameTime, 50);
                        pos.X += Misc.GetOffsetPro100Ms(gameTime, 50);

                        GetTimer("bombs").Update(gameTime);
                    }
                    else
                    {
                        tstate = TurtleState.PIKIROVAT_END;                        
                        pos = new Vector2(256, -1024 - 64);
                         baseAngle = new Pulser(0, -(float)(Math.PI / 16), (float)(Math.PI / 16), .01f);

                         GetTimer("bombs").Clear();
                    }

                    break;

                // Dives down and right at 50 per 100 ms on each axis until Y passes 1000, then
                // jumps to (-1200, 1000) for the upward pass. The new pulser starts at 5π/4; no
                // PIKIROVAT case ticks baseAngle, so that tilt holds for the whole pass.
                case TurtleState.PIKIROVAT_SLEVA_VNIZ:

                    if (pos.Y <= 1000)
                    {
                        pos.Y += Misc.GetOffsetPro100Ms(gameTime, 50);
                        pos.X += Misc.GetOffsetPro100Ms(gameTime, 50);

                        GetTimer("bombs").Update(gameTime);
                    }
                    else
                    {
                        tstate = TurtleState.PIKIROVAT_SPRAVA_VVERX;                       
                        pos = new Vector2(-1200, 1000);
                        baseAngle = new Pulser(5f * (float)Math.PI / 4f, -(float)(Math.PI / 4), 2 * (float)Math.PI, .01f);
                    }
                    
                    break;

                // Retreats straight up at 20 per 100 ms. Past -1000 the body jumps to (-200,
                // -1000), tilted at -π/4, and starts bombing every TURTLE_BOMB_AIM_RATE / 12 ms.
                // That schedule repeats without a count until PIKIROVAT_SPRAVA_VVERX clears the
                // timer.
                case TurtleState.PIKIROVAT_OTXOD:

                    if (pos.Y >= -1000)
                    {
                        pos.Y -= Misc.GetOffsetPro100Ms(gameTime, 20);
                    }
                    else
                    {
                        tstate = TurtleState.PIKIROVAT_SLEVA_VNIZ;                        
                        pos = new Vector2(-200, -1000);

                        baseAngle = new Pulser(-(float)(Math.PI / 4), -(float)(Math.PI / 4), (float)(Math.PI / 4), .01f);

                        GetTimer("bombs").ScheduleAction(AimBombs, Balance.TURTLE_BOMB_AIM_RATE / 12, true);
                    }

                    break;                   

                // Sweeps sideways until the pulser's count reaches 2. The throne and organ
                // schedules repeat without a count, so they are cleared on leaving.
                case TurtleState.XMOVE:

                    xPulser.Update(gameTime);

                    pos.X = xPulser;

                    GetTimer("king").Update(gameTime);
                    GetTimer("organ").Update(gameTime);

                    if (xPulser.GetCount() >= 2)
                    {
                        tstate = TurtleState.PIKIROVAT_OTXOD;                        
                        xPulser.ResetCount();

                        GetTimer("king").Clear();
                        GetTimer("organ").Clear();
                    }

                    break;

                // The bombs timer was given four runs on entry, so IsEmpty means the last pair has
                // gone out; XMOVE then starts from the current X.
                case TurtleState.BOMBS:

                    baseAngle.Update(gameTime);

                    GetTimer("bombs").Update(gameTime);

                    eyeCannonLeftAngle.Update(gameTime);
                    eyeCannonRightAngle.Update(gameTime);

                    if (GetTimer("bombs").IsEmpty())
                    {
                        tstate = TurtleState.XMOVE;

                        xPulser = new Pulser(pos.X, 0f, 768 / 2, X_MOVE_SPEED);

                        GetTimer("king").ScheduleAction(AimThrone, Balance.TURTLE_THRONE_AIM_RATE, true);
                        GetTimer("organ").ScheduleAction(AimStalinOrgans, Balance.TURTLE_ORGAN_AIM_RATE * 2, true);

                        // Alarm markers shown after TURTLE_THRONE_AIM_RATE × 4 ms and again 4500
                        // ms later. The returned action handles are kept so HEAD_CHANGE can cancel
                        // them.
                        alarmAction1 = GetTimer().ScheduleAction(() =>
                        {
                            StarGame.sceneManager.Add(new Alarm(new Vector2(320, 96), (float)-(Math.PI * 3 / 4), true));
                        }, Balance.TURTLE_THRONE_AIM_RATE * 4).action;

                        alarmAction2 = GetTimer().ScheduleAction(() =>
                        {
                            StarGame.sceneManager.Add(new Alarm(new Vector2(320, 432), (float)(Math.PI * 3 / 4)));
                        }, Balance.TURTLE_THRONE_AIM_RATE * 4 + 4500).action;
                    }

                    break;

                // Waits until the counted organ volleys are done, then schedules four bomb pairs.
                case TurtleState.ORGANY:

                    baseAngle.Update(gameTime);

                    GetTimer("organ").Update(gameTime);

                    if (GetTimer("organ").IsEmpty())
                    {
                        tstate = TurtleState.BOMBS;
                        GetTimer("bombs").ScheduleAction(AimBombs, Balance.TURTLE_BOMB_AIM_RATE, true, 4);
                    }

                    break;

                // Descends to the stop line, then opens the dialog once: HUD hidden, ship input
                // blocked, ship placed at (592, 552) with zero inertia in the STAY state. The
                // dialog's end action undoes each of these and starts the first organ volleys.
                case TurtleState.APPROACHING:

                    if (pos.Y < END_APROACHING_POS_Y)
                    {
                        pos.Y += Misc.GetOffsetPro100Ms(gameTime, Balance.TURTLE_APPROACHING_SPEED);
                    }
                    else
                    {
                        if (!dialog)
                        {
                            var d = Dialog.makeDialogFinalBoss();
                            Level.dbgDrawHUDs = false;

                            StarGame.GetLevel().BlockShipInput();
                            Level.ship.pos = new Vector2(592, 512 + 40);

                            // Ship.MAX_INERTIA is static and global; the end action below sets it
                            // back to Balance.SHIP_INERTION.
                            Ship.MAX_INERTIA = 0;
                            StarGame.GetShipPlayer1().state = Ship.State.STAY;

                            MediaPlayer.Stop();
                            MediaPlayer.Play(AudioManager.dialog_evil);

                            d.SetEndAction(() =>
                            {
                                tstate = TurtleState.ORGANY;

                                Ship.MAX_INERTIA = Balance.SHIP_INERTION;
                                StarGame.GetLevel().UnblockShipInput();

                                GetTimer("organ").ScheduleAction(AimStalinOrgans, Balance.TURTLE_ORGAN_AIM_RATE, true, 3);                                
                                Level.dbgDrawHUDs = true;

                                MediaPlayer.Stop();
                                MediaPlayer.Play(AudioManager.bossBattle);

                                
                            });

                            (StarGame.GetScene() as Level).Add(d);
                            dialog = true;
                        }
                    }

                    break;

                // Every TurtleState member has a case above, so this is reached only by a value
                // outside the enum.
                default:
                    throw new Exception("wtf?");
            }
        }
       
        /// <summary>
        /// Parts drawn earlier lie underneath. The rear cannon ring and arms go first, then neck,
        /// head or skull with particles, and mask. The shell, hand bases, screws, eye cannons,
        /// organs, middle, throne, mandibles, blades and the base Enemy draw follow on top.
        /// </summary>
        public override void Draw(Camera camera)
        {
            {
                int i = 0;

                // 27 of 32 ring slots are drawn (indices 6 to 10 skipped), the same skips AimBack
                // uses. Each cannon is turned by baseAngle plus its ring direction's angle, minus
                // π.
                foreach (var p in Misc.GetVectorsCircularFromCenter(32))
                {
                    if (i >= 6 && i <= 10)
                    {
                        i++;
                        continue;
                    }

                    var r = baseAngle + Misc.AngleToTarget(p, Vector2.Zero) - (float)Math.PI;

                    var pos = Geom2DHelper.RotatePoint(p, baseAngle) * (320 + backCannonsOffset) + new Vector2(0f, 12f);

                    camera.Draw(back_cannon_anim, GetCenter() + pos, drawColor, r);

                    i++;
                }

                // Arm chains: each hand sprite sits at its shoulder point, turned by baseAngle
                // plus its hand angle. The weapon sprites at the arm tip add the weapon angle,
                // matching the muzzle helpers.
                camera.Draw(hand_anim, GetLeftGarpunHandBase(), drawColor, baseAngle + leftGarpunHandBaseAngle, new Vector2(24, 0)); // рука слева  
                camera.Draw(stalin_organ_base_anim, GetLeftGutlingBase(), drawColor, baseAngle + leftGarpunHandBaseAngle + leftGarpunBaseAngle); // база слева
                camera.Draw(garpun_base_anim, GetLeftGarpunBase(), drawColor, baseAngle + leftGarpunHandBaseAngle + leftGarpunBaseAngle, new Vector2(48, 112)); // гарпун слева

                camera.Draw(hand_anim, GetRightGarpunHandBase(), drawColor, baseAngle + rightGarpunHandBaseAngle, new Vector2(24, 0)); // рука справа
                camera.Draw(stalin_organ_base_anim, GetRightGutlingBase(), drawColor, baseAngle + rightGarpunHandBaseAngle + rightGarpunBaseAngle); // база справа
                camera.Draw(garpun_base_anim, GetRightGarpunBase(), drawColor, baseAngle + rightGarpunHandBaseAngle + rightGarpunBaseAngle, new Vector2(48, 112)); // гарпун справа

                camera.Draw(hand_anim, GetLeftGutlingHandBase(), drawColor, baseAngle + leftGutlingHandBaseAngle, new Vector2(24, 0)); // рука слева  
                camera.Draw(stalin_organ_base_anim, GetLeftGutlingBase(), drawColor, baseAngle + leftGutlingHandBaseAngle + leftGutlingBaseAngle); // база слева
                camera.Draw(pulemet_anim, GetLeftGutlingBase(), drawColor, baseAngle + leftGutlingHandBaseAngle + leftGutlingBaseAngle, new Vector2(48, 76 + 0)); // пулемет слева

                camera.Draw(hand_anim, GetRightGutlingHandBase(), drawColor, baseAngle + rightGutlingHandBaseAngle, new Vector2(24, 0)); // рука справа
                camera.Draw(stalin_organ_base_anim, GetRightGutlingBase(), drawColor, baseAngle + rightGutlingHandBaseAngle + rightGutlingBaseAngle); // база справа
                camera.Draw(pulemet_anim, GetRightGutlingBase(), drawColor, baseAngle + rightGutlingHandBaseAngle + rightGutlingBaseAngle, new Vector2(48, 76 + 0)); // пулемет справа
               

                camera.Draw(wirbel_anim, GetWirbelPos(), drawColor, baseAngle + wirbelAngle, new Vector2(32, 8)); // позвоночник

                if (!skull)
                {
                    camera.Draw(head_anim, GetHeadPos(), headDrawColor, baseAngle + wirbelAngle + headAngle); // голова
                }
                else
                {
                    camera.Draw(skull_anim, GetHeadPos(), skullDrawColor, baseAngle + wirbelAngle + headAngle); // череп
                    camera.Draw(skull_4_anim, GetSkull4elust(), skullDrawColor, baseAngle + wirbelAngle + headAngle); // выступы           

                    // The camera batch is ended before the particle renderer draws and begun again
                    // afterwards; sprites drawn after this point go into the new batch.
                    camera.End();
                    eye_renderer.RenderEffect(eye_emmiter);
                    camera.Begin();
                }

                if (mask)
                    camera.Draw(mask_anim, GetHeadPos(), maskDrawColor, baseAngle + wirbelAngle + headAngle); // противогаз


                camera.Draw(base_anim, GetCenter(), drawColor, baseAngle); // панцирь      

                camera.Draw(hand_base_anim, GetLeftGutlingHandBase(), drawColor, baseAngle + leftGutlingHandBaseAngle); // основа рукоятей
                camera.Draw(hand_base_anim, GetRightGutlingHandBase(), drawColor, baseAngle + rightGutlingHandBaseAngle); // основа рукоятей
                camera.Draw(hand_base_anim, GetLeftGarpunHandBase(), drawColor, baseAngle + leftGarpunHandBaseAngle); // основа рукоятей
                camera.Draw(hand_base_anim, GetRightGarpunHandBase(), drawColor, baseAngle + rightGarpunHandBaseAngle); // основа рукоятей

                {
                    int g = 0;
                    // 24 slots with indices 2, 4 to 8 and 10 skipped, leaving 17 screws on a 320
                    // radius. Even slots spin with gearsRotation and odd slots against it.
                    foreach (var p in Misc.GetVectorsCircularFromCenter(24))
                    {
                        if (g >= 4 && g <= 8)
                        {
                            g++;
                            continue;
                        }

                        if (g == 2 || g == 10)
                        {
                            g++;
                            continue;
                        }

                        var pos = Geom2DHelper.RotatePoint(p, baseAngle) * 320 + new Vector2(0f, 12f);
                        camera.Draw(screwAnim, GetCenter() + pos, drawColor, (g % 2 == 0) ? gearsRotation : -gearsRotation);

                        g++;
                    }

                    // Barrel sprites pivot at the eye cannon mounts (±192, 24) by the pulsing eye
                    // angle; AimBombs spawns bombs 244 units along that same angle.
                    camera.Draw(eye_cannon_2_anim, GetRotatedFromCenter(new Vector2(-192, 24)), drawColor, baseAngle + eyeCannonLeftAngle, new Vector2(32, 8));
                    camera.Draw(eye_cannon_1_anim, GetRotatedFromCenter(new Vector2(-192, 24)), drawColor, baseAngle + eyeCannonLeftAngle, new Vector2(32, 8));

                    camera.Draw(eye_cannon_base_anim, GetRotatedFromCenter(new Vector2(-192, 24)), drawColor, baseAngle + eyeCannonLeftAngle);     
                                        
                    camera.Draw(eye_cannon_2_anim, GetRotatedFromCenter(new Vector2(192, 24)), drawColor, baseAngle + eyeCannonRightAngle, new Vector2(32, 8));
                    camera.Draw(eye_cannon_1_anim, GetRotatedFromCenter(new Vector2(192, 24)), drawColor, baseAngle + eyeCannonRightAngle, new Vector2(32, 8));
                    
                    camera.Draw(eye_cannon_base_anim, GetRotatedFromCenter(new Vector2(192, 24)), drawColor, baseAngle + eyeCannonRightAngle);

                    camera.Draw(stalin_organ_base_anim, GetRotatedFromCenter(new Vector2(-128, 192)), drawColor, baseAngle + organLeftAngle);
                    camera.Draw(stalin_organ_cannon_anim, GetRotatedFromCenter(new Vector2(-128, 192)), drawColor, baseAngle + organLeftAngle);
                    // Each organ has five barrels: one at the mount and four offset by ±28 and ±56
                    // along the organ angle, fanned by ±deltaOrgan and ±2·deltaOrgan.
                    // AimStalinOrgans rebuilds these positions for its muzzles.
                    camera.Draw
                    (
                        stalin_organ_cannon_anim, 
                        GetRotatedFromCenter(new Vector2(-128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organLeftAngle, -28f, (float)Math.PI),
                        drawColor,
                        baseAngle + organLeftAngle - deltaOrgan
                    );

                    camera.Draw
                    (
                        stalin_organ_cannon_anim, 
                        GetRotatedFromCenter(new Vector2(-128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organLeftAngle, 28f, (float)Math.PI),
                        drawColor,
                        baseAngle + organLeftAngle + deltaOrgan
                    );

                    camera.Draw
                    (
                        stalin_organ_cannon_anim, 
                        GetRotatedFromCenter(new Vector2(-128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organLeftAngle, -56f, (float)Math.PI),
                        drawColor,
                        baseAngle + organLeftAngle - deltaOrgan * 2
                    );

                    camera.Draw
                    (
                        stalin_organ_cannon_anim, 
                        GetRotatedFromCenter(new Vector2(-128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organLeftAngle, 56f, (float)Math.PI),
                        drawColor,
                        baseAngle + organLeftAngle + deltaOrgan * 2
                    );

                    camera.Draw(stalin_organ_base_anim, GetRotatedFromCenter(new Vector2(128, 192)), drawColor, baseAngle + organRightAngle);
                    camera.Draw(stalin_organ_cannon_anim, GetRotatedFromCenter(new Vector2(128, 192)), drawColor, baseAngle + organRightAngle);
                    camera.Draw
                    (
                        stalin_organ_cannon_anim,
                        GetRotatedFromCenter(new Vector2(128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organRightAngle, -28f, (float)Math.PI),
                        drawColor,
                        baseAngle + organRightAngle - deltaOrgan
                    );

                    camera.Draw
                    (
                        stalin_organ_cannon_anim,
                        GetRotatedFromCenter(new Vector2(128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organRightAngle, 28f, (float)Math.PI),
                        drawColor,
                        baseAngle + organRightAngle + deltaOrgan
                    );

                    camera.Draw
                    (
                        stalin_organ_cannon_anim,
                        GetRotatedFromCenter(new Vector2(128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organRightAngle, -56f, (float)Math.PI),
                        drawColor,
                        baseAngle + organRightAngle - deltaOrgan * 2
                    );

                    camera.Draw
                    (
                        stalin_organ_cannon_anim,
                        GetRotatedFromCenter(new Vector2(128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organRightAngle, 56f, (float)Math.PI),
                        drawColor,
                        baseAngle + organRightAngle + deltaOrgan * 2
                    );

                    camera.Draw(middle_anim, GetCenter(), drawColor, baseAngle);

                    camera.Draw(king_anim, GetRotatedFromCenter(new Vector2(0, 64)), drawColor, baseAngle);

                    // Throne cannons at ±72 along the body; AimThrone fires its two streams from
                    // these mounts.
                    camera.Draw(king_cannon_anim, GetRotatedFromCenter(new Vector2(72, 64)), drawColor, baseAngle, new Vector2(32, 64), SpriteEffects.FlipHorizontally);
                    camera.Draw(king_cannon_anim, GetRotatedFromCenter(new Vector2(-72, 64)), drawColor, baseAngle, new Vector2(32, 64));

                    // Each mandible is two jvalo sprites opened ±.3 rad around the mandible's
                    // pulsing angle; the right pair is flipped horizontally.
                    camera.Draw(jvalo_anim, GetRotatedFromCenter(new Vector2(160, 256 + 96)), drawColor, baseAngle + mandibulaRightAngle + .3f, new Vector2(32 + 72, 4), SpriteEffects.FlipHorizontally);
                    camera.Draw(jvalo_anim, GetRotatedFromCenter(new Vector2(160, 256 + 96)), drawColor, baseAngle + mandibulaRightAngle - .3f, new Vector2(32 + 72, 4), SpriteEffects.FlipHorizontally);

                    camera.Draw(jvalo_anim, GetRotatedFromCenter(new Vector2(-160, 256 + 96)), drawColor, baseAngle + mandibulaLeftAngle - .3f, new Vector2(24, 4));
                    camera.Draw(jvalo_anim, GetRotatedFromCenter(new Vector2(-160, 256 + 96)), drawColor, baseAngle + mandibulaLeftAngle + .3f, new Vector2(24, 4));

                    camera.Draw(jvalo_base_anim, GetRotatedFromCenter(new Vector2(160, 256 + 96)), drawColor, baseAngle + mandibulaRightAngle);
                    camera.Draw(jvalo_base_anim, GetRotatedFromCenter(new Vector2(-160, 256 + 96)), drawColor, baseAngle + mandibulaLeftAngle);

                    // Three blades 120° apart, turning at half the screw angle in reverse, plus
                    // _rotation.
                    int vertLopastNumber = 3;
                    for (int j = 0; j < vertLopastNumber; j++)
                    {
                        camera.Draw(lopastAnim, GetRotatedFromCenter(new Vector2(0, -32)), drawColor, baseAngle - screwAngle / 2 + j * (float)(2 * Math.PI / vertLopastNumber) + _rotation, new Vector2(64, 272));
                    }

                    camera.Draw(axeAnim, GetRotatedFromCenter(new Vector2(0, -32)), drawColor, baseAngle + _rotation);

                    base.Draw(camera);
                }
            }}

        /// <summary>
        /// Maps a body-local offset to world space by rotating it with baseAngle and adding the
        /// center. Every mount point goes through here, so changing baseAngle turns all parts
        /// together.
        /// </summary>
        private Vector2 GetRotatedFromCenter(Vector2 v)
        {
            return GetCenter() + Geom2DHelper.RotatePoint(v, baseAngle);
        }

        /// <summary>
        /// The head hangs off the neck. Start at the rotated point (0, 96), then step -256 +
        /// wirbelOffest along baseAngle + wirbelAngle; at an offset of 192 the step shrinks to -64,
        /// pulling the head in. This position is also passed to all three hit counters.
        /// </summary>
        private Vector2 GetHeadPos()
        {
            return 
                GetRotatedFromCenter(new Vector2(0, 96)) + 
                Geom2DHelper.MakeTentakle(baseAngle + wirbelAngle, -256 + wirbelOffest);
        }

        /// <summary>
        /// Two steps of 24: one at the head angle turned by 3π/4 - .5, and one along baseAngle
        /// alone. The right eye mirrors the first angle.
        /// </summary>
        private Vector2 GetLeftSkullEyePos()
        {
            return
                GetHeadPos() + 
                Geom2DHelper.MakeTentakle(baseAngle + wirbelAngle + headAngle + (float)(Math.PI * 3 / 4) - .5f, -24f) +
                Geom2DHelper.MakeTentakle(baseAngle, -24f); 
        }

        private Vector2 GetRightSkullEyePos()
        {
            return
                GetHeadPos() +
                Geom2DHelper.MakeTentakle(baseAngle + wirbelAngle + headAngle - (float)(Math.PI * 3 / 4) + .5f, -24f) +
                Geom2DHelper.MakeTentakle(baseAngle, -24f);
        }

        /// <summary>
        /// Moves opposite to the head's reach: at offset 0 the neck sprite sits at (0, 128), and at
        /// 192 it sits at (0, -64).
        /// </summary>
        private Vector2 GetWirbelPos()
        {
            return GetRotatedFromCenter(new Vector2(0, 128 - wirbelOffest));
        }

        /// <summary>
        /// Projection point 64 plus skull4elustOffset along the skull's angle; AimSkull fires from
        /// 32 above it.
        /// </summary>
        private Vector2 GetSkull4elust()
        {
            return
                GetHeadPos() +
                Geom2DHelper.MakeTentakle(baseAngle + wirbelAngle + headAngle, -64 - skull4elustOffset);
        }

        /// <summary>
        /// Arm chain: the hand base is a fixed body point, the weapon base is 133 along the hand
        /// angle, and the muzzle is a further 116 (72 for garpuns) along hand plus weapon angle.
        /// </summary>
        private Vector2 GetRightGutlingHandBase()
        {            
            return GetRotatedFromCenter(new Vector2(256, 288));
        }

        private Vector2 GetRightGutlingBase()
        {
            return GetRightGutlingHandBase() + Geom2DHelper.MakeTentakle(baseAngle + rightGutlingHandBaseAngle, -133f);
        }

        private Vector2 GetLeftGutlingHandBase()
        {
            return GetRotatedFromCenter(new Vector2(-256, 288));
        }

        private Vector2 GetLeftGutlingBase()
        {
            return GetLeftGutlingHandBase() + Geom2DHelper.MakeTentakle(baseAngle + leftGutlingHandBaseAngle, -133f);
        }

        /// <summary>
        /// AimLeftGutling fires from this point along the base-to-muzzle line.
        /// </summary>
        private Vector2 GetLeftGutlingMuzzle()
        {
            return GetLeftGutlingBase() + Geom2DHelper.MakeTentakle(baseAngle + leftGutlingHandBaseAngle + leftGutlingBaseAngle, -116);
        }

        private Vector2 GetRightGutlingMuzzle()
        {
            return GetRightGutlingBase() + Geom2DHelper.MakeTentakle(baseAngle + rightGutlingHandBaseAngle + rightGutlingBaseAngle, -116);
        }

        private Vector2 GetLeftGarpunHandBase()
        {
            return GetRotatedFromCenter(new Vector2(-352, 128));
        }

        private Vector2 GetLeftGarpunBase()
        {
            return GetLeftGarpunHandBase() + Geom2DHelper.MakeTentakle(baseAngle + leftGarpunHandBaseAngle, -133f);
        }

        private Vector2 GetRightGarpunHandBase()
        {
            return GetRotatedFromCenter(new Vector2(352, 128));
        }

        private Vector2 GetRightGarpunBase()
        {
            return GetRightGarpunHandBase() + Geom2DHelper.MakeTentakle(baseAngle + rightGarpunHandBaseAngle, -133f);
        }

        /// <summary>
        /// Garpun muzzle at 116 - 44 = 72 units; AimGarpuns fans its shots at this same distance
        /// around this angle.
        /// </summary>
        private Vector2 GetLeftGarpunMuzzle()
        {
            return GetLeftGarpunBase() + Geom2DHelper.MakeTentakle(baseAngle + leftGarpunHandBaseAngle + leftGarpunBaseAngle, -116 + 44);
        }

        private Vector2 GetRightGarpunMuzzle()
        {
            return GetRightGarpunBase() + Geom2DHelper.MakeTentakle(baseAngle + rightGarpunHandBaseAngle + rightGarpunBaseAngle, -116 + 44);
        }

        /// <summary>
        /// Removed only after the skull has fallen and the sinking body has passed Y = 1000.
        /// </summary>
        public override bool IsTrash()
        {
 	        return tstate == TurtleState.BASE_DEATH && pos.Y > 1000;
        }

        /// <summary>
        /// Queues two 12-shot streams on the "king" timer: the +72 cannon at 0, 60, ..., 660 ms and
        /// the -72 cannon at 700 to 1360 ms. Each shot reads the body and xPulser when it fires, so
        /// the streams track the moving body.
        /// </summary>
        private void AimThrone()
        {            
            for (int i = 0; i < 12; i++)            
            {
                GetTimer("king").ScheduleAction(() =>
                {
                    // Spawns 56 units along baseAngle from the cannon mount; that step,
                    // normalized, is also the firing direction.
                    var pos = GetRotatedFromCenter(new Vector2(72, 64)) + Geom2DHelper.MakeTentakle(baseAngle, -32f - 24f);

                    var speed = pos - GetRotatedFromCenter(new Vector2(72, 64));

                    speed.Normalize();

                    speed *= Balance.TURTLE_THRONE_PROJECTILE_SPEED;

                    // Adds the pulser's speed along X in the direction it is moving, so bullets
                    // carry the body's sideways motion.
                    if (xPulser.growState == Range.GrowState.GROW_DOWN)
                        speed.X -= xPulser.speedPro100Ms;
                    else if (xPulser.growState == Range.GrowState.GROW_UP)
                        speed.X += xPulser.speedPro100Ms;

                    var bullet = new EnemyProjectile(pos, new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.TURTLE_THRONE_PROJECTILE_DAMAGE, speed, true, 16 / 2);

                    StarGame.sceneManager.Add(bullet);

                    AudioManager.PlaySound(AudioManager.shoot_fast);

                    EmmitCannonSteam(bullet.GetCenter(), 250);
                }, i * 60);

                GetTimer("king").ScheduleAction(() =>
                {
                    var pos = GetRotatedFromCenter(new Vector2(-72, 64)) + Geom2DHelper.MakeTentakle(baseAngle, -32f - 24f);

                    var speed = pos - GetRotatedFromCenter(new Vector2(-72, 64));

                    speed.Normalize();

                    speed *= Balance.TURTLE_THRONE_PROJECTILE_SPEED;

                    if (xPulser.growState == Range.GrowState.GROW_DOWN)
                        speed.X -= xPulser.speedPro100Ms;
                    else if (xPulser.growState == Range.GrowState.GROW_UP)
                        speed.X += xPulser.speedPro100Ms;

                    var bullet = new EnemyProjectile(pos, new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.TURTLE_THRONE_PROJECTILE_DAMAGE, speed, true, 16 / 2);

                    StarGame.sceneManager.Add(bullet);

                    AudioManager.PlaySound(AudioManager.shoot_fast);

                    EmmitCannonSteam(bullet.GetCenter(), 250);
                }, i * 60 + 700);
            }
        }

        /// <summary>
        /// Fires one bomb from each eye cannon. Velocity is the barrel direction times the bomb
        /// speed, plus two sideways terms perpendicular to the 244-unit barrel vector: one for the
        /// body swing and one for the barrel swing, each signed by growState. After 300 units the
        /// bomb bursts into 28 chunks: 14 directions at full and at 1/1.5 speed.
        /// </summary>
        private void AimBombs()
        {
            {
                var pos = GetRotatedFromCenter(new Vector2(-192, 24)) + Geom2DHelper.MakeTentakle(baseAngle + eyeCannonLeftAngle, -244f);

                // The firing direction is a quarter turn from the barrel angle, hence cos and sin
                // of angle + π/2.
                var speed = new Vector2(Geom2DHelper.Cos(baseAngle + eyeCannonLeftAngle + (float)(Math.PI / 2)), Geom2DHelper.Sin(baseAngle + eyeCannonLeftAngle + (float)(Math.PI / 2)));

                speed *= Balance.TURTLE_BOMB_PROJECTILE_SPEED;

                var v = pos - GetRotatedFromCenter(new Vector2(-192, 24));

                if (baseAngle.growState == Range.GrowState.GROW_DOWN)
                    speed += new Vector2(v.Y, -v.X) * 1.5f * baseAngle.speedPro100Ms;
                else
                    speed += new Vector2(-v.Y, v.X) * 1.5f * baseAngle.speedPro100Ms;

                if (eyeCannonLeftAngle.growState == Range.GrowState.GROW_DOWN)
                    speed += new Vector2(v.Y, -v.X) * 1.5f * eyeCannonLeftAngle.speedPro100Ms;
                else
                    speed += new Vector2(-v.Y, v.X) * 1.5f * eyeCannonLeftAngle.speedPro100Ms;

                // Moves the 24×24 bomb by -12 on each axis so it is centered on the muzzle point.
                var bullet = new EnemyProjectile(pos + new Vector2(-12), new Rectangle(0, 0, 24, 24), eye_cannon_proj, Balance.TURTLE_BOMB_PROJECTILE_DAMAGE, speed, false, 24 / 2);

                bullet.SetMaxDist(300);

                bullet.deathAction = () =>
                {
                    // The explosion is placed at the bomb's center and shifted by -64; the chunks
                    // add the 64 back, so they start at the bomb's center.
                    var r = Misc.GetRandomExplosion(bullet.GetCenter(), 1, TextureManager.explosionAnim, TextureManager.voidAnim);

                    r.pos -= new Vector2(64, 64);

                    StarGame.sceneManager.Add(r);

                    AudioManager.PlaySound(AudioManager.xpl2);

                    foreach (var p in Misc.GetVectorsCircularFromCenter(14))
                    {
                        var s = p;

                        s.Normalize();

                        s *= Balance.TURTLE_BOMB_CHUNK_PROJECTILE_SPEED;                        

                        StarGame.sceneManager.Add(new EnemyProjectile(r.pos + new Vector2(64, 64), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_GREEN].MakeAnim(), Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, s, true, 16 / 2));
                        StarGame.sceneManager.Add(new EnemyProjectile(r.pos + new Vector2(64, 64), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_GREEN].MakeAnim(), Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, s / 1.5f, true, 16 / 2));
                    }

                    if (bullet.IsFullInGameZone())
                        AudioManager.PlaySound(AudioManager.explosion3);

                    AudioManager.PlaySound(AudioManager.explosion3);
                };

                StarGame.sceneManager.Add(bullet);

                EmmitCannonSteam(bullet.GetCenter(), 250);
            }
            {
                var pos = GetRotatedFromCenter(new Vector2(192, 24)) + Geom2DHelper.MakeTentakle(baseAngle + eyeCannonRightAngle, -244f);

                var speed = new Vector2(Geom2DHelper.Cos(baseAngle + eyeCannonRightAngle + (float)(Math.PI / 2)), Geom2DHelper.Sin(baseAngle + eyeCannonRightAngle + (float)(Math.PI / 2)));

                speed *= Balance.TURTLE_BOMB_PROJECTILE_SPEED;

                var v = pos - GetRotatedFromCenter(new Vector2(192, 24));

                if (baseAngle.growState == Range.GrowState.GROW_DOWN)
                    speed += new Vector2(v.Y, -v.X) * 1.5f * baseAngle.speedPro100Ms;
                else
                    speed += new Vector2(-v.Y, v.X) * 1.5f * baseAngle.speedPro100Ms;

                if (eyeCannonRightAngle.growState == Range.GrowState.GROW_DOWN)
                    speed += new Vector2(v.Y, -v.X) * 1.5f * eyeCannonRightAngle.speedPro100Ms;
                else
                    speed += new Vector2(-v.Y, v.X) * 1.5f * eyeCannonRightAngle.speedPro100Ms;

                var bullet = new EnemyProjectile(pos + new Vector2(-12), new Rectangle(0, 0, 24, 24), eye_cannon_proj, Balance.TURTLE_BOMB_PROJECTILE_DAMAGE, speed, false, 24 / 2);

                bullet.SetMaxDist(300);
                
                bullet.deathAction = () =>
                {
                    var r = Misc.GetRandomExplosion(bullet.GetCenter(), 1, TextureManager.explosionAnim, TextureManager.voidAnim);

                    r.pos -= new Vector2(64, 64);

                    StarGame.sceneManager.Add(r);

                    if (bullet.IsFullInGameZone())
                        AudioManager.PlaySound(AudioManager.explosion3);

                    AudioManager.PlaySound(AudioManager.explosion3);

                    foreach (var p in Misc.GetVectorsCircularFromCenter(14))
                    {
                        var s = p;

                        s.Normalize();

                        s *= Balance.TURTLE_BOMB_CHUNK_PROJECTILE_SPEED;                        

                        StarGame.sceneManager.Add(new EnemyProjectile(r.pos + new Vector2(64, 64), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_GREEN].MakeAnim(), Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, s, true, 16 / 2));
                        StarGame.sceneManager.Add(new EnemyProjectile(r.pos + new Vector2(64, 64), new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_GREEN].MakeAnim(), Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, s / 1.5f, true, 16 / 2));
                    }
                };

                StarGame.sceneManager.Add(bullet);

                EmmitCannonSteam(bullet.GetCenter(), 250);
            }
        }

        /// <summary>
        /// Steps the center toward dest at a third of moveSpeedPro100Ms per 100 ms. It returns true
        /// once within 3 units and does not snap the remaining distance.
        /// </summary>
        private bool MoveTo(GameTime gameTime, Vector2 dest)
        {
            const float minDist = 3f;
            
            var d = dest - GetCenter();

            if (d.Length() > minDist)
            {
                d.Normalize();

                d *= Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms / 3f);

                pos += d;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Pushes the skull projection out and, at its maximum, fires TURTLE_SKULL_PROJECTILE_NO
        /// directions at four speeds (1.5, 1.25, 1 and 0.8 times) from 32 above the projection
        /// point. It then retracts, and reaching the minimum calls SwitchToShortXMove.
        /// </summary>
        private void AimSkull()
        {
            tstate = TurtleState.AIM_SKULL;

            skull4elustOffset.growState = Range.GrowState.GROW_UP;

            skull4elustOffset.OnMax(() => 
                {
                    skull4elustOffset.growState = Range.GrowState.GROW_DOWN;

                    // Registered at the peak, so the exit is tied to the retraction that follows
                    // the volley.
                    skull4elustOffset.OnMin(SwitchToShortXMove);
                    {
                        Vector2 dv = new Vector2(0, -32);

                        foreach (var p in Misc.GetVectorsCircularFromCenter(Balance.TURTLE_SKULL_PROJECTILE_NO))
                        {
                            var s = p;

                            s.Normalize();

                            s *= Balance.TURTLE_SKULL_PROJECTILE_SPEED;

                            StarGame.sceneManager.Add(new EnemyProjectile(GetSkull4elust() + dv, new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, s * 1.5f, false, 16 / 2));
                            StarGame.sceneManager.Add(new EnemyProjectile(GetSkull4elust() + dv, new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, s * 1.25f, false, 16 / 2));
                            StarGame.sceneManager.Add(new EnemyProjectile(GetSkull4elust() + dv, new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, s * 1f, false, 16 / 2));
                            StarGame.sceneManager.Add(new EnemyProjectile(GetSkull4elust() + dv, new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(), Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, s / 1.25f, false, 16 / 2));
                        }

                        var r = Misc.GetRandomExplosion(GetSkull4elust() + dv, 1, TextureManager.explosionAnim, TextureManager.voidAnim);

                        r.pos -= new Vector2(64, 64);

                        StarGame.sceneManager.Add(r);

                        AudioManager.PlaySound(AudioManager.cannon_shoot);                        
                    }
                });
        }

        /// <summary>
        /// Fires everything at once. Each garpun fans 7 rays 15° apart, from -45° to +45° around
        /// its barrel, with three bullets per ray: 42 in all. It returns to SHORT_X_MOVE after 2000
        /// ms on the "garpuns" timer.
        /// </summary>
        private void AimGarpuns()
        {
            tstate = TurtleState.AIM_GARPUNS;

            var deltaAngle = (float)(Math.PI * 15f / 180f);

            for (int i = 0; i < 7; i++)
            {
                var missleCenter = GetLeftGarpunBase() + Geom2DHelper.MakeTentakle(baseAngle + leftGarpunHandBaseAngle + leftGarpunBaseAngle - deltaAngle * 3 + deltaAngle * i, -116 + 44);
                // Direction runs from the garpun base to each fanned spawn point, so each bullet
                // travels outward along its own ray.
                var speed = missleCenter - GetLeftGarpunBase();

                speed.Normalize();
                speed *= Balance.TURTLE_GARPUN_PROJECTILE_SPEED;
                
                var b = new EnemyProjectile(missleCenter, new Rectangle(0, 0, 32, 32), garpun_proj, Balance.TURTLE_GARPUN_PROJECTILE_DAMAGE, speed, false, 64 / 4);
                b.drawColor = Color.White;
                StarGame.sceneManager.Add(b);
                
                // Scaled before each further bullet, giving 1, 1.5 and 2.25 times the base speed,
                // so the three bullets on a ray spread apart.
                speed *= 1.5f;

                b = new EnemyProjectile(missleCenter, new Rectangle(0, 0, 32, 32), garpun_proj, Balance.TURTLE_GARPUN_PROJECTILE_DAMAGE, speed, false, 64 / 4);
                b.drawColor = Color.White;
                StarGame.sceneManager.Add(b);

                speed *= 1.5f;

                b = new EnemyProjectile(missleCenter, new Rectangle(0, 0, 32, 32), garpun_proj, Balance.TURTLE_GARPUN_PROJECTILE_DAMAGE, speed, false, 64 / 4);
                b.drawColor = Color.White;
                StarGame.sceneManager.Add(b);
            }

            for (int i = 0; i < 7; i++)
            {
                var missleCenter = GetRightGarpunBase() + Geom2DHelper.MakeTentakle(baseAngle + rightGarpunHandBaseAngle + rightGarpunBaseAngle - deltaAngle * 3 + deltaAngle * i, -116 + 44);
                var speed = missleCenter - GetRightGarpunBase();

                speed.Normalize();
                speed *= Balance.TURTLE_GARPUN_PROJECTILE_SPEED;

                var b = new EnemyProjectile(missleCenter, new Rectangle(0, 0, 32, 32), garpun_proj, Balance.TURTLE_GARPUN_PROJECTILE_DAMAGE, speed, false, 64 / 4);
                b.drawColor = Color.White;
                StarGame.sceneManager.Add(b);

                speed *= 1.5f;

                b = new EnemyProjectile(missleCenter, new Rectangle(0, 0, 32, 32), garpun_proj, Balance.TURTLE_GARPUN_PROJECTILE_DAMAGE, speed, false, 64 / 4);
                b.drawColor = Color.White;
                StarGame.sceneManager.Add(b);

                speed *= 1.5f;

                b = new EnemyProjectile(missleCenter, new Rectangle(0, 0, 32, 32), garpun_proj, Balance.TURTLE_GARPUN_PROJECTILE_DAMAGE, speed, false, 64 / 4);
                b.drawColor = Color.White;
                StarGame.sceneManager.Add(b);
            }

            AudioManager.PlaySound(AudioManager.cannon_shoot);
            AudioManager.PlaySound(AudioManager.cannon_shoot);

            GetTimer("garpuns").ScheduleAction(SwitchToShortXMove, 2000);
        }

        /// <summary>
        /// One bullet from the muzzle along the base-to-muzzle line. The gutling timer calls it
        /// repeatedly while the barrel sweeps.
        /// </summary>
        private void AimLeftGutling()
        {
            var b_pos = GetLeftGutlingMuzzle();
            
            var speed = b_pos - GetLeftGutlingBase();

            speed.Normalize();

            speed *= Balance.TURTLE_GUTLING_PROJECTILE_SPEED;

            var bullet = new EnemyProjectile(b_pos, new Rectangle(0, 0, 12, 12), TextureManager.bullet_circle_12[TextureManager.BULLET_ORANGE].MakeAnim(), Balance.TURTLE_GUTLING_PROJECTILE_DAMAGE, speed, true, 6);

            StarGame.sceneManager.Add(bullet);

            AudioManager.PlaySound(AudioManager.shoot_fast);

            EmmitCannonSteam(bullet.GetCenter(), 250);
        }

        private void AimRightGutling()
        {
            var b_pos = GetRightGutlingMuzzle();

            var speed = b_pos - GetRightGutlingBase();

            speed.Normalize();

            speed *= Balance.TURTLE_GUTLING_PROJECTILE_SPEED;

            var bullet = new EnemyProjectile(b_pos, new Rectangle(0, 0, 12, 12), TextureManager.bullet_circle_12[TextureManager.BULLET_ORANGE].MakeAnim(), Balance.TURTLE_GUTLING_PROJECTILE_DAMAGE, speed, true, 6);

            StarGame.sceneManager.Add(bullet);

            AudioManager.PlaySound(AudioManager.shoot_fast);

            EmmitCannonSteam(bullet.GetCenter(), 250);
        }

        /// <summary>
        /// One volley of 10 shells, five per organ. Each barrel's start is its mount point and its
        /// end lies 58 further along the barrel's fanned angle; shells spawn at the end and fly
        /// from start to end, matching the barrels in Draw.
        /// </summary>
        private void AimStalinOrgans()
        {
            Vector2 start, end;

            var l = new List<KeyValuePair<Vector2, Vector2>>();

            for (int i = 0; i < 5; i++)
            {
                // Offsets -56, -28, 0, 28 and 56 for i = 0 to 4, as in Draw. The barrel angle runs
                // from -2·deltaOrgan to +2·deltaOrgan (-30° to +30°), plus π.
                start = GetRotatedFromCenter(new Vector2(-128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organLeftAngle, -56 + i * 28, (float)Math.PI);

                end = start + Geom2DHelper.MakeTentakle((float)Math.PI + organLeftAngle + baseAngle - deltaOrgan * 2 + deltaOrgan * i, 58);

                l.Add(new KeyValuePair<Vector2, Vector2>(start, end));
            }

            for (int i = 0; i < 5; i++)
            {
                start = GetRotatedFromCenter(new Vector2(128, 192)) + Geom2DHelper.MakeTentakle(baseAngle + organRightAngle, -56 + i * 28, (float)Math.PI);

                end = start + Geom2DHelper.MakeTentakle((float)Math.PI + organRightAngle + baseAngle - deltaOrgan * 2 + deltaOrgan * i, 58);

                l.Add(new KeyValuePair<Vector2, Vector2>(start, end));
            }

            foreach (var p in l)
            {
                Vector2 b_pos = p.Value;
                Vector2 speed = p.Value - p.Key;

                speed.Normalize();
                speed *= Balance.TURTLE_ORGAN_PROJECTILE_SPEED;
                
                var bullet = new EnemyProjectile(b_pos, new Rectangle(0, 0, 16, 16), TextureManager.bullet_cannon_16[TextureManager.BULLET_RED].MakeAnim(), Balance.TURTLE_ORGAN_PROJECTILE_DAMAGE, speed, false, 8);

                StarGame.sceneManager.Add(bullet);
                
                EmmitCannonSteam(bullet.GetCenter(), 50);
            }

            AudioManager.PlaySound(AudioManager.cannon_shoot);
        }

        /// <summary>
        /// After the base death handling, adds a Core at (448, 1200).
        /// </summary>
        public override void OnDeath()
        {
 	        base.OnDeath();

            StarGame.sceneManager.Add(new Core(new Vector2(448, 1200)));
        }
    }
}
