/*
 * Runs a boss enemy made of separately damageable parts: a gate, three cannons, two fire arms and
 * two laser arms. Each part has its own HitCounter, which the constructor adds to the scene. The
 * constructor loads sprites and starts repeating timers for cannon shots and fire bursts. Each
 * frame, Update moves every part, passes each counter its part's current position through the
 * position helpers, and treats a null counter as a destroyed part. GateDeath starts the second
 * phase: laser attacks, swinging arms and periodic bombs. Losing all three cannons zeroes the
 * remaining parts and schedules a win, and Draw reads the same position helpers so sprites, hit
 * areas and shot origins stay aligned.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    /// <summary>
    /// Every position helper below adds offsets to pos, so anything that moves pos carries the
    /// whole castle with it: sprites, the points handed to the hit counters, and the spawn points
    /// of shots.
    /// </summary>
    public class Castle : Enemy
    {
        /// <summary>
        /// Offset from pos to the gate's top-left corner. It is used by the gate sprite, the gate
        /// HitCounter position and the row of explosions and bonuses in GateDeath.
        /// </summary>
        private static readonly Vector2 gateOffset = new Vector2(0, 192);
        private Animation gateAnim;
        private Animation walls512Anim;
        private Animation soldatAnim;
        private Animation generalAnim;
        private Animation generalWhiteFlagAnim;


        /// <summary>
        /// Single aim angle shared by all three cannons. Update steers it toward the player ship,
        /// and Draw and the muzzle helpers read it as a float.
        /// </summary>
        private Range cannonAngle = new Range(6, 5.6f, 6.9f, 0.3f);

        private Animation cannonBaseAnim;
        private Animation cannonMiddleAnim;
        private Animation cannonMuzzleAnim;

        /// <summary>
        /// Per-cannon recoil values read by GetCannonMuzzleBase. Aim sets one of them growing and
        /// registers OnMax to send it back down, which is what moves that muzzle when it fires.
        /// </summary>
        Range cannonOffset1 = new Range(64, 48, 64, 7);
        Range cannonOffset2 = new Range(64, 48, 64, 7);
        Range cannonOffset3 = new Range(64, 48, 64, 7);

        /// <summary>
        /// True while a fire burst lasts. AimFire sets it and the stop action scheduled there
        /// clears it. It chooses which napalm animations advance in Update and which are drawn.
        /// </summary>
        private bool fire = false;
        /// <summary>
        /// Kept apart from GetTimer() so that the repeating AimFireColl action can be dropped with
        /// one Clear() at the end of a burst, without touching the castle's other scheduled
        /// actions.
        /// </summary>
        private Timer fireTimer = new Timer();

        private Animation fireBaseAnim;
        private Animation fireBalkBaseAnim;
        private Animation fireBalkEndAnim;
        private Animation fireMuzzleAnim;
        private Animation fireBarrelAnim;
        private Animation firePumpAnim;
        private Animation napalmStartAnim;
        private Animation napalmLoopAnim;
        private Animation napalmEndAnim;

        private Animation big_cannon_proj;

        /// <summary>
        /// Pulsers stored in Range fields. They swing the fire arm balks, but Update advances them
        /// only after the gate is destroyed and only while that arm still has a HitCounter.
        /// </summary>
        private Range leftFireBaseAngle = new Pulser((float)-Math.PI / 2, (float)-Math.PI * 1.5f, (float)-Math.PI / 4, 0.1f);
        private Range rightFireBaseAngle = new Pulser((float)Math.PI / 4, (float)Math.PI / 2, (float)Math.PI, 0.17f);

        /// <summary>
        /// Length from each fire base to its balk end. Update advances it while the arm's counter
        /// exists, whether or not the gate has fallen.
        /// </summary>
        private Pulser leftFireOffset = new Pulser(32, 32, 96, 7);
        private Pulser rightFireOffset = new Pulser(32, 32, 96, 7);

        /// <summary>
        /// Barrel angles of the fire arms. Flame collision shots travel along muzzle minus fire
        /// end, so they follow these values as they sweep.
        /// </summary>
        private Range leftFireAngle = new Pulser((float)-Math.PI / 4, (float)-Math.PI / 2, (float)Math.PI / 4, 0.07f);
        private Range rightFireAngle = new Pulser((float)Math.PI / 4, (float)-Math.PI / 4, (float)Math.PI / 2, 0.03f);

        private Animation laserBalkAnim;
        private Animation laserBalk2Anim;
        private Animation laserBaseAnim;
        private Animation laserMuzzleAnim;

        private Animation laserLampAnim;
        private Animation laserLamp2Anim;
        private Animation laserLampOreolAnim;
        private Animation laserWheelAnim;

        /// <summary>
        /// Swing angles of the laser balks. Update does not advance them until gateDead is true,
        /// and GateDeath sets the left one to GROW_DOWN and the right one to GROW_UP at the same
        /// moment.
        /// </summary>
        private Range leftLaserBalkAngle = new Range((float)Math.PI / 2 + 0.4f, (float)Math.PI / 8, (float)Math.PI / 2 + 0.4f, 0.07f);
        private Range rightLaserBalkAngle = new Range(-(float)Math.PI / 2 - 0.4f, -(float)Math.PI / 2 - 0.4f, -(float)Math.PI / 8, 0.07f);

        /// <summary>
        /// Laser head angles, starting at ∓0.78539816 (π/4). After the gate falls, Update
        /// overwrites them each frame from the laser pulsers.
        /// </summary>
        private float leftLaserAngle = -0.78539816F;
        private float rightLaserAngle = 0.78539816F;

        private Animation beamAnim;
        private Animation beamSparksAnim;
        private Animation beamEndAnim;

        /// <summary>
        /// Origin passed to Draw for the spark animation at each laser muzzle.
        /// </summary>
        private static readonly Vector2 beam_base_origin = new Vector2(48, 47);

        /// <summary>
        /// Per-laser timers that hold only the repeating beam collision shots, so each laser's
        /// shots can be cleared on their own when that attack ends.
        /// </summary>
        private Timer leftBeamTimer = new Timer();
        private Timer rightBeamTimer = new Timer();

        /// <summary>
        /// An attack turns leftSparks on at once and leftBeam on after the charge delay; its
        /// scheduled stop turns both off. Draw also needs a living left laser counter to show
        /// either.
        /// </summary>
        private bool leftSparks = false;
        private bool leftBeam = false;

        /// <summary>
        /// Update copies leftBeamRange into this rectangle's Height every frame, and Draw passes
        /// the rectangle with the beam animation, so the height sets how long the drawn beam is.
        /// </summary>
        Rectangle leftBeamRect = new Rectangle(0, 0, 64, 500);
        /// <summary>
        /// Starts at 1 and is reset to 1 with SetValue when each left attack ends. While growState
        /// is GROW_UP it lengthens the drawn beam and moves the beam end cap outward.
        /// </summary>
        Range leftBeamRange = new Range(1, 1, 1280, Balance.CASTLE_LASER_BEAM_SPEED);

        private bool rightSparks = false;
        private bool rightBeam = false;

        Rectangle rightBeamRect = new Rectangle(0, 0, 64, 500);
        Range rightBeamRange = new Range(1, 1, 1280, Balance.CASTLE_LASER_BEAM_SPEED);

        /// <summary>
        /// One counter per damageable part. The class reads a null field as a destroyed part in
        /// every draw, attack and update check, and the victory test looks for all three cannon
        /// counters being null.
        /// </summary>
        HitCounter gateHitCounter;
        HitCounter leftFireHitCounter;
        HitCounter rightFireHitCounter;
        HitCounter leftLaserHitCounter;
        HitCounter rightLaserHitCounter;
        HitCounter leftCannonHitCounter;
        HitCounter centerCannonHitCounter;
        HitCounter rightCannonHitCounter;

        /// <summary>
        /// Tint for each part. Its hit callback switches it to blinkColor and schedules a reset to
        /// White after GameObject.BLINK_TIME.
        /// </summary>
        Color gateDrawColor = Color.White;
        Color leftFireDrawColor = Color.White;
        Color rightFireDrawColor = Color.White;
        Color leftLaserDrawColor = Color.White;
        Color rightLaserDrawColor = Color.White;
        Color leftCannonDrawColor = Color.White;
        Color centerCannonDrawColor = Color.White;
        Color rightCannonDrawColor = Color.White;

        

        /// <summary>
        /// Rate passed with gameTime to Misc.GetOffsetPro100Ms to advance wheelAngle. The laser
        /// wheels add or subtract wheelAngle, so the two wheels on a head turn opposite ways.
        /// </summary>
        private static readonly float WHEEL_SPEED = 0.1f;
        private float wheelAngle = 0;

        /// <summary>
        /// Sources for leftLaserAngle and rightLaserAngle once the gate is dead. All three numbers
        /// given to each are ±0.78539816, which is π/4.
        /// </summary>
        Pulser leftLaserPulser = new Pulser(-0.78539816F, -0.78539816F, 0.78539816F, 0.03f);
        Pulser rightLaserPulser = new Pulser(0.78539816F, -0.78539816F, 0.78539816F, 0.03f);

        /// <summary>
        /// Set by GateDeath. Update checks it before advancing the balk swings and the laser head
        /// sweeps.
        /// </summary>
        private bool gateDead = false;

        /// <summary>
        /// Set once when all three cannons are gone. It keeps the victory block in Update from
        /// repeating, stops the soldiers animating and switches the general to the white flag
        /// sprite.
        /// </summary>
        private bool destroyed = false;

        /// <summary>
        /// Base position is (512, 32 - 32 * 23) = (512, -704). The rectangle passed to the base has
        /// zero size; SetCollisionRadius below sets a radius of 30.
        /// </summary>
        public Castle()
            : base(new Vector2(512, 32 - 32 * 23), 0, new Rectangle(0, 0, 0, 0), Balance.BIRD_HP, Balance.BIRD_COLLISION_DAMAGE)
        {
            // Replaces whatever music is playing with the boss track when the castle is created.
            MediaPlayer.Stop();
            MediaPlayer.Play(AudioManager.bossBattle);

            baseAnim = new Animation(TextureManager.voidAnim);
            deathAnim = TextureManager.voidDeathAnim.MakeAnim();

            SetCollisionRadius(30);

            SceneManager.GetLevel().Alarm(TextureManager.alarm_level_4);

            gateAnim = TextureManager.lvl2_gate_good.MakeAnim();
            walls512Anim = TextureManager.lvl4_castle_walls_512.MakeAnim();
            soldatAnim = TextureManager.lvl4_castle_soldat.MakeAnim();
            generalAnim = TextureManager.lvl4_castle_general.MakeAnim();
            generalWhiteFlagAnim = TextureManager.lvl4_castle_general_white_flag.MakeAnim();

            cannonBaseAnim = TextureManager.lvl4_castle_cannon_base.MakeAnim();
            cannonMiddleAnim = TextureManager.lvl4_castle_cannon_middle.MakeAnim();
            cannonMuzzleAnim = TextureManager.lvl4_castle_cannon_muzzle.MakeAnim();

            fireBaseAnim = TextureManager.asterix128.MakeAnim();
            fireBalkBaseAnim = TextureManager.lvl4_castle_fire_balk_base.MakeAnim();
            fireBalkEndAnim = TextureManager.lvl4_castle_fire_balk_end.MakeAnim();
            firePumpAnim = TextureManager.lvl4_castle_fire_pump.MakeAnim();
            fireBarrelAnim = TextureManager.lvl4_castle_fire_barrel.MakeAnim();
            fireMuzzleAnim = TextureManager.lvl4_castle_fire_muzzle.MakeAnim();

            napalmStartAnim = TextureManager.lvl4_castle_napalm_1.MakeAnim();
            napalmLoopAnim = TextureManager.lvl4_castle_napalm_2.MakeAnim();
            napalmEndAnim = TextureManager.lvl4_castle_napalm_3.MakeAnim();

            laserBalkAnim = TextureManager.lvl4_castle_laser_balk.MakeAnim();
            laserBalk2Anim = TextureManager.lvl4_castle_laser_balk_2.MakeAnim();
            laserBaseAnim = TextureManager.lvl4_castle_laser_base.MakeAnim();
            laserMuzzleAnim = TextureManager.lvl4_castle_laser_muzzle.MakeAnim();

            laserLampAnim = TextureManager.lvl4_castle_laser_lamp.MakeAnim();
            // Both lamp animations use the same texture, but the second starts at frame 2. The two
            // lamp sets therefore run out of step, and so do the halos that Draw ties to each
            // set's current frame.
            laserLamp2Anim = TextureManager.lvl4_castle_laser_lamp.MakeAnim();
            laserLampOreolAnim = TextureManager.lvl4_castle_laser_lamp_oreol.MakeAnim();
            laserLamp2Anim.StartFromFrame(2);
            laserWheelAnim = TextureManager.lvl4_castle_laser_wheel.MakeAnim();

            beamAnim = TextureManager.lvl4_castle_laser_beam.MakeAnim();
            beamSparksAnim = TextureManager.lvl4_castle_laser_beam_sparks.MakeAnim();
            beamEndAnim = TextureManager.lvl4_castle_laser_beam_end.MakeAnim();

            // Shell sprite shared by every bomb that AimBomb fires.
            big_cannon_proj = new Animation(TextureManager.lvl3_skyship_big_cannon_proj);

            // Repeating attacks from the start: a random cannon shot every CASTLE_CANNON_AIM_RATE
            // and a fire burst every CASTLE_FIRE_AIM_RATE. Laser and bomb schedules are added only
            // by GateDeath.
            GetTimer().ScheduleAction(AimRand, Balance.CASTLE_CANNON_AIM_RATE, true);
            GetTimer().ScheduleAction(AimFire, Balance.CASTLE_FIRE_AIM_RATE, true);

            // The gate's hit area is built from a 256×64 rectangle polygon. Its callback blinks
            // only the gate tint and schedules that tint back to White.
            gateHitCounter = new HitCounter(Balance.CASTLE_GATE_HP, Geom2DHelper.MakeCollisionRectPoly(new Rectangle(0, 0, 256, 64)),
                () => { gateDrawColor = blinkColor; GetTimer().ScheduleAction(() => gateDrawColor = Color.White, GameObject.BLINK_TIME); });
            StarGame.sceneManager.Add(gateHitCounter);

            // The other parts pass a number instead of a polygon: 64 for the fire and laser arms,
            // 24 for the cannons. Each callback changes only its own part's tint.
            leftFireHitCounter = new HitCounter(Balance.CASTLE_FIRE_HP, 64,
                () => { leftFireDrawColor = blinkColor; GetTimer().ScheduleAction(() => leftFireDrawColor = Color.White, GameObject.BLINK_TIME); });
            StarGame.sceneManager.Add(leftFireHitCounter);

            rightFireHitCounter = new HitCounter(Balance.CASTLE_FIRE_HP, 64,
                () => { rightFireDrawColor = blinkColor; GetTimer().ScheduleAction(() => rightFireDrawColor = Color.White, GameObject.BLINK_TIME); });
            StarGame.sceneManager.Add(rightFireHitCounter);

            leftLaserHitCounter = new HitCounter(Balance.CASTLE_LASER_HP, 64,
                () => { leftLaserDrawColor = blinkColor; GetTimer().ScheduleAction(() => leftLaserDrawColor = Color.White, GameObject.BLINK_TIME); });
            StarGame.sceneManager.Add(leftLaserHitCounter);

            rightLaserHitCounter = new HitCounter(Balance.CASTLE_LASER_HP, 64,
                () => { rightLaserDrawColor = blinkColor; GetTimer().ScheduleAction(() => rightLaserDrawColor = Color.White, GameObject.BLINK_TIME); });
            StarGame.sceneManager.Add(rightLaserHitCounter);

            leftCannonHitCounter = new HitCounter(Balance.CASTLE_CANNON_HP, 24,
                () =>
                {
                    leftCannonDrawColor = blinkColor;
                    GetTimer().ScheduleAction(() => leftCannonDrawColor = Color.White, GameObject.BLINK_TIME);
                });
            StarGame.sceneManager.Add(leftCannonHitCounter);

            centerCannonHitCounter = new HitCounter(Balance.CASTLE_CANNON_HP, 24,
                () =>
                {
                    centerCannonDrawColor = blinkColor;
                    GetTimer().ScheduleAction(() => centerCannonDrawColor = Color.White, GameObject.BLINK_TIME);
                });
            StarGame.sceneManager.Add(centerCannonHitCounter);

            rightCannonHitCounter = new HitCounter(Balance.CASTLE_CANNON_HP, 24,
                () =>
                {
                    rightCannonDrawColor = blinkColor;
                    GetTimer().ScheduleAction(() => rightCannonDrawColor = Color.White, GameObject.BLINK_TIME);
                });
            StarGame.sceneManager.Add(rightCannonHitCounter);
        }

        protected override int GetHeadCostValue()
        {
            return Balance.CASTLE_POINTS;
        }
        /// <summary>
        /// Empty override, so nothing plays from this hook. The victory block in Update plays its
        /// own explosion sounds.
        /// </summary>
        protected override void PlayDeathSound()
        {
        }
        /// <summary>
        /// One frame runs in this order: animations, timers and motion, then each part's counter
        /// with its death action, then the angles that depend on surviving parts, then the victory
        /// check. Because the part angles change after the counters, the counters use last frame's
        /// angles.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Once destroyed, the soldiers freeze and the white flag animates in their place.
            if (destroyed)
            {
                generalWhiteFlagAnim.Update(gameTime);
            }
            else
            {
                soldatAnim.Update(gameTime);
            }

            // Runs actions scheduled on the castle timer: blink resets, delayed explosions from
            // death actions, attack starts and stops, and the bomb salvo.
            GetTimer().Update(gameTime);
            ScrollDownAsBg(gameTime);

            // The aim is taken from the centre cannon only and shared by all three. π is added to
            // the angle to the ship, and the muzzle helpers then measure negative lengths along
            // this angle.
            cannonAngle.MoveTo(Misc.AngleToTarget(GetCannonBase(1), Level.ship.GetCenter()) + (float)Math.PI);
            cannonAngle.Update(gameTime);

            cannonOffset1.Update(gameTime);
            cannonOffset2.Update(gameTime);
            cannonOffset3.Update(gameTime);

            // A dead fire arm's balk length stops changing, and since the balks are drawn
            // regardless, they stay in their last pose.
            if (leftFireHitCounter != null)
            {
                leftFireOffset.Update(gameTime);
            }
            if (rightFireHitCounter != null)
            {
                rightFireOffset.Update(gameTime);
            }

            // These timers hold the repeating collision shots of the lasers and fire bursts. Their
            // actions are added and cleared by AimLeftLaser, AimRightLaser and AimFire.
            leftBeamTimer.Update(gameTime);
            fireTimer.Update(gameTime);
            rightBeamTimer.Update(gameTime);

            // During a burst the pump, start and loop animations advance. Otherwise only the end
            // animation advances; AimFire's stop resets it so it plays after each burst.
            if (fire)
            {
                firePumpAnim.Update(gameTime);
                napalmStartAnim.Update(gameTime);
                napalmLoopAnim.Update(gameTime);
            }
            else
            {
                napalmEndAnim.Update(gameTime);
            }

            laserLampAnim.Update(gameTime);
            laserLamp2Anim.Update(gameTime);
            beamSparksAnim.Update(gameTime);
            beamAnim.Update(gameTime);
            beamEndAnim.Update(gameTime);

            // Beam length for drawing is the Range value truncated to int. At the reset value 1
            // the drawn rectangle is 1 pixel high.
            leftBeamRange.Update(gameTime);
            leftBeamRect.Height = (int)(float)leftBeamRange;

            rightBeamRange.Update(gameTime);
            rightBeamRect.Height = (int)(float)rightBeamRange;

            // Accumulates without wrapping. Draw only uses it as a rotation, so the size of the
            // value does not change how the wheels look.
            wheelAngle += Misc.GetOffsetPro100Ms(gameTime, WHEEL_SPEED);

            // Each call gets the part's position for this frame and the action to run when it
            // dies. The ref gives UpdateHitCounter write access to the field that the rest of the
            // class tests for null.
            UpdateHitCounter(ref gateHitCounter, gameTime, pos + gateOffset, GateDeath);
            // Explosions are built at death time but added later, one at a time. The delay 1 + i *
            // intervalBoom gives 1, 81, 161 … 1201 for the 16 blasts, and each blast has a 40%
            // chance to play a sound.
            UpdateHitCounter(ref leftFireHitCounter, gameTime, GetLeftFireEnd(), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    var explosion = Misc.GetRandomExplosion(GetLeftFireEnd() - Misc.v64, 32,
                    TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(explosion);
                        if (Misc.rand.NextDouble() < 0.40f) AudioManager.PlaySound(AudioManager.xpl);
                    }, 1 + i * intervalBoom);
                }
                // Every part drops LITTLE_POWER. Extras differ by part: MISSLE here and from the
                // cannons, HP from the right fire arm, POWER from the left laser and LIFE from the
                // right laser.
                Bonus.BonusExplosion(GetLeftFireEnd(), 32, Bonus.BonusType.LITTLE_POWER);
                Bonus.BonusExplosion(GetLeftFireEnd(), 4, Bonus.BonusType.MISSLE);
            });
            UpdateHitCounter(ref rightFireHitCounter, gameTime, GetRightFireEnd(), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    var explosion = Misc.GetRandomExplosion(GetRightFireEnd() - Misc.v64, 32,
                    TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(explosion);
                        if (Misc.rand.NextDouble() < 0.40f) AudioManager.PlaySound(AudioManager.xpl);
                    }, 1 + i * intervalBoom);
                }
                Bonus.BonusExplosion(GetRightFireEnd(), 32, Bonus.BonusType.LITTLE_POWER);
                Bonus.BonusExplosion(GetRightFireEnd(), 0, Bonus.BonusType.HP);
            });
            // Laser arms get 32 blasts with spread 64, so the chain runs to 1 + 31 * 80 = 2481.
            UpdateHitCounter(ref leftLaserHitCounter, gameTime, GetLeftLaserBase(), () =>
            {
                for (int i = 0; i < 32; i++)
                {
                    var explosion = Misc.GetRandomExplosion(GetLeftLaserBase() - Misc.v64, 64,
                    TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(explosion);
                        if (Misc.rand.NextDouble() < 0.40f) AudioManager.PlaySound(AudioManager.xpl);
                    }, 1 + i * intervalBoom);
                }
                Bonus.BonusExplosion(GetLeftLaserBase(), 32, Bonus.BonusType.LITTLE_POWER);
                Bonus.BonusExplosion(GetLeftLaserBase(), 0, Bonus.BonusType.POWER);
            });
            UpdateHitCounter(ref rightLaserHitCounter, gameTime, GetRightLaserBase(), () =>
            {
                for (int i = 0; i < 32; i++)
                {
                    var explosion = Misc.GetRandomExplosion(GetRightLaserBase() - Misc.v64, 64,
                    TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(explosion);
                        if (Misc.rand.NextDouble() < 0.40f) AudioManager.PlaySound(AudioManager.xpl);
                    }, 1 + i * intervalBoom);
                }
                Bonus.BonusExplosion(GetRightLaserBase(), 32, Bonus.BonusType.LITTLE_POWER);
                Bonus.BonusExplosion(GetRightLaserBase(), 0, Bonus.BonusType.LIFE);
            });
            // Cannons use spread 16. Index 0, 1 and 2 in GetCannonBase matches the left, centre
            // and right counters.
            UpdateHitCounter(ref leftCannonHitCounter, gameTime, GetCannonBase(0), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    var explosion = Misc.GetRandomExplosion(GetCannonBase(0) - Misc.v64, 16,
                    TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(explosion);
                        if (Misc.rand.NextDouble() < 0.40f) AudioManager.PlaySound(AudioManager.xpl);
                    }, 1 + i * intervalBoom);
                }
                Bonus.BonusExplosion(GetCannonBase(0), 32, Bonus.BonusType.LITTLE_POWER);
                Bonus.BonusExplosion(GetCannonBase(0), 0, Bonus.BonusType.MISSLE);
            });
            UpdateHitCounter(ref centerCannonHitCounter, gameTime, GetCannonBase(1), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    var explosion = Misc.GetRandomExplosion(GetCannonBase(1) - Misc.v64, 16,
                    TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(explosion);
                        if (Misc.rand.NextDouble() < 0.40f) AudioManager.PlaySound(AudioManager.xpl);
                    }, 1 + i * intervalBoom);
                }
                Bonus.BonusExplosion(GetCannonBase(1), 32, Bonus.BonusType.LITTLE_POWER);
                Bonus.BonusExplosion(GetCannonBase(1), 3, Bonus.BonusType.MISSLE);
            });
            UpdateHitCounter(ref rightCannonHitCounter, gameTime, GetCannonBase(2), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    var explosion = Misc.GetRandomExplosion(GetCannonBase(2) - Misc.v64, 16,
                    TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(explosion);
                        if (Misc.rand.NextDouble() < 0.40f) AudioManager.PlaySound(AudioManager.xpl);
                    }, 1 + i * intervalBoom);
                }
                Bonus.BonusExplosion(GetCannonBase(2), 32, Bonus.BonusType.LITTLE_POWER);
                Bonus.BonusExplosion(GetCannonBase(2), 0, Bonus.BonusType.MISSLE);
            });
            // Barrel sweep continues only while that arm's counter exists.
            if (leftFireHitCounter != null)
            {
                leftFireAngle.Update(gameTime);
            }
            if (rightFireHitCounter != null)
            {
                rightFireAngle.Update(gameTime);
            }

            // Until the gate falls, the balks stay fixed and the laser heads stay at their initial
            // ∓π/4.
            if (gateDead)
            {
                if (leftFireHitCounter != null)
                {
                    leftFireBaseAngle.Update(gameTime);
                }
                if (rightFireHitCounter != null)
                {
                    rightFireBaseAngle.Update(gameTime);
                }

                leftLaserBalkAngle.Update(gameTime);

                rightLaserBalkAngle.Update(gameTime);

                leftLaserPulser.Update(gameTime);
                // The Pulser's value is assigned to the float field that Draw and the muzzle
                // helpers read.
                leftLaserAngle = leftLaserPulser;


                rightLaserPulser.Update(gameTime);
                rightLaserAngle = rightLaserPulser;

            }

            // Victory condition: all three cannon counters are null. On every frame this holds,
            // the remaining fire and laser counters have hp set to 0.
            if (leftCannonHitCounter == null && centerCannonHitCounter == null && rightCannonHitCounter == null)
            {
                if (leftFireHitCounter != null)
                {
                    leftFireHitCounter.hp = 0;
                }
                if (rightFireHitCounter != null)
                {
                    rightFireHitCounter.hp = 0;
                }
                if (leftLaserHitCounter != null)
                {
                    leftLaserHitCounter.hp = 0;
                }
                if (rightLaserHitCounter != null)
                {
                    rightLaserHitCounter.hp = 0;
                }

                // Runs once: the win, the sounds and the bonus bursts. Later frames only run the
                // bullet transform below.
                if (!destroyed)
                {
                    // The win is scheduled 3500 ahead on the player ship's timer, not on the
                    // castle's.
                    StarGame.GetShipPlayer1().GetTimer().ScheduleAction(() => { 
                        
                        Level.Win();
                    }, 3500);

                    destroyed = true;
                    AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
                    AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
                    AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);

                    


                    // Three bonus bursts at fixed offsets from GetCenter(), all 200 above it, at x
                    // offsets 128, 320 and -64.
                    Bonus.BonusMultiExplosion(GetCenter() + new Vector2(128, -200),
                    8, Bonus.BonusType.LITTLE_POWER, 24, 16, 150);
                    Bonus.BonusMultiExplosion(GetCenter() + new Vector2(320, -200),
                    8, Bonus.BonusType.LITTLE_POWER, 24, 16, 150);
                    Bonus.BonusMultiExplosion(GetCenter() + new Vector2(-64, -200),
                    8, Bonus.BonusType.LITTLE_POWER, 24, 16, 150);
                }

                // Runs every frame while all cannons are gone, so bullets created after the
                // victory are also turned into bonuses.
                Level.TransformAllBulletsInBonus();
            }
        }

        /// <summary>
        /// Runs as the gate's death action and starts the castle's second phase: lasers, balk
        /// swings and bombs.
        /// </summary>
        void GateDeath()
        {
            // Six blasts spaced 256 / 6 ≈ 42.7 apart. Explosion x runs from pos.X - 32 to pos.X +
            // 181.3, and each bonus sits 80 to the right of its explosion. All are at pos.Y + 128,
            // which is 64 above the gate's top edge.
            int explCount = 6;
            for (int i = 0; i < explCount; i++)
            {
                StarGame.sceneManager.Add(new Explosion(new Vector2(pos.X - 32f + i * 256f / explCount, pos.Y - 64f) + gateOffset, TextureManager.explosionAnim,
                    TextureManager.explosionChunkAnim));
                Bonus.BonusExplosion(new Vector2(pos.X + 48f + i * 256f / explCount, pos.Y - 64f) + gateOffset, 8, Bonus.BonusType.LITTLE_POWER, -32);
            }

            gateDead = true;
            AudioManager.PlaySound(AudioManager.alarm4);

            // Laser attacks repeat from here on. The right arm's interval is 3000 less than the
            // left's, so the two arms do not keep firing together.
            GetTimer().ScheduleAction(AimLeftLaser, Balance.CASTLE_LASER_AIM_RATE, true);
            GetTimer().ScheduleAction(AimRightLaser, Balance.CASTLE_LASER_AIM_RATE - 3000, true);




            // Sets the balk swings moving. Update advances them from now on because gateDead is
            // true.
            leftLaserBalkAngle.growState = Range.GrowState.GROW_DOWN;
            rightLaserBalkAngle.growState = Range.GrowState.GROW_UP;

            AudioManager.PlaySound(AudioManager.s40["vzriv 4egoto bolshogo 1.wav"]);
            AudioManager.PlaySound(AudioManager.s40["vzriv 4egoto bolshogo 2.wav"]);
            AudioManager.PlaySound(AudioManager.s40["vzriv 4egoto bolshogo 3.wav"]);

            // Every 10000, two bombs launch from fixed points (256, 0) and (1024, 0) that do not
            // follow pos. They head mostly down, with a random sideways part from -25 to 24.
            GetTimer().ScheduleAction(() => {
                Vector2 gunPos = new Vector2(256, 0);
                Vector2 gunDest = new Vector2(-25 + Misc.rand.Next(50), 100);
                AimBomb(gunPos, gunDest);
                gunPos = new Vector2(1024, 0);
                gunDest = new Vector2(-25 + Misc.rand.Next(50), 100);
                AimBomb(gunPos, gunDest);
            }, 10000, true);

            // Extra MISSLE burst on the same row as the gate bonuses, at x = pos.X + 48 + 256 -
            // 128 - 32 = pos.X + 144.
            Bonus.BonusExplosion(new Vector2(pos.X + 48f + 256f - 128f - 32f, pos.Y - 64f) + gateOffset, 4, Bonus.BonusType.MISSLE);
        }
         
        /// <summary>
        /// Paints back to front: walls, fire bases, soldiers and general, cannons, fire balks and
        /// arms, napalm, laser balks and bases, gate, laser heads, beams, and finally base.Draw on
        /// top.
        /// </summary>
        public override void Draw(Camera camera)
        {
            camera.Draw(walls512Anim, pos - Misc.v128);
            //LEFT/TOP
            camera.Draw(fireBaseAnim, GetLeftFireBase(), drawColor, 0, Misc.v64);
            camera.Draw(fireBaseAnim, GetRightFireBase(), drawColor, 0, Misc.v64);

            // 3 × 3 soldier grid on a 48 step with the centre cell (1, 1) skipped, which leaves 8
            // soldiers. The general is drawn separately.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (!(i == 1 && j == 1))
                        camera.Draw(soldatAnim, pos + new Vector2(i * 48, j * 48) + Misc.v48);
                }
            }

            // The white flag version is drawn 48 higher than the regular general.
            if (!destroyed)
            {
                camera.Draw(generalAnim, pos + Misc.v48 * 2);
            }
            else
            {
                camera.Draw(generalWhiteFlagAnim, pos + Misc.v48 * 2 + new Vector2(0, -48));
            }

            // Each cannon is drawn muzzle, middle, then base, and only while its counter exists.
            // The muzzle and middle rotate with cannonAngle; the base is drawn unrotated.
            if (leftCannonHitCounter != null)
            {
                camera.Draw(cannonMuzzleAnim, GetCannonMuzzleBase(0), leftCannonDrawColor, cannonAngle,
                    new Vector2(16, 32));
                camera.Draw(cannonMiddleAnim, GetCannonBase(0), leftCannonDrawColor, cannonAngle, new Vector2(16, 16));
                camera.Draw(cannonBaseAnim, GetCannonBase(0) - Misc.v24, leftCannonDrawColor);
            }
            //CENTER
            if (centerCannonHitCounter != null)
            {
                camera.Draw(cannonMuzzleAnim, GetCannonMuzzleBase(1), centerCannonDrawColor, cannonAngle,
                    new Vector2(16, 32));
                camera.Draw(cannonMiddleAnim, GetCannonBase(1), centerCannonDrawColor, cannonAngle, new Vector2(16, 16));
                camera.Draw(cannonBaseAnim, GetCannonBase(1) - Misc.v24, centerCannonDrawColor);
            }
            //RIGHT
            if (rightCannonHitCounter != null)
            {
                camera.Draw(cannonMuzzleAnim, GetCannonMuzzleBase(2), rightCannonDrawColor, cannonAngle,
                    new Vector2(16, 32));
                camera.Draw(cannonMiddleAnim, GetCannonBase(2), rightCannonDrawColor, cannonAngle, new Vector2(16, 16));
                camera.Draw(cannonBaseAnim, GetCannonBase(2) - Misc.v24, rightCannonDrawColor);
            }

            // Balks are drawn for both arms whether or not the arm survives. Only the end piece,
            // barrel, muzzle and pump below depend on the arm's counter.
            camera.Draw(fireBalkEndAnim, GetLeftFireBalkEndBase(), drawColor, leftFireBaseAngle, new Vector2(24, 80));
            camera.Draw(fireBalkEndAnim, GetRightFireBalkEndBase(), drawColor, rightFireBaseAngle, new Vector2(24, 80));
            camera.Draw(fireBalkBaseAnim, GetLeftFireBase(), drawColor, leftFireBaseAngle, new Vector2(32, 96));
            camera.Draw(fireBalkBaseAnim, GetRightFireBase(), drawColor, rightFireBaseAngle, new Vector2(32, 96));

            if (leftFireHitCounter != null)
            {
                camera.Draw(fireBaseAnim, GetLeftFireEnd(), drawColor, 0, Misc.v64);
                camera.Draw(fireBarrelAnim, GetLeftBarrel(32f), leftFireDrawColor, leftFireAngle, Misc.v64);
                camera.Draw(fireMuzzleAnim, GetLeftBarrel(-96), leftFireDrawColor, leftFireAngle,
                    new Vector2(12, 64));
                camera.Draw(firePumpAnim, GetLeftBarrel(-32), leftFireDrawColor, leftFireAngle,
                    Misc.v32);
            }

            if (rightFireHitCounter != null)
            {
                camera.Draw(fireBaseAnim, GetRightFireEnd(), drawColor, 0, Misc.v64);
                camera.Draw(fireBarrelAnim, GetRightBarrel(32f), rightFireDrawColor, rightFireAngle, Misc.v64);
                camera.Draw(fireMuzzleAnim, GetRightBarrel(-96), rightFireDrawColor, rightFireAngle,
                    new Vector2(12, 64));
                camera.Draw(firePumpAnim, GetRightBarrel(-32), rightFireDrawColor, rightFireAngle,
                    Misc.v32);
            }

            // During a burst the start animation plays until it ends, then the loop. After a
            // burst, the end animation plays only if a start had finished and the end has not yet
            // ended.
            if (fire)
            {
                if (!napalmStartAnim.IsEnded())
                {
                    // Napalm is drawn only for arms whose counter exists, although both arms share
                    // one burst schedule.
                    if (leftFireHitCounter != null)
                    {
                        camera.Draw(napalmStartAnim, GetLeftFireMuzzle(), drawColor, leftFireAngle + (float)Math.PI,
                           new Vector2(24, 384));
                    }
                    if (rightFireHitCounter != null)
                    {
                        camera.Draw(napalmStartAnim, GetRightFireMuzzle(), drawColor, rightFireAngle + (float)Math.PI,
                           new Vector2(24, 384));
                    }
                }
                else
                {
                    if (leftFireHitCounter != null)
                    {
                        camera.Draw(napalmLoopAnim, GetLeftFireMuzzle(), drawColor, leftFireAngle + (float)Math.PI,
                            new Vector2(24, 384));
                    }
                    if (rightFireHitCounter != null)
                    {
                        camera.Draw(napalmLoopAnim, GetRightFireMuzzle(), drawColor, rightFireAngle + (float)Math.PI,
                            new Vector2(24, 384));
                    }
                }
            }
            else if (napalmStartAnim.IsEnded() && !napalmEndAnim.IsEnded())
            {
                if (leftFireHitCounter != null)
                {
                    camera.Draw(napalmEndAnim, GetLeftFireMuzzle(), drawColor, leftFireAngle + (float)Math.PI,
                        new Vector2(24, 384));
                }
                if (rightFireHitCounter != null)
                {
                    camera.Draw(napalmEndAnim, GetRightFireMuzzle(), drawColor, rightFireAngle + (float)Math.PI,
                        new Vector2(24, 384));
                }
            }
            //BALK
            camera.Draw(laserBalkAnim, GetLeftLaserBalk(), drawColor, leftLaserBalkAngle,
                new Vector2(192, 18));
            camera.Draw(laserBalk2Anim, GetRightLaserBalk(), drawColor, rightLaserBalkAngle,
                new Vector2(0, 18));

            camera.Draw(fireBaseAnim, GetLeftLaserBase(), drawColor, leftLaserBalkAngle, Misc.v64);
            camera.Draw(fireBaseAnim, GetRightLaserBase(), drawColor, rightLaserBalkAngle, Misc.v64);
            // The gate is drawn only while its counter exists, after the balks and laser bases, so
            // it covers them.
            if (gateHitCounter != null)
            {
                camera.Draw(gateAnim, pos + gateOffset, gateDrawColor);

            }
            //LASER BASES
            if (leftLaserHitCounter != null)
            {
                camera.Draw(laserMuzzleAnim, GetLeftLaserBase(), leftLaserDrawColor, leftLaserAngle,
                    new Vector2(48, 0));
                camera.Draw(laserWheelAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, 0, -32),
                    leftLaserDrawColor, leftLaserAngle + wheelAngle, new Vector2(48, 48));
                camera.Draw(laserWheelAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, 0, 32),
                    leftLaserDrawColor, leftLaserAngle - wheelAngle, new Vector2(48, 48));
                camera.Draw(laserBaseAnim, GetLeftLaserBase(), leftLaserDrawColor, leftLaserAngle,
                    new Vector2(64, 48));
                // GetLaserLamp places lamps at x ±64 across the head and y -32, 0 and 32 along it.
                // Along each side the two lamp animations alternate.
                camera.Draw(laserLamp2Anim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, 64, 0),
                    leftLaserDrawColor, leftLaserAngle + (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLampAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, -64, 0),
                    leftLaserDrawColor, leftLaserAngle - (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLampAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, 64, 32),
                    leftLaserDrawColor, leftLaserAngle + (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLamp2Anim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, -64, 32),
                    leftLaserDrawColor, leftLaserAngle - (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLampAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, 64, -32),
                    leftLaserDrawColor, leftLaserAngle + (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLamp2Anim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, -64, -32),
                    leftLaserDrawColor, leftLaserAngle - (float)Math.PI / 2, new Vector2(12, 32));
                // Each halo sits on a lamp drawn with the animation whose frame is tested here, so
                // every halo turns on and off with its own lamp.
                if (laserLampAnim.GetCurrentFrame() >= 2)
                {
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, 64, -32),
                        leftLaserDrawColor, leftLaserAngle + (float)Math.PI / 2, new Vector2(24, 48));
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, -64, 0),
                        leftLaserDrawColor, leftLaserAngle - (float)Math.PI / 2, new Vector2(24, 48));
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, 64, 32),
                        leftLaserDrawColor, leftLaserAngle + (float)Math.PI / 2, new Vector2(24, 48));
                }
                if (laserLamp2Anim.GetCurrentFrame() >= 2)
                {
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, -64, 32),
                        leftLaserDrawColor, leftLaserAngle - (float)Math.PI / 2, new Vector2(24, 48));
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, 64, 0),
                        leftLaserDrawColor, leftLaserAngle + (float)Math.PI / 2, new Vector2(24, 48));
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetLeftLaserBase(), leftLaserAngle, -64, -32),
                        leftLaserDrawColor, leftLaserAngle - (float)Math.PI / 2, new Vector2(24, 48));
                }
            }

            // Mirrors the left head: wheel directions and the lamp animation assigned to each spot
            // are swapped.
            if (rightLaserHitCounter != null)
            {

                camera.Draw(laserMuzzleAnim, GetRightLaserBase(), rightLaserDrawColor, rightLaserAngle,
                    new Vector2(48, 0));
                camera.Draw(laserWheelAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, 0, -32),
                    rightLaserDrawColor, rightLaserAngle - wheelAngle, new Vector2(48, 48));
                camera.Draw(laserWheelAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, 0, 32),
                    rightLaserDrawColor, rightLaserAngle + wheelAngle, new Vector2(48, 48));
                camera.Draw(laserBaseAnim, GetRightLaserBase(), rightLaserDrawColor, rightLaserAngle,
                    new Vector2(64, 48));
                camera.Draw(laserLampAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, 64, 0),
                    rightLaserDrawColor, rightLaserAngle + (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLamp2Anim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, -64, 0),
                    rightLaserDrawColor, rightLaserAngle - (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLamp2Anim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, 64, 32),
                    rightLaserDrawColor, rightLaserAngle + (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLampAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, -64, 32),
                    rightLaserDrawColor, rightLaserAngle - (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLamp2Anim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, 64, -32),
                    rightLaserDrawColor, rightLaserAngle + (float)Math.PI / 2, new Vector2(12, 32));
                camera.Draw(laserLampAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, -64, -32),
                    rightLaserDrawColor, rightLaserAngle - (float)Math.PI / 2, new Vector2(12, 32));
                if (laserLamp2Anim.GetCurrentFrame() >= 2)
                {
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, 64, -32),
                        rightLaserDrawColor, rightLaserAngle + (float)Math.PI / 2, new Vector2(24, 48));
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, -64, 0),
                        rightLaserDrawColor, rightLaserAngle - (float)Math.PI / 2, new Vector2(24, 48));
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, 64, 32),
                        rightLaserDrawColor, rightLaserAngle + (float)Math.PI / 2, new Vector2(24, 48));
                }
                if (laserLampAnim.GetCurrentFrame() >= 2)
                {
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, -64, 32),
                        rightLaserDrawColor, rightLaserAngle - (float)Math.PI / 2, new Vector2(24, 48));
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, 64, 0),
                        rightLaserDrawColor, rightLaserAngle + (float)Math.PI / 2, new Vector2(24, 48));
                    camera.Draw(laserLampOreolAnim, GetLaserLamp(GetRightLaserBase(), rightLaserAngle, -64, -32),
                        rightLaserDrawColor, rightLaserAngle - (float)Math.PI / 2, new Vector2(24, 48));
                }
            }

            // Beam parts need both the attack flag and a living counter.
            if (leftBeam && leftLaserHitCounter != null)
            {
                // The beam is drawn from the muzzle with leftBeamRect, whose height tracks
                // leftBeamRange. The end cap is placed with length -range + 64 along the laser
                // angle, so it moves out as the beam grows.
                camera.Draw(beamAnim, GetLeftLaserMuzzle(), leftBeamRect, drawColor, leftLaserAngle, new Vector2(32, 0));
                camera.Draw(beamEndAnim, GetLeftLaserMuzzle() +
                    Geom2DHelper.MakeTentakle(leftLaserAngle, -(float)(float)leftBeamRange + 64), drawColor,
                    leftLaserAngle + (float)Math.PI, new Vector2(64, 128));
            }

            if (leftSparks && leftLaserHitCounter != null)
            {
                camera.Draw(beamSparksAnim, GetLeftLaserMuzzle(), drawColor, leftLaserAngle + (float)Math.PI, beam_base_origin);
            }

            if (rightBeam && rightLaserHitCounter != null)
            {
                camera.Draw(beamAnim, GetRightLaserMuzzle(),
                    rightBeamRect, drawColor, rightLaserAngle, new Vector2(32, 0));

                camera.Draw(beamEndAnim, GetRightLaserMuzzle() +
                    Geom2DHelper.MakeTentakle(rightLaserAngle, -(float)(float)rightBeamRange + 64), drawColor,
                    rightLaserAngle + (float)Math.PI, new Vector2(64, 128));
            }

            if (rightSparks && rightLaserHitCounter != null)
            {
                camera.Draw(beamSparksAnim, GetRightLaserMuzzle(), drawColor,
                    rightLaserAngle + (float)Math.PI, beam_base_origin);
            }

            // The base class draws last, over every castle part.
            base.Draw(camera);
        }


        /// <summary>
        /// Delay step between chained explosions in the part death actions.
        /// </summary>
        private static readonly int intervalBoom = 80;
        /// <summary>
        /// Cannon i sits 48 * i to the right of the first one. For i = 1 this is pos + (96, 192) +
        /// Misc.v24, which is also the point Update aims from.
        /// </summary>
        private Vector2 GetCannonBase(int i)
        {
            return pos + new Vector2(48 + 48 * i, 192) + Misc.v24;
        }
        /// <summary>
        /// Uses the recoil Range for cannon i; any i outside 0–2 keeps dist at 48. Both offset
        /// terms use cannonAngle, one with length dist and one with length -96.
        /// </summary>
        private Vector2 GetCannonMuzzleBase(int i)
        {
            float dist = 48;

            if (i == 0)
            {
                dist = cannonOffset1;
            }
            if (i == 1)
            {
                dist = cannonOffset2;
            }
            if (i == 2)
            {
                dist = cannonOffset3;
            }
            return GetCannonBase(i) + Geom2DHelper.MakeTentakle(cannonAngle, dist) + Geom2DHelper.MakeTentakle(cannonAngle, -96);
        }
        /// <summary>
        /// Shot spawn point: the muzzle base plus a length of -32 along cannonAngle, the same sign
        /// as the -96 term in GetCannonMuzzleBase.
        /// </summary>
        private Vector2 GetCannonMuzzle(int i)
        {
            float radius = 32;
            return GetCannonMuzzleBase(i) + Geom2DHelper.MakeTentakle(cannonAngle, -radius);
        }

        private void Aim0()
        {
            Aim(0);
        }
        private void Aim1()
        {
            Aim(1);
        }
        private void Aim2()
        {
            Aim(2);
        }
        /// <summary>
        /// Picks cannon 0, 1 or 2 at random. Aim returns early for a dead cannon, so the shot rate
        /// falls as cannons are destroyed.
        /// </summary>
        private void AimRand()
        {
            Aim(Misc.rand.Next(3));
        }
        /// <summary>
        /// Fires one green shot from cannon i along its barrel, plays the shot effects, and starts
        /// that cannon's recoil.
        /// </summary>
        private void Aim(int i)
        {
            if (i == 0 && leftCannonHitCounter == null)
                return;
            if (i == 1 && centerCannonHitCounter == null)
                return;
            if (i == 2 && rightCannonHitCounter == null)
                return;

            // Direction is muzzle minus base, so the shot follows the barrel. It is normalised,
            // then scaled to CASTLE_CANNON_PROJECTILE_SPEED.
            Vector2 dest = GetCannonMuzzle(i) - GetCannonBase(i);

            dest.Normalize();
            dest *= Balance.CASTLE_CANNON_PROJECTILE_SPEED;

            // Offsetting the spawn by -8 centres the 16×16 rectangle on the muzzle point.
            EnemyProjectile p = new EnemyProjectile(GetCannonMuzzle(i) - new Vector2(8), new Rectangle(0, 0, 16, 16),
                TextureManager.bullet_circle_12[TextureManager.BULLET_GREEN].MakeAnim(),
                Balance.CASTLE_CANNON_PROJECTILE_DAMAGE, dest, true, 8);

            StarGame.sceneManager.Add(p);
            // Steam is emitted 32 below the projectile's centre.
            EmmitCannonSteam(p.GetCenter() + new Vector2(0, 32), 250);
            AudioManager.PlaySound(AudioManager.cannon_shoot);

            // Selects the recoil Range for cannon i. Its growState goes to GROW_UP, and OnMax sets
            // GROW_DOWN, so the muzzle moves and then returns.
            Range cannonOffset = cannonOffset1;
            if (i == 1)
            {
                cannonOffset = cannonOffset2;
            }
            if (i == 2)
            {
                cannonOffset = cannonOffset3;
            }

            cannonOffset.growState = Range.GrowState.GROW_UP;
            cannonOffset.OnMax(() => cannonOffset.growState = Range.GrowState.GROW_DOWN);
        }

        /// <summary>
        /// The fire bases are 384 apart and 320 below pos; the left one is 64 to the left of pos.
        /// </summary>
        private Vector2 GetLeftFireBase()
        {
            return pos + new Vector2(-64, 320);
        }
        private Vector2 GetRightFireBase()
        {
            return GetLeftFireBase() + new Vector2(384, 0);
        }
        /// <summary>
        /// Balk end is the base plus a length of leftFireOffset along leftFireBaseAngle. The fire
        /// end below adds another 64 along the same angle.
        /// </summary>
        private Vector2 GetLeftFireBalkEndBase()
        {
            return GetLeftFireBase() + Geom2DHelper.MakeTentakle(leftFireBaseAngle, leftFireOffset);
        }
        private Vector2 GetRightFireBalkEndBase()
        {
            return GetRightFireBase() + Geom2DHelper.MakeTentakle(rightFireBaseAngle, rightFireOffset);
        }
        private Vector2 GetLeftFireEnd()
        {
            return GetLeftFireBalkEndBase() + Geom2DHelper.MakeTentakle(leftFireBaseAngle, 64);
        }
        private Vector2 GetRightFireEnd()
        {
            return GetRightFireBalkEndBase() + Geom2DHelper.MakeTentakle(rightFireBaseAngle, 64);
        }
        /// <summary>
        /// Points along the barrel angle from the fire end: 32 for the barrel, -32 for the pump,
        /// -96 for the muzzle.
        /// </summary>
        private Vector2 GetLeftBarrel(float i)
        {
            return GetLeftFireEnd() +
                Geom2DHelper.MakeTentakle(leftFireAngle, i);
        }
        private Vector2 GetRightBarrel(float i)
        {
            return GetRightFireEnd() +
                Geom2DHelper.MakeTentakle(rightFireAngle, i);
        }
        private Vector2 GetLeftFireMuzzle()
        {
            return GetLeftBarrel(-96);
        }
        private Vector2 GetRightFireMuzzle()
        {
            return GetRightBarrel(-96);
        }
        /// <summary>
        /// Laser balk pivots: the left one is at pos - Misc.v32, and the right one is 320 further
        /// right.
        /// </summary>
        private Vector2 GetLeftLaserBalk()
        {
            return pos - Misc.v32;
        }
        private Vector2 GetRightLaserBalk()
        {
            return pos - Misc.v32 + new Vector2(320, 0);
        }
        /// <summary>
        /// The laser base is 253 back along the balk angle turned by π/4 (left) or -π/4 (right), so
        /// it moves as the balk swings.
        /// </summary>
        private Vector2 GetLeftLaserBase()
        {
            return GetLeftLaserBalk() + Geom2DHelper.MakeTentakle(leftLaserBalkAngle + (float)Math.PI / 4, -253);
        }
        private Vector2 GetRightLaserBase()
        {
            return GetRightLaserBalk() + Geom2DHelper.MakeTentakle(rightLaserBalkAngle - (float)Math.PI / 4, -253);
        }
        /// <summary>
        /// x is measured on angle + π/2, across the head, and y on angle itself, along it. Draw
        /// places the lamps and wheels on this grid.
        /// </summary>
        private Vector2 GetLaserLamp(Vector2 basePosi, float angle, float x, float y)
        {
            return basePosi + Geom2DHelper.MakeTentakle(angle + (float)Math.PI / 2, x) +
                Geom2DHelper.MakeTentakle(angle, y);
        }

        /// <summary>
        /// Starts a fire burst lasting CASTLE_FIRE_AIM_DURATION. It resets the start animation,
        /// adds collision shots repeating every CASTLE_FIRE_COHERENCE, and schedules a stop that
        /// clears them and restarts the end animation.
        /// </summary>
        private void AimFire()
        {
            napalmStartAnim.Reset();
            fire = true;
            GetTimer().ScheduleAction(() =>
            {
                fire = false;
                napalmEndAnim.Reset();
                fireTimer.Clear();
            }, Balance.CASTLE_FIRE_AIM_DURATION);
            // Shots run on fireTimer, so the stop clears all of them with one Clear() call.
            fireTimer.ScheduleAction(AimFireColl, Balance.CASTLE_FIRE_COHERENCE, true);

            // The sound plays only while at least one fire arm remains; the burst timing runs
            // either way.
            if (leftFireHitCounter != null || rightFireHitCounter != null)
            {
                AudioManager.PlaySound(AudioManager.s40["vistrel ognemeta.wav"]);
                AudioManager.PlaySound(AudioManager.s40["vistrel ognemeta.wav"]);
                AudioManager.PlaySound(AudioManager.s40["vistrel ognemeta.wav"]);
                AudioManager.PlaySound(AudioManager.s40["vistrel ognemeta.wav"]);
                AudioManager.PlaySound(AudioManager.s40["vistrel ognemeta.wav"]);
            }
        }
        /// <summary>
        /// Each tick builds one 48×48 shot per arm along muzzle minus fire end, capped at 384 with
        /// SetMaxDist. A dead arm's shot is built but not added to the scene.
        /// </summary>
        private void AimFireColl()
        {
            Vector2 dest = GetLeftFireMuzzle() - GetLeftFireEnd();

            dest.Normalize();
            dest *= Balance.CASTLE_FIRE_SPEED;
            // Carries voidAnim instead of a bullet sprite. What the player sees of the stream
            // comes from the napalm animations in Draw.
            EnemyProjectile p = new EnemyProjectile(GetLeftFireMuzzle() - Misc.v24, new Rectangle(0, 0, 48, 48),
                TextureManager.voidAnim.MakeAnim(), Balance.CASTLE_FIRE_DAMAGE, dest, false, 24); 
            p.SetMaxDist(384);

            if (leftFireHitCounter != null)
                StarGame.sceneManager.Add(p);

            dest = GetRightFireMuzzle() - GetRightFireEnd();

            dest.Normalize();
            dest *= Balance.CASTLE_FIRE_SPEED;
            p = new EnemyProjectile(GetRightFireMuzzle() - Misc.v24, new Rectangle(0, 0, 48, 48),
                TextureManager.voidAnim.MakeAnim(), Balance.CASTLE_FIRE_DAMAGE, dest, false, 24);
            p.SetMaxDist(384);

            if (rightFireHitCounter != null)
                StarGame.sceneManager.Add(p);
        }
        /// <summary>
        /// One 48×48 shot from the muzzle along muzzle minus base, at CASTLE_LASER_SPEED and
        /// without a distance cap. It repeats every CASTLE_LASER_COHERENCE while the beam is on.
        /// </summary>
        private void AimLeftLaserColl()
        {
            if (leftLaserHitCounter == null) return;

            Vector2 dest = GetLeftLaserMuzzle() - GetLeftLaserBase();

            dest.Normalize();
            dest *= Balance.CASTLE_LASER_SPEED;

            EnemyProjectile p = new EnemyProjectile(GetLeftLaserMuzzle() - Misc.v24, new Rectangle(0, 0, 48, 48),
                TextureManager.voidAnim.MakeAnim(), Balance.CASTLE_LASER_DAMAGE, dest, false, 24);

            StarGame.sceneManager.Add(p);
        }
        private void AimRightLaserColl()
        {
            if (rightLaserHitCounter == null) return;

            Vector2 dest = GetRightLaserMuzzle() - GetRightLaserBase();

            dest.Normalize();
            dest *= Balance.CASTLE_LASER_SPEED;

            EnemyProjectile p = new EnemyProjectile(GetRightLaserMuzzle() - Misc.v24, new Rectangle(0, 0, 48, 48),
                TextureManager.voidAnim.MakeAnim(), Balance.CASTLE_LASER_DAMAGE, dest, false, 24);

            StarGame.sceneManager.Add(p);
        }

        /// <summary>
        /// The muzzle is placed with length -192 along the head angle from the laser base. The
        /// beam, sparks and collision shots all start here.
        /// </summary>
        private Vector2 GetLeftLaserMuzzle()
        {
            return GetLeftLaserBase() + Geom2DHelper.MakeTentakle(leftLaserAngle, -192);
        }
        private Vector2 GetRightLaserMuzzle()
        {
            return GetRightLaserBase() + Geom2DHelper.MakeTentakle(rightLaserAngle, -192);
        }
        /// <summary>
        /// One laser attack: sparks at once, then beam, growth and collision shots after
        /// CASTLE_LASER_CHARGE_BEFORE_AIM, and everything off after CASTLE_LASER_AIM_DURATION. The
        /// stop comes after the start only while the charge delay is the shorter of the two.
        /// </summary>
        private void AimLeftLaser()
        {
            if (leftLaserHitCounter == null)
                return;

            leftSparks = true;

            GetTimer().ScheduleAction(() =>
            {
                leftBeam = true;
                leftBeamRange.growState = Range.GrowState.GROW_UP;

                leftBeamTimer.ScheduleAction(AimLeftLaserColl, Balance.CASTLE_LASER_COHERENCE, true);
                AudioManager.PlaySound(AudioManager.s40["vistrel energiei neobichnii.wav"]);
            }, Balance.CASTLE_LASER_CHARGE_BEFORE_AIM);

            // Puts the beam length back to 1, fixes it there, and drops the repeating collision
            // shots.
            GetTimer().ScheduleAction(() =>
            {
                leftSparks = false;
                leftBeam = false;

                leftBeamRange.SetValue(1);
                leftBeamRange.growState = Range.GrowState.FIX;
                leftBeamTimer.Clear();
            }, Balance.CASTLE_LASER_AIM_DURATION);

            AudioManager.PlaySound(AudioManager.s40["vilet vraga s avianosca.wav"]);
        }
        /// <summary>
        /// Same sequence for the right arm, using rightBeamTimer, rightBeamRange and the right
        /// flags.
        /// </summary>
        private void AimRightLaser()
        {
            if (rightLaserHitCounter == null)
                return;

            rightSparks = true;

            GetTimer().ScheduleAction(() =>
            {
                rightBeam = true;
                rightBeamRange.growState = Range.GrowState.GROW_UP;

                rightBeamTimer.ScheduleAction(AimRightLaserColl, Balance.CASTLE_LASER_COHERENCE, true);
                AudioManager.PlaySound(AudioManager.s40["vistrel energiei neobichnii.wav"]);
            }, Balance.CASTLE_LASER_CHARGE_BEFORE_AIM);

            GetTimer().ScheduleAction(() =>
            {
                rightSparks = false;
                rightBeam = false;

                rightBeamRange.SetValue(1);
                rightBeamRange.growState = Range.GrowState.FIX;
                rightBeamTimer.Clear();
            }, Balance.CASTLE_LASER_AIM_DURATION);
            AudioManager.PlaySound(AudioManager.s40["vilet vraga s avianosca.wav"]);

        }

        /// <summary>
        /// Launches one shell that, when it dies, adds a cloud and a burst of 32 red chunks.
        /// </summary>
        private void AimBomb(Vector2 muzzlePoint, Vector2 dest)
        {
            // Vector2 is a struct, so normalising dest leaves the caller's vector unchanged. The
            // speed is fixed at 30.
            dest.Normalize();
            dest *= 30; // velocity!


            var p = new EnemyProjectile(muzzlePoint + new Vector2(-12f),
                new Rectangle(0, 0, 24, 24), big_cannon_proj,
                Balance.TURTLE_BOMB_PROJECTILE_DAMAGE, dest, false, 12);
            // Travel distance is capped at a random value from 200 to 399.
            p.SetMaxDist(200 + Misc.rand.Next(200));
            // The cloud is moved 64 up and left of the shell centre. The chunks start at cloud.pos
            // + 64, which puts them back at that centre.
            p.deathAction = () =>
            {
                var bombClouds = Misc.GetRandomExplosion(p.GetCenter(), 1, TextureManager.explosionAnim,
                    TextureManager.voidAnim);
                bombClouds.pos -= new Vector2(64);
                StarGame.sceneManager.Add(bombClouds);
                // For each of the 16 directions two chunks launch, one at full speed and one at 1
                // / 1.5 of it, giving two rings of 16.
                foreach (Vector2 i in Misc.GetVectorsCircularFromCenter(16))
                {
                    Vector2 dest1 = i;
                    dest1.Normalize();
                    dest1 *= Balance.TURTLE_BOMB_CHUNK_PROJECTILE_SPEED;
                    StarGame.sceneManager.Add(new EnemyProjectile(bombClouds.pos + new Vector2(64),
                        new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_RED].MakeAnim(),
                        Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, dest1, false, 8));
                    StarGame.sceneManager.Add(new EnemyProjectile(bombClouds.pos + new Vector2(64),
                        new Rectangle(0, 0, 16, 16), TextureManager.bullet_circle_16[TextureManager.BULLET_RED].MakeAnim(),
                        Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, dest1 / 1.5f, false, 8));
                }

                AudioManager.PlaySound(AudioManager.explosion3);
                AudioManager.PlaySound(AudioManager.explosion3);
            };
            StarGame.sceneManager.Add(p);
        }
    }
}
