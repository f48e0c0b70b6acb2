/*
 * Game objects for a scrolling space shooter: shared animation data, timed Bezier paths, a
 * charge-up missile weapon, a ship-following option pod and a blinking warning marker.
 * AnimationFlyweight holds textures that many Animation instances reuse; SpriteDesc points into a
 * sheet through a frame rectangle. Sputnik enemies either hand a cubic BezierCurve to their AI or
 * move by route-specific code in Update, and can schedule aimed shots on their own timer.
 * ChargeWeapon charges power while held and fires the subclass's DoAim projectiles only after the
 * charge is full. Alarm queues all of its blink steps on its timer at construction and reports
 * itself as trash once that queue has run out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace StarAttack
{
		/// <summary>
		/// Shared, read-only animation data: the frames, the frame speed and the loop flag, used by
		/// every Animation made from it through MakeAnim.
		/// </summary>
		public class AnimationFlyweight
		{
				public Texture2D[] images;
				public int speed;
				public bool looped;
			
				/// <summary>
				/// Holds the first image's width after construction; SetSpriteSheetMode replaces it
				/// with the frame size.
				/// </summary>
				private int imageSize; //If image contains a sprite sheet, this is images's width.
				private int maxFramesInSpriteSheet;
				private int imageSizeHeight; 
			
				public AnimationFlyweight (Texture2D[] images, int speed, bool looped)
				{
						// An empty image array is accepted only when speed is 666, as the
						// SpriteDesc constructor passes; any other speed requires at least one
						// image, because the width is read from images[0].
						if (images.Length == 0 && speed != 666) {
								throw new Exception ("U a trying to make an empty animation.");
						}
						
						this.images = images;
						this.speed = speed;
						this.looped = looped;
						if (speed != 666)
							imageSize = images [0].Width;
				}
			
				/// <summary>
				/// Switches to sprite-sheet use: frames become square, so SizeH is set to the same
				/// imageSize, and Max records how many frames the sheet holds.
				/// </summary>
				public void SetSpriteSheetMode (int imageSize, int maxFrames)
				{
						this.imageSize = imageSize;
						maxFramesInSpriteSheet = maxFrames;
						SizeH = imageSize;
				}
			
				public int SizeH {
						get{ return imageSizeHeight;}
						set{imageSizeHeight = value;}
				}
			
				public int Size {
						get{return imageSize;}
				}
			
				public int Max {
						get{return maxFramesInSpriteSheet;}
				}
			
				/// <summary>
				/// Width and Height read images[0], so they throw on an instance built with an
				/// empty array, such as a SpriteDesc.
				/// </summary>
				public int Width {
						get{ return images [0].Width;}
				}
			
				public int Height {
						get{ return images [0].Height;}
				}
			
				//Make Animation from this AnimationFlyweight.
				public virtual Animation MakeAnim ()
				{
						return new Animation (this);
				}
			
				//Make Animation from this AnimationFlyweight using a subrect of image.
				public Animation MakeAnim (Rectangle src)
				{
						return new Animation (this) { srcRect = src};
				}
			
				/// <summary>
				/// Selects one cell of a fixed 64-pixel grid; for example x = 2, y = 1 gives the
				/// source rectangle (128, 64, 64, 64).
				/// </summary>
				public Animation MakeAnim (int x, int y)
				{
						Animation a = new Animation (this);
						int s = 64;
						a.srcRect = new Rectangle (x * s, y * s, s, s);
						return a;
				}
		}

		/// <summary>
		/// Describes a single frame inside another flyweight's sheet, with no images of its own;
		/// its parameterless MakeAnim yields an Animation cut to that frame rectangle.
		/// </summary>
		public class SpriteDesc : AnimationFlyweight
		{
				public AnimationFlyweight sheet;
				private Rectangle frame;

				/// <summary>
				/// Initializes a new instance of the <see cref="SpriteDesc"/> class.
				/// </summary>
				/// <param name='sheet'>
				/// Sprite sheet itself
				/// </param>
				/// <param name='frame'>
				/// frame-rect. X and Y mean position in Spritesheet.
				/// </param>
				public SpriteDesc (AnimationFlyweight sheet, Rectangle frame) : base (new Texture2D[0], 666, false)
				{
						this.sheet = sheet;
						this.frame = frame;
				}
			
				/// <summary>
				/// Make anim off rect.
				/// </summary>
				/// <returns>
				/// The animation.
				/// </returns>
				public override Animation MakeAnim ()
				{
						// Calls the inherited MakeAnim(Rectangle), so the Animation wraps this
						// SpriteDesc and carries frame as its source rectangle.
						return MakeAnim (frame);
				}
		}

		/// <summary>
		/// Quadratic or cubic Bezier path run by time: Update lowers the parameter a from 1 to 0,
		/// and GetPos() evaluates the curve at the current a.
		/// </summary>
		public class BezierCurve
		{
				/// <summary>
				/// Milliseconds needed for the whole path; with 2000, a 16 ms frame lowers a by
				/// 0.008.
				/// </summary>
				float timeMs;
				List<Vector2> controlPoints = new List<Vector2> (4);
				/// <summary>
				/// Starts at 1, which GetPos maps to the first control point; it reaches 0, the
				/// last point, once timeMs of game time has passed.
				/// </summary>
				float a = 1.0f;

				//2-curve
				public BezierCurve (Vector2 startPoint, Vector2 controlPoint, Vector2 endPoint, float timeMs)
				{
						controlPoints.Add (startPoint);
						controlPoints.Add (controlPoint);
						controlPoints.Add (endPoint);
						this.timeMs = timeMs;
				}

				//3-curve
				public BezierCurve (Vector2 startPoint, Vector2 controlPoint1, Vector2 controlPoint2, Vector2 endPoint, float timeMs)
				{
						controlPoints.Add (startPoint);
						controlPoints.Add (controlPoint1);
						controlPoints.Add (controlPoint2);
						controlPoints.Add (endPoint);
						this.timeMs = timeMs;
				}

				/// <returns>
				/// The position.
				/// </returns>
				/// <param name='a'>
				/// A is value between 0 and 1..
				/// </param>
				public Vector2 GetPos (float a)
				{
						// Values outside 0..1 throw; Update clamps a at 0, so the stored parameter
						// stays valid.
						if (a < 0 || a > 1.0)
								throw new Exception ("A must be between 0.0 and 1.0, but is " + a);
						float b = 1.0f - a;
						// Bernstein weights with a applied to the first point: at a = 0.5 the
						// quadratic gives 0.25, 0.5 and 0.25, and the cubic gives 0.125, 0.375,
						// 0.375 and 0.125.
						if (controlPoints.Count == 3) {
								return 
										controlPoints [0] * a * a +
										controlPoints [1] * 2 * a * b +
										controlPoints [2] * b * b;
						} else if (controlPoints.Count == 4) {
								return 
										controlPoints [0] * a * a * a +
										controlPoints [1] * 3 * a * a * b +
										controlPoints [2] * 3 * b * b * a +
										controlPoints [3] * b * b * b;
						} else {
								throw new Exception ("Can only use  Cubic and Quader Curves. Control points must be 3 or 4, but is" + controlPoints.Count);
						}
				}

				public void SetSpeed (float timeMs)
				{
						this.timeMs = timeMs;
				}
			
				public void Update (GameTime gameTime)
				{
						// Time-based, so the speed of travel does not depend on frame rate;
						// changing timeMs through SetSpeed in mid-flight changes only the
						// remaining rate.
						a -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / timeMs);
						if (a < 0)
								a = 0;
				}
			
				public Vector2 GetPos ()
				{
						return GetPos (a);
				}
			
				/// <summary>
				/// Exact comparison works because Update clamps a to 0 instead of letting it go
				/// negative.
				/// </summary>
				public bool IsDone ()
				{
						return a == 0;
				}
			
				/// <summary>
				/// Clamps only the X of each control point into 128..1152; Y is left as is, so
				/// paths may still begin above the screen.
				/// </summary>
				public void CutAllPointsToFitScreen ()
				{
						for (int i = 0; i < controlPoints.Count; i++) {
								if (controlPoints [i].X < 128)
										controlPoints [i] = new Vector2 (128, controlPoints [i].Y);
								if (controlPoints [i].X > 1152)
										controlPoints [i] = new Vector2 (1152, controlPoints [i].Y);
						}
				}
		}

		/// <summary>
		/// Small enemy with a spinning screw and two pulsing mandibles; route selects a Bezier
		/// entry, ring circling, straight descent or slide-then-descend.
		/// </summary>
		public class Sputnik : Enemy
		{
				public static int ROUTE_CURVE_LEFT = 0;
				public static int ROUTE_CURVE_RIGHT = 1;
				public static int ROUTE_RING = 2;
				public static int ROUTE_SPIRAL = 3;
				public static int ROUTE_SIDEDOWN = 4;
				int route;
			
				float routeSideDownOffset;
				float routeSideDownStartX;
				Animation screwAnim;
				Animation mandibula;
				Range screwAngle;
				/// <summary>
				/// Oscillates the mandible angle between 0 and -22.5 degrees, starting at 15
				/// degrees; Draw adds it to one mandible and subtracts it from the other so that
				/// they open and close in mirror image.
				/// </summary>
				Pulser mandibulaPulser = new Pulser (
						min : 0.0f,
						max : -22.5f * (float)(Math.PI / 180),
						value : 15f * (float)(Math.PI / 180),
						speed : 0.3f);
		
				/// <summary>
				/// The collision rectangle uses the base image width for both sides, making it
				/// square.
				/// </summary>
				public Sputnik (Vector2 pos, float moveSpeed, int route) : base (
						pos,
						moveSpeed,
						new Rectangle (0, 0, TextureManager.sputnikBaseAnim.images [0].Width, TextureManager.sputnikBaseAnim.images [0].Width),
						Balance.SPUTNIK_HP,
						Balance.SPUTNIK_COLLISION_DAMAGE
				)
				{
						baseAnim = StarGame.textureManager.GetAnimation (this, State.BASE);
						goLeftAnim = StarGame.textureManager.GetAnimation (this, State.GO_LEFT);
						goRightAnim = StarGame.textureManager.GetAnimation (this, State.GO_RIGHT);
						// Picks one of two death animations at random, weighted by STEAM_CHANCE.
						deathAnim = Misc.rand.NextDouble () > STEAM_CHANCE ? TextureManager.littleExplosionAnim.MakeAnim () : TextureManager.explosionSteamAnim.MakeAnim ();

						aimAnim = StarGame.textureManager.GetAnimation (this, State.AIM);
			
						screwAnim = new Animation (TextureManager.sputnikScrewAnim);
						mandibula = new Animation (TextureManager.sputnikMandibulaAnim);
						// The triangle (0,0), (64,0), (32,64) narrows toward the bottom middle,
						// approximating the body for collision.
						SetCollisionType (CollisionDetector.CollisionType.POLY);
						List<Vector2> poly = new List<Vector2> ();
						poly.Add (new Vector2 (0, 0));
						poly.Add (new Vector2 (64, 0));
						poly.Add (new Vector2 (32, 64));
				
						AddCollisionPolygon (poly);
				
						screwAngle = new Range (value : (float)Misc.rand.NextDouble () * MathHelper.Pi,
			            min : float.MinValue, max : float.MaxValue, speed : 1.2f);
						// Random spin direction, so that sputniks in a group do not all turn the
						// same way.
						screwAngle.growState = Misc.rand.Next (100) % 2 == 0 ? Range.GrowState.GROW_UP : Range.GrowState.GROW_DOWN;
			
						float s = Balance.SPUTNIK_BEZIER_SPEED;
						int dx = 64;
						// Both curve routes are cubic and mirror each other around X = 640; each
						// starts at Y = -71 above the top edge and ends at Y = 787.
						if (route == ROUTE_CURVE_LEFT) {
								ai.curves.Add (new BezierCurve (
										new Vector2 (217 + dx, -71),
										new Vector2 (307, 326),
										new Vector2 (668 + dx, 457 + 187),
										new Vector2 (1057, 787), s));
						} else if (route == ROUTE_CURVE_RIGHT) {
								ai.curves.Add (new BezierCurve (
										new Vector2 (1063 - dx, -71),
										new Vector2 (973, 326),
										new Vector2 (612 - dx, 457 + 187),
										new Vector2 (223, 787), s));
						} else {
								//RING or SPIRAL
						}
				
						// Must be stored before the Update call below, since Update branches on
						// route.
						this.route = route;
						// A GameTime with zero elapsed time runs one update without moving
						// anything time-based.
						Update (new GameTime ());
				}
		
				/// <summary>
				/// Call after pos is final: the current X becomes the start, and ROUTE_SIDEDOWN
				/// slides to start + offset before descending.
				/// </summary>
				public void SetSideDownOffset (float offset)
				{
						routeSideDownOffset = offset;
						routeSideDownStartX = pos.X;
				}
			
				public override void Update (GameTime gameTime)
				{
						// The base update and both angle animators still run while dead, and only
						// route movement and the timer stop.
						base.Update (gameTime);
						screwAngle.Update (gameTime);
						mandibulaPulser.Update (gameTime);
						
						if (state == State.DEAD)
								return;
			
						// Drives the shots scheduled by FiresSomethimes.
						GetTimer ().Update (gameTime);
			
						if (route == ROUTE_SPIRAL) {
								pos.Y += Misc.GetOffsetPro100Ms (gameTime, moveSpeedPro100Ms);
						}
			
						// Moves at right angles to the facing direction: the unit vector of
						// _rotation turned by 90 degrees, so that a rotation that changes
						// elsewhere makes the sprite circle.
						if (route == ROUTE_RING) {
								Vector2 translation = new Vector2 ();
								translation.X = (float)Math.Cos (_rotation);
								translation.Y = (float)Math.Sin (_rotation);
								translation.Normalize ();
								translation = Geom2DHelper.RotatePoint (translation, MathHelper.PiOver2);
								pos += translation * Misc.GetOffsetPro100Ms (gameTime, moveSpeedPro100Ms);
						} else if (route == ROUTE_SIDEDOWN) {
								//move to stop pos
								if (Math.Abs (pos.X - (routeSideDownStartX + routeSideDownOffset)) > 0.001) {
										// Each step is clamped to dst so that overshoot never
										// flips the direction back and forth; once X is within
										// 0.001 of dst, the else branch moves straight down.
										float dst = routeSideDownStartX + routeSideDownOffset;
										if (pos.X < dst) {
												pos.X += Misc.GetOffsetPro100Ms (gameTime, moveSpeedPro100Ms);
												if (pos.X > dst)
														pos.X = dst;
										} else {
												pos.X -= Misc.GetOffsetPro100Ms (gameTime, moveSpeedPro100Ms);
												if (pos.X < dst)
														pos.X = dst;
										}
								}
								//After reaching point, go down!
								else {
										pos.Y += Misc.GetOffsetPro100Ms (gameTime, moveSpeedPro100Ms);
								}
						}
				}
			
				protected override void PlayDeathSound ()
				{
						AudioManager.PlaySound (AudioManager.xpl);
						// Power bonuses drop only on a kill through damage and when scoring is not
						// suppressed, and the sound plays in every case.
						if (hp <= 0 && !ignoreScore) {
								Bonus.BurstThreeRand (GetCenter (), Bonus.BonusType.LITTLE_POWER);
						}
				}
			
				public void FiresSomethimes ()
				{
						// A repeating action that fires Aim every SPUTNIK_AIM_RATE for as long as
						// the timer keeps being updated, that is, until death.
						GetTimer ().ScheduleAction (Aim, Balance.SPUTNIK_AIM_RATE, true, Timer.FOREVER);
				}
			
				protected override int GetHeadCostValue ()
				{
						return Balance.SPUTNIK_POINTS;
				}
			
				void Aim ()
				{
						// Aims at player one's current center; the shot flies straight with no
						// homing.
						Vector2 dir = StarGame.GetShipPlayer1 ().GetCenter ()  - GetCenter ();
						dir.Normalize ();
						dir *= Balance.SPUTNIK_PROJECTILE_SPEED;
						EnemyProjectile p = new EnemyProjectile (GetCenter (), 
			           new Rectangle (0, 0, 12, 12),
			           TextureManager.bullet_circle_12 [TextureManager.BULLET_PURPLE].MakeAnim (),
			           Balance.SPUTNIK_PROJECTILE_DAMAGE,
			           dir, false, 6);
						p.motionBlur = 5;
						StarGame.sceneManager.Add (p);
						AudioManager.PlaySound(AudioManager.s40["bistrii vistrel.wav"]);
				}

				public override bool IsTrash ()
				{
						if (route == ROUTE_RING) {
								// Ring sputniks may never leave the screen edges cleanly, so they
								// are discarded once 900 units from the screen center or after the
								// death animation ends.
								return (state == State.DEAD && deathAnim.IsEnded ()) || Vector2.Distance (Misc.GetScreenCenter (), GetCenter ()) > 900.0f;
						}
						return base.IsTrash ();
				}

				public override void Draw (Camera camera)
				{
						base.Draw (camera);
						// The extra parts are drawn only while alive in BASE state and are skipped
						// in polygon-only debug mode.
						if (state == State.BASE && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY) {
			
								// The screw sits 3 units along the facing direction and spins by
								// screwAngle on top of the body rotation, around its 14,14 center.
								Vector2 screwRelPos = Geom2DHelper.MakeTentakle (_rotation, 3);
								camera.Draw (screwAnim, GetCenter () + screwRelPos, drawColor,
				             _rotation + (float)screwAngle, new Vector2 (14, 14));
				
								// The mandibles sit 14 units behind the center and 7 units to each
								// side, and the second is flipped vertically to mirror the first.
								Vector2 relMand1 = Geom2DHelper.MakeTentakle (_rotation, -14);
								relMand1 += Geom2DHelper.MakeTentakle (_rotation + MathHelper.PiOver2, -7);
								camera.Draw (mandibula, GetCenter () + relMand1, drawColor,
				             _rotation + (float)(Range)mandibulaPulser, new Vector2 (5, 0));
				
								Vector2 relMand2 = Geom2DHelper.MakeTentakle (_rotation, -14);
								relMand2 += Geom2DHelper.MakeTentakle (_rotation + MathHelper.PiOver2, 7);
								camera.Draw (mandibula, GetCenter () + relMand2, drawColor,
				             _rotation - (float)(Range)mandibulaPulser, new Vector2 (5, 0), e: Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipVertically);
						}
				}

				public override void DrawShadow (Camera camera)
				{
						if (state == State.BASE) {
								base.DrawShadow (camera);
				
								Vector2 relMand1 = Geom2DHelper.MakeTentakle (_rotation, -14);
								relMand1 += Geom2DHelper.MakeTentakle (_rotation + MathHelper.PiOver2, -7);
								// The shadow offsets are scaled so that the mandibles stay
								// attached to the scaled body shadow; the screw has no shadow.
								relMand1 *= shadowScale;
								camera.Draw (mandibula.Image, GetCenter () + relMand1 + shadowOffset, null, shadowColor,
				             _rotation + (float)(Range)mandibulaPulser, new Vector2 (5, 0), shadowScale, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 1.0f);
				
								Vector2 relMand2 = Geom2DHelper.MakeTentakle (_rotation, -14);
								relMand2 += Geom2DHelper.MakeTentakle (_rotation + MathHelper.PiOver2, 7);
								relMand2 *= shadowScale;
								camera.Draw (mandibula.Image, GetCenter () + relMand2 + shadowOffset, null, shadowColor,
				             _rotation - (float)(Range)mandibulaPulser, new Vector2 (5, 0), shadowScale, Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipVertically, 1.0f);
						}
				}
		}

		/// <summary>
		/// Hold-to-charge weapon: StartGatheringPower begins charging, Update accumulates
		/// milliseconds until power reaches activateTime, and FreePower fires the DoAim projectiles
		/// only if charging finished.
		/// </summary>
		public abstract class ChargeWeapon : Weapon
		{
				public enum State
				{
						ON,
						ACTIVE
				}
			
				public State state;
			
				bool isGatheringPower;
				bool isReadyToAim;
				/// <summary>
				/// Counts elapsed milliseconds up to activateTime, given as Max.
				/// </summary>
				Interval power; //in miliseconds of millers counter.
			
				public ChargeWeapon (Ship ship, int reload_time, int ammo, Animation activateAnim, Animation activeAnim, int activateTime) : base (ship, ammo, activateAnim, activeAnim)
				{
						power = new Interval (activateTime);
						state = State.ON;
				}
			
				/// <summary>
				/// With no ammo left, charging never starts, so FreePower fires nothing.
				/// </summary>
				public void StartGatheringPower ()
				{
						if (ammo <= 0)
								return;
						isGatheringPower = true;
				}
			
				public void FreePower ()
				{
						// Releasing early fires nothing and uses no ammo; every path below resets
						// the charge and animation, so the next press starts from zero.
						if (isReadyToAim) {
								foreach (Projectile p in DoAim()) {
										StarGame.sceneManager.Add (p);
										// Cleared for each projectile fired.
										StarGame.GetLevel().isBonusMisslesUnboxed = false;
								}
								ammo--;
						}
						
						isReadyToAim = false;
						isGatheringPower = false;
						power.SetValue (0);
						activateAnim.Reset ();
						state = State.ON;
				}

				public override void Update (GameTime gameTime)
				{
						if (isGatheringPower) {
								activateAnim.Update (gameTime);
								power.Increment (gameTime.ElapsedGameTime.Milliseconds);
								// Becomes ready only once the counter equals Max exactly; from
								// then on ACTIVE is kept until FreePower.
								if (power.GetValue () == power.Max) {
										isReadyToAim = true;
										state = State.ACTIVE;
								}
						}
			
						if (state == State.ACTIVE) {
								activeAnim.Update (gameTime);
						}
				}
			
				/// <summary>
				/// In ON state the current activate frame is shown, so the charge-up animation
				/// appears while power is gathering.
				/// </summary>
				public override void Draw (Camera camera)
				{
						Texture2D image;
						switch (state) {
						case State.ON:
								image = activateAnim.Image;
								break;
						case State.ACTIVE:
								image = activeAnim.Image;
								break;
						default:
								throw new Exception ("Default in HeavyWeapon state Draw. State is " + state);
						}
						camera.Draw (image, GetPos (), Color.White);
				}

				public int GetMaxPower ()
				{
						return power.Max;
				}
				
				public int GetPower ()
				{
						return power.GetValue ();
				}
			
				/// <summary>
				/// Clearing readiness first makes FreePower reset everything without firing or
				/// using ammo.
				/// </summary>
				public void CancelAim ()
				{
						isReadyToAim = false;
						FreePower ();
				}
		}

		/// <summary>
		/// Charge weapon that launches a pair of missiles with smoke trails when released.
		/// </summary>
		public class RocketLauncher : ChargeWeapon
		{
				public static int MISSLE_DAMAGE = Balance.SHIP_MISSLES_DAMAGE;
			
				public RocketLauncher (Ship ship)
						: base (ship, Balance.SHIP_MISSLES_RELOAD_TIME, Balance.SHIP_MISSLES_COUNT, new Animation (TextureManager.voidDeathAnim), new Animation (TextureManager.voidDeathAnim), Balance.SHIP_MISSLES_ACTIVATE_TIME)
				{
				}
			
				protected override Projectile[] DoAim ()
				{
						Projectile[] r = new Projectile[2];
						Vector2 pos = investigator.pos;
						// For a ship 64 wide this is 32 - 55 = -23, putting the left missile 23
						// units left of the ship's left edge and 16 units up.
						pos.X += investigator.bounds.Width / 2 - 26 - 23 - 6;
						pos.Y -= 16;
						int s = 100;
						Animation a = new Animation (TextureManager.missleProjectileAnim);
						Rectangle r2 = new Rectangle (0, 0, a.Image.Width, a.Image.Height);
						r [0] = new Projectile (pos, s, r2, a, MISSLE_DAMAGE);
						r [0].AddParticleEmitter (MakeSmokeRibbonEmitter (pos));
						// The right missile starts 52 units to the right of the left one; both
						// share one Animation instance and one speed of 100.
						pos.X += 52;
						r [1] = new Projectile (pos, s, r2, a, MISSLE_DAMAGE);
						r [1].AddParticleEmitter (MakeSmokeRibbonEmitter (pos));
						
						r [0].SetExplosion (new Explosion (pos, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
						r [1].SetExplosion (new Explosion (pos, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
						
						r [0].SetCollisionRadius (8);
						r [1].SetCollisionRadius (8);
						
						AudioManager.PlaySound (AudioManager.missle);
						AudioManager.PlaySound (AudioManager.missle);
						
						r[0].missle = true;
						r[1].missle = true;
						
						return r;
				}
			
				public override Vector2 GetPos ()
				{
						return investigator.pos;
				}

				/// <summary>
				/// Smoke trail mounted at 2,32 on the missile, emitting particles that drift down
				/// and sway like a sine wave, with at most 150 alive.
				/// </summary>
				private ParticleEmitter MakeSmokeRibbonEmitter (Vector2 pos)
				{
						ParticleEmitter em = new ParticleEmitter (StarGame.textureManager.smokeParticle, pos, new Vector2 (0, 10));
						em.SetMountOffset (new Vector2 (2, 32));
						em.SetMaxMoveLength (250);
						em.SetParticleEmittionFreq (500);
						em.SetMovingLikeSinusoid (true, 8, 0.7f);
						em.SetScaleVariation (0.7f);
						em.SetMaxParticles (150);
						em.SetScaleVariation (0.4f);
						return em;
				}
		}

		/// <summary>
		/// Side pod that follows its ship at a fixed offset, spins and fires its own simple weapon,
		/// and is discarded along with the ship.
		/// </summary>
		public class Option : GameObject
		{
				Ship ship;
				Vector2 offset;
				public LightWeapon weapon;
			
				/// <summary>
				/// A radius of 16 matches the 32-pixel box, and OnCollision ignores every hit.
				/// </summary>
				public Option (Ship ship, Vector2 offset) : base (ship.pos, 0, new Rectangle (0, 0, 32, 32), -1)
				{
						SetCollisionRadius (16.0f);
						this.ship = ship;
						this.offset = offset;
						pos = ship.pos;
			
						baseAnim = new Animation (StarGame.textureManager.shipOption);
						weapon = new WeaponSimple (this);
				}

				public override bool IsTrash ()
				{
						return ship.IsTrash ();
				}

				public override void OnCollision (GameObject go)
				{
				}

				//Podpinanie się do kordów statku i kręcenie się wokół niego.
				public override void Update (GameTime gameTime)
				{
						base.Update (gameTime);
						// Re-anchored every frame after the base update, so the pod never drifts
						// from the ship.
						pos = ship.GetCenter () + offset;
						// Pods on the right spin one way and the rest the other, by 0.1 radians
						// per update rather than per unit of time.
						if (offset.X > 0) {
								_rotation -= 0.1f;
						} else {
								_rotation += 0.1f;
						}
			
						weapon.Update (gameTime);
				}

				public override void Draw (Camera camera)
				{
						base.Draw (camera);
				}
		}

		/// <summary>
		/// Warning marker that blinks four times and then removes itself; it is drawn as a rotated
		/// arrow with a skull, or as a single animation.
		/// </summary>
		public class Alarm : GameObject
		{
				float r;
				Animation arrow;
				Animation skull;
				Animation warn;
				bool soundOn;
				/// <summary>
				/// Both arrow and skull are drawn around this point, so they overlap and are
				/// centered on pos.
				/// </summary>
				static Vector2 arrowOrigin = new Vector2 (32, 32);
				bool visible = true;
				/// <summary>
				/// Half-period in milliseconds: shown at 1, 1001, 2001 and 3001 ms, hidden at 501,
				/// 1501, 2501 and 3501 ms.
				/// </summary>
				static int MY_BLINK_TIME = 500;
			
				/// <summary>
				/// Silent form, since soundOn stays false.
				/// </summary>
				public Alarm (Vector2 pos, float rotation)            
			: base (pos, 0, default(Rectangle), -1)
				{
						r = rotation;
						
						arrow = TextureManager.warn_arrow.MakeAnim ();
						skull = TextureManager.warn_skull.MakeAnim ();
						
						InitBlink ();
				}
					
				public Alarm (Vector2 pos, float rotation, bool soundOn)            
			: base (pos, 0, default(Rectangle), -1)
				{
						r = rotation;
						
						arrow = TextureManager.warn_arrow.MakeAnim ();
						skull = TextureManager.warn_skull.MakeAnim ();
				
						this.soundOn = soundOn;
						InitBlink ();
				}
			
				/// <summary>
				/// Single-animation form, with sound always on; arrow and skull stay null, so Draw
				/// uses warn.
				/// </summary>
				public Alarm (Vector2 pos, AnimationFlyweight a) : base (pos, 0, default(Rectangle), -1)
				{
						this.warn = a.MakeAnim ();
						this.soundOn = true;
						InitBlink ();
				}
			
				void InitBlink ()
				{
						// i advances twice per pass, so even steps 0, 2, 4 and 6 show and odd
						// steps hide; sound plays on the shows at 0, 2 and 4 only, giving three
						// alarms and a silent last flash.
						for (int i = 0; i < 8; i++) {
								if (i < 6 && soundOn) {
										GetTimer ().ScheduleAction (delegate {
												visible = true;
												AudioManager.PlaySound (AudioManager.alarm2);
												AudioManager.PlaySound (AudioManager.alarm2);
										}
					, 1 + (i * MY_BLINK_TIME));
								} else {
										GetTimer ().ScheduleAction (delegate {
												visible = true;
										}
					, 1 + (i * MY_BLINK_TIME));
								}
								i++;
								GetTimer ().ScheduleAction (delegate {
										visible = false;
								}
				, 1 + (i * MY_BLINK_TIME));
						}
				}

				/// <summary>
				/// Trash once every scheduled blink has run, so Update must keep driving the timer
				/// for the alarm to disappear.
				/// </summary>
				public override bool IsTrash ()
				{
						return GetTimer ().IsEmpty ();
				}

				public override void OnCollision (GameObject go)
				{
				}

				public override void Update (GameTime gameTime)
				{
						base.Update (gameTime);
						GetTimer ().Update (gameTime);
				}

				public override void Draw (Camera camera)
				{
						if (!visible)
								return;
						// Arrow is rotated by r while the skull stays upright; the fallback draws
						// warn at the center using the object's own rotation.
						if (arrow != null && skull != null) {
								camera.Draw (arrow.Image, pos, r, arrowOrigin);
								camera.Draw (skull.Image, pos, 0, arrowOrigin);
						} else {
								camera.Draw (warn, GetCenter (), _rotation, drawColor);
						}
				}
		}
}
