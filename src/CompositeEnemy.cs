/*
 * Drives a core enemy with a list of tile enemies that orbit its center at radius 64. Each Update
 * first applies the bind-type death rule, then updates and moves the core, advances one shared
 * angle, and places every tile on the circle from that angle plus the tile's own rotToMain. Draw
 * and IsTrash cover the core and the tiles together, so the group is removed only under the bind
 * type's rule.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using StarAttack;

namespace StarAttack
{
	public class CompositeEnemy : Enemy
	{
		/// <summary>
		/// HARD kills the core and every tile as soon as any one of them dies; HIERARCHY kills the
		/// tiles once the core is trash; EQ keeps a dead core drifting downward with its tiles.
		/// </summary>
		public enum TilesBindType { HARD, EQ, HIERARCHY};

		const  int  radius = 64;
		private List<CompositeEnemyTile> tiles;
		private CompositeEnemy.TilesBindType tilesBindType;

		Ring angle = new Ring(360);

		public CompositeEnemy(Vector2 pos, float moveSpeedPro100Ms, Rectangle Bounds, int hp,
				List<CompositeEnemyTile> tiles, AnimationFlyweight baseAnim, AnimationFlyweight deathAnim,
				CompositeEnemy.TilesBindType type)
			:base(pos, moveSpeedPro100Ms, Bounds, hp, 1)
		{
			this.tiles = tiles;
			this.baseAnim = new Animation(baseAnim);
			this.deathAnim = new Animation(deathAnim);
			tilesBindType = type;
			SetCollisionRadius(32);
		}

		// From Enemy
		protected override int GetHeadCostValue()
		{
			return 20;
		}

		// From Enemy
		protected override void PlayDeathSound()
		{

		}

		// From Enemy.
		public override void Update(GameTime gameTime)
		{	
			// important to have it before everything else: one of a tiles was destroyed.
			if(tilesBindType == TilesBindType.HARD)
			{
				// The core's own death also counts, so under HARD one dead member ends all of them
				// in the same frame.
				bool die = IsDead();
				foreach(CompositeEnemyTile tile in tiles)
				{
					if(tile.IsDead())
					{
						die = true;
					}
				}
				if(die)
				{
					foreach(CompositeEnemyTile tile in tiles)
					{
						tile.Die();
					}
					Die();
				}
			}
			if(!base.IsTrash())
			{
				base.Update(gameTime);
			}
			// A dead core stops moving unless the type is EQ; the tiles are still repositioned
			// below, so they follow the core either way.
			if(state != State.DEAD || tilesBindType == TilesBindType.EQ)
			{
				pos.Y += Misc.GetOffsetPro100Ms(gameTime, moveSpeedPro100Ms); 
			}

			angle.Increment();

			foreach(CompositeEnemyTile tile in tiles)
			{
				// Angle and rotToMain are used as degrees; with angle 0 and rotToMain 90, the
				// offset is about (-16, 48), since cos is 0 and sin is 1.
				tile.offsetFromCenter = new Vector2(radius * 
					(float)Math.Cos(MathHelper.ToRadians(angle.GetValue() + tile.rotToMain)) - 16,
					 radius * (float)Math.Sin(MathHelper.ToRadians(angle.GetValue() + tile.rotToMain)) -16); 			
				tile.pos = GetCenter() + tile.offsetFromCenter;
				tile.Update(gameTime);
			}
		}

		// From Enemy.
		public override void Draw(Camera camera)
		{
			if(! base.IsTrash())
			{
				base.Draw(camera);
			}
			foreach(Enemy tile in tiles)
			{
				if(! tile.IsTrash())
				{
					tile.Draw(camera);
				}
			}
		}

		// From Enemy.
		public override bool IsTrash()
		{
			// Under HIERARCHY this check also calls Die on every tile whenever the core is trash,
			// so simply calling IsTrash kills the tiles.
			if(tilesBindType == TilesBindType.HIERARCHY)
			{
				if(base.IsTrash())
				{
					foreach(CompositeEnemyTile tile in tiles)
					{
						tile.Die();
					}
					return true;
				}
				return false;
			}
			else if(tilesBindType == TilesBindType.EQ || tilesBindType == TilesBindType.HARD)
			{
				foreach(CompositeEnemyTile tile in tiles)
				{
					if(! tile.IsTrash())
					{
						return false;
					}
				}
				return base.IsTrash();
			}
			else
			{
				Misc.WriteLine("never happens");
			}
			return base.IsTrash();
		}

		public List<CompositeEnemyTile> GetTilesForCollDetect()
		{
			return tiles;
		}
	}
}
