/*
 * Moves a player shot along dir, draws it with a fading trail, and decides on collision whether it
 * is used up. IsTrash removes it once it is flagged or has left a margin around the field. OnDeath
 * spawns a hit animation. For a missile, OnDeath also schedules seven explosion effects and, on
 * the level timer, an area pass that damages chosen objects within 128 units and flags enemy
 * projectiles there as trash.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using StarAttack;


namespace StarAttack
{
	public class Projectile : GameObject
	{
		public Vector2 dir = new Vector2(0, -1);

		bool trash;

		int damage;

		public bool missle;

		public bool damage_done;

		Enemy killedTarget;

		public Projectile(Vector2 pos, float moveSpeed, Rectangle bounds, Animation baseAnim, int damage)
			: base(pos, moveSpeed, bounds, 1)
		{
			this.baseAnim = baseAnim;
			this.damage = damage;
			shadowOffset = new Vector2(4);
		}

		// From GameObject. 
		public override void Update(GameTime gameTime)
		{
			baseAnim.Update(gameTime);
			pos += GetMoveOffsetForTime(gameTime) * dir;
			base.Update(gameTime);
		}

		// From GameObject. 
		public override void Draw(Camera camera)
		{
			if(Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
			{
				int transpar = 70;
				Color rayColor = new Color(transpar ,transpar ,transpar ,transpar );
				// Six copies are drawn below the shot: copy i is 5*i pixels lower plus 0 or 1
				// pixel of jitter, with alpha 70, 60, 50, 40, 30 and 20 in turn.
				for(int i = 1; i < 7; i ++)
				{
					camera.Draw(baseAnim.Image, pos + new Vector2(bounds.Width / 2) + new Vector2(0, 5 * i + Misc.rand.Next(2)), 
								_rotation, rayColor);
					byte deltaTransp = 10;
					rayColor.A -= deltaTransp; 
				}
				camera.Draw(baseAnim.Image, pos, Color.White);
			}
			base.Draw(camera);
		}

		// From GameObject. 
		public override void OnCollision(GameObject go)
		{
			// Ships and bonuses never use up the shot. An enemy that is already dead and was
			// killed by another projectile lets it pass. Otherwise the enemy is stored so the
			// missile's area pass skips it.
			if(! (go is Ship) && ! (go is Bonus))
			{
				trash = true;
				if(go is Enemy)
				{
					Enemy en = (Enemy)go;
					if(en.IsDead() && this != en.killedBy)
					{
						trash = false;
					}
					else
					{
						killedTarget = en;
					}
				}
			}	
			if(go is Wall)
			{
				trash = true;
			}
			if(go is RandomCircleFireEnemy)
			{
				trash = true;
			} 	
			if(baseAnim.HasSameSource(new Animation(TextureManager.missleProjectileAnim)))
			{
				AudioManager.PlaySound(AudioManager.xpl2);
			}
			if(go is Skorlupa)
			{
				AudioManager.PlaySound(AudioManager.ignore_shoot);
			}
		}

		// From GameObject.
		public override void DrawDbgInfo(Camera camera)
		{
			Color prev = Misc.dbgDrawColor;
			Misc.dbgDrawColor = Color.Blue;
			base.DrawDbgInfo(camera);
			Misc.dbgDrawColor = prev;
		}

		// From GameObject. 
		public override bool IsTrash()
		{
			// With particle emitters the top limit moves from -100 to -1000. The shot must be
			// outside the game zone and beyond one of these limits.
			int topCoord = particleEmitters.Count == 0 ? -100 : -1000;

			bool ret = IsOutOfGameZone() && (
				pos.Y < topCoord || 
				pos.Y > 1000 ||
				pos.X < -100 ||
				pos.X > 1380);
			if(ret)
			{
				// A missile that leaves the field this way loses its missile flag, so the
				// explosion branch in OnDeath no longer runs for it.
				missle = false;
			}

			if(! trash)
			{
				return ret;
			}

			return true;
		}

		///<summary>
		/// Damage done.
		///</summary>
		public int Damage
		{
			get
			{
				// Reading this property marks the damage as done, so only read it where the hit is
				// really applied.
				damage_done = true;
				return damage; 
			}
		}

		public override void OnDeath()
		{
			base.OnDeath();
			Vector2 delta = Vector2.Zero;
			// Next(33) returns 0 to 32, so each axis is shifted by -16 to 16.
			delta.X = -16 + Misc.rand.Next(33);
			delta.Y = -16 + Misc.rand.Next(33);
			StarGame.sceneManager.Add(new TmpAnimGameObject(pos + delta, TextureManager.simpleProjectileDeathAnim));
			if(missle)
			{
				/// gen explosions. 
				int EXPLOSION_RADIUS = 128;
				for(int i = 0; i < 7; i ++)
				{
					Timer timer = StarGame.GetShipPlayer1().GetTimer();
					timer.ScheduleAction(()=>
					     {
							AudioManager.PlaySound(AudioManager.xpl2);
							StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() - new Vector2(32, 64), EXPLOSION_RADIUS, TextureManager.explosionAnim, TextureManager.explosionChunkAnim)); 
					     }, 90, true, 5);
				}
				// Each object in range gets OnCollision with a new Projectile carrying
				// RocketLauncher.MISSLE_DAMAGE, except the excluded types and the target already
				// hit directly. An InvalidOperationException during the foreach is logged, not
				// passed on.
				StarGame.GetLevel().timer.ScheduleAction(()=>
				{/// destroying actions.
					try
					{
						foreach(GameObject go in StarGame.GetLevel().GetGameLayer())
						{
							if(Vector2.Distance(go.GetCenter(), GetCenter()) < EXPLOSION_RADIUS)
							{	
								if(go is Enemy || go is ZeppelinHitCounterSponsonProxy || 
									go is HitCounter || go is Stanok || go is Factory)
								{
									if(! (go is SkyShip) &&	
										! (go is Castle) && 
										! (go is Panzer) && 
										! (go is Turtle) && 
										! (go is CoreOption) && 
										go != killedTarget)
									{
										Projectile pro = new Projectile(pos, moveSpeedPro100Ms, bounds, baseAnim, RocketLauncher.MISSLE_DAMAGE);
										go.OnCollision(pro);
									}
								}
								if(go is EnemyProjectile)
								{
									EnemyProjectile ep = (EnemyProjectile)go;
									ep.trash = true;
								}
							}
						}
					}
					catch(InvalidOperationException ioe)
					{
						Misc.Log(ioe);
					}
				}, 44, false);
				// Clearing the flag keeps a second OnDeath call from scheduling the explosions
				// again.
				missle = false;
			}
		}
	}
}
