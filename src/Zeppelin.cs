/*
 * Runs a two-stage boss enemy. The boss descends into place, slides its cannons out, then cycles
 * between sweeping sideways and swinging a fan of cannon shots, while Sputnik enemies leave its
 * side gates and fly at the player. Once the cell part's hit points run out, the core becomes the
 * only hit polygon, the two sponsons turn toward the player and fire, and waves of Sputniks
 * alternate with ZeppelinMorgenstern shots. Update advances a ZeppelinState machine every frame,
 * and the object's timer runs the repeating attacks; state and stage changes clear that timer and
 * schedule a new set. OnCollision moves stage from 0 to 1 to 2, and that number gates which
 * attacks fire and which parts are drawn.
 */
namespace StarAttack
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Media;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Every part position is an offset added to pos. Fields ending in 2korma are further offsets
    /// on top of kormaOffset, so moving kormaOffset moves the cell, core, axe and morgenstern parts
    /// together.
    /// </summary>
    public class Zeppelin : Enemy
    {
        private Vector2 basementOffset = new Vector2(100f, -48f);
        private Animation zeppelinAnim;
        private Animation basementAnim;
        private Animation kormaAnim;
        private Vector2 kormaOffset = new Vector2(104f, 196f);
        private Animation cellAnim;
        private Animation axeAnim;
        private Animation cannonAnim;
        private Animation sponsonCellAnim;
        private Animation sponsonAnim;
        private Animation sponsonRuinedAnim;
        private Animation shesterenkaAnim;
        private Animation morgensternAnim;
        private Animation morgensternCellAnim;
        private Animation morgensternMountAnim;
        private Animation coreAnim;
        private Animation deltaGateAnim;
        private Animation vintAnim;
        private Animation vintReverseAnim;
        /// <summary>
        /// With kormaOffset this puts the cell sprite and the stage 0 hit polygon at pos + (120,
        /// 212).
        /// </summary>
        private Vector2 cellOffset2korma = new Vector2(16f, 16f);
        private Vector2 coreOffset2korma = new Vector2(18f, -24f);
        private Vector2 axeOffset2korma = new Vector2(32f, -80f);
        private Vector2 leftSponsonOffset = new Vector2(50f, 282f);
        private Vector2 rightSponsonOffset = new Vector2(250f, 282f);
        private Vector2 leftMorgensternOffset2Korma = new Vector2(4f, 18f);
        private Vector2 rightMorgensternOffset2Korma = new Vector2(44f, 18f);
        private Vector2 leftMorgensternMountOffset2Korma = new Vector2(12f, 4f);
        private Vector2 rightMorgensternMountOffset2Korma = new Vector2(54f, 4f);
        /// <summary>
        /// Draw adds these to deltaMuzzleOffsets[0..2] and [3..5] to place the left gate sprites
        /// and the mirrored right gate sprites.
        /// </summary>
        private Vector2 leftGatesOffset = new Vector2(-8f, -32f);
        private Vector2 rightGatesOffset = new Vector2(-56f, -32f);
        /// <summary>
        /// Filled by the constructor with four points at x 150, spaced between_vint_offset (16)
        /// apart in y: -8, 8, 24 and 40.
        /// </summary>
        private Vector2[] backVints;
        private Animation projAnim;
        private Animation sponsonProj;
        /// <summary>
        /// Pivot of the cannon fan, relative to pos; GetCannonPos adds pos to it.
        /// </summary>
        private Vector2 cellCenter;
        private Vector2 startPos;
        /// <summary>
        /// Angle offsets in radians around cannonAngle, one per barrel: ±π/12 and ±π/4.
        /// GetMuzzlePoints, Aim and both draw methods loop over this array, so its length sets the
        /// number of barrels.
        /// </summary>
        private float[] cannonDiffs = new float[] { -0.2617994f, -0.7853982f, 0.2617994f, 0.7853982f };
        /// <summary>
        /// Distance from cellCenter at which each barrel is drawn; it moves between retracted and
        /// extended, and its OnMin/OnMax handlers drive the reload cycle.
        /// </summary>
        private Range cannonVidvig;
        /// <summary>
        /// Angle that opens the sponson cell halves; Update advances it only in stage 1.
        /// </summary>
        private Range sponsonRot = new Range(0f, 0.9f, 0.04f);
        /// <summary>
        /// Vertical offset added to both sponson centers. It starts at -64, stays there through
        /// stage 0, and in stage 1 NAVODKA waits until it reads 0.
        /// </summary>
        private Range sponsonVidvig = new Range(-64f, -64f, 0f, 3f);
        private Pulser xMovementPulser;
        private Pulser yMovementPulser;
        private Pulser ka4Pulser;
        /// <summary>
        /// Turn rate of the sponsons in NAVODKA, in radians per 100 ms of game time as passed to
        /// Misc.GetOffsetPro100Ms.
        /// </summary>
        private float navodkaSpeed = 0.3f;
        /// <summary>
        /// A sponson counts as aimed once it is within 0.1 radians of the angle to the player.
        /// </summary>
        private float navodkaAccurance = 0.1f;
        private Color leftSponsonDrawColor = Color.White;
        private Color rightSponsonDrawColor = Color.White;
        private bool leftSpansonAlive = true;
        private bool rightSpansonAlive = true;
        /// <summary>
        /// π; cannon sweeps in KA4 swing around this value, and FOCUS_CENTER returns the cannons to
        /// it.
        /// </summary>
        private float cannonAngle = 3.1415927f;
        private float sponsonShesterenkaRotationSpeed = 0.07f;
        private float leftSponsonAngle;
        private float rightSponsonAngle;
        /// <summary>
        /// Angles saved while each sponson is alive, so the ruined sprite keeps the last angle it
        /// was drawn at.
        /// </summary>
        private float leftSponsonAngleLast;
        private float rightSponsonAngleLast;
        /// <summary>
        /// 0 while the cell is the target, 1 while the core is the target, 2 while dying; every
        /// attack method returns early unless stage matches the one it belongs to.
        /// </summary>
        public int stage;
        private ZeppelinState zeppelinState;
        private ZeppelinMorgenstern leftMornestern;
        private ZeppelinMorgenstern rightMornestern;
        /// <summary>
        /// Set by the DIYING_TIME_BEFORE_TRASH timer in OnCollision and returned by IsTrash.
        /// </summary>
        private bool trash;
        private Vector2[] deltaMuzzleOffsets;
        private float sposnsonShesterenkaRotationL;
        private float sposnsonShesterenkaRotationR;
        /// <summary>
        /// The most recently constructed Zeppelin; the static Blink and Destroy methods act only
        /// through it.
        /// </summary>
        public static Zeppelin zep;
        /// <summary>
        /// Replaced by each constructor call; Update moves them to follow the sponsons and
        /// GetTilesForCollDetect hands them out.
        /// </summary>
        public static ZeppelinHitCounterSponsonProxy leftSponsonProxy = null;
        public static ZeppelinHitCounterSponsonProxy rightSponsonProxy = null;
        private static float APROACHING_SPEED = 7f;
        private static float APROACHING_END_Y = 48f;
        private static float CANNON_LENGTH = 64f;
        private static int X_SPEED = 10;
        private static int Y_SPEED = 7;
        private static float KA4_SPEED = 0.02f;
        private static float RELOAD_SPEED = 2f;
        /// <summary>
        /// Delay between a morgenstern shot and the next delta wave in stage 1.
        /// </summary>
        private static int XTX_SIDES_RATE = 1000;
        /// <summary>
        /// Time from the stage 2 hit until IsTrash turns true and the level is won; the 100
        /// scheduled explosions end at 2970, before it.
        /// </summary>
        private static int DIYING_TIME_BEFORE_TRASH = 3400;
        private static int X_MOVEMENT_COUNT = 2;
        private static int KA4_COUNT = 3;
        private static Microsoft.Xna.Framework.Color LINES_COLOR = new Microsoft.Xna.Framework.Color(39, 6, 0);
        /// <summary>
        /// Pairs of end points relative to pos; Draw joins element 2k to element 2k+1, giving 12
        /// segments from these 24 points.
        /// </summary>
        private static Vector2[] lines = new Vector2[] {
            new Vector2(93f, 59f), new Vector2(105f, 60f), new Vector2(97f, 107f), new Vector2(108f, 105f),
            new Vector2(97f, 137f), new Vector2(115f, 130f), new Vector2(97f, 170f), new Vector2(130f, 126f),
            new Vector2(97f, 200f), new Vector2(111f, 199f), new Vector2(86f, 258f), new Vector2(107f, 240f),
            new Vector2(207f, 59f), new Vector2(195f, 60f), new Vector2(203f, 107f), new Vector2(185f, 105f),
            new Vector2(203f, 137f), new Vector2(185f, 130f), new Vector2(203f, 170f), new Vector2(172f, 126f),
            new Vector2(203f, 200f), new Vector2(192f, 199f), new Vector2(212f, 258f), new Vector2(192f, 240f)
        };
        private static int between_vint_offset = 16;

        /// <summary>
        /// Sets up stage 0: it loads every part sprite, places the hit polygon on the cell only,
        /// starts the approach, and makes this object the static zep.
        /// </summary>
        public Zeppelin(Vector2 pos) : base(pos, 0f, new Microsoft.Xna.Framework.Rectangle(0, 0, 300, 300), Balance.ZEPPELIN_CELL_HP, Balance.ZEPPELIN_COLLISION_DAMAGE)
        {
            // Fresh proxies are made per boss, so any previous boss's proxies are no longer
            // reachable through the static fields.
            leftSponsonProxy = new ZeppelinHitCounterSponsonProxy();
            rightSponsonProxy = new ZeppelinHitCounterSponsonProxy();
            base.shadowScale = new Vector2(0.8f);
            base.shadowOffset = new Vector2(80f, 32f);
            // Stops the current track before starting the boss track.
            MediaPlayer.Stop();
            MediaPlayer.Play(AudioManager.bossBattle);
            this.zeppelinAnim = new Animation(TextureManager.lvl1_en_zep_zeppelin);
            this.basementAnim = new Animation(TextureManager.lvl1_en_zep_base);
            this.kormaAnim = new Animation(TextureManager.lvl1_en_zep_korma);
            this.cellAnim = new Animation(TextureManager.lvl1_en_zep_cell);
            this.axeAnim = new Animation(TextureManager.lvl1_en_zep_axe);
            this.cannonAnim = new Animation(TextureManager.lvl1_en_zep_cannon);
            this.sponsonCellAnim = new Animation(TextureManager.lvl1_en_zep_sponson_cell);
            this.sponsonAnim = new Animation(TextureManager.lvl1_en_zep_sponson);
            this.sponsonRuinedAnim = new Animation(TextureManager.lvl1_en_zep_sponson_ruined);
            this.shesterenkaAnim = new Animation(TextureManager.lvl1_en_zep_shesterenka);
            this.morgensternAnim = new Animation(TextureManager.lvl1_en_zep_morgenstern);
            this.morgensternCellAnim = new Animation(TextureManager.lvl1_en_zep_morgenstern_cell);
            this.morgensternMountAnim = new Animation(TextureManager.lvl1_en_zep_morgenstern_mount);
            this.coreAnim = new Animation(TextureManager.lvl1_en_zep_core);
            this.deltaGateAnim = new Animation(TextureManager.lvl1_en_zep_delta_gate);
            this.vintAnim = new Animation(TextureManager.lvl1_en_zep_vint);
            this.vintReverseAnim = new Animation(TextureManager.lvl1_en_zep_vint_r);
            this.projAnim = TextureManager.bullet_duga_12[TextureManager.BULLET_RED].MakeAnim();
            this.sponsonProj = TextureManager.bullet_circle_16[TextureManager.BULLET_RED].MakeAnim();
            // Six gate positions: indexes 0 to 2 on the left edge (x 0) and 3 to 5 on the right
            // edge (x 300), at y 50, 150 and 250.
            this.deltaMuzzleOffsets = new Vector2[] { new Vector2(0f, 50f), new Vector2(0f, 150f), new Vector2(0f, 250f), new Vector2(300f, 50f), new Vector2(300f, 150f), new Vector2(300f, 250f) };
            // The balance setting chooses the three-barrel fan, with offsets of 0 and ±3π/10;
            // otherwise the four-barrel array from the field initializer stays.
            if (Balance.ZEPPELIN_CANNON_NO == 3)
            {
                this.cannonDiffs = new float[] { -0.9424779f, 0f, 0.9424779f };
            }
            // (16, 16) + (104, 196) + (32, 48) gives (152, 260) from pos.
            this.cellCenter = (this.cellOffset2korma + this.kormaOffset) + new Vector2(32f, 48f);
            this.backVints = new Vector2[] { new Vector2(150f, -8f), new Vector2(150f, between_vint_offset - 8), new Vector2(150f, (between_vint_offset * 2) - 8), new Vector2(150f, (between_vint_offset * 3) - 8) };
            // Starts fully retracted at -44.8 (0.7 of CANNON_LENGTH, negated) and set to grow, but
            // Update does not advance it until the approach is over.
            this.cannonVidvig = new Range(-CANNON_LENGTH * 0.7f, -CANNON_LENGTH * 0.7f, 0f, RELOAD_SPEED);
            this.cannonVidvig.growState = Range.GrowState.GROW_UP;
            // Runs when the first slide-out finishes. This is the only way out of FIRST_VIDVIG, so
            // the boss starts sweeping and firing only once its cannons are fully out.
            // Update never advances cannonVidvig while APPROACHING, so this cannot fire before the
            // ship has arrived.
            this.cannonVidvig.OnMax(delegate {
                this.zeppelinState = ZeppelinState.X_MOV;
                this.GetTimer().ScheduleAction(new Action(this.Aim), Balance.ZEPPELIN_FIRE_RATE, true, Timer.FOREVER);
                this.GetTimer().ScheduleAction(new Action(this.AimDeltaAtShip), Balance.ZEPPELIN_FIRE_SPUTNIK_RATE, true, Timer.FOREVER);
            });
            // X sweeps between 400 left and 350 right of the spawn x at X_SPEED; FOCUS_CENTER and
            // NAVODKA reset its value to the current x before reuse.
            this.xMovementPulser = new Pulser(pos.X, pos.X - 400f, pos.X + 350f, X_SPEED);
            // Y range used only in XTX: from -52 to 148 around APROACHING_END_Y (48).
            this.yMovementPulser = new Pulser(APROACHING_END_Y, APROACHING_END_Y - 100f, APROACHING_END_Y + 100f, Y_SPEED);
            // Swings cannonAngle from 0.7π to 1.3π, which is π ± 0.3π, at KA4_SPEED.
            this.ka4Pulser = new Pulser(3.1415927f, 2.1991148f, 4.08407f, KA4_SPEED);
            this.startPos = pos;
            // The hit polygon is the cell image's rectangle moved to the cell's draw position, so
            // in stage 0 only the cell takes projectile hits.
            List<Vector2> points = CollisionDetector.MakeRectPoly(this.cellAnim.Image);
            for (int i = 0; i < points.Count; i++)
            {
                points[i] += this.cellOffset2korma + this.kormaOffset;
            }
            this.AddCollisionPolygon(points);
            this.SetCollisionType(CollisionDetector.CollisionType.POLY);
            // Must be set before any static Blink or Destroy call, because they read zep without
            // checking it.
            zep = this;
            // Each ZeppelinMorgenstern gets its mount point at construction; in stage 1 Update
            // keeps moving it with the hull.
            this.leftMornestern = new ZeppelinMorgenstern(this.GetLeftMorgensternMountPoint(), TextureManager.lvl1_en_zep_morgenstern);
            this.rightMornestern = new ZeppelinMorgenstern(this.GetRightMorgensternMountPoint(), TextureManager.lvl1_en_zep_morgenstern);
            Vector2[] smokeOffsets = new Vector2[] { new Vector2(4f, 0f), new Vector2(14f, 0f), new Vector2(44f, 0f), new Vector2(56f, 0f) };
            foreach (Vector2 smokeOffset in smokeOffsets)
            {
                ParticleEmitter emitter = new ParticleEmitter(StarGame.textureManager.jetSmokeParticle, pos, new Vector2(0f, 30f));
                emitter.SetMountOffset((this.kormaOffset + this.coreOffset2korma) + smokeOffset);
                emitter.SetMaxParticles(7);
                emitter.SetParticleEmittionFreq(100);
                emitter.SetScaleVariation(1f);
                emitter.SetMaxMoveLength(32f);
                emitter.SetMinDrawDistance(0f);
                emitter.SetMoveDirectionVariation(44);
                emitter.SetMoveDirection(new Vector2(0f, -1f));
            }
            // Four pipe smoke effects at fixed offsets; Update feeds each one GetCenter every
            // frame.
            this.effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(-24f, 34f), true, false));
            this.effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(-12f, 28f), true, false));
            this.effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(32f, 32f), true, false));
            this.effects.Add(new MyParticleEffect(TextureManager.pipe_smoke_n_emmiter, TextureManager.pipe_smoke_n_renderer, new Vector2(20f, 26f), true, false));
            SceneManager.GetLevel().Alarm(TextureManager.alarm_level_1);
        }

        /// <summary>
        /// Fires one projectile per barrel from the tip of that barrel. It runs from the repeating
        /// timer and does nothing once stage leaves 0.
        /// </summary>
        private void Aim()
        {
            if (this.stage != 0)
            {
                return;
            }
            // Each muzzle lies CANNON_LENGTH out from the cannon pivot at cannonAngle + diff, so
            // the direction from pivot to muzzle is the barrel's direction.
            foreach (Vector2 muzzle in this.GetMuzzlePoints(this.GetCannonPos(), CANNON_LENGTH))
            {
                Vector2 velocity = muzzle - this.GetCannonPos();
                velocity.Normalize();
                velocity *= Balance.ZEPPELIN_CANNON_PROJ_SPEED;
                // During the KA4 sweep each shot gets an extra x speed of speedPro100Ms, to the
                // left if xMovementPulser was last growing down and to the right otherwise.
                if (this.zeppelinState == ZeppelinState.KA4)
                {
                    velocity.X += ((this.xMovementPulser.growState == Range.GrowState.GROW_DOWN) ? -1f : 1f) * this.xMovementPulser.speedPro100Ms;
                }
                // The spawn point is shifted by (4, 4) so the 8 by 8 box is centred on the muzzle,
                // and the sprite is turned to face along the velocity.
                EnemyProjectile projectile = new EnemyProjectile(muzzle - (Vector2.One * 4f), new Microsoft.Xna.Framework.Rectangle(0, 0, 8, 8), this.projAnim, Balance.ZEPPELIN_PROJECTILE_DAMAGE, velocity, false, 6f) {
                    _rotation = Misc.AngleToTarget(Vector2.Zero, velocity)
                };
                projectile.motionBlur = 5;
                StarGame.sceneManager.Add(projectile);
            }
            AudioManager.PlaySound(AudioManager.s40["bistrii vistrel.wav"]);
        }

        /// <summary>
        /// Launches one Sputnik from a random gate and sends it at the player's position at launch
        /// time, then on past it and downward. It runs from the repeating timer in stage 0 only.
        /// </summary>
        private void AimDeltaAtShip()
        {
            if (this.stage != 0)
            {
                return;
            }
            int sideShift = 32;
            Vector2 spawn = this.GetRandDeltaMuzzle();
            Vector2 bend1 = new Vector2(-100f, 150f);
            Vector2 bend2 = new Vector2(-100f, 300f);
            // Gate spawns from GetRandDeltaMuzzle sit 32 left of and 32 above the gate offset. For
            // a left gate spawn.x = pos.X - 64, which is within 100 of pos.X, so the bends stay at
            // x - 100. For a right gate spawn.x = pos.X + 236, which passes the test, so it is
            // moved back to pos.X + 300 and the bends go to x + 400.
            spawn += new Vector2(-sideShift, 0f);
            if (Math.Abs(spawn.X - this.pos.X) > 100f)
            {
                bend1.X = 400f;
                bend2.X = 400f;
                spawn += new Vector2(2 * sideShift, 0f);
            }
            Sputnik drone = new Sputnik(spawn, Balance.ZEPPELIN_SPUTNIK_SPEED_ATSHIP, -1) {
                ignoreScore = true
            };
            // The first curve runs from just off the spawn point to the player's center as read
            // now, so the Sputnik flies at where the player was, not where the player moves.
            BezierCurve approachCurve = new BezierCurve(spawn + new Vector2(32f, 32f), spawn + bend1, spawn + bend2, StarGame.GetShipPlayer1().GetCenter(), Balance.ZEPPELIN_SPUTNIK_SPEED_ATSHIP);
            approachCurve.CutAllPointsToFitScreen();
            drone.ai.curves.Add(approachCurve);
            Vector2 playerPos = StarGame.GetShipPlayer1().GetCenter();
            Vector2 exitDrop = new Vector2(0f, 1200f);
            // The exit direction continues the line from the second bend through the player, 100
            // units long, before the curve falls 1200 below the player.
            Vector2 exitDir = StarGame.GetShipPlayer1().GetCenter() - (spawn + bend2);
            exitDir.Normalize();
            exitDir *= 100f;
            BezierCurve exitCurve = new BezierCurve(playerPos, (playerPos + exitDir) + new Vector2(0f, 100f), (playerPos + exitDir) + new Vector2(0f, 300f), playerPos + exitDrop, Balance.ZEPPELIN_SPUTNIK_SPEED_ATSHIP);
            exitCurve.CutAllPointsToFitScreen();
            drone.ai.curves.Add(exitCurve);
            StarGame.sceneManager.Add(drone);
            AudioManager.PlaySound(AudioManager.s40["vilet vraga s avianosca.wav"]);
        }

        /// <summary>
        /// Schedules ZEPPELIN_DELTAS_IN_WAVE side launches at 10, 130, 250 and so on, then a
        /// morgenstern shot. AimRandMorgenstern schedules the next wave, so waves and morgenstern
        /// shots keep alternating once NAVODKA starts the first one.
        /// </summary>
        private void AimDeltaWave()
        {
            for (int i = 0; i < Balance.ZEPPELIN_DELTAS_IN_WAVE; i++)
            {
                this.GetTimer().ScheduleAction(new Action(this.AimDeltaSides), 10 + (120 * i));
            }
            this.GetTimer().ScheduleAction(new Action(this.AimRandMorgenstern), Balance.ZEPPELIN_XTX_MORGENSTERN_RATE);
        }

        /// <summary>
        /// Launches six Sputniks on the side-down route, three from the left gates and three from
        /// the right, each with a wider side offset than the one before.
        /// </summary>
        private void AimDeltaSides()
        {
            if (this.stage != 1)
            {
                return;
            }
            // i runs 1 to 3 and uses gates 0 to 2 with side offsets -100, -200 and -300. The -56 x
            // shift matches the left gate draw offset.
            for (int i = 1; i < 4; i++)
            {
                Sputnik drone = new Sputnik(this.pos + (this.deltaMuzzleOffsets[i - 1] + new Vector2(-56f, -32f)), Balance.ZEPPELIN_DELTA_WAVE_SPEED, Sputnik.ROUTE_SIDEDOWN);
                drone.SetSideDownOffset(-100 * i);
                drone.ignoreScore = true;
                StarGame.sceneManager.Add(drone);
            }
            // j runs 1 to 3 and uses gates 3 to 5 with side offsets 100, 200 and 300.
            for (int j = 1; j < 4; j++)
            {
                Sputnik drone = new Sputnik(this.pos + (this.deltaMuzzleOffsets[j + 2] + new Vector2(0f, -32f)), Balance.ZEPPELIN_DELTA_WAVE_SPEED, Sputnik.ROUTE_SIDEDOWN);
                drone.SetSideDownOffset(100 * j);
                drone.ignoreScore = true;
                StarGame.sceneManager.Add(drone);
            }
            AudioManager.PlaySound(AudioManager.s40["vilet vraga s avianosca.wav"]);
        }

        /// <summary>
        /// Called on the repeating timer set up in NAVODKA; once the left sponson is destroyed the
        /// call still fires but no shot is made.
        /// </summary>
        private void AimLeftSponson()
        {
            if (this.leftSpansonAlive)
            {
                this.AimSponson(this.GetLeftSponsonCenter(), this.leftSponsonAngle);
            }
        }

        /// <summary>
        /// Picks one of three outcomes with equal chance: both morgensterns fire, only the left
        /// fires, or only the right fires. It then schedules the next delta wave XTX_SIDES_RATE
        /// later.
        /// </summary>
        private void AimRandMorgenstern()
        {
            int choice = Misc.rand.Next(3);
            if (choice == 0)
            {
                this.leftMornestern.FeurFrei();
                this.rightMornestern.FeurFrei();
            }
            else if (choice == 1)
            {
                this.leftMornestern.FeurFrei();
            }
            else
            {
                // Misc.rand.Next(3) returns 0, 1 or 2, so this branch sees only 2.
                if (choice != 2)
                {
                    throw new Exception("never happens!");
                }
                this.rightMornestern.FeurFrei();
            }
            this.GetTimer().ScheduleAction(new Action(this.AimDeltaWave), XTX_SIDES_RATE);
        }

        private void AimRightSponson()
        {
            if (this.rightSpansonAlive)
            {
                this.AimSponson(this.GetRightSponsonCenter(), this.rightSponsonAngle);
            }
        }

        /// <summary>
        /// Fires one sponson shot along the barrel at the given angle, starting from the barrel
        /// tip. It acts only in stage 1.
        /// </summary>
        private void AimSponson(Vector2 v, float angle)
        {
            if (this.stage != 1)
            {
                return;
            }
            // The velocity and the spawn offset are both the negated MakeTentakle vector for the
            // angle, so the shot starts 64 units out from the sponson center and flies on in that
            // same direction.
            Vector2 velocity = Geom2DHelper.MakeTentakle(angle, 64f);
            velocity.Normalize();
            velocity *= -1f;
            velocity *= Balance.ZEPPELIN_CANNON_PROJ_SPEED;
            EnemyProjectile projectile = new EnemyProjectile((v - Geom2DHelper.MakeTentakle(angle, 64f)) - (Vector2.One * 4f), new Microsoft.Xna.Framework.Rectangle(0, 0, 16, 16), this.sponsonProj, 1, velocity, false, 8f) {
                motionBlur = 5
            };
            StarGame.sceneManager.Add(projectile);
            AudioManager.PlaySound(AudioManager.cannon_shoot);
            // Steam is emitted at the projectile's spawn point.
            this.EmmitCannonSteam(projectile.pos, 200);
        }

        /// <summary>
        /// No score on death through this path; the points are added by the death timer in
        /// OnCollision instead.
        /// </summary>
        protected override int GetHeadCostValue()
        {
            return 0;
        }

        /// <summary>
        /// Left empty; the death sounds are played directly in OnCollision when stage reaches 2.
        /// </summary>
        protected override void PlayDeathSound()
        {
        }

        public override bool IsTrash()
        {
            return this.trash;
        }

        /// <summary>
        /// Returns one point per entry of cannonDiffs, each length units from cannonPos at
        /// cannonAngle plus that offset, in the same order as the array.
        /// </summary>
        private List<Vector2> GetMuzzlePoints(Vector2 cannonPos, float length)
        {
            List<Vector2> muzzles = new List<Vector2>();
            foreach (float diff in this.cannonDiffs)
            {
                muzzles.Add(Geom2DHelper.MakeTentakle(this.cannonAngle + diff, length) + cannonPos);
            }
            return muzzles;
        }

        private Vector2 GetCannonPos()
        {
            return (this.pos + this.cellCenter);
        }

        /// <summary>
        /// Starts a reload in stage 0: it clears the timer, which stops the repeating Aim and
        /// AimDeltaAtShip, and sets the cannons to retract.
        /// </summary>
        private void ReloadWeapons()
        {
            if (this.stage != 0)
            {
                return;
            }
            this.GetTimer().Clear();
            // Growing down retracts the barrels; the OnMin handler turns them back out, and the
            // OnMax handler restarts both attacks.
            this.cannonVidvig.growState = Range.GrowState.GROW_DOWN;
            this.cannonVidvig.OnMin(delegate {
                this.cannonVidvig.growState = Range.GrowState.GROW_UP;
            });
            // This handler leaves zeppelinState alone, so the boss keeps whatever state the caller
            // set while the barrels cycle.
            this.cannonVidvig.OnMax(delegate {
                this.GetTimer().ScheduleAction(new Action(this.Aim), Balance.ZEPPELIN_FIRE_RATE, true, Timer.FOREVER);
                this.GetTimer().ScheduleAction(new Action(this.AimDeltaAtShip), Balance.ZEPPELIN_FIRE_SPUTNIK_RATE, true, Timer.FOREVER);
            });
        }

        /// <summary>
        /// Draw position of the left mount sprite; GetLeftMorgensternMountPoint below is a
        /// different point handed to the ZeppelinMorgenstern itself.
        /// </summary>
        public Vector2 GetLeftMorgensternMount()
        {
            return ((this.pos + this.kormaOffset) + this.leftMorgensternMountOffset2Korma);
        }

        /// <summary>
        /// kormaOffset + (4, 18) + (24, 24) gives pos + (132, 238); the right point works out to
        /// pos + (172, 238).
        /// </summary>
        public Vector2 GetLeftMorgensternMountPoint()
        {
            return (((this.pos + this.kormaOffset) + this.leftMorgensternOffset2Korma) + new Vector2(24f, 24f));
        }

        /// <summary>
        /// Includes sponsonVidvig, so in stage 0 the center sits 64 above leftSponsonOffset, and in
        /// stage 1 it moves down as that range grows toward 0.
        /// </summary>
        private Vector2 GetLeftSponsonCenter()
        {
            return ((this.pos + this.leftSponsonOffset) + new Vector2(0f, this.sponsonVidvig));
        }

        public Vector2 GetRightMorgensternMount()
        {
            return ((this.pos + this.kormaOffset) + this.rightMorgensternMountOffset2Korma);
        }

        public Vector2 GetRightMorgensternMountPoint()
        {
            return (((this.pos + this.kormaOffset) + this.rightMorgensternOffset2Korma) + new Vector2(24f, 24f));
        }

        /// <summary>
        /// Picks one of the six gates with equal chance and returns a point 32 left of and 32 above
        /// it.
        /// </summary>
        private Vector2 GetRandDeltaMuzzle()
        {
            return ((this.pos + this.deltaMuzzleOffsets[Misc.rand.Next(this.deltaMuzzleOffsets.Length)]) + new Vector2(-32f, -32f));
        }

        private Vector2 GetRightSponsonCenter()
        {
            return ((this.pos + this.rightSponsonOffset) + new Vector2(0f, this.sponsonVidvig));
        }

        /// <summary>
        /// Takes every ZeppelinMorgenstern and ZeppelinHitCounterSponsonProxy off the level's game
        /// layer, whichever boss they belong to. They are gathered in one pass and removed in a
        /// second, so the layer is not changed inside its own foreach if GetGameLayer returns the
        /// live collection.
        /// </summary>
        private void RemoveTilesFromScene()
        {
            Level level = (Level) StarGame.GetScene();
            List<GameObject> tiles = new List<GameObject>();
            foreach (GameObject obj in level.GetGameLayer())
            {
                if ((obj is ZeppelinMorgenstern) || (obj is ZeppelinHitCounterSponsonProxy))
                {
                    tiles.Add(obj);
                }
            }
            foreach (GameObject tile in tiles)
            {
                level.RemoveFromGameLayer(tile);
            }
        }

        /// <summary>
        /// Returns the four separate hit targets: both sponson proxies and both morgensterns.
        /// </summary>
        public List<GameObject> GetTilesForCollDetect()
        {
            return new List<GameObject> { leftSponsonProxy, rightSponsonProxy, this.leftMornestern, this.rightMornestern };
        }

        /// <summary>
        /// Tints the left sponson parts gray and restores white after 27 timer units. It is static
        /// and acts on zep.
        /// </summary>
        public static void BlinkLeftSponson()
        {
            zep.leftSponsonDrawColor = Microsoft.Xna.Framework.Color.Gray;
            zep.GetTimer().ScheduleAction(delegate {
                zep.leftSponsonDrawColor = Microsoft.Xna.Framework.Color.White;
            }, 27);
        }

        /// <summary>
        /// Marks the left sponson dead, which stops its gear, its shots and its normal sprite; Draw
        /// then shows the ruined sprite at the last drawn angle. The explosion is offset by (64,
        /// 64) to centre its sprite on the sponson.
        /// </summary>
        public static void DestroyLeftSponson()
        {
            zep.leftSpansonAlive = false;
            Explosion explosion = new Explosion(zep.GetLeftSponsonCenter() - new Vector2(64f, 64f), TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
            StarGame.sceneManager.Add(explosion);
            AudioManager.PlaySound(AudioManager.xpl2);
            Bonus.BonusMultiExplosion(zep.GetLeftSponsonCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16f, 3, 100);
        }

        public static void BlinkRightSponson()
        {
            zep.rightSponsonDrawColor = Microsoft.Xna.Framework.Color.Gray;
            zep.GetTimer().ScheduleAction(delegate {
                zep.rightSponsonDrawColor = Microsoft.Xna.Framework.Color.White;
            }, 27);
        }

        public static void DestroyRightSponson()
        {
            zep.rightSpansonAlive = false;
            Explosion explosion = new Explosion(zep.GetRightSponsonCenter() - new Vector2(64f, 64f), TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
            StarGame.sceneManager.Add(explosion);
            AudioManager.PlaySound(AudioManager.xpl2);
            Bonus.BonusMultiExplosion(zep.GetRightSponsonCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16f, 3, 100);
        }

        /// <summary>
        /// Draw order sets layering, since later calls cover earlier ones: gates, axe, korma,
        /// basement and back parts go first, and the hull, sponson cells, gears and effects go
        /// last. With the ONLYPOLY debug mode only the debug info is drawn.
        /// </summary>
        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw == Misc.DbgDraw.ONLYPOLY)
            {
                this.DrawDbgInfo(camera);
            }
            else
            {
                camera.Draw(this.deltaGateAnim, (this.pos + this.deltaMuzzleOffsets[0]) + this.leftGatesOffset);
                camera.Draw(this.deltaGateAnim, (this.pos + this.deltaMuzzleOffsets[1]) + this.leftGatesOffset);
                camera.Draw(this.deltaGateAnim, (this.pos + this.deltaMuzzleOffsets[2]) + this.leftGatesOffset);
                // The right gates reuse the same image mirrored; the draw position comes from
                // rightGatesOffset, which is 48 further left than the left offset.
                camera.Draw(this.deltaGateAnim.Image, (this.pos + this.deltaMuzzleOffsets[3]) + this.rightGatesOffset, default(Microsoft.Xna.Framework.Rectangle?), Microsoft.Xna.Framework.Color.White, 0f, Vector2.Zero, Vector2.One, SpriteEffects.FlipHorizontally, 1f);
                camera.Draw(this.deltaGateAnim.Image, (this.pos + this.deltaMuzzleOffsets[4]) + this.rightGatesOffset, default(Microsoft.Xna.Framework.Rectangle?), Microsoft.Xna.Framework.Color.White, 0f, Vector2.Zero, Vector2.One, SpriteEffects.FlipHorizontally, 1f);
                camera.Draw(this.deltaGateAnim.Image, (this.pos + this.deltaMuzzleOffsets[5]) + this.rightGatesOffset, default(Microsoft.Xna.Framework.Rectangle?), Microsoft.Xna.Framework.Color.White, 0f, Vector2.Zero, Vector2.One, SpriteEffects.FlipHorizontally, 1f);
                camera.Draw(this.axeAnim, (this.pos + this.kormaOffset) + this.axeOffset2korma);
                camera.Draw(this.kormaAnim, this.pos + this.kormaOffset);
                camera.Draw(this.basementAnim, this.pos + this.basementOffset);
                int vintNumber = 0;
                foreach (Vector2 vintOffset in this.backVints)
                {
                    // vintNumber is counted up before the test, so the first, third and other odd
                    // entries use the reverse animation and the even ones the normal one.
                    if ((++vintNumber % 2) == 0)
                    {
                        camera.Draw(this.vintAnim, (this.pos + vintOffset) + new Vector2(-32f, -8f));
                    }
                    else
                    {
                        camera.Draw(this.vintReverseAnim, (this.pos + vintOffset) + new Vector2(-32f, -8f));
                    }
                }
                if (this.stage == 0)
                {
                    camera.Draw(this.morgensternCellAnim, (this.pos + this.kormaOffset) + this.leftMorgensternOffset2Korma);
                    camera.Draw(this.morgensternCellAnim, (this.pos + this.kormaOffset) + this.rightMorgensternOffset2Korma);
                }
                camera.Draw(this.morgensternMountAnim, this.GetLeftMorgensternMount());
                camera.Draw(this.morgensternMountAnim, this.GetRightMorgensternMount());
                // The core stays white in stage 0, when it cannot be hit, and from stage 1 on it
                // takes drawColor.
                camera.Draw(this.coreAnim, (this.pos + this.kormaOffset) + this.coreOffset2korma, (this.stage == 0) ? Microsoft.Xna.Framework.Color.White : this.drawColor);
                // Steps by two so each pass joins one pair; with 24 points i runs 0, 2 up to 22.
                for (int i = 0; i < (lines.Length - 1); i += 2)
                {
                    PrimitivePainter.DrawLine(camera, this.pos + lines[i], this.pos + lines[i + 1], LINES_COLOR);
                }
                // Cannons and cell are drawn only in stage 0; from stage 1 on they vanish, leaving
                // the core exposed.
                if (this.stage == 0)
                {
                    Vector2 origin = new Vector2(9f, 60f);
                    foreach (float diff in this.cannonDiffs)
                    {
                        // Each barrel is placed cannonVidvig out along its own angle from the
                        // pivot and rotated about origin (9, 60) of the cannon image.
                        Vector2 barrelPos = this.GetCannonPos() + Geom2DHelper.MakeTentakle(this.cannonAngle + diff, this.cannonVidvig);
                        camera.Draw(this.cannonAnim.Image, barrelPos, default(Microsoft.Xna.Framework.Rectangle?), this.drawColor, this.cannonAngle + diff, origin, Vector2.One, SpriteEffects.None, 1f);
                    }
                    camera.Draw(this.cellAnim, (this.pos + this.kormaOffset) + this.cellOffset2korma, this.drawColor);
                }
                if (this.leftSpansonAlive)
                {
                    camera.Draw(this.sponsonAnim.Image, this.GetLeftSponsonCenter(), default(Microsoft.Xna.Framework.Rectangle?), this.leftSponsonDrawColor, this.leftSponsonAngle, new Vector2(16f, 8f), Vector2.One, SpriteEffects.None, 1f);
                    // Saving the angle here gives the ruined sprite a fixed angle after death,
                    // since Update keeps changing leftSponsonAngle in XTX.
                    this.leftSponsonAngleLast = this.leftSponsonAngle;
                }
                else
                {
                    camera.Draw(this.sponsonRuinedAnim.Image, this.GetLeftSponsonCenter(), default(Microsoft.Xna.Framework.Rectangle?), this.leftSponsonDrawColor, this.leftSponsonAngleLast, new Vector2(16f, 8f), Vector2.One, SpriteEffects.None, 1f);
                }
                if (this.rightSpansonAlive)
                {
                    camera.Draw(this.sponsonAnim.Image, this.GetRightSponsonCenter(), default(Microsoft.Xna.Framework.Rectangle?), this.rightSponsonDrawColor, this.rightSponsonAngle, new Vector2(16f, 8f), Vector2.One, SpriteEffects.None, 1f);
                    this.rightSponsonAngleLast = this.rightSponsonAngle;
                }
                else
                {
                    camera.Draw(this.sponsonRuinedAnim.Image, this.GetRightSponsonCenter(), default(Microsoft.Xna.Framework.Rectangle?), this.rightSponsonDrawColor, this.rightSponsonAngleLast, new Vector2(16f, 8f), Vector2.One, SpriteEffects.None, 1f);
                }
                // The hull is drawn twice: once at pos and once mirrored 200 to the right.
                camera.Draw(this.zeppelinAnim, this.pos);
                camera.Draw(this.zeppelinAnim.Image, this.pos + new Vector2(200f, 0f), default(Microsoft.Xna.Framework.Rectangle?), Microsoft.Xna.Framework.Color.White, 0f, Vector2.Zero, Vector2.One, SpriteEffects.FlipHorizontally, 1f);
                // Each sponson cell is two mirrored halves turned by +sponsonRot and -sponsonRot
                // about opposite edges, so raising sponsonRot in stage 1 spreads them apart.
                camera.Draw(this.sponsonCellAnim.Image, this.pos + this.leftSponsonOffset, default(Microsoft.Xna.Framework.Rectangle?), this.leftSponsonDrawColor, this.sponsonRot, new Vector2(32f, 0f), Vector2.One, SpriteEffects.None, 1f);
                camera.Draw(this.sponsonCellAnim.Image, this.pos + this.leftSponsonOffset, default(Microsoft.Xna.Framework.Rectangle?), this.leftSponsonDrawColor, -(float) this.sponsonRot, new Vector2(0f, 0f), Vector2.One, SpriteEffects.FlipHorizontally, 1f);
                camera.Draw(this.shesterenkaAnim, this.pos + this.leftSponsonOffset, this.sposnsonShesterenkaRotationL, this.leftSponsonDrawColor);
                camera.Draw(this.sponsonCellAnim.Image, this.pos + this.rightSponsonOffset, default(Microsoft.Xna.Framework.Rectangle?), this.rightSponsonDrawColor, this.sponsonRot, new Vector2(32f, 0f), Vector2.One, SpriteEffects.None, 1f);
                camera.Draw(this.sponsonCellAnim.Image, this.pos + this.rightSponsonOffset, default(Microsoft.Xna.Framework.Rectangle?), this.rightSponsonDrawColor, -(float) this.sponsonRot, new Vector2(0f, 0f), Vector2.One, SpriteEffects.FlipHorizontally, 1f);
                // The right gear turns the opposite way to the left one through the negated angle.
                camera.Draw(this.shesterenkaAnim, this.pos + this.rightSponsonOffset, -this.sposnsonShesterenkaRotationR, this.rightSponsonDrawColor);
                this.DrawDbgInfo(camera);
                foreach (ParticleEmitter emitter in this.particleEmitters)
                {
                    emitter.Draw(camera);
                }
                foreach (MyParticleEffect effect in this.effects)
                {
                    effect.Draw(camera);
                }
            }
        }

        /// <summary>
        /// Mirrors Draw for the main parts, using the same sprites in shadowColor. Each piece goes
        /// at pos + (its offset + shadowOffset) * shadowScale; for the hull that is pos + (80, 32)
        /// * 0.8 = pos + (64, 25.6). Mirrored pieces also get flipShift added before scaling.
        /// </summary>
        public override void DrawShadow(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                Vector2 flipShift = new Vector2(16f, 0f);
                camera.Draw(this.deltaGateAnim.Image, this.pos + (((this.deltaMuzzleOffsets[0] + this.leftGatesOffset) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this._rotation, default(Vector2), this.shadowScale, SpriteEffects.None, 1f);
                camera.Draw(this.deltaGateAnim.Image, this.pos + (((this.deltaMuzzleOffsets[1] + this.leftGatesOffset) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this._rotation, default(Vector2), this.shadowScale, SpriteEffects.None, 1f);
                camera.Draw(this.deltaGateAnim.Image, this.pos + (((this.deltaMuzzleOffsets[2] + this.leftGatesOffset) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this._rotation, default(Vector2), this.shadowScale, SpriteEffects.None, 1f);
                camera.Draw(this.deltaGateAnim.Image, this.pos + ((((this.deltaMuzzleOffsets[3] + this.rightGatesOffset) + this.shadowOffset) + flipShift) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, 0f, Vector2.Zero, this.shadowScale, SpriteEffects.FlipHorizontally, 1f);
                camera.Draw(this.deltaGateAnim.Image, this.pos + ((((this.deltaMuzzleOffsets[4] + this.rightGatesOffset) + this.shadowOffset) + flipShift) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, 0f, Vector2.Zero, this.shadowScale, SpriteEffects.FlipHorizontally, 1f);
                camera.Draw(this.deltaGateAnim.Image, this.pos + ((((this.deltaMuzzleOffsets[5] + this.rightGatesOffset) + this.shadowOffset) + flipShift) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, 0f, Vector2.Zero, this.shadowScale, SpriteEffects.FlipHorizontally, 1f);
                camera.Draw(this.axeAnim.Image, this.pos + (((this.kormaOffset + this.axeOffset2korma) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this._rotation, Vector2.Zero, this.shadowScale, SpriteEffects.None, 1f);
                camera.Draw(this.kormaAnim.Image, this.pos + ((this.kormaOffset + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this._rotation, Vector2.Zero, this.shadowScale, SpriteEffects.None, 1f);
                camera.Draw(this.basementAnim.Image, this.pos + ((this.basementOffset + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this._rotation, Vector2.Zero, this.shadowScale, SpriteEffects.None, 1f);
                int vintNumber = 0;
                foreach (Vector2 vintOffset in this.backVints)
                {
                    if ((++vintNumber % 2) == 0)
                    {
                        camera.Draw(this.vintAnim.Image, this.pos + (((vintOffset + new Vector2(-32f, -8f)) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, 0f, Vector2.Zero, this.shadowScale, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        camera.Draw(this.vintReverseAnim.Image, this.pos + (((vintOffset + new Vector2(-32f, -8f)) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, 0f, Vector2.Zero, this.shadowScale, SpriteEffects.None, 1f);
                    }
                }
                if (this.stage == 0)
                {
                    Vector2 origin = new Vector2(9f, 60f);
                    foreach (float diff in this.cannonDiffs)
                    {
                        camera.Draw(this.cannonAnim.Image, this.pos + (((this.cellCenter + Geom2DHelper.MakeTentakle(this.cannonAngle + diff, this.cannonVidvig)) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this.cannonAngle + diff, origin, this.shadowScale, SpriteEffects.None, 1f);
                    }
                }
                // Unlike Draw, the shadow skips dead sponsons and their cells and gears entirely,
                // and draws no ruined sprite.
                if (this.leftSpansonAlive)
                {
                    camera.Draw(this.sponsonAnim.Image, this.pos + (((this.leftSponsonOffset + new Vector2(0f, this.sponsonVidvig)) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this.leftSponsonAngle, new Vector2(16f, 8f), this.shadowScale, SpriteEffects.None, 1f);
                }
                if (this.rightSpansonAlive)
                {
                    camera.Draw(this.sponsonAnim.Image, this.pos + (((this.rightSponsonOffset + new Vector2(0f, this.sponsonVidvig)) + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this.rightSponsonAngle, new Vector2(16f, 8f), this.shadowScale, SpriteEffects.None, 1f);
                }
                camera.Draw(this.zeppelinAnim.Image, this.pos + (this.shadowOffset * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, 0f, Vector2.Zero, this.shadowScale, SpriteEffects.None, 1f);
                camera.Draw(this.zeppelinAnim.Image, this.pos + (((new Vector2(200f, 0f) + this.shadowOffset) + flipShift) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, 0f, Vector2.Zero, this.shadowScale, SpriteEffects.FlipHorizontally, 1f);
                if (this.leftSpansonAlive)
                {
                    camera.Draw(this.sponsonCellAnim.Image, this.pos + ((this.leftSponsonOffset + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this.sponsonRot, new Vector2(32f, 0f), this.shadowScale, SpriteEffects.None, 1f);
                    camera.Draw(this.sponsonCellAnim.Image, this.pos + ((this.leftSponsonOffset + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, -(float) this.sponsonRot, new Vector2(0f, 0f), this.shadowScale, SpriteEffects.FlipHorizontally, 1f);
                    camera.Draw(this.shesterenkaAnim.Image, this.pos + ((this.leftSponsonOffset + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this.sposnsonShesterenkaRotationL, new Vector2((float) (this.shesterenkaAnim.Image.Width / 2), (float) (this.shesterenkaAnim.Image.Height / 2)), this.shadowScale, SpriteEffects.None, 1f);
                }
                if (this.rightSpansonAlive)
                {
                    camera.Draw(this.sponsonCellAnim.Image, this.pos + ((this.rightSponsonOffset + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, this.sponsonRot, new Vector2(32f, 0f), this.shadowScale, SpriteEffects.None, 1f);
                    camera.Draw(this.sponsonCellAnim.Image, this.pos + ((this.rightSponsonOffset + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, -(float) this.sponsonRot, new Vector2(0f, 0f), this.shadowScale, SpriteEffects.FlipHorizontally, 1f);
                    camera.Draw(this.shesterenkaAnim.Image, this.pos + ((this.rightSponsonOffset + this.shadowOffset) * this.shadowScale), default(Microsoft.Xna.Framework.Rectangle?), this.shadowColor, -this.sposnsonShesterenkaRotationR, new Vector2((float) (this.shesterenkaAnim.Image.Width / 2), (float) (this.shesterenkaAnim.Image.Height / 2)), this.shadowScale, SpriteEffects.None, 1f);
                }
            }
        }

        /// <summary>
        /// Handles projectile damage and moves stage from 0 to 1 to 2. The stage checks run after
        /// any collision, projectile or not.
        /// </summary>
        public override void OnCollision(GameObject go)
        {
            if (go is Projectile)
            {
                // While approaching or during the first slide-out, shots do no damage and only
                // play a sound.
                if ((this.zeppelinState == ZeppelinState.APPROACHING) || (this.zeppelinState == ZeppelinState.FIRST_VIDVIG))
                {
                    AudioManager.PlaySound(AudioManager.ignore_shoot);
                }
                else
                {
                    Projectile projectile = (Projectile) go;
                    this.hp -= projectile.Damage;
                    if (this.hp > 0)
                    {
                        AudioManager.PlaySound(AudioManager.dmg);
                        this.Blink();
                    }
                }
            }
            // Stage 0 to 1: the cell is finished. Bullets turn into bonuses, the timer is cleared
            // so cannon fire and Sputnik launches stop, hp is refilled, and the hit polygon moves
            // to the core. NAVODKA then waits for the sponsons.
            if ((this.hp <= 0) && (this.stage == 0))
            {
                Level.TransformAllBulletsInBonus();
                AudioManager.PlaySound(AudioManager.alarm4);
                this.zeppelinState = ZeppelinState.GOTO_CENTER;
                for (int i = 0; i < 7; i++)
                {
                    Explosion explosion = new Explosion((((this.pos + this.kormaOffset) + this.cellOffset2korma) - new Vector2(32f, 32f)) + Misc.GetRandomOffset(-16, 16), TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    StarGame.sceneManager.Add(explosion);
                }
                Bonus.BonusMultiExplosion(this.GetCenter(), 9, Bonus.BonusType.LITTLE_POWER, 16f, 6, 100);
                // This overwrites the GOTO_CENTER set a few lines up in the same call, so NAVODKA
                // is the state Update sees next.
                this.zeppelinState = ZeppelinState.NAVODKA;
                this.stage++;
                // Refilling hp here is why the stage 1 check below does not also fire in this same
                // call, as long as ZEPPELIN_CORE_HP is above zero.
                this.hp = Balance.ZEPPELIN_CORE_HP;
                this.GetTimer().Clear();
                // Repeating explosion sound: every 40 timer units, with a count of 7.
                this.GetTimer().ScheduleAction(delegate {
                    AudioManager.PlaySound(AudioManager.xpl2);
                }, 40, true, 7);
                // Starts opening the sponson cells and lowering the sponsons; both ranges are
                // advanced only by the stage 1 branch of Update.
                this.sponsonRot.growState = Range.GrowState.GROW_UP;
                this.cannonVidvig.OnMax(delegate {
                });
                this.sponsonVidvig.growState = Range.GrowState.GROW_UP;
                // The cell polygon is removed and only the core's rectangle, placed at pos + (122,
                // 172), is added, so stage 1 hits land only on the core.
                this.collisionBodyModel.Clear();
                List<Vector2> points = CollisionDetector.MakeRectPoly(this.coreAnim.Image);
                for (int j = 0; j < points.Count; j++)
                {
                    points[j] += this.coreOffset2korma + this.kormaOffset;
                }
                this.AddCollisionPolygon(points);
            }
            // Stage 1 to 2: the core is finished. The state becomes DIYING, which freezes
            // movement, and the boss is marked trash and the level won after
            // DIYING_TIME_BEFORE_TRASH.
            if ((this.hp <= 0) && (this.stage == 1))
            {
                this.stage++;
                Level.TransformAllBulletsInBonus();
                this.zeppelinState = ZeppelinState.DIYING;
                this.GetTimer().ScheduleAction(delegate {
                    this.trash = true;
                    Level.ship.score += Balance.ZEPPELIN_POINTS;
                    Level.Win();
                }, DIYING_TIME_BEFORE_TRASH);
                // 100 explosions, one every 30 units from 0 to 2970, around the center.
                for (int k = 0; k < 100; k++)
                {
                    this.GetTimer().ScheduleAction(delegate {
                        StarGame.sceneManager.Add(Misc.GetRandomExplosion(this.GetCenter() - new Vector2(64f, 64f), 200, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                    }, k * 30);
                }
                // Taking the proxies and morgensterns off the layer ends their collisions for the
                // dying boss.
                this.RemoveTilesFromScene();
                Bonus.BonusMultiExplosion(this.GetCenter(), 12, Bonus.BonusType.LITTLE_POWER, 16f, 6, 100);
                SceneManager.GetLevel().score.killed++;
                AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
                AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
                AudioManager.PlaySound(AudioManager.s40["vzriv 4egoto bolshogo 3.wav"]);
                AudioManager.PlaySound(AudioManager.s40["vzriv 4egoto bolshogo 1.wav"]);
                this.GetTimer().ScheduleAction(delegate {
                    AudioManager.PlaySound(AudioManager.s40["vzriv 4egoto bolshogo 2.wav"]);
                }, 1000);
            }
        }

        /// <summary>
        /// Runs the timer first, so any action due this frame, such as a state change from OnMax or
        /// a shot, happens before the movement logic. Next it advances animations and parts, places
        /// the collision proxies, and runs one step of the state machine; every case returns.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            this.GetTimer().Update(gameTime);
            // Each gear stops turning once its sponson is destroyed.
            if (this.leftSpansonAlive)
            {
                this.sposnsonShesterenkaRotationL += Misc.GetOffsetPro100Ms(gameTime, this.sponsonShesterenkaRotationSpeed);
            }
            if (this.rightSpansonAlive)
            {
                this.sposnsonShesterenkaRotationR += Misc.GetOffsetPro100Ms(gameTime, this.sponsonShesterenkaRotationSpeed);
            }
            // These animations freeze once hp is at or below zero, which in practice is while
            // dying.
            if (this.hp > 0)
            {
                this.vintAnim.Update(gameTime);
                this.vintReverseAnim.Update(gameTime);
                this.axeAnim.Update(gameTime);
                this.coreAnim.Update(gameTime);
            }
            foreach (MyParticleEffect effect in this.effects)
            {
                effect.Update(gameTime, this.GetCenter());
            }
            foreach (ParticleEmitter emitter in this.particleEmitters)
            {
                emitter.Update(gameTime);
                emitter.SetPos(this.pos);
            }
            // The barrels stay retracted throughout APPROACHING; from FIRST_VIDVIG on they move
            // every frame, and reaching the maximum triggers whichever OnMax handler is set.
            if (this.zeppelinState != ZeppelinState.APPROACHING)
            {
                this.cannonVidvig.Update(gameTime);
            }
            if (this.stage == 0)
            {
                // In stage 0 sponsonVidvig stays at -64, so adding 64 back puts each proxy at pos
                // + sponson offset, for example pos + (50, 282) on the left.
                leftSponsonProxy.pos = this.GetLeftSponsonCenter() + new Vector2(0f, 64f);
                rightSponsonProxy.pos = this.GetRightSponsonCenter() + new Vector2(0f, 64f);
            }
            // In stage 1 the proxies track the moving sponson centers directly, and the
            // morgensterns follow their mount points as the hull moves.
            if (this.stage == 1)
            {
                this.sponsonRot.Update(gameTime);
                this.sponsonVidvig.Update(gameTime);
                this.leftMornestern.SetMountPoint(this.GetLeftMorgensternMountPoint());
                this.rightMornestern.SetMountPoint(this.GetRightMorgensternMountPoint());
                leftSponsonProxy.pos = this.GetLeftSponsonCenter();
                rightSponsonProxy.pos = this.GetRightSponsonCenter();
            }
            switch (this.zeppelinState)
            {
                case ZeppelinState.APPROACHING:
                {
                    // Moves down APROACHING_SPEED (7) per 100 ms of game time until y passes
                    // APROACHING_END_Y (48).
                    this.pos.Y += Misc.GetOffsetPro100Ms(gameTime, APROACHING_SPEED);
                    if (this.pos.Y > APROACHING_END_Y)
                    {
                        this.zeppelinState = ZeppelinState.FIRST_VIDVIG;
                        return;
                    }
                    return;
                }
                // Sideways sweep. After X_MOVEMENT_COUNT (2) counts of the pulser it heads back to
                // the start x and reloads; the cycle is X_MOV, GOTO_CENTER, KA4, FOCUS_CENTER,
                // then X_MOV again.
                case ZeppelinState.X_MOV:
                {
                    this.xMovementPulser.Update(gameTime);
                    this.pos.X = this.xMovementPulser;
                    if (this.xMovementPulser.GetCount() == X_MOVEMENT_COUNT)
                    {
                        this.zeppelinState = ZeppelinState.GOTO_CENTER;
                        this.ReloadWeapons();
                        return;
                    }
                    return;
                }
                case ZeppelinState.GOTO_CENTER:
                {
                    // Moves toward startPos.X at X_SPEED per 100 ms until within 2 units; the
                    // tolerance keeps a step from overshooting back and forth around the target.
                    if (Math.Abs(this.startPos.X - this.pos.X) > 2f)
                    {
                        if (this.pos.X < this.startPos.X)
                        {
                            this.pos.X += Misc.GetOffsetPro100Ms(gameTime, X_SPEED);
                            return;
                        }
                        this.pos.X -= Misc.GetOffsetPro100Ms(gameTime, X_SPEED);
                        return;
                    }
                    // The pulser starts from the current angle with its count reset, so the sweep
                    // begins where the cannons point and KA4_COUNT is counted fresh.
                    this.ka4Pulser.SetValue(this.cannonAngle);
                    this.ka4Pulser.ResetCount();
                    this.zeppelinState = ZeppelinState.KA4;
                    return;
                }
                case ZeppelinState.KA4:
                {
                    this.ka4Pulser.Update(gameTime);
                    // Only the angle moves here; Aim adds the x drift to shots fired during this
                    // state.
                    this.cannonAngle = this.ka4Pulser;
                    if (this.ka4Pulser.GetCount() == KA4_COUNT)
                    {
                        this.zeppelinState = ZeppelinState.FOCUS_CENTER;
                        return;
                    }
                    return;
                }
                case ZeppelinState.FOCUS_CENTER:
                {
                    // Turns back toward π at KA4_SPEED per 100 ms until within 0.01. The x pulser
                    // then restarts from the current x, so the next sweep does not jump.
                    if (Math.Abs(3.1415927f - this.cannonAngle) > 0.01)
                    {
                        if (this.cannonAngle < 3.1415927f)
                        {
                            this.cannonAngle += Misc.GetOffsetPro100Ms(gameTime, KA4_SPEED);
                            return;
                        }
                        this.cannonAngle -= Misc.GetOffsetPro100Ms(gameTime, KA4_SPEED);
                        return;
                    }
                    this.xMovementPulser.SetValue(this.pos.X);
                    this.xMovementPulser.ResetCount();
                    this.zeppelinState = ZeppelinState.X_MOV;
                    this.ReloadWeapons();
                    return;
                }
                case ZeppelinState.NAVODKA:
                {
                    // Waits until the sponsons have come fully down, with sponsonVidvig at 0,
                    // before turning them.
                    if (this.sponsonVidvig != 0f)
                    {
                        return;
                    }
                    bool leftAimed = false;
                    bool rightAimed = false;
                    // Each sponson turns toward its own angle to the player by navodkaSpeed per
                    // 100 ms. One already within navodkaAccurance is left alone, and the state
                    // changes only once both are within it in the same frame.
                    float target = Misc.AngleToTarget(StarGame.GetShipPlayer1().GetCenter(), this.GetLeftSponsonCenter());
                    if (Math.Abs(this.leftSponsonAngle - target) > this.navodkaAccurance)
                    {
                        if (this.leftSponsonAngle < target)
                        {
                            this.leftSponsonAngle += Misc.GetOffsetPro100Ms(gameTime, this.navodkaSpeed);
                        }
                        else
                        {
                            this.leftSponsonAngle -= Misc.GetOffsetPro100Ms(gameTime, this.navodkaSpeed);
                        }
                    }
                    else
                    {
                        leftAimed = true;
                    }
                    target = Misc.AngleToTarget(StarGame.GetShipPlayer1().GetCenter(), this.GetRightSponsonCenter());
                    if (Math.Abs(this.rightSponsonAngle - target) > this.navodkaAccurance)
                    {
                        if (this.rightSponsonAngle < target)
                        {
                            this.rightSponsonAngle += Misc.GetOffsetPro100Ms(gameTime, this.navodkaSpeed);
                        }
                        else
                        {
                            this.rightSponsonAngle -= Misc.GetOffsetPro100Ms(gameTime, this.navodkaSpeed);
                        }
                    }
                    else
                    {
                        rightAimed = true;
                    }
                    if (leftAimed && rightAimed)
                    {
                        this.zeppelinState = ZeppelinState.XTX;
                        // The right sponson's repeating fire starts half a period after the
                        // left's, so the two take turns. The first delta wave follows 20 units
                        // later.
                        this.GetTimer().ScheduleAction(new Action(this.AimLeftSponson), Balance.ZEPPELIN_FIRE_RATE_SPONSONS, true, Timer.FOREVER);
                        this.GetTimer().ScheduleAction(delegate {
                            this.GetTimer().ScheduleAction(new Action(this.AimRightSponson), Balance.ZEPPELIN_FIRE_RATE_SPONSONS, true, Timer.FOREVER);
                        }, Balance.ZEPPELIN_FIRE_RATE_SPONSONS / 2);
                        this.GetTimer().ScheduleAction(new Action(this.AimDeltaWave), 20);
                        // Both pulsers restart from the current position so the free movement in
                        // XTX begins without a jump.
                        this.xMovementPulser.ResetCount();
                        this.xMovementPulser.SetValue(this.pos.X);
                        this.yMovementPulser.ResetCount();
                        this.yMovementPulser.SetValue(this.pos.Y);
                    }
                    return;
                }
                case ZeppelinState.XTX:
                {
                    // Unlike NAVODKA, the sponsons snap straight to the player every frame here.
                    this.leftSponsonAngle = Misc.AngleToTarget(StarGame.GetShipPlayer1().GetCenter(), this.GetLeftSponsonCenter());
                    this.rightSponsonAngle = Misc.AngleToTarget(StarGame.GetShipPlayer1().GetCenter(), this.GetRightSponsonCenter());
                    this.xMovementPulser.Update(gameTime);
                    this.yMovementPulser.Update(gameTime);
                    this.pos.X = this.xMovementPulser;
                    this.pos.Y = this.yMovementPulser;
                    return;
                }
                case ZeppelinState.FIRST_VIDVIG:
                case ZeppelinState.DIYING:
                {
                    return;
                }
            }
            // Every case above returns, so this is reached only for a zeppelinState outside the
            // enum.
            throw new Exception("somthing wrong here ZEPPELIN boss switch ai states");
        }

        /// <summary>
        /// States for Update's switch. Transitions are set by Update, OnCollision and the
        /// cannonVidvig OnMax handler, not by the order of the members.
        /// </summary>
        private enum ZeppelinState
        {
            APPROACHING,
            FIRST_VIDVIG,
            X_MOV,
            GOTO_CENTER,
            KA4,
            FOCUS_CENTER,
            NAVODKA,
            XTX,
            DIYING
        }
    }
}
