/*
 * A harmless enemy that scrolls with the background while sliding left, drawn rotated by pi. It
 * deals no collision damage and ignores collisions with the ship. When one is destroyed it bursts
 * three small bonuses. If no other Korovan with hp above zero remains in the level's game layer,
 * it also drops an extra life, plays the secret sound, fades the level's Korovan alpha down from
 * full and shows the Korovan message, with a level timer action clearing it after 2000.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Korovan : Enemy
    {
        private static int KOROVAN_HP = 5;
        private static float KOROVAN_MOVE_SPEED = 10;

        private static Action mz;

        public Korovan(Vector2 pos, AnimationFlyweight a)
            : base(pos, KOROVAN_MOVE_SPEED, new Rectangle(0, 0, Geom2DHelper.ALIGN, Geom2DHelper.ALIGN), KOROVAN_HP, Balance.NO_COLLISION_DAMAGE)
        {
            baseAnim = a.MakeAnim();
            deathAnim = TextureManager.littleExplosionAnim.MakeAnim();
            SetCollisionRadius(30);
            _rotation = MathHelper.Pi; // показываем корму

            shadowOffset = new Vector2(4, 8) + new Vector2(-60, -67);
        }

        public override void Draw(Camera camera)
        {
            // The shift and its undo test the same state, so they must stay paired. If one ran
            // without the other, pos would drift by 1.5 cells on both axes every frame.
            if (state != State.DEAD) // ввиду поворота корованам нужно придать маленькое смещение (индусский метод, щито поделаешь). Это смещение потом откатится для коллизии
            {
                pos -= new Vector2(Geom2DHelper.ALIGN * 1.5f);
            }

            base.Draw(camera);

            if (state != State.DEAD)
            {
                pos += new Vector2(Geom2DHelper.ALIGN * 1.5f);
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (state == State.DEAD)
                return;

            GetTimer().Update(gameTime);

            ScrollDownAsBg(gameTime);
            // The leftward slide of 7.4 per 100 ms is added on top of the background scroll.
            pos.X -= Misc.GetOffsetPro100Ms(gameTime, 7.4f);
        }

        protected override int GetHeadCostValue()
        {
            return 500;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl);
            if (hp <= 0)
            {
                Bonus.BurstThreeRand(GetCenter(), Bonus.BonusType.LITTLE_POWER);

                bool kill = true;
                // The scan skips this object and any Korovan with hp at or below zero. One other
                // living Korovan is enough to cancel the reward, so only the last one killed
                // grants it.
                foreach (GameObject go in SceneManager.GetLevel().GetGameLayer())
                {
                    if (go is Korovan && go != this && go.hp > 0) // среди GameObjects есть другие живые корованы
                    {
                        kill = false;
                        break;
                    }
                }

                if (kill)
                {
                    DropBonusDown(Bonus.BonusType.LIFE);
                    AudioManager.PlaySound(AudioManager.secret);

                    // The alpha is set to its maximum and then made to shrink, so it fades out
                    // starting from full.
                    SceneManager.GetLevel().corovanAlpha.SetOnMax();
                    SceneManager.GetLevel().corovanAlpha.growState = Range.GrowState.GROW_DOWN;
                    SceneManager.GetLevel().showKorovanMsg = true;

                    SceneManager.GetLevel().timer.ScheduleAction(delegate
                    {
                        SceneManager.GetLevel().showKorovanMsg = false;
                    }, 2000);
                }

            }
        }

        public override void OnCollision(GameObject go)
        {
            // Only ship contacts are ignored; every other object gets the Enemy handling.
            if (go is Ship)
            {
                // do nothing
            }
            else
            {
                base.OnCollision(go);
            }
        }
    }
}
