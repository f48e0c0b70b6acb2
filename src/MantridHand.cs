/*
 * Runs an enemy drawn as a composite. An arm sprite goes under the body; a spinning prop, a
 * rotated prop and two mirrored fingers go over it, placed from the center and rotation with
 * MakeTentakle. It starts rotated by pi and marks itself trash after a 4000 timer delay, whatever
 * its hp. Update advances only the prop animation, the timer and two angles; it does not move the
 * position here. A death with hp exhausted bursts three small power bonuses.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class MantridHand : Enemy
    {
        private Animation handProp; // ручка руки
        private Animation handProp2; // ручка руки2
        private Animation handHand; // ручка руки ручка руки #хлебобулочные_изделия
        private Animation handFinger; // пальцы руки
        /// <summary>
        /// With float limits this angle spins without bound at step 0.9; the constructor picks its
        /// direction.
        /// </summary>
        private Range propAngle = new Range(0, float.MinValue, float.MaxValue, 0.9f);
        /// <summary>
        /// A Pulser held as a Range, swinging between pi - 0.3 and pi + 0.3 for the finger spread.
        /// </summary>
        private Range fingerAngle = new Pulser(MathHelper.Pi, MathHelper.Pi - 0.3f, MathHelper.Pi + 0.3f, 0.2f);
        /// <summary>
        /// Set by the timer and merged into IsTrash, so the hand is removed even while alive.
        /// </summary>
        private bool trash;


        public MantridHand(Vector2 pos, float moveSpeed)
            : base(pos, moveSpeed, new Rectangle(0, 0, 64, 64), Balance.MANTRID_HAND_HP, Balance.MANTRID_HAND_COLLISION_DAMAGE)
        {
            baseAnim = new Animation(TextureManager.lvl3_en_mantrid_hand_base);
            handProp = new Animation(TextureManager.lvl3_en_mantrid_hand_prop);
            handProp2 = new Animation(TextureManager.lvl3_en_mantrid_hand_prop2);
            handHand = new Animation(TextureManager.lvl3_en_mantrid_hand_hand);
            handFinger = new Animation(TextureManager.lvl3_en_mantrid_hand_finger);

            deathAnim =
                Misc.rand.NextDouble() > Enemy.STEAM_CHANCE ?
                TextureManager.littleExplosionAnim.MakeAnim() :
                TextureManager.explosionSteamAnim.MakeAnim();
            
            SetCollisionRadius(30);
            // Rotation pi turns the body, arm and fingers to face the opposite way from rotation
            // 0.
            _rotation = MathHelper.Pi;

            // Picks the GrowState member with value 0 or 1 with equal odds, so hands spin either
            // way.
            propAngle.growState = (Range.GrowState)(Misc.rand.NextDouble() > 0.5 ? 0 : 1);
            
            GetTimer().ScheduleAction( () =>
            {
                trash = true;
            }, 4000);
        }

        protected override int GetHeadCostValue()
        {
            return Balance.MANTRID_HAND_POINTS;
        }

        protected override void PlayDeathSound()
        {
            AudioManager.PlaySound(AudioManager.xpl2);
            if (hp <= 0)
            {
                Bonus.BurstThreeRand(GetCenter(), Bonus.BonusType.LITTLE_POWER);
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            handProp.Update(gameTime);

            GetTimer().Update(gameTime);

            propAngle.Update(gameTime);
            fingerAngle.Update(gameTime);

        }

        public override void Draw(Camera camera)
        {
            // The arm is drawn before the base so the body covers its joint.
            if (state != State.DEAD && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {

                camera.Draw(handHand, GetCenter(), drawColor, _rotation, new Vector2(8, 0));

            }

            base.Draw(camera);

            if (state != State.DEAD && Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                camera.Draw(handProp2, GetCenter(), drawColor, propAngle, new Vector2(16)); // Jesus.
                camera.Draw(handProp, GetPropEnd(), drawColor, _rotation, new Vector2(16, 8));
                
                // Both fingers share the hand end and take opposite angle offsets; the second is
                // flipped horizontally with origin (0, 16), which makes a mirrored pair.
                camera.Draw(handFinger, GetHandEnd(), drawColor, _rotation + fingerAngle,
                    new Vector2(11, 16));
                camera.Draw(handFinger, GetHandEnd(), drawColor, _rotation - fingerAngle,
                    new Vector2(0, 16), SpriteEffects.FlipHorizontally);
            }
        }

        private Vector2 GetHandEnd()
        {
            // The end point is 28 from the center, computed by MakeTentakle from the rotation with
            // an extra pi/2 argument.
            return GetCenter() + Geom2DHelper.MakeTentakle(_rotation, 28, MathHelper.PiOver2);
        }

        private Vector2 GetPropEnd()
        {
            // The prop is placed 24 from the center along the rotation.
            return GetCenter() + Geom2DHelper.MakeTentakle(_rotation, 24);
        }

        public override bool IsTrash()
        {
            // Either the base rules or the 4000 delay can end the hand.
            return base.IsTrash() || trash;
        }

    }
}
