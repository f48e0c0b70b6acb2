/*
 * Holds a float clamped to [min, max] that can grow or shrink over time and fire one-shot
 * callbacks at either bound. SetValue is the clamping path used by the constructors and the
 * Increment/Decrement family. Update, called by the owner each frame, moves the value by the speed
 * according to growState, then fires and clears onMin or onMax when the value sits exactly on that
 * bound. GoTo steers toward a target by moving a bound onto it, MoveTo only picks a direction, and
 * the operators let a Range be read as its float value.
 */
using System;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Range
    {
        public enum GrowState
        {
            GROW_UP, GROW_DOWN, FIX
        }

        /// <summary>
        /// One-shot callbacks: Update calls each at most once and then clears it, and a later OnMin
        /// or OnMax call replaces any pending one.
        /// </summary>
        private Action onMin, onMax;
        protected float value, min, max;
        public float speedPro100Ms;
        public GrowState growState = GrowState.FIX;

        public Range(float value, float max, float speed) : this(value, 0, max, speed) { }

        public Range(float value, float min, float max, float speed)
        {
            this.min = min;
            this.max = max;
            this.speedPro100Ms = speed;
            // Called after min and max are stored so the starting value is clamped; for example,
            // Range(30, 0, 24, 16) starts at 24.
            SetValue(value);
        }

        public float GetValue()
        {
            return value;
        }

        public void SetValue(float value)
        {
            this.value = value;
            CorrectValue();
        }

        private void CorrectValue()
        {
            if (value > max)
            {
                value = max;
            }
            if (value < min)
            {
                value = min;
            }
        }

        public float Increment()
        {
            SetValue(value + 1);
            return value;
        }

        public float Decrement()
        {
            SetValue(value - 1);
            return value;
        }

        public float Increment(float a)
        {
            SetValue(value + a);
            return value;
        }

        public float Decrement(float a)
        {
            SetValue(value - a);
            return value;
        }

        public virtual void Update(GameTime gameTime)
        {
            if (growState == GrowState.GROW_UP)
            {
                // SetValue clamps any overshoot, so growing past max lands exactly on max and the
                // equality checks below match. At a bound, GROW_UP or GROW_DOWN stays pinned there
                // until growState changes.
                Increment(Misc.GetOffsetPro100Ms(gameTime, speedPro100Ms));
            }
            else if (growState == GrowState.GROW_DOWN)
            {
                Decrement(Misc.GetOffsetPro100Ms(gameTime, speedPro100Ms));
            }

            // The callback is cleared after it returns, so a callback registered from inside it is
            // dropped too. If min equals max, both callbacks fire in the same call.
            if (onMin != null && value == min)
            {
                onMin();
                onMin = null;
            }
            if (onMax != null && value == max)
            {
                onMax();
                onMax = null;
            }
        }

        public void OnMin(Action onMin)
        {
            this.onMin = onMin;
        }

        public void OnMax(Action onMax)
        {
            this.onMax = onMax;
        }

        public bool IsMax()
        {
            return value == max;
        }

        public bool IsMin()
        {
            return value == min;
        }

        /// <summary>
        /// Writes the field directly; any pending callback fires only on the next Update.
        /// </summary>
        public void SetOnMax()
        {
            value = max;
        }

        public void SetOnMin()
        {
            value = min;
        }

        private static Action jw;

        public void GoTo(float dest)
        {
            GoTo(dest, delegate { });
        }

        public void GoTo(float dest, Action action)
        {
            // Moves the bound on the approach side onto dest, permanently changing the range, so
            // the clamp stops the value exactly there and the callback fires. For example, value
            // 10 with GoTo(4) sets GROW_DOWN and min 4, and later Updates shrink to 4 and run the
            // action.
            if (value < dest)
            {
                growState = GrowState.GROW_UP;
                max = dest;
                OnMax(action);
            }
            else if (value > dest)
            {
                growState = GrowState.GROW_DOWN;
                min = dest;
                OnMin(action);
            }
            else
            {
                // Already at dest: the action runs at once, without waiting for Update.
                action();
                growState = GrowState.FIX;
            }
        }

        public void MoveTo(float dest)
        {
            // Differences within ±0.05 count as arrived, so dest 5 with value 4.97 gives FIX.
            // Bounds and callbacks are left alone, so the value only stops when MoveTo is called
            // again near dest or a bound is reached.
            float h = 0.05f;
            if (dest - value > h)
            {
                growState = GrowState.GROW_UP;
            }
            else if (dest - value < -h)
            {
                growState = GrowState.GROW_DOWN;
            }
            else
            {
                growState = GrowState.FIX;
            }
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public float GetMin()
        {
            return min;
        }

        public void SetMin(float min)
        {
            this.min = min;
            // Only checks the order of the bounds; the current value is not re-clamped until the
            // next SetValue.
            CheckMinMax();
        }

        public float GetMax()
        {
            return max;
        }

        public void SetMax(float max)
        {
            this.max = max;
            CheckMinMax();
        }

        private void CheckMinMax()
        {
            if (min > max)
            {
                throw new Exception("Error: Min(" + min + ") > Max(" + max + ")");
            }
        }

        public float Max
        {
            get { return max; }
            set { SetMax(value); }
        }

        public float Min
        {
            get { return min; }
            set { SetMin(value); }
        }

        public float Value
        {
            get { return value; }
            set { SetValue(value); }
        }

        public static implicit operator float(Range r)
        {
            return r.value;
        }

        public static Range operator ++(Range r)
        {
            // Changes the field directly and skips SetValue, so ++ and -- are not clamped to [min,
            // max].
            r.value++;
            return r;
        }

        public static Range operator --(Range r)
        {
            r.value--;
            return r;
        }

        public static float operator +(Range r, float a)
        {
            return r.Value + a;
        }

        public static float operator -(Range r, float a)
        {
            return r.Value - a;
        }

        public static float operator *(Range r, float a)
        {
            return r.Value * a;
        }

        public static float operator /(Range r, float a)
        {
            return r.Value / a;
        }

        public static bool operator >(Range r, float a)
        {
            return r.value > a;
        }

        public static bool operator <(Range r, float a)
        {
            return r.value < a;
        }

        public static bool operator <=(Range r, float a)
        {
            return r.value <= a;
        }

        public static bool operator >=(Range r, float a)
        {
            return r.value >= a;
        }

        public static bool operator ==(Range r, float a)
        {
            return r.value == a;
        }

        public static bool operator !=(Range r, float a)
        {
            return r.value != a;
        }

        public override bool Equals(object o)
        {
            // Delegates to float.Equals(object), which is true only for a boxed float of the same
            // value, so another Range never compares equal here.
            return value.Equals(o);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
    }
}
