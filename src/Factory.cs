/*
 * A destructible background structure that scrolls with the level, takes projectile damage and,
 * once its hp runs out, switches to a wrecked image while staging timed explosions and bonus
 * drops. Update detects the zero-hp moment itself. The boomDone flag ensures that switch happens
 * only once, and collisions are turned off at that point so no further hits count. The timer that
 * fires the explosions is advanced only in Update.
 */
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Factory : GameObject
    {
        private bool boomDone = false;

        public Factory(Vector2 pos) : base(pos, 0, new Rectangle(0, 0, 192, 192), Balance.STANOK_HP)
        {
            baseAnim = TextureManager.lvl4_bg_factory.MakeAnim();

            // Setup poly
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(bounds));
        }

        public override void OnCollision(GameObject go)
        {
            if (go is Projectile)
            {
                // There is no floor on hp, so it can drop below zero; every later check uses hp <=
                // 0.
                hp -= ((Projectile)go).Damage;
                Blink();
            }
        }

        public override void OnDeath()
        {
            base.OnDeath();

            // The bonus burst and sound only happen if hp is at or below zero when OnDeath runs.
            if (hp <= 0)
            {
                Bonus.BonusExplosion(GetCenter(), 9, Bonus.BonusType.LITTLE_POWER);
                AudioManager.PlaySound(AudioManager.xpl2);
            }
        }

        public override bool IsTrash()
        {
            // The margin passed to IsScrolledDown is the image height plus the 192 of the bounds.
            return IsScrolledDown(baseAnim.Image.Height + 192);
        }

        /// <summary>
        /// Drawn without base.Draw: only the current animation at pos, and nothing when the debug
        /// mode shows polygons only.
        /// </summary>
        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                Animation anim = GetCurrentAnim();

                if (anim != null)
                {
                    camera.Draw(anim, pos, drawColor);
                }
            }
        }

        public override void DrawShadow(Camera camera)
        {
            // No Shadow
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            ScrollDownAsBg(gameTime);

            GetTimer().Update(gameTime);

            if (hp <= 0 && !boomDone)
            {
                SetCollisible(false);

                baseAnim = TextureManager.lvl4_bg_factory_destroyed.MakeAnim();

                // Seven identical actions are scheduled together, so their explosions and sounds
                // stack each time they fire. Converting the single float HALF_ALIGN * -1.5 to a
                // Vector2 shifts both x and y by -0.75 of a cell.
                for (int i = 0; i < 7; i++)
                {
                    GetTimer().ScheduleAction(delegate
                    {
                        AudioManager.PlaySound(AudioManager.xpl2);
                        StarGame.sceneManager.Add(Misc.GetRandomExplosion(GetCenter() + new Vector2(Geom2DHelper.HALF_ALIGN * -1.5f), 2 * Geom2DHelper.ALIGN, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                    }, 90, true, 5);
                }

                // The bonus bursts run on a separate schedule with their own count of 3,
                // independent of the explosions.
                GetTimer().ScheduleAction(delegate
                {
                    Bonus.BonusExplosion(GetCenter(), 8, Bonus.BonusType.LITTLE_POWER);
                }, 90, true, 3);

                // Setting the flag last keeps this block from scheduling the same effects again on
                // the following frames while hp stays at or below zero.
                boomDone = true;
            }
        }
    }
}
