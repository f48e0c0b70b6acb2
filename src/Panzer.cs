/*
 * Runs a multi-part tank boss: it lowers itself from above the screen, opens a dialog once in
 * place, and then fights with five parts that are each destroyed on their own, with their health
 * held in HitCounter objects registered with the scene manager. Update works in a fixed order each
 * frame: entrance and dialog, then Range and Timer updates, aim angles, hit counters, the beam,
 * and last the death check. It returns early while the dialog field d is set. Firing begins only
 * when minitowerOffset reaches its maximum, which schedules three repeating aim actions on the
 * enemy's timer. The class reads a null counter field as a destroyed part: Draw swaps in broken
 * sprites, the aim methods skip that part, each lost part adds a repeating bomb source, and the
 * tower takes damage only after the other four are gone.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    #region Panzer
    /// <summary>
    /// Boss enemy made of a body, two sponsons, two three-cannon minitowers and a central tower;
    /// pos, state, baseAnim, deathAnim, drawColor, blinkColor and GetTimer are inherited members
    /// used throughout.
    /// </summary>
    public class Panzer : Enemy
    {
        /// <summary>
        /// Stays true until the panzer has lowered itself into place. While it is true, every
        /// hit-counter callback restores full hp and plays the ignore sound, so no part can lose
        /// health during the entrance.
        /// </summary>
        bool ignoreShoot = true;
        /// <summary>
        /// Set once the tower is gone and the death sequence has started. It keeps that sequence
        /// from running again on later frames and switches Draw to the defeated figure.
        /// </summary>
        bool destroyed;

        #region textures
        private Animation axeAnim;
        private Animation barrelAnim;
        private Animation evilManAnim;
        private Animation evilManDefeatedAnim;
        private Animation minitowerAnim;
        private Animation minitowerBrokenAnim;
        private Animation minitowerCannonAnim;
        private Animation minitowerCannonBrokenAnim;
        private Animation obvesAnim;
        private Animation sponsonAnim;
        private Animation sponsonCannonAnim;
        private Animation sponsonCannonBrokenAnim;
        private Animation sponsonRy4agAnim;
        private Animation towerAnim;
        private Animation towerCannonAnim;
        private Animation towerCannonBrokenAnim;
        private Animation trackAnim;
        private Animation trackRevAnim;
        private Animation beamAnim;
        private Animation beamSparksAnim;
        private Animation beamEndAnim;
        private Animation big_cannon_proj;
        #endregion

        #region vars

        /// <summary>
        /// Fixed mount angles, pi/3 and its negative. They place GetLeftSponsonBase and
        /// GetRightSponsonBase and rotate the mount strips drawn first in Draw.
        /// </summary>
        float leftSponsonBaseAngle = 1.0471976f;   //60 die right
        float rightSponsonBaseAngle = -1.0471976f; //-60 die left
        /// <summary>
        /// Current aim of each sponson cannon. Update recomputes it toward the player every frame
        /// while that sponson survives, and leaves it frozen at its last value once the sponson is
        /// destroyed.
        /// </summary>
        float leftSponsonAngle;     //-60/60 die right
        float rightSponsonAngle;    //60/-60 die left        
        /// <summary>
        /// Pulsing base angle of each minitower, updated only while that minitower survives.
        /// GetMinitowerCannonAngle fans the three cannons around it, reading the Range through its
        /// implicit float conversion.
        /// </summary>
        Range leftMinitowerAngle = new Pulser(-(float)Math.PI/4f, -(float)Math.PI / 4f, 0, 0.03f);
        /// <summary>
        /// Spacing between adjacent minitower cannons, so the three-cannon fan spans twice this
        /// value.
        /// </summary>
        static readonly float MINITOWER_BETWEEN_ANGLE = 0.5235988f;      //30 degress in radians      
        Range rightMinitowerAngle = new Pulser((float)Math.PI / 4f, 0, (float)Math.PI / 4f, 0.03f);
        /// <summary>
        /// Swing of the tower, its cannon and its beam. It is updated only while the tower
        /// survives, so the wreck keeps its last angle.
        /// </summary>
        Range towerAngle = new Pulser(0, -(float)Math.PI/8f, (float)Math.PI/8f, 0.03f);        
        /// <summary>
        /// Health of each destructible part. Each field is passed by ref to
        /// GameObject.UpdateHitCounter, and every other check in the class treats null as that part
        /// being destroyed.
        /// </summary>
        HitCounter leftSponsonHitCounter;
        HitCounter rightSponsonHitCounter;
        HitCounter leftMinitowerHitCounter;
        HitCounter rightMinitowerHitCounter;
        HitCounter towerHitCounter;
        /// <summary>
        /// Pivot used when drawing the charge sparks at the tower muzzle.
        /// </summary>
        static readonly Vector2 beam_base_origin = new Vector2(48, 42);
        
        /// <summary>
        /// Makes the arrival dialog open only once, on the first frame the panzer is in place.
        /// </summary>
        bool startDialogDone;
        /// <summary>
        /// Offset of each minitower cannon from its pivot, used by GetMinitowerBase. It is updated
        /// only after the dialog ends. Its OnMax handler, attached in the constructor, starts all
        /// periodic firing.
        /// </summary>
        Range minitowerOffset = new Range(-48, -48, 32, 0.06f*60);
        /// <summary>
        /// Delay step between the 16 staggered explosions of a destroyed part. The delays are 1,
        /// 81, 161 and so on, up to 1 + 15 * 80 = 1201.
        /// </summary>
        static readonly int intervalBoom = 80;

        /// <summary>
        /// Per-part tint. A real hit switches it to blinkColor, and a scheduled action sets it back
        /// to white after GameObject.BLINK_TIME.
        /// </summary>
        Color leftSponsonDrawColor = Color.White;
        Color rightSponsonDrawColor = Color.White;
        Color leftMinitowerDrawColor = Color.White;
        Color rightMinitowerDrawColor = Color.White;
        Color towerDrawColor = Color.White;

        /// <summary>
        /// Used by GetTowerBase to place the tower pivot relative to GetCenter.
        /// </summary>
        static readonly float BACK_OFFSET = -128;       //from center panzer to be fired from
        /// <summary>
        /// Source rectangle for the beam sprite. Update overwrites its height each frame from
        /// leftBeamRange, so the drawn beam lengthens as the range grows.
        /// </summary>
        Rectangle leftBeamRect = new Rectangle(0, 0, 64, 500);
        /// <summary>
        /// Beam length. It stays at 1 with its growth fixed between shots; AimTower makes it grow
        /// and later resets it.
        /// </summary>
        Range leftBeamRange = new Range(1, 1, 1280, Balance.PANZER_TOWER_SPEED);
        /// <summary>
        /// Separate timer for the beam's repeating hit projectiles, so AimTower can stop them with
        /// Clear without removing the aim actions on the enemy's main timer.
        /// </summary>
        Timer leftBeamTimer = new Timer();

        #endregion

        /// <summary>
        /// Arrival dialog. While it is non-null, Update returns right after the track animations,
        /// so timers, angles, hit counters and the beam all pause. Its end action sets the field
        /// back to null.
        /// </summary>
        Dialog d;

        /// <summary>
        /// sparks shows the charge effect at the tower muzzle and leftBeam shows the beam itself.
        /// Only AimTower's scheduled actions turn them on and off.
        /// </summary>
        bool sparks, leftBeam;

        /// <summary>
        /// Starts above the screen at y = -512 with a 640x512 body. Update lowers it until pos.Y
        /// reaches 10.
        /// </summary>
        public Panzer() : base(new Vector2(320, -512), Balance.PANZER_SPEED, new Rectangle(0, 0, 640, 512), Balance.PANZER_HP, Balance.PANZER_COLLISION_DAMAGE)
        {
            #region Anim init
            axeAnim = TextureManager.lvl5_panzer_axe.MakeAnim();
            barrelAnim = TextureManager.lvl5_panzer_barrel.MakeAnim();
            baseAnim = TextureManager.lvl5_panzer_base.MakeAnim();
            evilManAnim = TextureManager.lvl5_panzer_evil_man.MakeAnim();
            evilManDefeatedAnim = TextureManager.lvl5_panzer_evil_man_defeated.MakeAnim();
            minitowerAnim = TextureManager.lvl5_panzer_minitower.MakeAnim();
            minitowerBrokenAnim = TextureManager.lvl5_panzer_minitower_broken.MakeAnim();
            minitowerCannonAnim = TextureManager.lvl5_panzer_minitower_cannon.MakeAnim();
            minitowerCannonBrokenAnim = TextureManager.lvl5_panzer_minitower_cannon_broken.MakeAnim();
            //obv inutile da renderizzare
            obvesAnim = TextureManager.lvl5_panzer_obves.MakeAnim();
            sponsonAnim = TextureManager.lvl5_panzer_sponson.MakeAnim();
            sponsonCannonAnim = TextureManager.lvl5_panzer_sponson_cannon.MakeAnim();
            sponsonCannonBrokenAnim = TextureManager.lvl5_panzer_sponson_cannon_broken.MakeAnim();
            sponsonRy4agAnim = TextureManager.lvl5_panzer_sponson_ry4ag.MakeAnim();
            towerAnim = TextureManager.lvl5_panzer_tower.MakeAnim();
            towerCannonAnim = TextureManager.lvl5_panzer_tower_cannon.MakeAnim();
            towerCannonBrokenAnim = TextureManager.lvl5_panzer_tower_cannon_broken.MakeAnim();
            trackAnim = TextureManager.lvl5_panzer_track.MakeAnim();
            trackRevAnim = TextureManager.lvl5_panzer_track_rev.MakeAnim();
            deathAnim = TextureManager.littleExplosionAnim.MakeAnim();
            beamAnim = TextureManager.lvl4_castle_laser_beam.MakeAnim();
            beamSparksAnim = TextureManager.lvl4_castle_laser_beam_sparks.MakeAnim();
            beamEndAnim = TextureManager.lvl4_castle_laser_beam_end.MakeAnim();
            // Built straight from the texture rather than through MakeAnim. AimBomb hands this
            // same Animation instance to every bomb.
            big_cannon_proj = new Animation(TextureManager.lvl3_skyship_big_cannon_proj);
            #endregion

            //inizializza gli hit counters
            minitowerOffset.growState = Range.GrowState.GROW_UP;
            // minitowerOffset is already set to grow. When it reaches its maximum, this handler
            // schedules the three repeating aim actions on the enemy's timer, so nothing fires
            // until the minitowers have extended. Clearing that timer in the death check stops all
            // three.
            minitowerOffset.OnMax(() =>
            {
                GetTimer().ScheduleAction(AimMinitowers, Balance.PANZER_MINITOWER_AIM_RATE, true);
                GetTimer().ScheduleAction(AimSponsons, Balance.PANZER_SPONSON_AIM_RATE, true);
                GetTimer().ScheduleAction(AimTower, Balance.PANZER_TOWER_AIM_RATE, true);
            });

            // Sponson hit callback. Before arrival it refills hp, so the hit has no effect. After
            // arrival it blinks this sponson's tint and plays the damage sound. The other three
            // part counters below follow the same pattern with their own hp and tint.
            leftSponsonHitCounter = new HitCounter(Balance.PANZER_SPONSON_HP, 32, () =>
            {
                if (ignoreShoot)
                {
                    AudioManager.PlaySound(AudioManager.ignore_shoot);
                    leftSponsonHitCounter.hp = Balance.PANZER_SPONSON_HP;
                }
                else
                {
                    leftSponsonDrawColor = blinkColor;
                    GetTimer().ScheduleAction(() => leftSponsonDrawColor = Color.White, GameObject.BLINK_TIME);
                    AudioManager.PlaySound(AudioManager.dmg);
                }
            });            
            // Registered with the scene manager as a separate object from the panzer itself.
            StarGame.sceneManager.Add(leftSponsonHitCounter);

            rightSponsonHitCounter = new HitCounter(Balance.PANZER_SPONSON_HP, 32, () => 
            {
                if (ignoreShoot)
                {
                    AudioManager.PlaySound(AudioManager.ignore_shoot);
                    rightSponsonHitCounter.hp = Balance.PANZER_SPONSON_HP;
                }
                else
                {
                    rightSponsonDrawColor = blinkColor;
                    GetTimer().ScheduleAction(() => rightSponsonDrawColor = Color.White, GameObject.BLINK_TIME);
                    AudioManager.PlaySound(AudioManager.dmg);
                }
            });            
            StarGame.sceneManager.Add(rightSponsonHitCounter);

            leftMinitowerHitCounter = new HitCounter(Balance.PANZER_MINITOWER_HP, 64, () => 
            {
                if (ignoreShoot)
                {
                    AudioManager.PlaySound(AudioManager.ignore_shoot);
                    leftMinitowerHitCounter.hp = Balance.PANZER_MINITOWER_HP;
                }
                else
                {
                    leftMinitowerDrawColor = blinkColor;
                    GetTimer().ScheduleAction(() => leftMinitowerDrawColor = Color.White, GameObject.BLINK_TIME);
                    AudioManager.PlaySound(AudioManager.dmg);
                }
            });            
            StarGame.sceneManager.Add(leftMinitowerHitCounter);

            rightMinitowerHitCounter = new HitCounter(Balance.PANZER_MINITOWER_HP, 64, () => 
            {
                if (ignoreShoot)
                {
                    AudioManager.PlaySound(AudioManager.ignore_shoot);
                    rightMinitowerHitCounter.hp = Balance.PANZER_MINITOWER_HP;
                }
                else
                {
                    rightMinitowerDrawColor = blinkColor;
                    GetTimer().ScheduleAction(() => rightMinitowerDrawColor = Color.White, GameObject.BLINK_TIME);
                    AudioManager.PlaySound(AudioManager.dmg);
                }
            });            
            StarGame.sceneManager.Add(rightMinitowerHitCounter);

            // The tower uses PANZER_HP, and its callback adds a second gate. It refills hp unless
            // all four other counters are null, so the tower can only be worn down after both
            // sponsons and both minitowers are destroyed.
            towerHitCounter = new HitCounter(Balance.PANZER_HP, 128, () => 
            {
                if (ignoreShoot)
                {
                    AudioManager.PlaySound(AudioManager.ignore_shoot);
                    towerHitCounter.hp = Balance.PANZER_HP;
                }
                else
                {
                    if (leftSponsonHitCounter == null
                        && rightSponsonHitCounter == null
                        && leftMinitowerHitCounter == null
                        && rightMinitowerHitCounter == null)
                    {
                        towerDrawColor = blinkColor;
                        GetTimer().ScheduleAction(() => towerDrawColor = Color.White, GameObject.BLINK_TIME);
                        AudioManager.PlaySound(AudioManager.dmg);
                    }
                    else
                    {
                        AudioManager.PlaySound(AudioManager.ignore_shoot);
                        towerHitCounter.hp = Balance.PANZER_HP;
                    }
                }
            });
            StarGame.sceneManager.Add(towerHitCounter);
        }

        /// <summary>
        /// Score value for the boss.
        /// </summary>
        protected override int GetHeadCostValue()
        {
            return Balance.PANZER_POINTS;
        }
        /// <summary>
        /// Left empty so no sound plays here; DeathBoom plays its own explosion sounds instead.
        /// </summary>
        protected override void PlayDeathSound()
        {
        }
        
        /// <summary>
        /// Order matters here. The entrance and dialog block can return before any timer runs.
        /// Angles update before the hit counters, so destruction effects use this frame's
        /// positions. The death check runs last, so it sees the tower counter after this frame's
        /// UpdateHitCounter call.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            #region update base
            // Nothing below runs once the inherited state is DEAD.
            if (state == State.DEAD)
                return;
            
            // Entrance: keep moving down until y reaches 10. Shots are still ignored during this
            // phase.
            if (pos.Y < 10)
            {
                MoveDownWithMySp33d(gameTime);
            }
            else
            {
                // First frame in place: pin the player at a fixed spot, open the dialog and switch
                // to the dialog music. The dialog's end action restores input, the HUD and
                // inertia, and then starts the boss music.
                if (!startDialogDone)
                {
                    //disabilita movimento navicella
                    Level.ship.blockInput = true;
                    Level.ship.pos = new Vector2(608, 550);
                    Level.ship.state = Ship.State.STAY;

                    //cancella logica della fuga di tempo
                    StarGame.GetShipPlayer1().GetTimer().Clear();

                    d = Dialog.makeDialogBossFightLevel5();
                    //inizia dialogo
                    Level.dbgDrawHUDs = false;
                    Ship.MAX_INERTIA = 0;
                    d.SetEndAction(() =>
                        {
                            //riabilita movimento navicella
                            Level.ship.blockInput = false;

                            //riabilita suoni
                            MediaPlayer.Stop();
                            MediaPlayer.Play(AudioManager.bossBattle);
                            Level.dbgDrawHUDs = true;
                            d = null;
                            Ship.MAX_INERTIA = Balance.SHIP_INERTION;
                        });
                    (StarGame.GetScene() as Level).Add(d);
                    Ship.MAX_INERTIA = Balance.SHIP_INERTION;

                    MediaPlayer.Stop();
                    MediaPlayer.Play(AudioManager.dialog_evil);
                    startDialogDone = true;
                }

                // Set on every frame after arrival; from here on, the hit callbacks apply damage.
                ignoreShoot = false;
            }

            // The tracks keep animating during the dialog because they update before the early
            // return.
            trackAnim.Update(gameTime);
            trackRevAnim.Update(gameTime);

            if (d != null)
                return;
            #endregion
            
            #region update angles & timers
            // Updated only after the dialog, so the minitowers extend, and firing begins, only
            // once the dialog has closed.
            minitowerOffset.Update(gameTime);

            //updates timers
            GetTimer().Update(gameTime);
            // A destroyed minitower stops pulsing, and its broken cannons stay at their last
            // angles.
            if (leftMinitowerHitCounter != null)
                leftMinitowerAngle.Update(gameTime);
            if (rightMinitowerHitCounter != null)
                rightMinitowerAngle.Update(gameTime);

            // Aims each surviving sponson at the player's center. AimSponsons fires along muzzle
            // minus base, so this angle sets the direction of its shots.
            if (leftSponsonHitCounter != null)
                leftSponsonAngle = Misc.AngleToTarget(GetLeftSponsonBase(), Level.ship.GetCenter()) + (float)Math.PI;

            if (rightSponsonHitCounter != null)
                rightSponsonAngle = Misc.AngleToTarget(GetRightSponsonBase(), Level.ship.GetCenter()) + (float)Math.PI;
            
            #endregion

            #region update hit counters
            // Destruction handler for a part. It creates 16 explosions now at random spots near
            // the part and adds them on the timer 80 apart. Each added explosion brings a bonus
            // burst at the part's position at that moment and a 40% chance of a sound. The handler
            // then drops a bonus and starts a repeating bomb launcher.
            GameObject.UpdateHitCounter(ref leftSponsonHitCounter, gameTime, GetLeftSponsonBase(), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    Explosion e = Misc.GetRandomExplosion(GetLeftSponsonBase() - Misc.v64, 32, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(e);
                        Bonus.BurstThreeRand(GetLeftSponsonBase(), Bonus.BonusType.LITTLE_POWER);
                        if (Misc.rand.NextDouble() < 0.4)
                        {
                            AudioManager.PlaySound(AudioManager.xpl);
                        }
                    }, 1 + (i * intervalBoom));

                }
                // Sponsons pass 4 and MISSLE here; the minitowers below pass 0 and HP.
                Bonus.BonusExplosion(GetLeftSponsonBase(), 4, Bonus.BonusType.MISSLE);

                // Bombs from the fixed point (0, 0), heading down-right along (10, 10). They
                // repeat every PANZER_BOMBS_DELAY until the timer is cleared.
                GetTimer().ScheduleAction(() => AimBomb(Vector2.Zero, new Vector2(10, 10)), Balance.PANZER_BOMBS_DELAY, true);
            });

            GameObject.UpdateHitCounter(ref rightSponsonHitCounter, gameTime, GetRightSponsonBase(), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    Explosion e = Misc.GetRandomExplosion(GetRightSponsonBase() - Misc.v64, 32, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(e);
                        Bonus.BurstThreeRand(GetRightSponsonBase(), Bonus.BonusType.LITTLE_POWER);
                        if (Misc.rand.NextDouble() < 0.4)
                        {
                            AudioManager.PlaySound(AudioManager.xpl);
                        }
                    }, 1 + (i * intervalBoom));

                }
                Bonus.BonusExplosion(GetRightSponsonBase(), 4, Bonus.BonusType.MISSLE);

                // Mirror of the left sponson: bombs from (1152, 0), heading down-left.
                GetTimer().ScheduleAction(() => AimBomb(new Vector2(1152, 0), new Vector2(-10, 10)), Balance.PANZER_BOMBS_DELAY, true);
            });

            // The minitower point is the fixed body point pos + (64, 256), the same pivot Draw
            // uses for the minitower body.
            GameObject.UpdateHitCounter(ref leftMinitowerHitCounter, gameTime, pos + new Vector2(64, 256), () => 
            {
                for (int i = 0; i < 16; i++)
                {
                    Explosion e = Misc.GetRandomExplosion(pos + new Vector2(64, 256) - Misc.v64, 32, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(e);
                        Bonus.BurstThreeRand(pos + new Vector2(64, 256), Bonus.BonusType.LITTLE_POWER);
                        if (Misc.rand.NextDouble() < 0.4)
                        {
                            AudioManager.PlaySound(AudioManager.xpl);
                        }
                    }, 1 + (i * intervalBoom));

                }
                Bonus.BonusExplosion(pos + new Vector2(64, 256), 0, Bonus.BonusType.HP);
                
                // Bombs from (0, 360), heading straight right.
                GetTimer().ScheduleAction(() => AimBomb(new Vector2(0, 360), new Vector2(10, 0)), Balance.PANZER_BOMBS_DELAY, true);
            });

            GameObject.UpdateHitCounter(ref rightMinitowerHitCounter, gameTime, pos + new Vector2(576, 256), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    Explosion e = Misc.GetRandomExplosion(pos + new Vector2(576, 256) - Misc.v64, 32, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(e);
                        Bonus.BurstThreeRand(pos + new Vector2(576, 256), Bonus.BonusType.LITTLE_POWER);
                        if (Misc.rand.NextDouble() < 0.4)
                        {
                            AudioManager.PlaySound(AudioManager.xpl);
                        }
                    }, 1 + (i * intervalBoom));

                }
                Bonus.BonusExplosion(pos + new Vector2(576, 256), 0, Bonus.BonusType.HP);
                
                // Bombs from (1152, 360), heading straight left.
                GetTimer().ScheduleAction(() => AimBomb(new Vector2(1152, 360), new Vector2(-10, 0)), Balance.PANZER_BOMBS_DELAY, true);
            });

            // Tower destruction gives explosions and bonuses only, with no sound roll and no bomb
            // launcher; the death check below handles the rest.
            GameObject.UpdateHitCounter(ref towerHitCounter, gameTime, GetTowerBase(), () =>
            {
                for (int i = 0; i < 16; i++)
                {
                    Explosion e = Misc.GetRandomExplosion(GetTowerBase() - Misc.v64, 32, TextureManager.explosionAnim, TextureManager.explosionChunkAnim);
                    GetTimer().ScheduleAction(() =>
                    {
                        StarGame.sceneManager.Add(e);
                        // Each bonus burst follows its explosion's own center rather than the
                        // tower pivot.
                        Bonus.BurstThreeRand(e.GetCenter(), Bonus.BonusType.LITTLE_POWER);
                    }, 1 + (i * intervalBoom));
                }
            });
            #endregion

            #region update tower
            // Beam animations and length advance every frame after the dialog, even when no beam
            // is shown. The range moves only while AimTower has set it to grow.
            beamSparksAnim.Update(gameTime);
            beamAnim.Update(gameTime);
            beamEndAnim.Update(gameTime);
            leftBeamRange.Update(gameTime);
            // Example: when the range reads 300, the source rectangle becomes 64x300, so only that
            // much of the beam texture is drawn.
            leftBeamRect.Height = (int)(float)leftBeamRange;
            // Drives AimLeftLaserColl while a beam is active.
            leftBeamTimer.Update(gameTime);



            if (towerHitCounter != null)
            {
                // The tower angle freezes once the tower counter is null.
                towerAngle.Update(gameTime);
            }
            #endregion

            #region See if destroyed
            // Called on every frame while the tower counter is null, not only once.
            if (towerHitCounter == null)
            {
                Level.TransformAllBulletsInBonus();
            }

            // One-time death sequence, guarded by destroyed. It stops all scheduled attacks, sets
            // every surviving part's hp to 0, and starts DeathBoom. The win is scheduled on the
            // player's ship timer at 3500, after DeathBoom's last explosion at 99 * 30 = 2970.
            if (towerHitCounter == null && !destroyed) //deve esplodere
            {
                GetTimer().Clear();
                if (leftSponsonHitCounter != null) leftSponsonHitCounter.hp = 0;
                if (rightSponsonHitCounter != null) rightSponsonHitCounter.hp = 0;
                if (leftMinitowerHitCounter != null) leftMinitowerHitCounter.hp = 0;
                if (rightMinitowerHitCounter != null) rightMinitowerHitCounter.hp = 0;

                destroyed = true;
                DeathBoom();

                //level win dopo 3.5 sec
                StarGame.GetShipPlayer1().GetTimer().ScheduleAction(() => Level.Win(), (int)(3.50 * 1000));
            }

            #endregion
        }

        /// <summary>
        /// Draws back to front: mount strips, tracks, the body through base.Draw, axe tips and
        /// barrels, then the parts and beam on top. Each part switches to its broken sprite once
        /// its counter is null.
        /// </summary>
        public override void Draw(Camera camera)
        {
            //sponsons 
            camera.Draw(sponsonRy4agAnim, pos + new Vector2(24, 320), drawColor, leftSponsonBaseAngle, new Vector2(12, 12));
            camera.Draw(sponsonRy4agAnim, pos + new Vector2(616, 320), drawColor, rightSponsonBaseAngle, new Vector2(12, 12));

            //track  
            camera.Draw(trackAnim, pos + new Vector2(6, 32));
            camera.Draw(trackRevAnim, pos + new Vector2(6, 416));
            camera.Draw(trackAnim, pos + new Vector2(506, 32));
            camera.Draw(trackRevAnim, pos + new Vector2(506, 416));

            base.Draw(camera);

            #region render punte alabarde
            camera.Draw(axeAnim, pos + new Vector2(-4, 64));
            // The right axe is the same sprite mirrored horizontally.
            camera.Draw(axeAnim, pos + new Vector2(516, 64), drawColor, 0, Vector2.Zero, SpriteEffects.FlipHorizontally);
            #endregion

            #region render barrel
            camera.Draw(barrelAnim, pos + new Vector2(0, 112));
            camera.Draw(barrelAnim, pos + new Vector2(512,112));
            #endregion
            #region sponsons
            // The cannon is drawn before the sponson body so the body covers its root; both rotate
            // about the same base point with the live aim angle.
            if (leftSponsonHitCounter != null)
            {
                camera.Draw(sponsonCannonAnim, GetLeftSponsonBase(), leftSponsonDrawColor, leftSponsonAngle, new Vector2(12, 0));
            }
            else
            {
                camera.Draw(sponsonCannonBrokenAnim, GetLeftSponsonBase(), leftSponsonDrawColor, leftSponsonAngle, new Vector2(12, 0));
            }
            camera.Draw(sponsonAnim, GetLeftSponsonBase(), leftSponsonDrawColor, leftSponsonAngle, Misc.v32);

            if (rightSponsonHitCounter != null)
            {
                camera.Draw(sponsonCannonAnim, GetRightSponsonBase(), rightSponsonDrawColor, rightSponsonAngle, new Vector2(12, 0));
            }
            else
            {
                camera.Draw(sponsonCannonBrokenAnim, GetRightSponsonBase(), rightSponsonDrawColor, rightSponsonAngle, new Vector2(12, 0));
            }
            camera.Draw(sponsonAnim, GetRightSponsonBase(), rightSponsonDrawColor, rightSponsonAngle, Misc.v32);
            #endregion
            #region minitowers
            // Three cannons placed and angled by the helpers below, then the minitower body on
            // top, rotated by the pulsing angle.
            if (leftMinitowerHitCounter != null)
            {
                camera.Draw(minitowerCannonAnim, GetMinitowerBase(0, 0), leftMinitowerDrawColor, GetMinitowerCannonAngle(0, 0), new Vector2(16, 0));
                camera.Draw(minitowerCannonAnim, GetMinitowerBase(0, 1), leftMinitowerDrawColor, GetMinitowerCannonAngle(0, 1), new Vector2(16, 0));
                camera.Draw(minitowerCannonAnim, GetMinitowerBase(0, 2), leftMinitowerDrawColor, GetMinitowerCannonAngle(0, 2), new Vector2(16, 0));
                camera.Draw(minitowerAnim, pos + new Vector2(64, 256), drawColor, leftMinitowerAngle, Misc.v64);
            }
            else
            {
                camera.Draw(minitowerCannonBrokenAnim, GetMinitowerBase(0, 0), leftMinitowerDrawColor, GetMinitowerCannonAngle(0, 0), new Vector2(16, 0));
                camera.Draw(minitowerCannonBrokenAnim, GetMinitowerBase(0, 1), leftMinitowerDrawColor, GetMinitowerCannonAngle(0, 1), new Vector2(16, 0));
                camera.Draw(minitowerCannonBrokenAnim, GetMinitowerBase(0, 2), leftMinitowerDrawColor, GetMinitowerCannonAngle(0, 2), new Vector2(16, 0));
                camera.Draw(minitowerBrokenAnim, pos + new Vector2(64, 256), drawColor, leftMinitowerAngle, Misc.v64);

            }

            if (rightMinitowerHitCounter != null)
            {
                camera.Draw(minitowerCannonAnim, GetMinitowerBase(1, 0), rightMinitowerDrawColor, GetMinitowerCannonAngle(1, 0), new Vector2(16, 0));
                camera.Draw(minitowerCannonAnim, GetMinitowerBase(1, 1), rightMinitowerDrawColor, GetMinitowerCannonAngle(1, 1), new Vector2(16, 0));
                camera.Draw(minitowerCannonAnim, GetMinitowerBase(1, 2), rightMinitowerDrawColor, GetMinitowerCannonAngle(1, 2), new Vector2(16, 0));
                // The right minitower body is flipped horizontally.
                camera.Draw(minitowerAnim, pos + new Vector2(576, 256), drawColor, rightMinitowerAngle, Misc.v64, SpriteEffects.FlipHorizontally);
            }
            else
            {
                camera.Draw(minitowerCannonBrokenAnim, GetMinitowerBase(1, 0), rightMinitowerDrawColor, GetMinitowerCannonAngle(1, 0), new Vector2(16, 0));
                camera.Draw(minitowerCannonBrokenAnim, GetMinitowerBase(1, 1), rightMinitowerDrawColor, GetMinitowerCannonAngle(1, 1), new Vector2(16, 0));
                camera.Draw(minitowerCannonBrokenAnim, GetMinitowerBase(1, 2), rightMinitowerDrawColor, GetMinitowerCannonAngle(1, 2), new Vector2(16, 0));
                camera.Draw(minitowerBrokenAnim, pos + new Vector2(576, 256), drawColor, rightMinitowerAngle, Misc.v64, SpriteEffects.FlipHorizontally);
            }
            #endregion
            #region tower
            // The tower body keeps drawing at its last angle after destruction.
            camera.Draw(towerAnim, GetTowerBase(), towerDrawColor, towerAngle);
            if (towerHitCounter != null)
            {
                camera.Draw(towerCannonAnim, GetTowerBase(), towerDrawColor, towerAngle, new Vector2(64, 0));
            }
            else
            {
                camera.Draw(towerCannonBrokenAnim, GetTowerBase(), towerDrawColor, towerAngle, new Vector2(64, 0));
            }
            
            if (!destroyed)
            {
                // The figure is placed 32 along the tower angle from the pivot. It swaps to the
                // defeated sprite once destroyed is set.
                camera.Draw(evilManAnim, GetTowerBase() + Geom2DHelper.MakeTentakle(towerAngle, 32), drawColor, towerAngle);                
            }
            else
            {
                camera.Draw(evilManDefeatedAnim, GetTowerBase() + Geom2DHelper.MakeTentakle(towerAngle, 32), drawColor, towerAngle);                
            }

            #region beam
            // Beam and sparks show only while the tower survives. The beam end sits at the muzzle
            // offset by -leftBeamRange + 64 along the tower angle, so it follows the tip of the
            // growing beam.
            if (towerHitCounter != null)
            {
                if (leftBeam)
                {
                    camera.Draw(beamAnim, GetTowerMuzzle(), leftBeamRect, drawColor, towerAngle, new Vector2(32, 0));
                    camera.Draw(beamEndAnim, GetTowerMuzzle() + Geom2DHelper.MakeTentakle(towerAngle, -leftBeamRange + 64), drawColor, towerAngle + (float)Math.PI, new Vector2(64, 128));                    
                }

                if (sparks)
                {
                    camera.Draw(beamSparksAnim, GetTowerMuzzle(), drawColor, towerAngle + (float)Math.PI, beam_base_origin);
                }
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Pivot of cannon n (0 to 2) on side lr, where 0 is left and any other value is right. It
        /// is the side's fixed point plus an offset of -minitowerOffset along that cannon's angle,
        /// so the cannons slide as the offset grows.
        /// </summary>
        private Vector2 GetMinitowerBase(int lr, int n)
        {
            Vector2 pos = this.pos + (lr == 0 ? new Vector2(64, 256) : new Vector2(576, 256));
            float angle = GetMinitowerCannonAngle(lr, n);
            return pos + Geom2DHelper.MakeTentakle(angle, -minitowerOffset);
        }
        /// <summary>
        /// Fans the three cannons as the base angle minus 30 degrees plus 30 degrees times n.
        /// Example: with the left base angle at -pi/4 (-45 degrees), n = 0, 1 and 2 give -75, -45
        /// and -15 degrees.
        /// </summary>
        private float GetMinitowerCannonAngle(int lr, int n)
        {
            float angle = (lr == 0 ? leftMinitowerAngle : rightMinitowerAngle);
            angle -= MINITOWER_BETWEEN_ANGLE;
            angle += MINITOWER_BETWEEN_ANGLE * n;
            return angle;
        }
        /// <summary>
        /// Muzzle at -96 along the cannon angle from its pivot. AimMinitowers fires along muzzle
        /// minus base.
        /// </summary>
        private Vector2 GetMinitowerMuzzle(int lr, int n)
        {
            return GetMinitowerBase(lr, n) + Geom2DHelper.MakeTentakle(GetMinitowerCannonAngle(lr, n), -96);
        }
        /// <summary>
        /// Sponson pivot: the mount point plus -116 along the fixed mount angle. It is also where
        /// that sponson's destruction effects and bonuses are centered.
        /// </summary>
        private Vector2 GetLeftSponsonBase()
        {
            return pos + new Vector2(24, 320) + Geom2DHelper.MakeTentakle(leftSponsonBaseAngle, -116);
        }
        private Vector2 GetRightSponsonBase()
        {
            return pos + new Vector2(616, 320) + Geom2DHelper.MakeTentakle(rightSponsonBaseAngle, -116);
        }
        /// <summary>
        /// Same -96 muzzle offset as the minitowers, but along the live aim angle.
        /// </summary>
        private Vector2 GetLeftSponsonMuzzle()
        {
            return GetLeftSponsonBase() + Geom2DHelper.MakeTentakle(leftSponsonAngle, -96);
        }
        private Vector2 GetRightSponsonMuzzle()
        {
            return GetRightSponsonBase() + Geom2DHelper.MakeTentakle(rightSponsonAngle, -96);
        }
        /// <summary>
        /// Tower pivot, offset vertically from the body center by BACK_OFFSET.
        /// </summary>
        private Vector2 GetTowerBase()
        {
            return GetCenter() + new Vector2(0, BACK_OFFSET);
        }
        /// <summary>
        /// Beam origin at -256 along the tower angle. AimLeftLaserColl fires along muzzle minus
        /// base.
        /// </summary>
        private Vector2 GetTowerMuzzle()
        {
            return GetTowerBase() + Geom2DHelper.MakeTentakle(towerAngle, -256);
        }
        /// <summary>
        /// Fires one shot from each sponson along its current aim at PANZER_SPONSON_SPEED.
        /// Projectiles are built for both sides but added only for surviving sponsons, and one shot
        /// sound plays if either sponson survives.
        /// </summary>
        private void AimSponsons()
        {
            Vector2 vel;

            vel = GetLeftSponsonMuzzle() - GetLeftSponsonBase();
            vel.Normalize();
            vel *= Balance.PANZER_SPONSON_SPEED;
            EnemyProjectile p = new EnemyProjectile(GetLeftSponsonMuzzle() - Misc.v12, new Rectangle(0, 0, 24, 24),
                TextureManager.bullet_circle_24[TextureManager.BULLET_GREEN].MakeAnim(), Balance.PANZER_MINITOWER_PROJECTILE_DAMAGE, vel, false, 12f);
            p.drawColor = Color.White;
            if (leftSponsonHitCounter != null)
            {
                StarGame.sceneManager.Add(p);
                EmmitCannonSteam(p.GetCenter(), 150);
            }

            vel = GetRightSponsonMuzzle() - GetRightSponsonBase();
            vel.Normalize();
            vel *= Balance.PANZER_SPONSON_SPEED;
            p = new EnemyProjectile(GetRightSponsonMuzzle() - Misc.v12, new Rectangle(0, 0, 24, 24),
                TextureManager.bullet_circle_24[TextureManager.BULLET_GREEN].MakeAnim(), Balance.PANZER_MINITOWER_PROJECTILE_DAMAGE, vel, false, 12f);
            p.drawColor = Color.White;
            if (rightSponsonHitCounter != null)
            {
                StarGame.sceneManager.Add(p);
                EmmitCannonSteam(p.GetCenter(), 150);
            }

            if (rightSponsonHitCounter != null || leftSponsonHitCounter != null)
            {
                AudioManager.PlaySound(AudioManager.shoot);
            }

        }
        /// <summary>
        /// Up to six shots per call: i picks the cannon (0 to 2) and j the side (0 left, 1 right).
        /// One cannon sound plays if any shot went out.
        /// </summary>
        private void AimMinitowers()
        {
            bool shot = false;
            Vector2 vel;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    vel = GetMinitowerMuzzle(j, i) - GetMinitowerBase(j, i);
                    vel.Normalize();
                    vel *= Balance.PANZER_MINITOWER_SPEED;
                    EnemyProjectile p = new EnemyProjectile(GetMinitowerMuzzle(j, i) - Misc.v4, new Rectangle(0, 0, 16, 16),
                        TextureManager.bullet_circle_16[TextureManager.BULLET_RED].MakeAnim(), Balance.PANZER_MINITOWER_PROJECTILE_DAMAGE, vel, false, 8f);
                    p.drawColor = Color.White;

                    // && binds before ||, so this reads (left alive and j == 0) or (right alive
                    // and j == 1).
                    if (leftMinitowerHitCounter != null && j == 0 || rightMinitowerHitCounter != null && j == 1)
                    {
                        StarGame.sceneManager.Add(p);
                        EmmitCannonSteam(p.GetCenter(), 150);
                        shot = true;
                    }
                }
            }

            if (shot)
                AudioManager.PlaySound(AudioManager.cannon_shoot);
        }
        /// <summary>
        /// Starts one beam cycle. Sparks show at once. After PANZER_TOWER_CHARGE_BEFORE_AIM the
        /// beam appears, grows and emits hit projectiles every PANZER_TOWER_COHERENCE. After
        /// PANZER_TOWER_AIM_DURATION, also counted from this call, everything resets. Both delays
        /// start now, so the beam lasts for duration minus charge.
        /// </summary>
        private void AimTower()
        {
            if (towerHitCounter == null)
                return;

            sparks = true;
            GetTimer().ScheduleAction(() =>
            {
                leftBeam = true;
                leftBeamRange.growState = Range.GrowState.GROW_UP;
                leftBeamTimer.ScheduleAction(AimLeftLaserColl, Balance.PANZER_TOWER_COHERENCE, true);
                AudioManager.PlaySound(AudioManager.s40["vistrel energiei neobichnii.wav"]);
            }, Balance.PANZER_TOWER_CHARGE_BEFORE_AIM);

            // The reset returns the range to 1 and fixes it, then clears leftBeamTimer so no more
            // hit projectiles are made.
            GetTimer().ScheduleAction(() =>
            {
                sparks = false;
                leftBeam = false;
                leftBeamRange.SetValue(1);
                leftBeamRange.growState = Range.GrowState.FIX;
                leftBeamTimer.Clear();
            }, Balance.PANZER_TOWER_AIM_DURATION);

            AudioManager.PlaySound(AudioManager.s40["vilet vraga s avianosca.wav"]);
        }
        /// <summary>
        /// The drawn beam is only a sprite. Each call here fires a 48x48 projectile using voidAnim
        /// from the muzzle, along the tower direction at CASTLE_LASER_SPEED.
        /// </summary>
        private void AimLeftLaserColl()
        {
            // Returns at once if the tower died after this action was scheduled.
            if (towerHitCounter == null)
                return;

            Vector2 vel = GetTowerMuzzle() - GetTowerBase();
            vel.Normalize();
            vel *= Balance.CASTLE_LASER_SPEED;
            EnemyProjectile p = new EnemyProjectile(GetTowerMuzzle() - Misc.v24, new Rectangle(0, 0, 48, 48),
                TextureManager.voidAnim.MakeAnim(), Balance.PANZER_TOWER_PROJECTILE_DAMAGE, vel, false, 24f);
            StarGame.sceneManager.Add(p);
        }
        /// <summary>
        /// Clears the timer and makes the player's ship immortal. It then schedules 100 random
        /// explosions 30 apart (0 to 2970) around the body center, each picking a sound from one
        /// roll: below 0.2, 0.2 to 0.3, 0.3 to 0.4, or no sound above that. Finally it throws three
        /// bonus bursts: at the center and 128 to either side.
        /// </summary>
        private void DeathBoom()
        {
            GetTimer().Clear();
            Level.ship.Immortal = true;
            AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
            AudioManager.PlaySound(AudioManager.s40["basovii zvuk vzriva.wav"]);
            for (int j = 0; j < 100; j++)
            {
                GetTimer().ScheduleAction(() =>
                {
                    StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() - new Vector2(64, 64), 200, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                    double d = Misc.rand.NextDouble();
                    if (d < 0.2)
                    {
                        AudioManager.PlaySound(AudioManager.xpl2);
                    }
                    else if (d < 0.3)
                    {
                        AudioManager.PlaySound(AudioManager.xpl);
                    }
                    else if (d < 0.4)
                    {
                        AudioManager.PlaySound(AudioManager.explosion3);
                    }
                }, j * (1 * 30));
            }
            Bonus.BonusMultiExplosion(GetCenter(), 16, Bonus.BonusType.LITTLE_POWER, 24, 18, 200);
            Bonus.BonusMultiExplosion(GetCenter() + new Vector2(128, 0), 16, Bonus.BonusType.LITTLE_POWER, 24, 18, 200);
            Bonus.BonusMultiExplosion(GetCenter() + new Vector2(-128, 0), 16, Bonus.BonusType.LITTLE_POWER, 24, 18, 200);
        }
        /// <summary>
        /// Fires one bomb from a fixed point. dest is only a direction, normalized and scaled to a
        /// speed of 15 to 29, since Random.Next(15) yields 0 to 14. The range is 300 to 599. On
        /// death the bomb makes one explosion and two rings of chunks, one at full chunk speed and
        /// one at two-thirds of it.
        /// </summary>
        private void AimBomb(Vector2 muzzlePoint, Vector2 dest)
        {
            dest.Normalize();
            dest *= (15 + Misc.rand.Next(15));
            EnemyProjectile p = new EnemyProjectile(
                muzzlePoint + new Vector2(-12),
                new Rectangle(0,0,24,24),
                big_cannon_proj,
                Balance.TURTLE_BOMB_PROJECTILE_DAMAGE,
                dest,
                false,
                12f);
            p.SetMaxDist(300 + Misc.rand.Next(300));
            p.deathAction = () =>
            {
                //esplode
                Explosion e = Misc.GetRandomExplosion(p.GetCenter(), 1, TextureManager.explosionAnim, TextureManager.voidAnim);
                // The explosion is shifted back by 64 and each chunk adds 64, so the chunks start
                // at the bomb's center.
                e.pos -= new Vector2(64);
                StarGame.sceneManager.Add(e);

                //emette proiettile
                AudioManager.PlaySound(AudioManager.explosion3);
                AudioManager.PlaySound(AudioManager.explosion3);
                foreach (Vector2 v in Misc.GetVectorsCircularFromCenter(Balance.PANZER_BOMBS_CHUNK_NO))
                {
                    Vector2 v2 = v;
                    v2.Normalize();
                    v2 *= Balance.TURTLE_BOMB_CHUNK_PROJECTILE_SPEED;
                    StarGame.sceneManager.Add(new EnemyProjectile(
                        e.pos + new Vector2(64), 
                        new Rectangle(0, 0, 16, 16),
                        TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(),
                        Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE, 
                        v2, 
                        true,
                        8f));

                    StarGame.sceneManager.Add(new EnemyProjectile(
                        e.pos + new Vector2(64),
                        new Rectangle(0, 0, 16, 16),
                        TextureManager.bullet_circle_16[TextureManager.BULLET_PURPLE].MakeAnim(),
                        Balance.TURTLE_BOMB_CHUNK_PROJECTILE_DAMAGE,
                        v2/1.5f,
                        true,
                        8f));
                }
            };
            StarGame.sceneManager.Add(p);

        }
    }
    #endregion
}    
