/*
 * Dial gauge that draws a background and a pointer rotated by a smoothed value. The Value setter
 * only sets the smoother's target and growth direction; Update advances it over time. Draw maps
 * the current value linearly from [min, max] onto a ±3π/4 sweep, so the pointer eases toward new
 * values instead of jumping.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StarAttack
{
    public class ClockBar
    {
        public Vector2 pos;
        public Color color = Color.White;

        private Animation bg;
        private Animation pointer;
        private Vector2 origin;
        public Range smoother = new Range(0, 100, 1);
        private static float smoothSpeed = 100;
        private LinearMapper mapper;

        public ClockBar(Vector2 pos, AnimationFlyweight bg, AnimationFlyweight pointer, float min, float max)
        {
            // When player one exists, the smoothing range runs from 0 to the ship's max power;
            // otherwise the 0–100 default stays.
            if (StarGame.GetShipPlayer1() != null)
            {
                smoother = new Range(0, StarGame.GetShipPlayer1().GetMaxPower(), smoothSpeed);
            }

            this.pos = pos;
            this.bg = new Animation(bg);
            this.pointer = new Animation(pointer);
            origin = new Vector2(bg.images[0].Width / 2, bg.images[0].Height / 2);

            float phi = (float)((3.0 / 4.0) * Math.PI);

            mapper = new LinearMapper(min, max, -phi, phi);
        }

        public void Draw(Camera camera)
        {
            camera.Draw(bg, pos, color);
            // Drawn at pos + origin with origin as the rotation pivot, so the pointer turns about
            // the background's centre.
            camera.GetSpriteBatch().Draw(pointer.Image, pos + origin, null, color,
                mapper.Map(smoother.GetValue()), origin, 1, SpriteEffects.None, 1);
        }

        public void Update(GameTime gameTime)
        {
            float value = this.smoother.Value;
            this.smoother.Update(gameTime);

            // Plays the sound only on the frame the value first lands exactly on
            // SHIP_MISSLES_ACTIVATE_TIME, not while it stays there.
            if (value != Balance.SHIP_MISSLES_ACTIVATE_TIME && this.smoother.GetValue() == Balance.SHIP_MISSLES_ACTIVATE_TIME)
            {
                AudioManager.PlaySound(AudioManager.s40["dvigenie nogek.wav"]);
            }
        }

        public float Value
        {
            set
            {
                // A higher target moves the range's max to it and grows up; a lower one moves min
                // and grows down; an equal one fixes the value.
                if (value > smoother.GetValue())
                {
                    this.smoother.growState = Range.GrowState.GROW_UP;
                    this.smoother.SetMax(value);
                }
                else if (value < smoother.GetValue())
                {
                    this.smoother.growState = Range.GrowState.GROW_DOWN;
                    this.smoother.SetMin(value);
                }
                else
                {
                    this.smoother.growState = Range.GrowState.FIX;
                    this.smoother.SetValue(value);
                }
            }

            get
            {
                return smoother.GetValue();
            }
        }
    }
}
