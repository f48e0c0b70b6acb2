/*
 * Runs a multi-stage boss enemy as a state machine: it rises into view, turns and opens its
 * sponsons, then goes through front-cannon, sponson, jet and final big-cannon fights before a
 * scripted death and an ending sequence. Update spins the screws, emits jet steam, then advances
 * only the Range, Pulser and Timer objects of the current stage. Each fight stage ends when every
 * HitCounter of its weapons has been nulled after destruction. Counters are built in the
 * constructor but added to the scene only when their stage starts, so parts cannot be hit early.
 * Draw, muzzle getters and counter placement all share GetGridCenterPoint, a 64 px grid rotated by
 * _rotation around the ship centre.
 */
using System;
using System.Collections.Generic;
using StarAttack;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    /// <summary>
    /// A part counts as alive while its HitCounter field is non-null. Update, Draw, the aiming
    /// methods and the stage-exit checks all test that null state rather than a separate flag.
    /// </summary>
    public class SkyShip : Enemy
    {
        // enums /////////////////////////////////////////////////////////////////
        private enum FrontFightState
        {
            /// <summary>
            /// PENDLING sways the ship sideways with xPulser. ROTATING slides it to v_left with
            /// gotoCenterXRange while rotatingFrontFightPulser swings the live front and top
            /// cannons; it returns to PENDLING after enough swings.
            /// </summary>
            PENDLING, ROTATING
        }
        /// <summary>
        /// Big-cannon modes in the final stage. TARGET tracks the player, FAST_NAVODKA swings both
        /// barrels to fixed start angles without firing, and FAST_AIM sweeps them to 3*PiOver2
        /// while firing quickly. Update and timer callbacks cycle them in that order and back to
        /// TARGET.
        /// </summary>
        private enum FinalFightState
        {TARGET, FAST_NAVODKA, FAST_AIM}
        /// <summary>
        /// Per-jet phase in the engine stage. STARTING adds 400 to the steam release speed before
        /// the flame grows. FULL_THROTTLE grows jetSteamFireOffset, which also stretches that jet's
        /// collision polygon. IDLE returns the steam to base speed.
        /// </summary>
        private enum JetState
        { IDLE, STARTING, FULL_THROTTLE }

        // data //////////////////////////////////////////////////////////////////
        private Animation bortAnim,
                          palubaAnim,
                          kormaAnim,
                          screwAnim,
                          big_cannon,
                          big_cannon_proj,
                          big_cannon_base,
                          big_screw,
                          big_screw_base,
                          cannon,
                          cannon_base,
                          cannon_base_dead,
                          jet,
                          screw_middle,
                          sponson,
                          sponson_base,
                          sponson_dead,
                          sponson_proj,
                          top_cannon,
                          top_cannon_dead,
                          top_cannon_stvol,
                          asterix256,
                          asterix192,
                          asterix128,
                          asterix96,
                          asterix64;

        // transformation fields /////////////////////////////////////////////////
        private float screwAngle = 0.0f,
                       screwAngleSpeed = 0.7f,
                       big_cannon_angle_1 = MathHelper.TwoPi,
                       big_cannon_angle_2 = MathHelper.Pi,
                       back_cannon_angle_1 = -MathHelper.Pi + MathHelper.PiOver4 / 2,
                       back_cannon_angle_2 = -MathHelper.Pi - MathHelper.PiOver4 / 2,
                       goUpOffsetSpeed = 0f;
        /// <summary>
        /// sponsonOpenAngle is the hatch angle, 0..PiOver2, added to and subtracted from _rotation
        /// when the left hatch pairs are drawn. rot holds the hull angle during the turning stages
        /// (VIDVIG, MIDDLE_FIGHT_VIDVIG and both POVOROT states) and is copied into _rotation
        /// there.
        /// </summary>
        private Range sponsonOpenAngle = new Range(0, MathHelper.PiOver2, 0.1f),
                       rot = new Range(0, -MathHelper.Pi, +MathHelper.Pi, 0.01f);
        /// <summary>
        /// One slide offset per sponson, in grid cells, added to x = -3 in GetSponsonBase. Each is
        /// built as Range(0, -1, 0, 0.03f), so growing down slides a sponson out by up to one cell
        /// (64 px) and growing up pulls it back in.
        /// </summary>
        private Range[] sponsonOffset = new Range[9];
        /// <summary>
        /// Places the ship at x = screenWidth/2 - 64 (the -256 and +256 cancel) and y = 976, with a
        /// 512 by 1440 frame. APPROACHING then lifts it into view. The constructor also switches
        /// the music, raises the level alarm, loads all sprites, builds the hit counters, collision
        /// polygons and jet emitters, and starts the looping screw sound.
        /// </summary>
        public SkyShip() : base (
            new Vector2(Misc.screenWidth / 2 - 256 + 256 - 64, 976), 0, 
            new Rectangle(0, 0, 512, 1440), 1, 0)
        {

            // The level track is stopped and the boss-battle song started as soon as the ship is
            // created, together with the level-3 alarm below.
            MediaPlayer.Stop();
            MediaPlayer.Play(AudioManager.bossBattle);
            SceneManager.GetLevel().Alarm(TextureManager.alarm_level_3);
            // setup animation info
            // base manips
            bortAnim = new Animation(TextureManager.lvl3_skyship_bort);
            palubaAnim = new Animation(TextureManager.lvl3_skyship_paluba);
            kormaAnim = new Animation(TextureManager.lvl3_skyship_korma);
            screwAnim = new Animation(TextureManager.lvl3_skyship_screw);

            // tomina section
            big_cannon = new Animation(TextureManager.lvl3_skyship_big_cannon);
            // The two projectile Animations are made once from the red entries of the bullet
            // tables; the big-cannon and sponson shot methods pass these same instances to every
            // projectile they create.
            big_cannon_proj = TextureManager.bullet_cannon_32[TextureManager.BULLET_RED].MakeAnim();
            big_cannon_base = new Animation(TextureManager.lvl3_skyship_big_cannon_base);
            big_screw = new Animation(TextureManager.lvl3_skyship_big_screw);
            big_screw_base = new Animation(TextureManager.lvl3_skyship_big_screw_base);

            // desna, levoba, koma
            cannon = new Animation(TextureManager.lvl3_skyship_cannon);
            cannon_base = new Animation(TextureManager.lvl3_skyship_cannon_base);
            cannon_base_dead = new Animation(TextureManager.lvl3_skyship_cannon_base_dead);

            // Doba
            jet = new Animation(TextureManager.lvl3_skyship_jet);
            screw_middle = new Animation(TextureManager.lvl3_skyship_screw_middle);

            // Doba 1
            sponson = new Animation(TextureManager.lvl3_skyship_sponson);
            sponson_base = new Animation(TextureManager.lvl3_skyship_sponson_base);
            sponson_dead = new Animation(TextureManager.lvl3_skyship_sponson_dead);
            sponson_proj = TextureManager.bullet_cannon_16[TextureManager.BULLET_RED].MakeAnim();

            // up
            top_cannon = new Animation(TextureManager.lvl3_skyship_top_cannon);
            top_cannon_dead = new Animation(TextureManager.lvl3_skyship_top_cannon_dead);
            top_cannon_stvol = new Animation(TextureManager.lvl3_skyship_top_cannon_stvol);

            // asterix
            asterix256 = new Animation(TextureManager.asterix256);
            asterix192 = new Animation(TextureManager.asterix192);
            asterix128 = new Animation(TextureManager.asterix128);
            asterix96 = new Animation(TextureManager.asterix96);
            asterix64 = new Animation(TextureManager.asterix64);

            // setup control fields
            // skyship ai
            _rotation = 0;
            // Every slide offset starts at 0, the Max of its range, so sponsons sit retracted
            // until OpenSponsons or the APPROACHING exit sets them growing down.
            for (int i = 0; i < sponsonOffset.Length; i++)
            {
                sponsonOffset[i] = new Range(0, -1, 0, 0.03f);
            }

            // front fight
            frontCannonAngle[0] = -MathHelper.PiOver4;
            // Rest angles of the four front cannons, symmetric about the bow: cannons 0 and 3 at
            // -PiOver4 and +PiOver4, cannons 1 and 2 at ∓PiOver4/2. The end of ROTATING restores
            // these same values for live cannons.
            frontCannonAngle[1] = -MathHelper.PiOver4/2;
            frontCannonAngle[2] = +MathHelper.PiOver4/2;
            frontCannonAngle[3] = +MathHelper.PiOver4;

            // Counters must exist before any Update state reads them; they join the scene only in
            // the Switch methods and at the MIDDLE_FIGHT entry.
            InitHitCounters();
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            // The hull polygon is the 512 by 1440 frame inset by 64 px on every side, giving a 384
            // by 1312 rectangle.
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(64, 64, 512 - 128, 1440 - 2 * 64)));
            //jet collision poly assignment
            for (int i = 0; i < 3; i++)
            {
                // One pass per jet. Each gets a smoke emitter, a flame Pulser from 0 to 384, and a
                // 256 by 128 collision rectangle at local x = -128 + i*256 (so -128, 128, 384) and
                // y = 1472. The polygon list is kept in jetCollisionPoly so ENGINE_FIGHT and
                // SwitchToDeath can rewrite its points after it has been registered.
                jetSteam[i] = new ParticleEmitter(StarGame.textureManager.jetSmokeParticle,
                                  pos,
                                  new Vector2(0, 30));
                jetSteam[i].SetMaxParticles(10);
                jetSteam[i].SetParticleEmittionFreq(200);
                jetSteam[i].SetScaleVariation(0.6f);
                jetSteam[i].SetMaxMoveLength(32);
                jetSteam[i].SetMinDrawDistance(0f);
                // A growState of FIX keeps the flame offset at 0; only AimJet's delayed action
                // sets it to GROW_UP.
                jetSteamFireOffset[i] = new Pulser(0, 0, 384, Balance.SKYSHIP_JET_FIRE_SPEED);
                jetStates[i] = JetState.IDLE;
                jetSteamFireOffset[i].growState = Range.GrowState.FIX;
                // Three rectangles 256 px apart match the three steam points in GetJetSteamCenter,
                // which are also 4 cells (256 px) apart.
                jetCollisionPoly[i] = CollisionDetector.MakeRectPoly(new Rectangle(-128 + i * 256, 1472, 256, 128));
                AddCollisionPolygon(jetCollisionPoly[i]);
            }
            // A single shared effect and renderer come from TextureManager. Update triggers the
            // one effect at all three jet centres each frame, and Draw renders it once.
            jetSteamEffect = TextureManager.lvl3_skyship_jet_emmiter;
            jetSteamRenderer = TextureManager.lvl3_skyship_jet_renderer;

            // Repeats every 3000 ms. screwTimer is updated only outside DEATH, so the blade sound
            // stops with the wreck.
            screwTimer.ScheduleAction(() => {
                AudioManager.PlaySound(AudioManager.s40["lopasti krutyatsya medlenno.wav"]);
                AudioManager.PlaySound(AudioManager.s40["lopasti krutyatsya medlenno.wav"]);
            }, 3000, true);
        }
        // HIT COUNTERS //////////////////////////////////////////////////////////////////////////////
        private void InitHitCounters()
        {
            // The second HitCounter argument is 64 for every cannon counter and 48 for the
            // sponsons; the top cannon uses 128/2 + 32 = 96 and the center cannon 128.
            int cannon_ri = 64, tower_ri = 48;
            // On each hit the callback tints that part with blinkColor and schedules a reset to
            // white after BLINK_TIME on the enemy timer. The reset only runs while the current
            // state keeps calling GetTimer().Update, which every fight stage does.
            frontCannonHitCounters[0] = new HitCounter(Balance.SKYSHIP_FRONT_CANNON_HP,
                                                       cannon_ri,
                                                       () => {
                                                         frontCannonDrawColor[0] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             frontCannonDrawColor[0] = Color.White;
                                                         }, BLINK_TIME);
                                                         });
            frontCannonHitCounters[1] = new HitCounter(Balance.SKYSHIP_FRONT_CANNON_HP,
                                                       cannon_ri,
                                                       () => {
                                                         frontCannonDrawColor[1] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             frontCannonDrawColor[1] = Color.White;
                                                         }, BLINK_TIME);
                                                        });
            frontCannonHitCounters[2] = new HitCounter(Balance.SKYSHIP_FRONT_CANNON_HP,
                                                            cannon_ri,
                                                     () => {
                                                         frontCannonDrawColor[2] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             frontCannonDrawColor[2] = Color.White;
                                                         }, BLINK_TIME);
                                                        });
            frontCannonHitCounters[3] = new HitCounter(Balance.SKYSHIP_FRONT_CANNON_HP,
                                                       cannon_ri,
                                                    () => {
                                                         frontCannonDrawColor[3] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             frontCannonDrawColor[3] = Color.White;
                                                         }, BLINK_TIME);
                                                        });
            topCannonHitCounter = new HitCounter(Balance.SKYSHIP_TOP_CANNON_HP,
                                                 128/2 + 32,
                                                 () => {
                                                     topCannonDrawColor = blinkColor;
                                                     GetTimer().ScheduleAction(() =>
                                                     {
                                                         topCannonDrawColor = Color.White;
                                                     }, BLINK_TIME);
                                                 });
            // Color arrays start as default(Color), which is transparent black, so the front
            // cannons would draw invisible without this line.
            frontCannonDrawColor[0] = frontCannonDrawColor[1] = frontCannonDrawColor[2] = frontCannonDrawColor[3] = Color.White;
            sponsonHitCounters[0] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                      () => {
                                                         sponsonDrawColor[0] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[0] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            sponsonHitCounters[1] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                            () => {
                                                         sponsonDrawColor[1] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[1] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            sponsonHitCounters[2] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                            () => {
                                                         sponsonDrawColor[2] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[2] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            sponsonHitCounters[3] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                            () => {
                                                         sponsonDrawColor[3] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[3] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            sponsonHitCounters[4] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                            () => {
                                                         sponsonDrawColor[4] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[4] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            sponsonHitCounters[5] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                            () => {
                                                         sponsonDrawColor[5] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[5] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            sponsonHitCounters[6] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                            () => {
                                                         sponsonDrawColor[6] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[6] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            sponsonHitCounters[7] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                            () => {
                                                         sponsonDrawColor[7] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[7] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            sponsonHitCounters[8] = new HitCounter(Balance.SKYSHIP_SPONSON_HP,
                                                      tower_ri,
                                                            () => {
                                                         sponsonDrawColor[8] = blinkColor;
                                                         GetTimer().ScheduleAction(() =>
                                                         {
                                                             sponsonDrawColor[8] = Color.White;
                                                         }, BLINK_TIME);
                                                      });
            // The same white start for the nine sponsons. Draw uses sponsonDrawColor for both live
            // and dead sponsons.
            for (int i = 0; i < 9; i++)
            {
                sponsonDrawColor[i] = Color.White;
            }

            // The two back cannons used in ENGINE_FIGHT take separate HP balance values.
            backCannonHitCounter1 = new HitCounter(Balance.SKYSHIP_BACK_CANNON_HP_1,
                                                   cannon_ri,
                                                   () =>
                                                   {
                                                       backCannonDrawColor1 = blinkColor;
                                                       GetTimer().ScheduleAction(() =>
                                                       {
                                                           backCannonDrawColor1 = Color.White;
                                                       }, BLINK_TIME);
                                                   });
            backCannonHitCounter2 = new HitCounter(Balance.SKYSHIP_BACK_CANNON_HP_2,
                                                   cannon_ri,
                                                   () =>
                                                   {
                                                       backCannonDrawColor2 = blinkColor;
                                                       GetTimer().ScheduleAction(() =>
                                                       {
                                                           backCannonDrawColor2 = Color.White;
                                                       }, BLINK_TIME);
                                                   });
            // The center cannon's callback blinks drawColor, the tint of the whole hull, rather
            // than a part color. Killing this counter starts the death sequence.
            centerCannonHitCounter = new HitCounter(Balance.SKYSHIP_CENTER_CANNON_HP,
                                        128, () =>
                                        {
                                            drawColor = blinkColor;
                                            GetTimer().ScheduleAction(() =>
                                            {
                                                drawColor = Color.White;
                                            }, BLINK_TIME);
                                        });

        }

        // Phase 1 specific
        private float topCannonAngle;
        /// <summary>
        /// These four counters, and the two arrays further down, are set to null by Update once a
        /// part is destroyed. Draw switches to the dead sprite on null, and the stage checks wait
        /// for null.
        /// </summary>
        private HitCounter topCannonHitCounter, backCannonHitCounter1, backCannonHitCounter2, centerCannonHitCounter;
        private Color[] frontCannonDrawColor = new Color[4];
        private Color[] sponsonDrawColor = new Color[9];
        private Color topCannonDrawColor = Color.White,
                      backCannonDrawColor1 = Color.White,
                      backCannonDrawColor2 = Color.White;
        /// <summary>
        /// bigCannonTimer1 and bigCannonTimer2 carry each big cannon's shots and its 360 ms
        /// tracking pause. They advance only through BigCannon1Update, BigCannon2Update and the
        /// FAST_AIM branch. frontCannonsTimer carries the front and top cannon volleys in
        /// FRONT_FIGHT.
        /// </summary>
        private Timer bigCannonTimer1 = new Timer(),
                      bigCannonTimer2 = new Timer(),
                      frontCannonsTimer = new Timer();
        /// <summary>
        /// While false, the big cannon stops turning toward the player. The simple shot methods
        /// clear it when firing and restore it 360 ms later, so the barrel holds its firing line
        /// briefly.
        /// </summary>
        private bool bigCannon1Active = true,
                     bigCannon2Active = true;
        /// <summary>
        /// Offsets from _rotation for the four front cannons, shared by Draw and
        /// GetFrontCannonMuzzle, so the sprite and the shot direction always agree.
        /// </summary>
        private float[] frontCannonAngle = new float[4];
        
        // Phase 2 specific fields

        private static int BASE_JET_STEAM_SPEED = 200;
        /// <summary>
        /// Maps a flame offset in 0..384 to the steam modifier's middle opacity in 0.18..0.6, so
        /// longer flames give denser smoke.
        /// </summary>
        private static LinearMapper mapper = new LinearMapper(0f, 384f, 0.18f, 0.6f);
        /// <summary>
        /// Draw renders this effect between camera.End and camera.Begin.
        /// </summary>
        private ProjectMercury.ParticleEffect jetSteamEffect;
        private ProjectMercury.Renderers.Renderer jetSteamRenderer;

        // Phase 3 specific fields
        // small cannons simple shoot (green cannon)
        private Range bigCannonAngle1 = new Range(0, float.MinValue, float.MaxValue, Balance.SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED),
                      bigCannonAngle2 = new Range(0, float.MinValue, float.MaxValue, Balance.SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED),
                      centerCannonVidvig = new Range(0, 8 * 16, 2);
        /// <summary>
        /// Sweep offset added to all three center cannon angles in both Draw and the muzzle
        /// getters, limited to ±PiOver4/2. Of the ranges above, bigCannonAngle1 and 2 have
        /// unbounded limits and FINAL_FIGHT reads Value equal to Min or Max as arrival after GoTo.
        /// centerCannonVidvig runs 0..128 (8*16) and is how far the center cannons sit from the
        /// hull centre.
        /// </summary>
        private Pulser centerCannonAnglePulser = new Pulser(0, -MathHelper.PiOver4 / 2, MathHelper.PiOver4 / 2, Balance.SKYSHIP_CENTER_CANNON_ROT_SPEED);
        /// <summary>
        /// Base angles of the center cannons: -3π/8, -π/2 and -5π/8, a fan with π/8 (22.5°) between
        /// neighbours.
        /// </summary>
        private float[] centerCannonAngle = 
            new float[] { -3 * MathHelper.PiOver2 / 4, -MathHelper.PiOver2, -5 * MathHelper.PiOver2 / 4 };
        /// <summary>
        /// Holds only the looping blade sound scheduled in the constructor.
        /// </summary>
        private Timer screwTimer = new Timer();
        /// <summary>
        /// Stages in the order the code switches them. The VIDVIG and POVOROT states only move and
        /// turn the hull; FRONT_FIGHT, MIDDLE_FIGHT, ENGINE_FIGHT and FINAL_FIGHT have destroyable
        /// parts. DEATH lasts until IsTrash.
        /// </summary>
        enum SkyshipState
        {
            APPROACHING,
            VIDVIG,
            FRONT_FIGHT,
            MIDDLE_FIGHT_VIDVIG,
            MIDDLE_FIGHT,
            ENGINE_FIGHT_POVOROT,
            ENGINE_FIGHT,
            FINAL_FIGHT_POVOROT,
            FINAL_FIGHT,
            DEATH,
        }

        /// <summary>
        /// None of these three is set in the constructor, so they start at their first members:
        /// APPROACHING, PENDLING and TARGET.
        /// </summary>
        SkyshipState skyshipState;
        FrontFightState frontFightState;
        FinalFightState finalFightState;

        //skyship ai
        public override void Update(GameTime gameTime)
        {
            // magic update for niceity
            ((ProjectMercury.Emitters.LineEmitter)jetSteamEffect[0]).Angle = ((ProjectMercury.Emitters.LineEmitter)jetSteamEffect[1]).Angle = -MathHelper.Pi + _rotation;
            // Steam runs in every state. The line above points the first two emitters of the
            // effect opposite the bow at -Pi + _rotation. Each pass resets the release speed to
            // 200 and adds 400 for a STARTING jet, or 5 times the flame offset at FULL_THROTTLE,
            // up to 200 + 5*384 = 2120. It then triggers at that jet's centre.
            for (int i = 0; i < 3; i++)
            {
                jetSteamEffect[0].ReleaseSpeed.Value = BASE_JET_STEAM_SPEED;
                if (jetStates[i] == JetState.STARTING)
                {
                    jetSteamEffect[0].ReleaseSpeed.Value += 400;
                }
                if (jetStates[i] == JetState.FULL_THROTTLE)
                {
                    jetSteamEffect[0].ReleaseSpeed.Value += jetSteamFireOffset[i] * 5;
                    ((ProjectMercury.Modifiers.OpacityInterpolatorModifier)jetSteamEffect[0].Modifiers[1]).MiddleOpacity =
                        mapper.Map(jetSteamFireOffset[i]);
                }
                jetSteamEffect.Trigger(GetJetSteamCenter(i));
            }
            // Particles advance once per frame by elapsed seconds, after all three triggers.
            jetSteamEffect.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
            // Enemy's own update runs before the screw spin and the stage switch below.
            base.Update(gameTime);
            if (skyshipState != SkyshipState.DEATH)
            {
                // screwAngle grows by screwAngleSpeed per 100 ms and only feeds rotations in Draw.
                // Freezing it in DEATH stops every fan and screw together.
                screwAngle += Misc.GetOffsetPro100Ms(gameTime, screwAngleSpeed);
            }
            for (int i = 0; i < 3; i++)
            {
                jetSteam[i].Update(gameTime);
            }
            if (skyshipState != SkyshipState.DEATH)
            {
                screwTimer.Update(gameTime);
            }
            // cannon_base_dead is the only sprite animation stepped here, and it is stepped in
            // every state.
            cannon_base_dead.Update(gameTime);
            // Each case moves the hull, updates the timers that belong to its stage, keeps
            // counters on their parts and tests its own exit condition. The enemy timer is shared,
            // so each switch clears or reschedules it.
            switch (skyshipState)
            {
                case SkyshipState.DEATH:
                    {
                        // The wreck scrolls down with the background while xxx slides it sideways
                        // and rPulser tilts it. SwitchToDeath gave both a direction, doubled speed
                        // and, for rPulser, a wider range. IsTrash releases the ship once it
                        // passes y 1024.
                        ScrollDownAsBg(gameTime);
                        xxx.Update(gameTime);
                        rPulser.Update(gameTime);
                        _rotation = rPulser.Value;
                        pos.X = xxx.Value;
                        // This timer holds the 768 explosion actions that SwitchToDeath scheduled
                        // 10 ms apart.
                        GetTimer().Update(gameTime);
                        // bg manip
                        Background.bg3[0] = "ʏAAAAAAAAAAAAAAʏ";
                        break;
                    }
                case SkyshipState.FINAL_FIGHT:
                    {
                        GetTimer().Update(gameTime);
                        xPulser.Update(gameTime);
                        pos.X = xPulser;
                        // The tilt copies the sway's direction each frame, so the hull leans one
                        // way while moving one way and leans back on the return.
                        rPulser.growState = xPulser.growState;
                        rPulser.Update(gameTime);
                        _rotation = rPulser;
                        // SwitchToFinalFight set this growing up. AimCenterCannons waits until it
                        // reaches its Max of 128, so the center guns only fire once fully
                        // extended.
                        centerCannonVidvig.Update(gameTime);
                        // In TARGET both big cannons track the player, cannon 1 with an extra
                        // -PiOver2 and cannon 2 with +PiOver2, added to the offsets their update
                        // methods already apply.
                        if (finalFightState == FinalFightState.TARGET)
                        {
                            BigCannon1Update(gameTime, -MathHelper.PiOver2);
                            BigCannon2Update(gameTime, MathHelper.PiOver2);
                        }
                        else
                        {
                            if (finalFightState == FinalFightState.FAST_NAVODKA)
                            {
                                bigCannonAngle1.Update(gameTime);
                                big_cannon_angle_1 = bigCannonAngle1.Value;

                                bigCannonAngle2.Update(gameTime);
                                big_cannon_angle_2 = bigCannonAngle2.Value;
                                // In FAST_NAVODKA the angles move under Range control to the start
                                // angles set by AimBigCannonsFast. Their timers were cleared, so
                                // nothing fires. When both Ranges sit on either bound,
                                // AimFastFeurFrei starts the firing sweep.
                                if ((bigCannonAngle1.Value == bigCannonAngle1.Min || bigCannonAngle1.Value == bigCannonAngle1.Max) &&
                                    (bigCannonAngle2.Value == bigCannonAngle2.Min || bigCannonAngle2.Value == bigCannonAngle2.Max))
                                {
                                    AimFastFeurFrei();
                                }
                            }
                            else
                            {
                                // finalFightState == FinalFightState.FAST_AIM
                                bigCannonAngle1.Update(gameTime);
                                // In FAST_AIM both angles sweep toward 3*PiOver2 while the cannon
                                // timers fire AimBigCannonFast1 and 2 on repeat.
                                big_cannon_angle_1 = bigCannonAngle1.Value;
                                bigCannonTimer1.Update(gameTime);

                                bigCannonAngle2.Update(gameTime);
                                big_cannon_angle_2 = bigCannonAngle2.Value;
                                bigCannonTimer2.Update(gameTime);

                                // When both sweeps arrive, the cannons go back to TARGET and
                                // AimBigCannonsFast is scheduled again after
                                // SKYSHIP_BIG_CANNONS_FAST_AIM_RATE, which closes the cycle. State
                                // leaves FAST_AIM at once, so this runs once per cycle.
                                if (bigCannonAngle1.Value == bigCannonAngle1.Min || bigCannonAngle1.Value == bigCannonAngle1.Max)
                                    if (bigCannonAngle2.Value == bigCannonAngle2.Min || bigCannonAngle2.Value == bigCannonAngle2.Max)
                                    {
                                        AimBigCannonsTarget();
                                        GetTimer().ScheduleAction(AimBigCannonsFast, Balance.SKYSHIP_BIG_CANNONS_FAST_AIM_RATE);
                                    }
                            }
                        }
                        // The center counter follows the hull centre. Its destruction spawns an
                        // explosion and bonuses and nulls the counter. The next frame finds null
                        // and calls SwitchToDeath, so death starts one frame after the kill.
                        if (centerCannonHitCounter != null)
                        {
                            centerCannonHitCounter.pos = GetGridCenterPoint(0, 0, 0);
                            if (centerCannonHitCounter.IsTrash())
                            {
                                StarGame.sceneManager.Add(new Explosion(new Vector2(GetGridCenterPoint(0, 0, 0).X - 64, GetGridCenterPoint(0, 0, 0).Y - 64), TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                                Bonus.BonusMultiExplosion(centerCannonHitCounter.GetCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16, 12, 100);
                                AudioManager.PlaySound(AudioManager.xpl);
                                centerCannonHitCounter = null;
                            }
                        }
                        else
                        {
                            SwitchToDeath();
                        }
                        break;
                    }
                case SkyshipState.FINAL_FIGHT_POVOROT:
                    {
                        // The hull turns from its current angle down to -PiOver2 while yPos climbs
                        // to -700, both set by the action ENGINE_FIGHT scheduled. The switch needs
                        // rot to equal exactly -PiOver2 and yPos its Max, so both must land
                        // exactly on their bounds.
                        rot.Update(gameTime);
                        _rotation = rot;
                        yPos.Update(gameTime);
                        pos.Y = yPos;
                        // condition of switching
                        if (yPos.Value == yPos.Max && rot.Value == -MathHelper.PiOver2)
                        {
                            // SwitchToFinalFight starts the sway and tilt from the current x and
                            // angle, so the final stage begins without a jump.
                            SwitchToFinalFight();
                        }
                        break;
                    }
                case SkyshipState.ENGINE_FIGHT:
                    {

                        // switching part
                        if (backCannonHitCounter1 == null &&
                           backCannonHitCounter2 == null)
                        {
                            // switched
                            jetTimer.Clear();
                            // Once both back cannons are gone, jetTimer is cleared to stop jet and
                            // cannon fire, and the turn to the final stage is scheduled 2000 ms
                            // later. This check repeats every frame until then, so one action is
                            // scheduled per frame. The first one to run clears the enemy timer,
                            // which drops the others.
                            GetTimer().ScheduleAction(() =>
                            {
                                GetTimer().Clear();
                                skyshipState = SkyshipState.FINAL_FIGHT_POVOROT;
                                // The turn starts from the current angle with Min moved to
                                // -PiOver2. All jets go idle so the steam returns to base speed,
                                // and yPos starts from the current y and grows toward its new Max
                                // of -700.
                                rot.Value = _rotation;
                                rot.Min = -MathHelper.PiOver2;
                                rot.growState = Range.GrowState.GROW_DOWN;
                                for (int i = 0; i < 3; i++)
                                {
                                    jetStates[i] = JetState.IDLE;
                                }

                                yPos.Value = pos.Y;
                                yPos.Max = -700;
                                yPos.growState = Range.GrowState.GROW_UP;
                            }, 2000);
                        }

                        // The enemy timer holds the repeating AimBackCannons. jetTimer holds
                        // AimTwoJets, AimBigCannon2Simple and the delayed ignitions scheduled by
                        // AimJet.
                        GetTimer().Update(gameTime);
                        // xPulser now sways between 256 and 512, because SwitchToEngineFight
                        // pulled each end in by 128.
                        xPulser.Update(gameTime);
                        pos.X = xPulser;
                        jetTimer.Update(gameTime);

                        // Only FULL_THROTTLE jets grow their flame. When the Pulser's count passes
                        // 1 the jet goes idle and the count resets; the offset then stays put
                        // until AimJet sets it to 0. Points 1 and 2 of the jet polygon move to
                        // local y = 1600 + offset, so at offset 0 the rectangle is its original
                        // 1472..1600 and at 384 it reaches 1984.
                        for (int i = 0; i < 3; i++)
                        {
                            if (jetStates[i] == JetState.FULL_THROTTLE)
                            {
                                jetSteamFireOffset[i].Update(gameTime);
                            }
                            if (jetSteamFireOffset[i].GetCount() > 1)
                            {
                                jetSteamFireOffset[i].ResetCount();
                                jetStates[i] = JetState.IDLE;
                            }
                            jetCollisionPoly[i][1] = new Vector2(jetCollisionPoly[i][1].X, 1600 + jetSteamFireOffset[i]);
                            jetCollisionPoly[i][2] = new Vector2(jetCollisionPoly[i][2].X, 1600 + jetSteamFireOffset[i]);
                        }
                        // Cannon 2 tracks the player with no extra offset, and its timer is
                        // stepped here. Cannon 1 is not updated in this stage and keeps its last
                        // angle.
                        BigCannon2Update(gameTime, 0);
                        // A live back cannon keeps its counter on its base and turns to face the
                        // player ship every frame, so AimBackCannons fires along the current line
                        // to the player. A destroyed one spawns an explosion and bonuses and its
                        // counter becomes null.
                        if (backCannonHitCounter1 != null)
                        {
                            backCannonHitCounter1.pos = GetBackCannonBase1();
                            back_cannon_angle_1 = Misc.AngleToTarget(GetBackCannonBase1(), Level.ship.GetCenter());
                            if (backCannonHitCounter1.IsTrash())
                            {
                                StarGame.sceneManager.Add(new Explosion(new Vector2(GetBackCannonBase1().X - 64, GetBackCannonBase1().Y - 64),
                                            TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                                Bonus.BonusMultiExplosion(backCannonHitCounter1.GetCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16, 6, 100);
                                AudioManager.PlaySound(AudioManager.xpl);
                                backCannonHitCounter1 = null;
                            }
                        }
                        // The same handling applies to the second back cannon.
                        if (backCannonHitCounter2 != null)
                        {
                            backCannonHitCounter2.pos = GetBackCannonBase2();
                            back_cannon_angle_2 = Misc.AngleToTarget(GetBackCannonBase2(), Level.ship.GetCenter());
                            if (backCannonHitCounter2.IsTrash())
                            {
                                StarGame.sceneManager.Add(new Explosion(new Vector2(GetBackCannonBase2().X - 64, GetBackCannonBase2().Y - 64),
                                            TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                                Bonus.BonusMultiExplosion(backCannonHitCounter2.GetCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16, 6, 100);
                                AudioManager.PlaySound(AudioManager.xpl);
                                backCannonHitCounter2 = null;
                            }
                        }
                        break;
                    }

                case SkyshipState.ENGINE_FIGHT_POVOROT:
                    {
                        // MIDDLE_FIGHT's exit pointed rot at 0, xPos at 384 and yPos at -1184 with
                        // GoTo. The switch waits for rot to be exactly 0 and pos.Y to equal
                        // yPos.Min; x is not checked.
                        rot.Update(gameTime);
                        _rotation = rot;
                        xPos.Update(gameTime);
                        pos.X = xPos;
                        yPos.Update(gameTime);
                        pos.Y = yPos;
                        // condition of switching
                        if (rot == 0 && pos.Y == yPos.Min)
                        {
                            SwitchToEngineFight();
                        }
                        break;
                    }
                case SkyshipState.MIDDLE_FIGHT:
                    {
                        // Each live sponson keeps its counter on its base and steps its slide
                        // offset, which carries the recoil started by AimSponson. A destroyed
                        // sponson spawns an explosion, power bonuses and a missile bonus. From
                        // then on its offset is no longer updated.
                        for (int i = 0; i < sponsonHitCounters.Length; i++)
                        {
                            if (sponsonHitCounters[i] != null)
                            {
                                sponsonHitCounters[i].pos = GetSponsonBase(i);
                                sponsonOffset[i].Update(gameTime);
                                if (sponsonHitCounters[i].IsTrash())
                                {
                                    StarGame.sceneManager.Add(new Explosion(new Vector2(GetSponsonMuzzle(i).X - 64, GetSponsonMuzzle(i).Y - 64),
                                            TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                                    Bonus.BonusMultiExplosion(sponsonHitCounters[i].GetCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16, 2, 100);
                                    Bonus.BonusExplosion(sponsonHitCounters[i].GetCenter(), 0, Bonus.BonusType.MISSLE);
                                    AudioManager.PlaySound(AudioManager.xpl);
                                    sponsonHitCounters[i] = null;
                                }
                            }
                        }
                        // The enemy timer runs the repeating AimSponsonsRandom scheduled on entry,
                        // plus the hit-blink resets.
                        GetTimer().Update(gameTime);
                        sponsonOpenAngle.Update(gameTime);
                        // The tilt follows the sway's direction and keeps the hull within -PiOver2
                        // ± PiOver4/2 while it moves sideways.
                        rPulser.growState = xPulser.growState;
                        rPulser.Update(gameTime);
                        _rotation = rPulser;
                        xPulser.Update(gameTime);
                        pos.X = xPulser;

                        // condition of switching stage
                        bool allSponsonsDestroyed = true;
                        // All nine counters must be null to leave. On exit rot, xPos and yPos
                        // start from the current values and head for angle 0, x 384 and y -1184.
                        // The sponson colors are reset so none stays tinted.
                        foreach (HitCounter h in sponsonHitCounters)
                            if (h!= null)
                                allSponsonsDestroyed = false;
                        if (allSponsonsDestroyed)
                        {
                            skyshipState = SkyshipState.ENGINE_FIGHT_POVOROT;
                            rot.Value = rPulser.Value;
                            rot.GoTo(0);
                            xPos.Value = pos.X;
                            xPos.GoTo(384);
                            yPos.Value = pos.Y;
                            yPos.GoTo(-1184);
                            for (int i = 0; i < 9; i++)
                            {
                                sponsonDrawColor[i] = Color.White;
                            }
                        }
                        break;
                    }
                case SkyshipState.MIDDLE_FIGHT_VIDVIG:
                    {
                        // The sponsons slide out, because SwitchToMiddleFightVidvig opened them,
                        // while rot grows from the angle the front stage left. rot stops being
                        // stepped once _rotation reaches -PiOver2, and that frame switches to
                        // MIDDLE_FIGHT.
                        sponsonOpenAngle.Update(gameTime);
                        for (int i = 0; i < sponsonOffset.Length; i++)
                        {
                            sponsonOffset[i].Update(gameTime);
                        }

                        _rotation = rot;
                        if (_rotation < -MathHelper.PiOver2)
                        {
                            rot.Update(gameTime);
                        }
                        else
                        {
                            // On entering MIDDLE_FIGHT, sway and tilt start from the current x and
                            // angle, and leftover front-stage actions are cleared from the enemy
                            // timer. The sponson counters join the scene so they can be hit, and
                            // slide speed is tripled, undoing the division by 3 in
                            // SwitchToMiddleFightVidvig.
                            skyshipState = SkyshipState.MIDDLE_FIGHT;
                            xPulser.Value = pos.X;
                            rPulser.Value = _rotation;
                            GetTimer().Clear();
                            // aiming start
                            GetTimer().ScheduleAction(AimSponsonsRandom, Balance.SKYSHIP_SPONSON_AIM_RATE, true);
                            for (int i = 0; i < sponsonOffset.Length; i++)
                            {
                                StarGame.sceneManager.Add(sponsonHitCounters[i]);
                                sponsonOffset[i].speedPro100Ms *= 3;
                            }
                        }
                        // Position moves in both branches: yPos grows toward its Max of -700 and
                        // xPos heads for 384.
                        yPos.Update(gameTime);
                        xPos.Update(gameTime);
                        pos.Y = yPos;
                        pos.X = xPos;
                        break;
                    }
                case SkyshipState.APPROACHING:
                    {
                        // The ship rises from y 976 at SKYSHIP_APPROACHING_SPEED; y decreases
                        // upward. Above y -360 the opening script starts.
                        if (pos.Y > -360)
                        {
                            pos.Y -= Misc.GetOffsetPro100Ms(gameTime, Balance.SKYSHIP_APPROACHING_SPEED);
                        }
                        else
                        {
                            // The sponsons open and the opening script goes on the enemy timer,
                            // timed from now. Sponson sweeps come at 4000, 6500, 9000 and 11500
                            // ms, and big-cannon-2 bombs at 8500 and 11001 through 13501. At 4000
                            // ms the hull starts turning and rising at goUpOffsetSpeed 7, and at
                            // 15000 ms rot speeds up threefold and the sponsons close. APPROACHING
                            // never updates the timer; the script advances from VIDVIG on.
                            sponsonOpenAngle.growState = Range.GrowState.GROW_UP;
                            for (int i = 0; i < sponsonOffset.Length; i++)
                            {
                                sponsonOffset[i].growState = Range.GrowState.GROW_DOWN;
                            }
                            //burn burn burn
                            GetTimer().ScheduleAction(() => {
                                AimSponsonsSeq(300);
                                }, 4000);
                            GetTimer().ScheduleAction(() => {
                                AimSponsonsSeq(300);
                                }, 6500);
                            GetTimer().ScheduleAction(() => {
                                AimSponsonsSeq(300);
                                }, 9000);
                            GetTimer().ScheduleAction(AimBomb, 8500);
                            GetTimer().ScheduleAction(() => {
                                AimSponsonsSeq(300);
                                }, 11500);
                            GetTimer().ScheduleAction(AimBomb, 11001);
                            GetTimer().ScheduleAction(AimBomb, 11501);
                            GetTimer().ScheduleAction(AimBomb, 12501);
                            GetTimer().ScheduleAction(AimBomb, 13001);
                            GetTimer().ScheduleAction(AimBomb, 13501);
                            GetTimer().ScheduleAction(() => {
                                rot.speedPro100Ms *= 3;
                                CloseSponsons();
                                }, 15000);
                            GetTimer().ScheduleAction(() => {
                                rot.growState = Range.GrowState.GROW_DOWN;
                                }, 4000);
                            GetTimer().ScheduleAction(() => {
                                goUpOffsetSpeed = 7f;
                                }, 4000);
                            skyshipState = SkyshipState.VIDVIG;
                        }
                        break;
                    }

                case SkyshipState.VIDVIG:
                    {
                        // The hull turns with rot toward -Pi while it rises to y -1080 and moves
                        // left to x 384 at a third of the rise speed. goUpOffsetSpeed stays 0
                        // until the 4000 ms action, so the ship holds still until then. The stage
                        // ends when _rotation reaches -Pi, a half turn that brings the front
                        // cannons from the top of the grid to the bottom.
                        GetTimer().Update(gameTime);
                        sponsonOpenAngle.Update(gameTime);
                        for (int i = 0; i < sponsonOffset.Length; i++)
                        {
                            sponsonOffset[i].Update(gameTime);
                        }
                        rot.Update(gameTime);

                        _rotation = rot;
                        // final values
                        if (pos.Y > -1080)
                            pos.Y -= Misc.GetOffsetPro100Ms(gameTime, goUpOffsetSpeed);
                        if (pos.X > 384)
                            pos.X -= Misc.GetOffsetPro100Ms(gameTime, goUpOffsetSpeed / 3);
                        if (_rotation <= -MathHelper.Pi)
                        {
                            SwitchToFrontFightState();
                        }
                        break;
                    }
                case SkyshipState.FRONT_FIGHT:
                    {
                        // Counters follow their front cannons every frame. A destroyed cannon
                        // spawns an explosion and bonuses, and its counter becomes null.
                        for (int i = 0; i < frontCannonHitCounters.Length; i++)
                        {
                            if (frontCannonHitCounters[i] != null)
                            {
                                frontCannonHitCounters[i].pos = GetFrontCannonBase(i);
                                if (frontCannonHitCounters[i].IsTrash())
                                {
                                    StarGame.sceneManager.Add(new Explosion(new Vector2(GetFrontCannonBase(i).X - 64, GetFrontCannonBase(i).Y - 64),
                                            TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                                    Bonus.BonusMultiExplosion(frontCannonHitCounters[i].GetCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16, 3, 100);
                                    AudioManager.PlaySound(AudioManager.xpl);
                                    frontCannonHitCounters[i] = null;
                                }
                            }
                        }
                        if (topCannonHitCounter != null)
                        {
                            topCannonHitCounter.pos = GetTopCannonBase();
                            if (topCannonHitCounter.IsTrash())
                            {
                                StarGame.sceneManager.Add(new Explosion(new Vector2(GetTopCannonBase().X - 64, GetTopCannonBase().Y - 64),
                                            TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                                {
                                    // The top cannon's death adds 16 extra explosions 26 ms apart.
                                    // Each action reads GetTopCannonBase() when it runs, so the
                                    // explosions follow the moving ship. The loop variable is only
                                    // used for the delay, which is computed at scheduling time.
                                    int i = 0;
                                    for (i = 0; i < 16; i++)
                                    {
                                        GetTimer().ScheduleAction(() => {
                                                StarGame.sceneManager.Add(
                                                    Misc.GetRandomExplosion(GetTopCannonBase(), 96, TextureManager.explosionAnim, TextureManager.asterix8));
                                            }, i * 26);
                                    }
                                }
                                // Besides the power bonuses, the top cannon drops a missile bonus.
                                Bonus.BonusMultiExplosion(topCannonHitCounter.GetCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16, 6, 100);
                                Bonus.BonusExplosion(topCannonHitCounter.GetCenter(), 3, Bonus.BonusType.MISSLE);
                                AudioManager.PlaySound(AudioManager.xpl);
                                topCannonHitCounter = null;
                            }
                        }
                        GetTimer().Update(gameTime);
                        // PENDLING sways the ship with xPulser. After
                        // SKYSHIP_FRONT_FIGHT_PENDLING_COUNT swings it switches to ROTATING and
                        // sets up gotoCenterXRange to carry the ship to v_left from whichever side
                        // it is on.
                        if (frontFightState == FrontFightState.PENDLING)
                        {
                            xPulser.Update(gameTime);
                            pos.X = xPulser;
                            if (xPulser.GetCount() >= Balance.SKYSHIP_FRONT_FIGHT_PENDLING_COUNT)
                            {
                                xPulser.ResetCount();
                                frontFightState = FrontFightState.ROTATING;
                                // If x is left of v_left, Max becomes v_left and the value grows
                                // up to it; otherwise Min becomes v_left and the value grows down.
                                // For example, with v_left 384 and x 200 the ship moves right from
                                // 200 and stops at 384.
                                int v_left = Misc.screenWidth / 2 - 256;
                                if (pos.X < v_left)
                                {
                                    /*                                    0+max      max  0          min
                                                                         |----<--------| |-|-----------<-------|
                                                                         ^             ^
                                                                         |             |
                                                                         x            v_left */

                                    gotoCenterXRange.Max = v_left;
                                    gotoCenterXRange.Min = -1000;
                                    gotoCenterXRange.growState = Range.GrowState.GROW_UP;
                                }
                                else
                                {
                                    /*                         0      min         0+max     max
                                                                |-------<--------| |-|-------->---------|
                                                                         ^             ^
                                                                         |             |
                                                                     v_left            x   */
                                    gotoCenterXRange.Min = v_left;
                                    gotoCenterXRange.Max = 1000;
                                    gotoCenterXRange.growState = Range.GrowState.GROW_DOWN;
                                }
                                gotoCenterXRange.Value = pos.X;
                                Misc.WriteLine("" + pos.X + "/"
                                              + gotoCenterXRange.Value + "/"
                                              + gotoCenterXRange.Min + "/"
                                              + gotoCenterXRange.Max);
                            }
                        }
                        else if (frontFightState == FrontFightState.ROTATING)
                        {
                            // In ROTATING the ship slides to v_left and stays there. Swing value v
                            // (-1..1) offsets each live cannon from its rest angle: the top cannon
                            // by PiOver4/2*v, cannons 0 and 3 by ±PiOver4*v, and cannons 1 and 2
                            // by ∓PiOver4/4*v. At v = 1, cannons 0 and 3 meet at 0 while 1 and 2
                            // spread to ∓3*PiOver4/4. Dead cannons keep their last angle.
                            gotoCenterXRange.Update(gameTime);
                            pos.X = gotoCenterXRange;

                            rotatingFrontFightPulser.Update(gameTime);
                            if (topCannonHitCounter != null)
                            {
                                topCannonAngle = MathHelper.PiOver4 / 2 * rotatingFrontFightPulser.Value;
                            }
                            if (frontCannonHitCounters[0] != null)
                            {
                                frontCannonAngle[0] = -MathHelper.PiOver4 + MathHelper.PiOver4 / 2 * rotatingFrontFightPulser.Value * 2;
                            }
                            if (frontCannonHitCounters[1] != null)
                            {
                                frontCannonAngle[1] = -MathHelper.PiOver4 / 2 - MathHelper.PiOver4 / 2 * rotatingFrontFightPulser.Value / 2;
                            }
                            if (frontCannonHitCounters[2] != null)
                            {
                                frontCannonAngle[2] = +MathHelper.PiOver4 / 2 + MathHelper.PiOver4 / 2 * rotatingFrontFightPulser.Value / 2;
                            }
                            if (frontCannonHitCounters[3] != null)
                            {
                                frontCannonAngle[3] = +MathHelper.PiOver4 - MathHelper.PiOver4 / 2 * rotatingFrontFightPulser.Value * 2;
                            }

                            // It returns to PENDLING only after the required swings and while |v|
                            // < 0.1, so the snap back to rest angles is small. xPulser restarts
                            // from the current x.
                            if (rotatingFrontFightPulser.GetCount() >= Balance.SKYSHIP_FRONT_FIGHT_ROTATION_COUNT
                                && Math.Abs(rotatingFrontFightPulser.Value) < 0.1f)
                            {
                                frontFightState = FrontFightState.PENDLING;
                                xPulser.Value = pos.X;
                                rotatingFrontFightPulser.ResetCount();
                                rotatingFrontFightPulser.Value = topCannonAngle = 0;
                                if (frontCannonHitCounters[0] != null)
                                {
                                    frontCannonAngle[0] = -MathHelper.PiOver4;
                                }
                                if (frontCannonHitCounters[1] != null)
                                {
                                    frontCannonAngle[1] = -MathHelper.PiOver4 / 2;
                                }
                                if (frontCannonHitCounters[2] != null)
                                {
                                    frontCannonAngle[2] = +MathHelper.PiOver4 / 2;
                                }
                                if (frontCannonHitCounters[3] != null)
                                {
                                    frontCannonAngle[3] = +MathHelper.PiOver4;
                                }
                            }
                        }

                        // frontCannonsTimer fires AimFrontCannons and AimTopCannon, and
                        // topCannonOffset animates the top barrel's recoil. Big cannon 1 tracks
                        // the player, and its timer fires AimBigCannon1Simple.
                        frontCannonsTimer.Update(gameTime);
                        topCannonOffset.Update(gameTime);
                        BigCannon1Update(gameTime, 0);
                        // transition condition
                        if (frontCannonHitCounters[0] == null &&
                            frontCannonHitCounters[1] == null &&
                            frontCannonHitCounters[2] == null &&
                            frontCannonHitCounters[3] == null &&
                            topCannonHitCounter == null)
                        {
                            // The sponson stage starts only when all four front cannons and the
                            // top cannon are destroyed.
                            SwitchToMiddleFightVidvig();
                        }

                        break;
                    }
                default:
                    // Every SkyshipState member has a case above, so reaching this means a state
                    // was added without one.
                    throw new Exception("Default in skyship state switch");
            }
        }
        /// <summary>
        /// xPulser is the sideways sway, 128..640 starting at 384, the middle of that span. xxx
        /// carries the wreck sideways in DEATH within -192..1024.
        /// </summary>
        private Pulser xPulser = new Pulser(384f, 128f, 640f, Balance.SKYSHIP_X_SPEED);
        private Range xxx = new Range(0, -192, 1024, Balance.SKYSHIP_X_SPEED);
        /// <summary>
        /// Its bounds are rewritten each time ROTATING starts so that one of them equals v_left.
        /// </summary>
        private Range gotoCenterXRange = new Range(0,
            -1000,
            1000,
            Balance.SKYSHIP_X_SPEED);
        /// <summary>
        /// Swing factor for ROTATING, -1..1, stepping 0.07 per 100 ms.
        /// </summary>
        private Pulser rotatingFrontFightPulser = new Pulser(0, -1,1, 0.07f);
        /// <summary>
        /// yPos keeps y between -1440 and -700 and moves 10 per 100 ms. xPos below keeps x between
        /// 0 and 1024.
        /// </summary>
        private Range yPos = new Range(0, -1440,
                                          -700,
                                          10);
        private Range xPos = new Range(0, 0, 1024, Balance.SKYSHIP_X_SPEED);
        /// <summary>
        /// Hull tilt for MIDDLE_FIGHT, FINAL_FIGHT and DEATH, centred on -PiOver2 within
        /// ±PiOver4/2. SwitchToDeath widens each side by PiOver4.
        /// </summary>
        private Range rPulser = new Range(-MathHelper.PiOver2, -MathHelper.PiOver2 - MathHelper.PiOver4 / 2,
                                           -MathHelper.PiOver2 + MathHelper.PiOver4 / 2, 0.01f);
        private HitCounter[] frontCannonHitCounters = new HitCounter[4];
        /// <summary>
        /// Top barrel recoil, 0 down to -32 px along the barrel. AimTopCannon sets it growing down,
        /// and its OnMin action sends it back up.
        /// </summary>
        private Range topCannonOffset = new Range(0, -8 * 4, 0, 17);
        // sponsons part
        private HitCounter[] sponsonHitCounters = new HitCounter[9];

        /// <summary>
        /// Index i means the same jet in all four jet arrays: 0, 1 and 2 from left to right in the
        /// grid.
        /// </summary>
        private ParticleEmitter[] jetSteam = new ParticleEmitter[3];
        private Pulser[] jetSteamFireOffset = new Pulser[3];
        private JetState[] jetStates = new JetState[3];
        private Timer jetTimer = new Timer();
        private List<Vector2>[] jetCollisionPoly = new List<Vector2>[3];
        // methods //////////////////////////////////////////////////////////////////////////////////
        private void AimBomb()
        {
            // Fires a slow green bomb from big cannon 2's muzzle at speed 3, shifted by -12 to
            // centre its 24 px box. It is used only by the opening script.
            Vector2 cham = GetBigCannon2Muzzle();
            // Muzzle minus base, normalized, is the barrel's direction, so the shot leaves along
            // the barrel whatever angle the cannon has.
            Vector2 nah = GetBigCannon2Muzzle() - GetBigCannon2Base();
            nah.Normalize();
            nah *= 3f;

            EnemyProjectile p = new EnemyProjectile(
                                        cham + new Vector2(-12),
                                        new Rectangle(0, 0, 24, 24),
                                        TextureManager.bullet_circle_24[TextureManager.BULLET_GREEN].MakeAnim(),
                                        Balance.TURTLE_BOMB_PROJECTILE_DAMAGE,
                                        nah,
                                        false,
                                        12);

            p.SetMaxDist(45);
            // When the bomb dies, after SetMaxDist(45), it explodes. Every vector from
            // GetVectorsCircularFromCenter(14) gets two red chunks, one at twice
            // TURTLE_BOMB_CHUNK_PROJECTILE_SPEED and one at that divided by 1.5, i.e. 4/3 of the
            // base speed, which forms two rings.
            p.deathAction = () => {
                Explosion e = Misc.GetRandomExplosion(p.GetCenter(), 1, TextureManager.explosionAnim, TextureManager.voidAnim);
                // The explosion is shifted back by 64 to centre its sprite, and the chunks start
                // at e.pos + 64, the point where the bomb died.
                e.pos -= new Vector2(64);
                StarGame.sceneManager.Add(e);
                         
                foreach (Vector2 core in Misc.GetVectorsCircularFromCenter(14))
                {
                    Vector2 pizda = core;
                    pizda.Normalize();
                    pizda *= (float)Balance.TURTLE_BOMB_CHUNK_PROJECTILE_SPEED * 2;
                    StarGame.sceneManager.Add(new EnemyProjectile(
                                    e.pos + new Vector2(64),
                                    new Rectangle(0, 0, 16, 16),
                                    TextureManager.bullet_circle_16[TextureManager.BULLET_RED].MakeAnim(),
                                    Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE,
                                    pizda,
                                    false,
                                    8));
                    StarGame.sceneManager.Add(new EnemyProjectile(
                                    e.pos + new Vector2(64),
                                    new Rectangle(0, 0, 16, 16),
                                    TextureManager.bullet_circle_16[TextureManager.BULLET_RED].MakeAnim(),
                                    Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE,
                                    pizda / 1.5f,
                                    false,
                                    8));
                }
                AudioManager.PlaySound(AudioManager.explosion3);
                AudioManager.PlaySound(AudioManager.explosion3);
            };
            StarGame.sceneManager.Add(p);

        }
        /// <summary>
        /// Paints the ship in this order: side screws, kormaAnim pieces, sponsons, deck, small fans
        /// and screws, center cannons, the stern fan stack, front and top cannons, jet steam, jets,
        /// back cannons, then the big cannons and main screw. Every position comes from
        /// GetGridCenterPoint or a getter built on it, and every angle is _rotation plus the part's
        /// own angle.
        /// </summary>
        public override void Draw(Camera camera)
        {
            int count;
            // In the poly-only debug mode only base.Draw runs.
            if (Misc.dbgDraw == Misc.DbgDraw.ONLYPOLY)
            {
                base.Draw(camera);
                return;
            }
            // Each hub has five blades 2π/5 apart. The hubs at grid x -4 and 2 spin in opposite
            // senses at half screwAngle.
            count = 5;
            // completely smooth <3
            for (int i = 0; i < count; i++)
            {
                camera.Draw(screw_middle, GetGridCenterPoint(-4, -11, 128), drawColor, _rotation + screwAngle / 2 + i * MathHelper.TwoPi / count, new Vector2(32, 128));
                camera.Draw(screw_middle, GetGridCenterPoint(2, -11, 128), drawColor, _rotation - screwAngle / 2 + i * MathHelper.TwoPi / count, new Vector2(32, 128));
                camera.Draw(screw_middle, GetGridCenterPoint(-4, 9, 128), drawColor, _rotation + screwAngle / 2 + i * MathHelper.TwoPi / count, new Vector2(32, 128));
                camera.Draw(screw_middle, GetGridCenterPoint(2, 9, 128), drawColor, _rotation - screwAngle / 2 + i * MathHelper.TwoPi / count, new Vector2(32, 128));
            }
            camera.Draw(asterix96, GetGridCenterPoint(-4, -11, 128), drawColor, _rotation - screwAngle, new Vector2(48));
            camera.Draw(asterix96, GetGridCenterPoint(2, -11, 128), drawColor, _rotation + screwAngle, new Vector2(48));
            camera.Draw(asterix96, GetGridCenterPoint(-4, 9, 128), drawColor, _rotation - screwAngle, new Vector2(48));
            camera.Draw(asterix96, GetGridCenterPoint(2, 9, 128), drawColor, _rotation + screwAngle, new Vector2(48));
            camera.Draw(kormaAnim, GetGridCenterPoint(-4.5f, 8.5f, 256), drawColor, _rotation, new Vector2(128));
            camera.Draw(kormaAnim, GetGridCenterPoint(0.5f, 8.5f, 256), drawColor, _rotation, new Vector2(128), Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally);
            camera.Draw(kormaAnim, GetGridCenterPoint(-0.5f, 8, 256), drawColor, _rotation, new Vector2(128));

            // Nine hatch pairs per side, 1.5 cells apart from y -7. The left hatches open by
            // ±sponsonOpenAngle while the right ones stay fixed. A sponson is drawn at its sliding
            // base, with the dead sprite once its counter is null.
            for (int i = 0; i < 9; i++)
            {
                // sponson
                camera.Draw(sponson_base, GetGridCenterPoint(-4.49f, -7 + i * 1.5f, 64), drawColor, _rotation + sponsonOpenAngle, new Vector2(16, 0), Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipVertically);
                camera.Draw(sponson_base, GetGridCenterPoint(-4.49f, -6 + i * 1.5f, 64), drawColor, _rotation - sponsonOpenAngle, new Vector2(16, 32));
                if (sponsonHitCounters[i] != null)
                {
                    camera.Draw(sponson, GetSponsonBase(i), sponsonDrawColor[i], _rotation, new Vector2(96, 24));
                }
                else
                {
                    camera.Draw(sponson_dead, GetSponsonBase(i), sponsonDrawColor[i], _rotation, new Vector2(96, 24));
                }
                camera.Draw(sponson_base, GetGridCenterPoint(3.5f, -7 + i * 1.5f, 64), drawColor, _rotation + MathHelper.Pi, new Vector2(16, 32), Microsoft.Xna.Framework.Graphics.SpriteEffects.None);
                camera.Draw(sponson_base, GetGridCenterPoint(3.75f, -6 + i * 1.5f, 64), drawColor, _rotation, new Vector2(16, 32), Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally);
            }

            // The deck is 6 by 20 tiles of 64 px at grid x -3..2 and y -10..9; hull sides are
            // drawn only for y -7..6.
            for (int i = -10; i < 10; i++)
            {
                for (int j = -3; j < 3; j++)
                    camera.Draw(palubaAnim, GetGridCenterPoint(j, i, 64), drawColor, _rotation, new Vector2(32));
                if (i >= -7 && i < 7)
                {
                    camera.Draw(bortAnim, GetGridCenterPoint(-4, i, 64), drawColor, _rotation, new Vector2(32));
                    camera.Draw(bortAnim, GetGridCenterPoint(+3, i, 64), drawColor, _rotation, new Vector2(32));
                }
            }
            camera.Draw(kormaAnim, GetGridCenterPoint(-4, -11, 256), drawColor, _rotation, new Vector2(128));
            camera.Draw(kormaAnim, GetGridCenterPoint(0, -11, 256), drawColor, _rotation, new Vector2(128), Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally);
            camera.Draw(kormaAnim, GetGridCenterPoint(-4, 7, 256), drawColor, _rotation, new Vector2(128), Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipVertically);
            camera.Draw(kormaAnim, GetGridCenterPoint(0, 7, 256), drawColor, _rotation, new Vector2(128), Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally | Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipVertically);

            float asterixWeight = 2 * 1;
            for (int i = 0-7; i < 7; i++)
            {
                // Fans spin at half speed (asterixWeight 2), and odd rows run the other way with a
                // PiOver4 shift. In C#, -7 % 2 is -1, so row -7 takes the odd branch. That row
                // also gets four fans across x -2..1.
                float f = i % 2 == 0 ? screwAngle : (-screwAngle + MathHelper.PiOver4);
                f /= asterixWeight;
                camera.Draw(asterix64.Image, GetGridCenterPoint(2, i, 64),
                                     null, drawColor, _rotation + f, new Vector2(32), new Vector2(1.2f), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 1);
                camera.Draw(asterix64.Image, GetGridCenterPoint(-3, i, 64),
                                     null, drawColor, _rotation - f, new Vector2(32), new Vector2(1.2f), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 1);
                if (i == -7)
                {
                    for (int j = -2; j < 2; j++)
                    {
                        float f2 = j % 2 == 0 ? (f) : -(f) - (MathHelper.PiOver4 / 2);
                        camera.Draw(asterix64.Image, GetGridCenterPoint(j, i, 64),
                                     null, drawColor, _rotation + f2, new Vector2(32), new Vector2(1.2f), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 1);
                    }
                }
            }
            camera.Draw(asterix96, GetGridCenterPoint(2, 7, 64), drawColor, _rotation - screwAngle / asterixWeight, new Vector2(48));
            camera.Draw(asterix96, GetGridCenterPoint(-3, 7, 64), drawColor, _rotation + screwAngle / asterixWeight, new Vector2(48));
            // Seven screws at y -6.5, -4.5 ... 5.5. The left column turns by f and the right by
            // -f. The sense comes from (int)i/2 % 2; for i = -6.5, (int)i is -6, /2 is -3, %2 is
            // -1, so it takes the minus branch, while i = -4.5 gives 0 and the plus branch.
            for (float i = -7 + 0.5f; i <= +7 - 0.5f; i += 2f)
            {
                float f = (int)i / 2 % 2 == 0 ? _rotation + screwAngle : _rotation - screwAngle;
                camera.Draw(screwAnim, GetGridCenterPoint(-3.25f, i, 64), drawColor, f, new Vector2(32));
                camera.Draw(screwAnim, GetGridCenterPoint(2.25f, i, 64), drawColor, -f , new Vector2(32));
            }
            // Center cannons are drawn in every stage. Their bases sit centerCannonVidvig px from
            // the hull centre, which stays 0 until FINAL_FIGHT extends them.
            for (int i = 0; i < 3; i++)
            {
                camera.Draw(cannon, GetCenterCannonBase(i), drawColor, _rotation + centerCannonAngle[i] + centerCannonAnglePulser, new Vector2(24, 128));
                camera.Draw(cannon_base, GetCenterCannonBase(i), drawColor, _rotation + centerCannonAngle[i] + centerCannonAnglePulser, new Vector2(48));

            }
            // Five nested fans share one spot, each with its own size, speed and direction.
            camera.Draw(asterix256, GetGridCenterPoint(-2, 6, 256), drawColor, _rotation + screwAngle / 4, new Vector2(128));
            camera.Draw(asterix192, GetGridCenterPoint(-2, 6, 256), drawColor, _rotation - screwAngle / 3.5f, new Vector2(96));
            camera.Draw(asterix128, GetGridCenterPoint(-2, 6, 256), drawColor, _rotation + screwAngle / 2, new Vector2(64));
            camera.Draw(asterix96, GetGridCenterPoint(-2, 6, 256), drawColor, _rotation - (screwAngle / 1.5f), new Vector2(48));
            camera.Draw(asterix64, GetGridCenterPoint(-2, 6, 256), drawColor, _rotation + screwAngle, new Vector2(32));
            // front cannnnnns
            for (int i = 0; i < 4; i++)
            {
                // A destroyed front cannon shows only its dead base, at the angle it had when it
                // was killed.
                if (frontCannonHitCounters[i] != null)
                {
                    camera.Draw(cannon, GetFrontCannonBase(i), frontCannonDrawColor[i], _rotation + frontCannonAngle[i], new Vector2(24, 128));
                    camera.Draw(cannon_base, GetFrontCannonBase(i), frontCannonDrawColor[i], _rotation + frontCannonAngle[i], new Vector2(48));
                }
                else
                {
                    camera.Draw(cannon_base_dead, GetFrontCannonBase(i), frontCannonDrawColor[i], _rotation + frontCannonAngle[i], new Vector2(48));
                }
            }
            // top cannon
            if (topCannonHitCounter != null)
            {
                // The barrel is offset along its axis by topCannonOffset (0 to -32 px), which
                // gives the recoil after each shot.
                camera.Draw(top_cannon_stvol, GetTopCannonBase() + Geom2DHelper.MakeTentakle(_rotation + topCannonAngle, topCannonOffset, -MathHelper.PiOver2), topCannonDrawColor, _rotation + topCannonAngle, new Vector2(32, 288));
                camera.Draw(top_cannon, GetTopCannonBase(), topCannonDrawColor, _rotation + topCannonAngle, new Vector2(96, 160));
            }
            else
            {
                camera.Draw(top_cannon_dead, GetTopCannonBase(), Color.White, _rotation + topCannonAngle, new Vector2(96, 160));
            }

            // kostyl
            camera.End();
            // The sprite batch is ended before the particle renderer draws and begun again after,
            // so the steam lands between the top cannon and the jet sprites.
            jetSteamRenderer.RenderEffect(jetSteamEffect);
            camera.Begin();

            // Jets sit at grid x -5, -1 and 3, four cells (256 px) apart.
            camera.Draw(jet, GetGridCenterPoint(-5, 11, 128), drawColor, _rotation, new Vector2(128, 64));
            camera.Draw(jet, GetGridCenterPoint(-1, 11, 128), drawColor, _rotation, new Vector2(128, 64));
            camera.Draw(jet, GetGridCenterPoint(3, 11, 128), drawColor, _rotation, new Vector2(128, 64));
            // back cannon 1
            if (backCannonHitCounter1 != null)
            {
                // Back cannons use the angle ENGINE_FIGHT aims at the player; dead ones are drawn
                // untinted in white.
                camera.Draw(cannon, GetBackCannonBase1(), backCannonDrawColor1, _rotation + back_cannon_angle_1, new Vector2(24, 128));
                camera.Draw(cannon_base, GetBackCannonBase1(), backCannonDrawColor1, _rotation + back_cannon_angle_1, new Vector2(48));
            }
            else
            {
                camera.Draw(cannon_base_dead, GetBackCannonBase1(), Color.White, _rotation + back_cannon_angle_1, new Vector2(48));
            }

            // back cannon 2
            if (backCannonHitCounter2 != null)
            {
                camera.Draw(cannon, GetBackCannonBase2(), backCannonDrawColor2, _rotation + back_cannon_angle_2, new Vector2(24, 128));
                camera.Draw(cannon_base, GetBackCannonBase2(), backCannonDrawColor2, _rotation + back_cannon_angle_2, new Vector2(48));
            }
            else
            {
                camera.Draw(cannon_base_dead, GetBackCannonBase2(), Color.White, _rotation + back_cannon_angle_2, new Vector2(48));
            }

            // RENDER TOMINA
            camera.Draw(big_screw_base, GetGridCenterPoint(-2, -2, 256), drawColor, _rotation, new Vector2(128));
            // The big cannons are drawn late, with only the main screw's blades and hub fans at
            // grid (-2, -2) above them.
            camera.Draw(big_cannon, GetBigCannon1Base(), drawColor, _rotation + big_cannon_angle_1, new Vector2(64, 384));
            camera.Draw(big_cannon_base, GetBigCannon1Base(), drawColor, _rotation + big_cannon_angle_1, new Vector2(128));
            camera.Draw(big_cannon, GetBigCannon2Base(), drawColor, _rotation + big_cannon_angle_2, new Vector2(64, 384));
            camera.Draw(big_cannon_base, GetBigCannon2Base(), drawColor, _rotation + big_cannon_angle_2, new Vector2(128));
            for (int i = 0, n = 5; i < n; i++)
            {
                camera.Draw(big_screw, GetGridCenterPoint(-2, -2, 256), drawColor, _rotation - screwAngle / 2 + i * MathHelper.TwoPi / n, new Vector2(64, 272));
            }
            camera.Draw(asterix128, GetGridCenterPoint(-2, -2, 256), drawColor, _rotation + screwAngle / 1.5f, new Vector2(64));

            camera.Draw(asterix96, GetGridCenterPoint(-2, -2, 256), drawColor, _rotation - screwAngle, new Vector2(48));

            camera.Draw(asterix64, GetGridCenterPoint(-2, -2, 256), drawColor, _rotation + screwAngle * 2, new Vector2(32));

            // end manip
            base.Draw(camera);
        }

        /// <summary>
        /// Starts the turn from the front stage to the sponson stage. rot and yPos resume from the
        /// current angle and y and grow up, and xPos heads for 384. Slide speed is cut to a third
        /// so the sponsons extend slowly, front and top colors reset so dead parts are not left
        /// tinted, and the hatches open.
        /// </summary>
        private void SwitchToMiddleFightVidvig()
        {
            // completely smooth transition sir
            AudioManager.PlaySound(AudioManager.alarm4);
            skyshipState = SkyshipState.MIDDLE_FIGHT_VIDVIG;
            rot.growState = Range.GrowState.GROW_UP;
            rot.Value = _rotation;
            yPos.Value = pos.Y;
            yPos.growState = Range.GrowState.GROW_UP;
            // sponso assignment
            for (int i = 0; i < 9; i++)
            {
                sponsonOffset[i].speedPro100Ms /= 3;
            }
            // second check
            for (int i = 0; i < 4; i++)
            {
                frontCannonDrawColor[i] = Color.White;
            }
            topCannonDrawColor = Color.White;

            // X assignment
            xPos.Value = pos.X;
            xPos.GoTo(384);

            OpenSponsons();
        }
        /// <summary>
        /// Starts the scripted destruction, called from FINAL_FIGHT one frame after the center
        /// cannon dies.
        /// </summary>
        public void SwitchToDeath()
        {
            skyshipState = SkyshipState.DEATH;

            // Enemy bullets turn into bonuses and the player is made immortal further down, so
            // nothing can hurt the player during the death run.
            Level.TransformAllBulletsInBonus();
            // direction
            if (pos.X > 384)
            {
                // to the left
                xxx.growState = rPulser.growState = Range.GrowState.GROW_DOWN;
            }
            else
            {
                // The wreck drifts away from the side it is on: right of 384 it slides and tilts
                // with GROW_DOWN, otherwise with GROW_UP.
                xxx.growState = rPulser.growState = Range.GrowState.GROW_UP;
            }
            // This widens the tilt from -PiOver2 ± PiOver4/2 to -PiOver2 ± (PiOver4/2 + PiOver4),
            // i.e. ±3π/8, so the wreck can lean much further.
            rPulser.Max += MathHelper.PiOver4;
            rPulser.Min -= MathHelper.PiOver4;
            xxx.speedPro100Ms *= 2;
            rPulser.speedPro100Ms *= 2;
            xxx.Value = pos.X;
            rPulser.Value = _rotation;
            // oh shit!!!!
            AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
            AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
            AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
            // explosion seq
            GetTimer().Clear();
            // 768 explosions, 10 ms apart, over about 7.7 s. Each lands at a random grid point
            // with x in -4..4 and y in -11..10, covering the hull. A random draw plays one of
            // three sounds for about 30% of them, 10% each.
            for (int i = 0; i < 768; i++)
            {
                GetTimer().ScheduleAction(() => {
                    float x = (float)(Misc.rand.NextDouble() * 8 - 4);
                    float y = (float)(Misc.rand.NextDouble() * 21 - 11);
                    StarGame.sceneManager.Add(new Explosion(GetGridCenterPoint(x,y,0),
                                            TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                    double d = Misc.rand.NextDouble();
                    if (d < 0.1f)
                    {
                        AudioManager.PlaySound(AudioManager.xpl2);
                    }
                    else if (d < 0.2f)
                    {
                        AudioManager.PlaySound(AudioManager.xpl);
                    }
                    else if (d < 0.3f)
                    {
                        AudioManager.PlaySound(AudioManager.explosion3);
                    }
                }, i * 10);
            }
            // Three bonus bursts at x 256, 640 and 1024, y 32, spread the reward across the top of
            // the screen.
            Bonus.BonusMultiExplosion(new Vector2(256, 32), 12, Bonus.BonusType.LITTLE_POWER, 24, 20, 150);
            Bonus.BonusMultiExplosion(new Vector2(640, 32), 12, Bonus.BonusType.LITTLE_POWER, 24, 20, 150);
            Bonus.BonusMultiExplosion(new Vector2(1024, 32), 12, Bonus.BonusType.LITTLE_POWER, 24, 20, 150);
            Level.ship.Immortal = true;
            // immortal jets
            for (int i = 0; i < 3; i++)
            {
                // All four points of each jet polygon go to (-10000, -10000) so the flames can no
                // longer touch anything. The lists are edited in place because these same objects
                // were registered with AddCollisionPolygon.
                jetCollisionPoly[i][0] = new Vector2(-10000, -10000);
                jetCollisionPoly[i][1] = new Vector2(-10000, -10000);
                jetCollisionPoly[i][2] = new Vector2(-10000, -10000);
                jetCollisionPoly[i][3] = new Vector2(-10000, -10000);
            }
            // The hook finds the skyship in the game layer and inserts two EarthTower objects at
            // its index, placing them before it in the list. The second insert at the same index
            // puts the second tower before the first. If the ship is not in the layer, the hook
            // does nothing.
            Scene.dirtyHookAfterUpdate = () => {
                List<GameObject> layer = SceneManager.GetLevel().GetGameLayer();
                int skyshipIdx = -1;
                foreach (GameObject go in layer)
                {
                    if (go is SkyShip)
                    {
                        skyshipIdx = layer.IndexOf(go);
                        break;
                    }
                }
                if (skyshipIdx == -1)
                {
                    return;
                }
                EarthTower tower = new EarthTower(new Vector2(384, -320), TextureManager.lvl3_pri4al, -90);
                tower.shadowOffset = new Vector2(100500, 100500);
                layer.Insert(skyshipIdx, tower);
                tower = new EarthTower(new Vector2(744, -320), TextureManager.lvl3_pri4al, -90);
                tower.shadowOffset = new Vector2(100500, 100500);
                layer.Insert(skyshipIdx, tower);
            };
        }
        /// <summary>
        /// Starts the last stage. Sway and tilt resume from the current values. Big cannon 1 fires
        /// every SKYSHIP_BIG_CANNON_AIM_RATE and cannon 2 every 1.3 times that, so the two drift
        /// out of step. The fast sweep is scheduled once, the center cannons start extending and
        /// firing on a repeat, and the center counter joins the scene to become hittable.
        /// </summary>
        private void SwitchToFinalFight()
        {
            AudioManager.PlaySound(AudioManager.alarm4);
            skyshipState = SkyshipState.FINAL_FIGHT;
            xPulser.Value = pos.X;
            rPulser.Value = _rotation;
            // big cannons aiming (seleced bs)
            bigCannonTimer1.ScheduleAction(AimBigCannon1Simple, Balance.SKYSHIP_BIG_CANNON_AIM_RATE, true);
            bigCannonTimer2.ScheduleAction(AimBigCannon2Simple,
                (int)(Balance.SKYSHIP_BIG_CANNON_AIM_RATE * 1.3f), true);
            GetTimer().ScheduleAction(AimBigCannonsFast, Balance.SKYSHIP_BIG_CANNONS_FAST_AIM_RATE);

            centerCannonVidvig.growState = Range.GrowState.GROW_UP;
            GetTimer().ScheduleAction(AimCenterCannons, Balance.SKYSHIP_CENTER_CANNON_AIM_RATE, true);
            StarGame.sceneManager.Add(centerCannonHitCounter);
        }
        /// <summary>
        /// Sway and tilt continue from the current x, with xPulser narrowed to 256..512. jetTimer
        /// fires two jets every SKYSHIP_JET_FIRE_RATE and big cannon 2 at half the big-cannon rate.
        /// The back cannon counters join the scene and their volley goes on the enemy timer.
        /// </summary>
        private void SwitchToEngineFight()
        {
            AudioManager.PlaySound(AudioManager.alarm4);
            skyshipState = SkyshipState.ENGINE_FIGHT;
            xPulser.Value = (float)pos.X;
            xPulser.Min += 128;
            xPulser.Max -= 128;
            jetTimer.ScheduleAction(AimTwoJets, Balance.SKYSHIP_JET_FIRE_RATE, true);
            jetTimer.ScheduleAction(AimBigCannon2Simple, Balance.SKYSHIP_BIG_CANNON_AIM_RATE / 2, true);
            StarGame.sceneManager.Add(backCannonHitCounter1);
            StarGame.sceneManager.Add(backCannonHitCounter2);
            GetTimer().ScheduleAction(AimBackCannons, Balance.SKYSHIP_BACK_CANNON_AIM_RATE, true);
        }
        /// <summary>
        /// A random value 0..2 picks one of three jet pairs: 0 fires jets 0 and 1, 1 fires 1 and 2,
        /// and 2 fires 0 and 2. One jet is always left out.
        /// </summary>
        private void AimTwoJets()
        {
            int exceptJetN = Misc.rand.Next(3);
            if (exceptJetN == 0)
            {
                AimJet(0);
                AimJet(1);
            }
            if (exceptJetN == 1)
            {
                AimJet(1);
                AimJet(2);
            }
            if (exceptJetN == 2)
            {
                AimJet(0);
                AimJet(2);
            }
        }
        /// <summary>
        /// Puts jet i into STARTING with its flame held at 0. After SKYSHIP_JET_BEFORE_FIRE ms on
        /// jetTimer it switches to FULL_THROTTLE, lets the flame grow and plays the steam sound. If
        /// jetTimer is cleared first, the jet stays in STARTING.
        /// </summary>
        private void AimJet(int i)
        {
            jetStates[i] = JetState.STARTING;
            jetSteamFireOffset[i].Value = 0f;
            jetSteamFireOffset[i].growState = Range.GrowState.FIX;
            jetTimer.ScheduleAction(() => {
                jetStates[i] = JetState.FULL_THROTTLE;
                jetSteamFireOffset[i].growState = Range.GrowState.GROW_UP;
                AudioManager.PlaySound(AudioManager.steam);
            }, Balance.SKYSHIP_JET_BEFORE_FIRE );
        }

        /// <summary>
        /// Fires sponson i with its shot sound.
        /// </summary>
        private void AimSponson(int i)
        {
            AimSponson(i, true);
        }
        /// <summary>
        /// Does nothing for a destroyed sponson. Otherwise it fires one red shot from the muzzle,
        /// 100 px from the base, and starts the recoil: the offset grows toward -0.5 at 0.3 per 100
        /// ms, then OnMax sets it back toward -1. snd lets volleys sound only some of their shots.
        /// </summary>
        private void AimSponson(int i, bool snd)
        {
            if (sponsonHitCounters[i] == null)
                return;
            Vector2 nah = GetSponsonMuzzle(i) - GetSponsonBase(i);
            nah.Normalize();
            nah *= Balance.SKYSHIP_SPONSON_PROJ_SPEED;

            EnemyProjectile p = new EnemyProjectile(
                                        GetSponsonMuzzle(i) + new Vector2(-8),
                                        new Rectangle(0, 0, 16, 16),
                                        sponson_proj,
                                        Balance.SKYSHIP_SPONSON_PROJ_DAMAGE,
                                        nah,
                                        false,
                                        8);
            p.drawColor = Color.White;
            StarGame.sceneManager.Add(p);

            sponsonOffset[i].growState = Range.GrowState.GROW_UP;
            sponsonOffset[i].speedPro100Ms = 0.3f;
            sponsonOffset[i].Max = -0.5f;
            sponsonOffset[i].OnMax(()=>
            {
                sponsonOffset[i].growState = Range.GrowState.GROW_DOWN;
            });
            if (snd)
                AudioManager.PlaySound(AudioManager.cannon_shoot);
            EmmitCannonSteam(p.GetCenter(), 300);
        }

        /// <summary>
        /// Fires sponsons 8 down to 0 one after another, freq ms apart, starting 1 ms from now.
        /// With freq 300 the delays are 1, 301, ..., 2401.
        /// </summary>
        private void AimSponsonsSeq(int freq)
        {
            int delay = 1;
            GetTimer().ScheduleAction(() => AimSponson(8),  delay);
            GetTimer().ScheduleAction(() => AimSponson(7),  delay += freq);
            GetTimer().ScheduleAction(() => AimSponson(6),  delay += freq);
            GetTimer().ScheduleAction(() => AimSponson(5),  delay += freq);
            GetTimer().ScheduleAction(() => AimSponson(4),  delay += freq);
            GetTimer().ScheduleAction(() => AimSponson(3),  delay += freq);
            GetTimer().ScheduleAction(() => AimSponson(2),  delay += freq);
            GetTimer().ScheduleAction(() => AimSponson(1),  delay += freq);
            GetTimer().ScheduleAction(() => AimSponson(0), delay += freq);

        }
        /// <summary>
        /// Removes 0 to 6 random entries from the list 0..8, so 3 to 9 sponsons are asked to fire
        /// together; only the first two play a sound. Destroyed ones are skipped in AimSponson, so
        /// fewer may actually fire.
        /// </summary>
        private void AimSponsonsRandom()
        {
            List<int> looo = new List<int>();
            for (int i = 0; i < 9; ++i)
            {
                looo.Add(i);
            }
            for (int n = Misc.rand.Next(7), i = 0; i < n; ++i)
            {
                looo.RemoveAt(Misc.rand.Next( looo.Count));
            }
            int cnt = 0;
            foreach (int id in looo)
            {
                AimSponson(id, cnt++ < 2);
            }
        }

        /// <summary>
        /// The hatches close and every sponson slides back in to 0 at 0.1 per 100 ms. Max is set
        /// back to 0, undoing the -0.5 used by the recoil.
        /// </summary>
        public void CloseSponsons()
        {
            sponsonOpenAngle.growState = Range.GrowState.GROW_DOWN;
            for (int i = 0; i < 9; i++)
            {
                sponsonOffset[i].Max = 0;
                sponsonOffset[i].speedPro100Ms = 0.1f;
                sponsonOffset[i].growState = Range.GrowState.GROW_UP;
            }

        }

        // and at last
        public void BigCannon1Update(GameTime gameTime, float magicAngle)
        {
            // Steps the cannon's timer first, so shots and the 360 ms re-enable run even while
            // tracking is paused. Otherwise it turns toward AngleToTarget + Pi + magicAngle at
            // SKYSHIP_BIG_CANNON_ROT_SPEED per 100 ms without passing the target. For example, at
            // angle 1.00 with target 1.05 and step 0.1, 1.10 is clamped back to 1.05.
            bigCannonTimer1.Update(gameTime);
            if (bigCannon1Active)
            {
                float rotSpeed = Balance.SKYSHIP_BIG_CANNON_ROT_SPEED;
                float targetAngle = Misc.AngleToTarget(GetBigCannon1Base(), Level.ship.GetCenter()) + MathHelper.Pi + magicAngle;
                if (big_cannon_angle_1 > targetAngle)
                {
                    big_cannon_angle_1 -= Misc.GetOffsetPro100Ms(gameTime, rotSpeed);
                    if (big_cannon_angle_1 < targetAngle)
                    {
                        big_cannon_angle_1 = targetAngle;
                    }
                }
                else if (big_cannon_angle_1 < targetAngle)
                {
                    big_cannon_angle_1 += Misc.GetOffsetPro100Ms(gameTime, rotSpeed);
                    if (big_cannon_angle_1 > targetAngle)
                    {
                        big_cannon_angle_1 = targetAngle;
                    }
                }
            }
        }
        public void BigCannon2Update(GameTime gameTime, float magicAngle)
        {
            // Works like BigCannon1Update, but the target has no added Pi: AngleToTarget plus
            // magicAngle.
            bigCannonTimer2.Update(gameTime);
            if (bigCannon2Active)
            {
                float rotSpeed = Balance.SKYSHIP_BIG_CANNON_ROT_SPEED;
                float targetAngle = Misc.AngleToTarget(GetBigCannon2Base(), Level.ship.GetCenter()) + magicAngle;
                if (big_cannon_angle_2 > targetAngle)
                {
                    big_cannon_angle_2 -= Misc.GetOffsetPro100Ms(gameTime, rotSpeed);
                    if (big_cannon_angle_2 < targetAngle)
                    {
                        big_cannon_angle_2 = targetAngle;
                    }
                }
                else if (big_cannon_angle_2 < targetAngle)
                {
                    big_cannon_angle_2 += Misc.GetOffsetPro100Ms(gameTime, rotSpeed);
                    if (big_cannon_angle_2 > targetAngle)
                    {
                        big_cannon_angle_2 = targetAngle;
                    }
                }
            }
        }

        /// <summary>
        /// The hatches open toward PiOver2 and each sponson slides out toward -1, one cell, and the
        /// hatch sound plays.
        /// </summary>
        public void OpenSponsons()
        {
            sponsonOpenAngle.growState = Range.GrowState.GROW_UP;
            for (int i = 0; i < sponsonOffset.Length; i++)
            {
                sponsonOffset[i].growState = Range.GrowState.GROW_DOWN;
            }
            AudioManager.PlaySound(AudioManager.s40["pushka iz boinici.wav"]);
        }

        // muzzle assignment
        private Vector2 GetGridCenterPoint(float x, float y, float imageSize)
        {
            // Converts grid cells of 64 px to a world point. The cell corner x*64, y*64 plus half
            // the sprite size gives the sprite centre, which is rotated by _rotation and added to
            // GetCenter(). For example, (-2, -2, 256) gives (0, 0), the ship centre, and (-4, -11,
            // 128) gives (-192, -640) before rotation.
            return GetCenter() + Geom2DHelper.RotatePoint(new Vector2(x * 64 + imageSize / 2, y * 64 + imageSize / 2), _rotation);
        }
        private Vector2 GetSponsonBase(int i)
        {
            // x = -3 + offset, so offset -1 puts the sponson at cell -4, the hull side, and 0
            // keeps it retracted. y steps 1.5 cells from -6.5.
            return GetGridCenterPoint(-3 + sponsonOffset[i], -6.5f + i * 1.5f, 64);
        }
        private Vector2 GetSponsonMuzzle(int i)
        {
            // The muzzle lies 100 px from the sponson base, and AimSponson shoots along
            // base-to-muzzle.
            return GetSponsonBase(i) + Geom2DHelper.MakeTentakle(_rotation, 100, -MathHelper.Pi);
        }
        private Vector2 GetBigCannon1Base()
        {
            // Cannon 1 sits at (0, -256) from the centre before rotation and cannon 2 at (0, 256).
            // Muzzles are 392 px along each barrel.
            return GetGridCenterPoint(-2, -6, 256);
        }
        private Vector2 GetBigCannon1Muzzle()
        {
            return GetBigCannon1Base() + Geom2DHelper.MakeTentakle(_rotation + big_cannon_angle_1, 392, -MathHelper.PiOver2);
        }
        private Vector2 GetBigCannon2Base()
        {
            return GetGridCenterPoint(-2, 2, 256);
        }
        private Vector2 GetBigCannon2Muzzle()
        {
            return GetBigCannon2Base() + Geom2DHelper.MakeTentakle(_rotation + big_cannon_angle_2, 392, -MathHelper.PiOver2);
        }
        private Vector2 GetJetSteamBase(int i)
        {
            return GetGridCenterPoint(-6.6f + i * 4, 12, 128);
        }
        private Vector2 GetJetSteamCenter(int i)
        {
            // The steam points step 4 cells (256 px) per jet, matching the spacing of the jet
            // polygons.
            return GetGridCenterPoint(-5.1f + i * 4, 12.3f, 128);
        }
        private Vector2 GetFrontCannonBase(int i)
        {
            // Four fixed positions near the bow, at grid y -9 and -11; any other index throws.
            switch (i)
            {
                case 0: return GetGridCenterPoint(-4, -9, 128);
                case 1: return GetGridCenterPoint(-3, -11, 128);
                case 2: return GetGridCenterPoint(1, -11, 128);
                case 3: return GetGridCenterPoint(2, -9, 128);
                default:
                    throw new Exception("Illegal arg value: " + i);
            }
        }
        private Vector2 GetFrontCannonMuzzle(int i)
        {
            // Front and back cannon muzzles lie 128 px (2*64) along the barrel from the base.
            return GetFrontCannonBase(i) + Geom2DHelper.MakeTentakle(_rotation + frontCannonAngle[i], 2 * 64, -MathHelper.PiOver2);
        }
        private Vector2 GetTopCannonBase()
        {
            return GetGridCenterPoint(-1, -9.5f, 128);
        }
        private Vector2 GetTopCannonMuzzle()
        {
            return GetTopCannonBase() + Geom2DHelper.MakeTentakle(_rotation + topCannonAngle, 256 + 32, -MathHelper.PiOver2);
        }
        private Vector2 GetBackCannonBase1()
        {
            return GetGridCenterPoint(-2.8f, 9.5f, 64);
        }
        private Vector2 GetBackCannonBase2()
        {
            return GetGridCenterPoint(1.8f, 9.5f, 64);
        }
        private Vector2 GetCenterCannonBase(int i)
        {
            if(i > 2 || i < 0)
                throw new ArgumentException("no such cannon no" + i);
            // A center cannon's base lies centerCannonVidvig px from the hull centre along the
            // cannon's own angle, so extending pushes it outward along the line it aims.
            // GetCenterCannonMuzzle adds a further 128 px.
            return GetGridCenterPoint(0, 0, 0) + Geom2DHelper.MakeTentakle(_rotation + centerCannonAngle[i] + centerCannonAnglePulser, centerCannonVidvig);
        }
        private Vector2 GetCenterCannonMuzzle(int i)
        {
            if(i > 2 || i < 0)
                throw new ArgumentException("no such cannon no" + i);
            return GetCenterCannonBase(i) + Geom2DHelper.MakeTentakle(_rotation + centerCannonAngle[i] + centerCannonAnglePulser, 128);
        }
        private Vector2 GetBackCannonMuzzle1()
        {
            return GetBackCannonBase1() + Geom2DHelper.MakeTentakle(_rotation + back_cannon_angle_1, 2 * 64, -MathHelper.PiOver2);
        }
        private Vector2 GetBackCannonMuzzle2()
        {
            return GetBackCannonBase2() + Geom2DHelper.MakeTentakle(_rotation + back_cannon_angle_2, 2 * 64, -MathHelper.PiOver2);
        }

        // timer manip
        private void AimBigCannonsFast()
        {
            // Stops both cannons' regular fire and starts FAST_NAVODKA. Each Range starts from the
            // current angle and heads for 3*PiOver2 ∓ (PiOver4/2 + 0.1), about 0.49 rad either
            // side of 3*PiOver2.
            finalFightState = FinalFightState.FAST_NAVODKA;
            bigCannonTimer1.Clear();
            bigCannonAngle1.speedPro100Ms = Balance.SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED;
            bigCannonAngle1.Value = big_cannon_angle_1;
            float offset = 0.1f;
            bigCannonAngle1.GoTo(3 * MathHelper.PiOver2 - MathHelper.PiOver4 / 2 - offset);
            bigCannonTimer2.Clear();
            bigCannonAngle2.speedPro100Ms = Balance.SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED;
            bigCannonAngle2.Value = big_cannon_angle_2;
            bigCannonAngle2.GoTo(3 * MathHelper.PiOver2 + MathHelper.PiOver4 / 2 + offset);
        }
        private void AimFastFeurFrei()
        {
            // Both cannons now sweep from those start angles to 3*PiOver2 at the firing turn
            // speed, toward each other, while their timers fire fast shots on repeat.
            // AimBigCannonsFast cleared the timers, so these are the only actions on them.
            finalFightState = FinalFightState.FAST_AIM;
            bigCannonTimer1.ScheduleAction(AimBigCannonFast1, Balance.SKYSHIP_BIG_CANNONS_FAST_SPEED, true);
            bigCannonAngle1.GoTo(3 * MathHelper.PiOver2);
            bigCannonAngle1.speedPro100Ms = Balance.SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED_FIRE;
            bigCannonTimer2.ScheduleAction(AimBigCannonFast2, Balance.SKYSHIP_BIG_CANNONS_FAST_SPEED, true);
            bigCannonAngle2.GoTo(3 * MathHelper.PiOver2);
            bigCannonAngle2.speedPro100Ms = Balance.SKYSHIP_BIG_CANNONS_FAST_ROT_SPEED_FIRE;
        }
        private void AimBigCannonsTarget()
        {
            // Returns to tracking, replacing the fast-fire actions with regular fire. Both now use
            // the same rate, whereas SwitchToFinalFight gave cannon 2 1.3 times the interval.
            finalFightState = FinalFightState.TARGET;
            bigCannonTimer1.Clear();
            bigCannonTimer1.ScheduleAction(AimBigCannon1Simple, Balance.SKYSHIP_BIG_CANNON_AIM_RATE, true);
            bigCannonTimer2.Clear();
            bigCannonTimer2.ScheduleAction(AimBigCannon2Simple, Balance.SKYSHIP_BIG_CANNON_AIM_RATE, true);
        }

        private void AimBigCannon1Simple()
        {
            // Holds fire once the front stage is cleared until the final stage begins, even if a
            // timer tick arrives in between.
            if (frontCannonHitCounters[0] == null &&
                frontCannonHitCounters[1] == null &&
                frontCannonHitCounters[2] == null &&
                frontCannonHitCounters[3] == null &&
                topCannonHitCounter == null &&
                skyshipState != SkyshipState.FINAL_FIGHT)
            {
                return;
            }
            Vector2 nah = GetBigCannon1Muzzle() - GetBigCannon1Base();
            nah.Normalize();
            nah *= Balance.SKYSHIP_BIG_CANNON_PROJ_SPEED;
            if (frontFightState == FrontFightState.PENDLING)
            {
                // While swaying, the sway speed is added to the shot's x velocity, signed by
                // xPulser's direction, so the shot carries the ship's sideways motion. The other
                // shot methods use the same term.
                nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
            }
            EnemyProjectile p = new EnemyProjectile(
                              GetBigCannon1Muzzle() + new Vector2(-16),
                              new Rectangle(0, 0, 32, 32),
                              big_cannon_proj,
                              Balance.SKYSHIP_BIG_CANNON_DAMAGE,
                              nah,
                              true, 16);
            p.drawColor = Color.White;
            p.motionBlur = 5;
            StarGame.sceneManager.Add(p);
            EmmitCannonSteam(p.GetCenter(), 500);
            // After the shot, tracking pauses for 360 ms. The re-enable runs on bigCannonTimer1,
            // which BigCannon1Update steps even while tracking is off.
            bigCannon1Active = false;
            bigCannonTimer1.ScheduleAction(() => { bigCannon1Active = true; }, 360);
            AudioManager.PlaySound(AudioManager.s40["vistrel bolshim yadrom.wav"]);
        }
        
        private void AimBigCannonFast1()
        {
            // Fast-sweep shot: faster and with its own damage, always adding the sway speed, with
            // lighter steam and no tracking pause.
            Vector2 nah = GetBigCannon1Muzzle() - GetBigCannon1Base();
            nah.Normalize();
            nah *= Balance.SKYSHIP_BIG_CANNONS_PROJ_SPEED_FAST;

            nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
            EnemyProjectile p = new EnemyProjectile(
                              GetBigCannon1Muzzle() + new Vector2(-16),
                              new Rectangle(0, 0, 32, 32),
                              big_cannon_proj,
                              Balance.SKYSHIP_BIG_CANNONS_FAST_DAMAGE,
                              nah,
                              true, 16);
            p.drawColor = Color.White;
            p.motionBlur = 5;
            StarGame.sceneManager.Add(p);
            EmmitCannonSteam(p.GetCenter(), 50);
            AudioManager.PlaySound(AudioManager.s40["vistrel bolshim yadrom.wav"]);

        }

        private void AimBigCannonFast2()
        {
            Vector2 nah = GetBigCannon2Muzzle() - GetBigCannon2Base();
            nah.Normalize();
            nah *= Balance.SKYSHIP_BIG_CANNONS_PROJ_SPEED_FAST;

            nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
            EnemyProjectile p = new EnemyProjectile(
                              GetBigCannon2Muzzle() + new Vector2(-16),
                              new Rectangle(0, 0, 32, 32),
                              big_cannon_proj,
                              Balance.SKYSHIP_BIG_CANNONS_FAST_DAMAGE,
                              nah,
                              true, 16);
            p.drawColor = Color.White;
            p.motionBlur = 5;
            StarGame.sceneManager.Add(p);

            EmmitCannonSteam(p.GetCenter(), 50);
            AudioManager.PlaySound(AudioManager.s40["vistrel bolshim yadrom.wav"]);

        }

        private void AimBigCannon2Simple()
        {
            // Has no stage guard, so it fires whenever its timer runs: from jetTimer in
            // ENGINE_FIGHT and from bigCannonTimer2 in FINAL_FIGHT.
            Vector2 nah = GetBigCannon2Muzzle() - GetBigCannon2Base();
            nah.Normalize();
            nah *= Balance.SKYSHIP_BIG_CANNON_PROJ_SPEED;

            nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
            EnemyProjectile p = new EnemyProjectile(
                              GetBigCannon2Muzzle() + new Vector2(-16),
                              new Rectangle(0, 0, 32, 32),
                              big_cannon_proj,
                              Balance.SKYSHIP_BIG_CANNON_DAMAGE,
                              nah,
                              true, 16);
            p.drawColor = Color.White;
            p.motionBlur = 5;
            StarGame.sceneManager.Add(p);

            EmmitCannonSteam(p.GetCenter(), 500);
            bigCannon2Active = false;
            bigCannonTimer2.ScheduleAction(() => { bigCannon2Active = true; }, 360);
            AudioManager.PlaySound(AudioManager.s40["vistrel bolshim yadrom.wav"]);

        }
        private void AimCenterCannons()
        {
            // Fires only when the cannons are fully extended, with centerCannonVidvig at its Max
            // of 128. Each of the three then fires a small red shot along its angle, with a sound
            // per shot.
            if (centerCannonVidvig.Value < centerCannonVidvig.Max)
            {
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                Vector2 nah = GetCenterCannonMuzzle(i) - GetCenterCannonBase(i);
                nah.Normalize();
                nah *= Balance.SKYSHIP_CENTER_CANNON_PROJ_SPEED;
                nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
                EnemyProjectile p = new EnemyProjectile(
                                  GetCenterCannonMuzzle(i) + new Vector2(-8),
                                  new Rectangle(0, 0, 8, 8),
                                  TextureManager.bullet_cannon_16[TextureManager.BULLET_RED].MakeAnim(),
                                  Balance.SKYSHIP_CENTER_CANNON_DAMAGE,
                                  nah,
                                  false, 8);
                StarGame.sceneManager.Add(p);

                EmmitCannonSteam(p.GetCenter(), 50);
                AudioManager.PlaySound(AudioManager.shoot);
            }
        }
        private void AimFrontCannons()
        {
            // Every live front cannon fires along its barrel, adding the sway speed only while
            // PENDLING. The volley sound below plays once if any cannon is alive.
            for (int i = 0; i < 4; i++)
            {
                if (frontCannonHitCounters[i] != null)
                {
                    Vector2 nah = GetFrontCannonMuzzle(i) - GetFrontCannonBase(i);
                    nah.Normalize();
                    nah *= Balance.SKYSHIP_FRONT_CANNON_PROJ_SPEED;
                    if (frontFightState == FrontFightState.PENDLING)
                    {
                        nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
                    }
                    EnemyProjectile p = new EnemyProjectile(
                                      GetFrontCannonMuzzle(i) + new Vector2(-8),
                                      new Rectangle(0, 0, 16, 16),
                                      TextureManager.bullet_cannon_16[TextureManager.BULLET_RED].MakeAnim(),
                                      Balance.SKYSHIP_FRONT_CANNON_DAMAGE,
                                      nah,
                                      false, 8);
                    p.motionBlur = 5;
                    StarGame.sceneManager.Add(p);
                    EmmitCannonSteam(p.GetCenter(), 50);
                }
            }
            if (frontCannonHitCounters[0] != null ||
                frontCannonHitCounters[1] != null ||
                frontCannonHitCounters[2] != null ||
                frontCannonHitCounters[3] != null)
            {
                AudioManager.PlaySound(AudioManager.shoot);
            }
        }
        private void AimBackCannons()
        {
            // Back cannons always add the sway speed, since they fire only in ENGINE_FIGHT, where
            // xPulser moves. They reuse the front-cannon speed and damage values.
            if (backCannonHitCounter1 != null)
            {
                Vector2 nah = GetBackCannonMuzzle1() - GetBackCannonBase1();
                nah.Normalize();
                nah *= Balance.SKYSHIP_FRONT_CANNON_PROJ_SPEED;
                nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
                EnemyProjectile p = new EnemyProjectile(
                                  GetBackCannonMuzzle1() + new Vector2(-8),
                                  new Rectangle(0, 0, 16, 16),
                                  TextureManager.bullet_cannon_16[TextureManager.BULLET_RED].MakeAnim(),
                                  Balance.SKYSHIP_FRONT_CANNON_DAMAGE,
                                  nah,
                                  true, 8);
                p.motionBlur = 5;
                StarGame.sceneManager.Add(p);
                EmmitCannonSteam(p.GetCenter(), 50);
            }
            if (backCannonHitCounter2 != null)
            {
                Vector2 nah = GetBackCannonMuzzle2() - GetBackCannonBase2();
                nah.Normalize();
                nah *= Balance.SKYSHIP_FRONT_CANNON_PROJ_SPEED;
                nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
                EnemyProjectile p = new EnemyProjectile(
                                  GetBackCannonMuzzle2() + new Vector2(-8),
                                  new Rectangle(0, 0, 16, 16),
                                  TextureManager.bullet_cannon_16[TextureManager.BULLET_RED].MakeAnim(),
                                  Balance.SKYSHIP_FRONT_CANNON_DAMAGE,
                                  nah,
                                  true, 8);
                p.motionBlur = 5;
                StarGame.sceneManager.Add(p);
                EmmitCannonSteam(p.GetCenter(), 50);
            }
        }
        private void AimTopCannon()
        {
            // Fires one large red shot along the top barrel while the cannon lives.
            if (topCannonHitCounter != null)
            {
                Vector2 nah = GetTopCannonMuzzle() - GetTopCannonBase();
                nah.Normalize();
                nah *= Balance.SKYSHIP_TOP_CANNON_PROJ_SPEED;
                if (frontFightState == FrontFightState.PENDLING)
                {
                    nah.X += xPulser.speedPro100Ms * (xPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1);
                }
                else
                {
                    // In ROTATING the added x is xPulser.speedPro100Ms times Pi/2, signed by the
                    // direction of rotatingFrontFightPulser.
                    nah.X += xPulser.speedPro100Ms * (rotatingFrontFightPulser.growState == Range.GrowState.GROW_DOWN ? -1 : 1) * MathHelper.Pi / 2;
                }
                EnemyProjectile p = new EnemyProjectile(
                                  GetTopCannonMuzzle() + new Vector2(-16),
                                  new Rectangle(0, 0, 32, 32),
                                  TextureManager.bullet_cannon_32[TextureManager.BULLET_RED].MakeAnim(),
                                  Balance.SKYSHIP_TOP_CANNON_DAMAGE,
                                  nah,
                                  false, 16);
                p.drawColor = Color.White;
                StarGame.sceneManager.Add(p);
                EmmitCannonSteam(p.GetCenter(), 500);
                // Recoil: the barrel offset grows toward -32, and OnMin sends it back up to 0.
                topCannonOffset.growState = Range.GrowState.GROW_DOWN;
                topCannonOffset.OnMin(() => {
                    topCannonOffset.growState = Range.GrowState.GROW_UP;
                    });
                AudioManager.PlaySound(AudioManager.cannon_shoot);
            }
        }
        private void SwitchToFrontFightState()
        {
            // The front and top counters join the scene; big cannon 1 and the front and top
            // volleys start on their timers. The sway starts with GROW_DOWN.
            skyshipState = SkyshipState.FRONT_FIGHT;
            StarGame.sceneManager.Add(frontCannonHitCounters[0]);
            StarGame.sceneManager.Add(frontCannonHitCounters[1]);
            StarGame.sceneManager.Add(frontCannonHitCounters[2]);
            StarGame.sceneManager.Add(frontCannonHitCounters[3]);
            bigCannonTimer1.ScheduleAction(AimBigCannon1Simple, Balance.SKYSHIP_BIG_CANNON_AIM_RATE, true);
            frontCannonsTimer.ScheduleAction(AimFrontCannons, Balance.SKYSHIP_FRONT_CANNON_AIM_RATE, true);
            frontCannonsTimer.ScheduleAction(AimTopCannon, Balance.SKYSHIP_TOP_CANNON_AIM_RATE, true);
            StarGame.sceneManager.Add(topCannonHitCounter);
            xPulser.growState = Range.GrowState.GROW_DOWN;
        }
        // HANDLED BY LEVEL/ DOESNT HANDLED BY ENEMY/ DOSEN'T BELONG TO IT
        protected override int GetHeadCostValue()
        {
            return Balance.SKYSHIP_POINTS;
        }
        ///////////////////////////////////////////////////////////////////////////////////////////////////
        protected override void PlayDeathSound()
        {
        }
        public override bool IsTrash()
        {
            // The ship is removed only in DEATH, and only after it has scrolled below y 1024.
            return ( pos.Y > 1024 ) && skyshipState == SkyshipState.DEATH;
        }
        public override void OnDeath()
        {
            // Lays out the castle: towers and walls around x 256..960 above the top of the screen.
            // The player is then locked, made immortal and set to zero inertia, and flown to the
            // dialog spot.
            base.OnDeath();
            StarGame.sceneManager.Add(new BgSpeedManipulator(1, 0.175f, 0));
            // tower smashing
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(256, -128), TextureManager.lvl3_ctower, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(960, -128), TextureManager.lvl3_ctower, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(384, -128), TextureManager.lvl3_cwall_h, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(448, -128), TextureManager.lvl3_cwall_h_2_f, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(768, -128), TextureManager.lvl3_cwall_h_2, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(832, -128), TextureManager.lvl3_cwall_h, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(256, -256), TextureManager.lvl3_cwall_v, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(256, -256 - 64), TextureManager.lvl3_cwall_v, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(256, -256 - 128), TextureManager.lvl3_cwall_v, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(256, -256 - 64 * 3), TextureManager.lvl3_cwall_v, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(960, -256), TextureManager.lvl3_cwall_v, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(960, -256 - 64), TextureManager.lvl3_cwall_v, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(960, -256 - 128), TextureManager.lvl3_cwall_v, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(960, -256 - 64 * 3), TextureManager.lvl3_cwall_v, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(256, -128), TextureManager.lvl3_ctower, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(960, -128), TextureManager.lvl3_ctower, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(256, -64 * 9), TextureManager.lvl3_ctower, false));
            StarGame.sceneManager.Add(new SimpleWall(new Vector2(960, -64 * 9), TextureManager.lvl3_ctower, false));
            for (int i = 2; i < 10; i++)
            {
                // Eight horizontal wall pieces at x 384..832, 64 apart, on row y -576 (-64*9) join
                // the two towers.
                StarGame.sceneManager.Add(new SimpleWall(new Vector2(256 + 64 * i, -64 * 9), TextureManager.lvl3_cwall_h, false));
            }
            // friend's castle
            {
                StarGame.sceneManager.Add(new SimpleWall(new Vector2(608, -384), TextureManager.lvl3_cmain, false));
                SimpleWall p =
                new SimpleWall(new Vector2(608, -320), TextureManager.lvl3_cfriend, false);
                p.kokostylDrawNotBgColorWhenNotCollisible = true;
                StarGame.sceneManager.Add(p);
            }
            StarGame.GetLevel().BlockShipInput();
            Level.ship.Immortal = true;
            Ship.MAX_INERTIA = 0;
            StarGame.GetShipPlayer1().state = Ship.State.STAY;
            // The player is flown to a point near the horizontal centre at y 500 by a repeating 16
            // ms action on the player's own timer.
            var dest = new Vector2(Misc.screenWidth / 2 - 32, 500);
            StarGame.GetShipPlayer1().GetTimer().ScheduleAction(() =>
            {
                // Each tick moves the player 1/40 of the remaining distance; 400 px away gives a
                // 10 px step. It keeps going until the player is within 1 px and the background
                // scroll speed has dropped to 0.1 or less.
                if (Vector2.Distance(StarGame.GetShipPlayer1().pos, dest) > 1 || StarGame.GetLevel().bgScrollSpeed > 0.1f)
                {
                    Vector2 nah = (dest - StarGame.GetShipPlayer1().pos);
                    nah /= 40;
                    StarGame.GetShipPlayer1().pos += nah;
                }
                else
                {
                    // On arrival the repeating action is cleared and the dialog opens with its
                    // music. When the dialog ends, the level is won and input, mortality and HUD
                    // drawing are restored.
                    StarGame.GetShipPlayer1().GetTimer().Clear();
                    Dialog d = Dialog.makeDialogOldManLevel3();
                    d.SetEndAction(() =>
                    {
                        Level.kostylSortLevelShipOverFriendsCastle();
                        Level.Win();
                        StarGame.GetLevel().UnblockShipInput();
                        Level.ship.Immortal = false;
                        Level.dbgDrawHUDs = true;

                    });
                    ((Level)StarGame.GetScene()).Add(d);
                    // Inertia is restored as soon as the dialog opens, while input stays blocked
                    // until the dialog ends.
                    Ship.MAX_INERTIA = Balance.SHIP_INERTION;

                    // music
                    MediaPlayer.Stop();
                    MediaPlayer.Play(AudioManager.dialog);
                    Level.dbgDrawHUDs = false;
                }
            }, 16, true);
        }
    };
}
