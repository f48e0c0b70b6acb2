/*
 * Moves a shot by a fixed velocity vector on each Update, instead of by dir and elapsed time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
	public class ProjectileTristate : Projectile
	{
		public ProjectileTristate(Vector2 pos, Vector2 speed, Rectangle bounds, Animation baseAnim, int damage)
			: base(pos, 0, bounds, baseAnim, damage)
		{
			this.speed = speed;
		}

		// From GameObject. 
		public override void Update(GameTime gameTime)
		{
			baseAnim.Update(gameTime);

			// The step is per call, not per elapsed time, and base.Update is never called, so the
			// Projectile and GameObject update logic is skipped.
			pos += speed; 
		}
	}
}
