/*
 * A destructible machine that scrolls down with the background. Pipes slide back and forth behind
 * its base, and a gear keeps turning in front of it. A polygon built from its fixed bounding
 * rectangle handles collisions. Only projectiles reduce its hp. Dropping bonuses and playing the
 * explosion sound happen only when hp has run out, not when the machine is discarded after
 * scrolling off.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Stanok : GameObject
    {
        static Rectangle bb = new Rectangle(0, 0, 163, 76);

        Animation pipeAnim;
        Animation gearAnim;

        /// <summary>
        /// The maximum is float.MaxValue and the Range is set to grow up, so the gear angle
        /// effectively increases without stopping.
        /// </summary>
        Range gearRotation = new Range(0, float.MaxValue, 0.2f);
        Range[] pipeOffsets = new Range[3];
        Vector2 gearOffset = new Vector2(112, 32);

        public Stanok(Vector2 pos) : 
            base (pos, 0, bb, Balance.STANOK_HP)
        {
            baseAnim = TextureManager.lvl1_env_stanok_base.MakeAnim();

            gearRotation.growState = Range.GrowState.GROW_UP;
            gearAnim = TextureManager.lvl1_env_stanok_gear.MakeAnim();

            pipeAnim = TextureManager.lvl1_env_stanok_pipe.MakeAnim();

            float l2r = 8;
            float r2l = 8;

            // The first arguments stagger the start offsets to -8, about -2.67 and about +2.67, so
            // the three pipes move out of step.
            pipeOffsets[0] = new Pulser(-l2r,  -l2r, l2r, r2l);
            pipeOffsets[1] = new Pulser(l2r * 2 / 3 - l2r, -l2r, l2r, r2l);
            pipeOffsets[2] = new Pulser(l2r * 4 / 3 - l2r, -l2r, l2r, r2l);

            foreach (var p in pipeOffsets)
            {
                p.growState = Range.GrowState.GROW_UP;
            }

            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(bb));

            SetExplosion(new Explosion(pos, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
        }

        public override void OnCollision(GameObject go)
        {
            if (go is Projectile)
            {
                hp -= (go as Projectile).Damage;
                Blink();
            }
        }

        public override void OnDeath()
        {
            base.OnDeath();

            // OnDeath can also be reached by scrolling off screen, so the bonus burst and sound
            // need hp to be at or below 0.
            if (hp <= 0)
            {
                Bonus.BonusExplosion(GetCenter(), 9, Bonus.BonusType.LITTLE_POWER);
                AudioManager.PlaySound(AudioManager.xpl2);
            }
        }

        public override void DrawDbgInfo(Camera camera)
        {
            // The shared debug color is saved and restored, so only this object is drawn in olive.
            Color tmp = Misc.dbgDrawColor;
            Misc.dbgDrawColor = Color.Olive;
            base.DrawDbgInfo(camera);
            Misc.dbgDrawColor = tmp;
        }

        public override bool IsTrash()
        {
            // The object is trashed once it has scrolled past its image height plus 128, or once
            // its hp is gone.
            return IsScrolledDown(baseAnim.Image.Height + 2 * 64) || !(hp > 0);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            gearRotation.Update(gameTime);

            foreach (var p in pipeOffsets)
            {
                p.Update(gameTime);
            }

            ScrollDownAsBg(gameTime);

            GetTimer().Update(gameTime);
        }

        public override void Draw(Camera camera)
        {
            // Pipes are drawn before the base so the base covers their inner ends, and the gear is
            // drawn after it so it appears on top.
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                int pipeToGearDelta = 8;
                camera.Draw(pipeAnim, pos + new Vector2(pipeToGearDelta + (float)pipeOffsets[0], 16));
                camera.Draw(pipeAnim, pos + new Vector2(pipeToGearDelta + (float)pipeOffsets[1], 32));
                camera.Draw(pipeAnim, pos + new Vector2(pipeToGearDelta + (float)pipeOffsets[2], 48));
            }

            base.Draw(camera);

            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
                camera.Draw(gearAnim, pos + gearOffset, drawColor, (float)gearRotation);
                
        }

    }
}
