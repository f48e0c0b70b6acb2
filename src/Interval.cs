/*
 * A bounded integer. SetValue clamps every assignment into the range from min to max, and
 * Increment, Decrement and the Value property all go through it. The implicit conversion to int
 * and the comparison operators against int let it stand in where a plain int is expected. The
 * one-argument constructor sets the lower bound to 0.
 */
namespace StarAttack
{
    /// <summary>
    /// примитив с границами, может дернуть колбэк когда на границах 
    ///  -можно использовать как обычный инт 
    /// </summary>
    public class Interval
    {
        private int value;

        private int min;
        private int max;

        public Interval(int max)
            : this(0, max)
        {            
        }

        public Interval(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Возвращает значение инта
        /// </summary>
        /// <returns></returns>
        public int GetValue()
        {
            return value;
        }

        /// <summary>
        /// Устанавливает знаечние инта
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(int value)
        {
            this.value = value;
            CorrectValue();
        }

        /// <summary>
        /// Корректирует значение инта, если оно не в рамках 
        /// </summary>
        private void CorrectValue()
        {
            // Max is checked before min. For Interval(10), SetValue(15) stores 10 and SetValue(−3)
            // stores 0.
            if (value > max)
            {
                value = max;
            }

            if (value < min)
            {
                value = min;
            }
        }

        /// <summary>
        /// Инкременнт 
        /// </summary>
        /// <returns></returns>
        public int Increment()
        {
            // Returns the clamped result, so an Interval(3) already at 3 returns 3 again and IsMax
            // stays true.
            SetValue(value + 1);
            return value;
        }

        /// <summary>
        /// Декремент
        /// </summary>
        /// <returns></returns>
        public int Decrement()
        {
            SetValue(value - 1);
            return value;
        }

        /// <summary>
        /// Инкремент 
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public int Increment(int a)
        {
            // A negative a also works: Increment(−2) does the same as Decrement(2), and both are
            // clamped.
            SetValue(value + a);
            return value;
        }

        /// <summary>
        /// Декремент
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public int Decrement(int a)
        {
            SetValue(value - a);
            return value;
        }

        /// <summary>
        /// Возвращает true если текущеее значение равно максимальному 
        /// </summary>
        /// <returns></returns>
        public bool IsMax() 
        {
            return GetValue() == GetMax();
        }

        /// <summary>
        /// Возвращает true если текущее значение равно минимальному 
        /// </summary>
        /// <returns></returns>
        public bool IsMin()
        {
            return GetValue() == GetMin();
        }

        /// <summary>
        /// Возвращает количество значений, которые могут быть в интервале 
        /// </summary>
        /// <returns></returns>
        public float GetAmmount()
        {
            // Counts the integers inclusively, so min 2 and max 5 give 4; the result is returned
            // as a float.
            return max - min + 1;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public int GetMin()
        {
            return min;
        }

        public void SetMin(int min)
        {
            this.min = min;
            CheckMinMax();
        }

        public int GetMax()
        {
            return max;
        }

        public void SetMax(int max)
        {
            this.max = max;
            CheckMinMax();
        }

        private void CheckMinMax()
        {
            // Throws a plain System.Exception naming both bounds whenever SetMin or SetMax leaves
            // min above max.
            if (min > max) throw new System.Exception("Error: Min(" + min + ") > Max(" + max + ")");
        }

        public int Max
        {
            get { return max; }
            set { SetMax(value); }
        }

        public int Min
        {
            get { return min; }
            set { SetMin(value); }
        }

        public int Value
        {
            get { return value; }
            set { SetValue(value); }
        }

        public bool Contains(int v)
        {
            // Both ends are inclusive: for 0..10, Contains(0) and Contains(10) are true and
            // Contains(11) is false.
            return !(v < min || v > max);
        }

        /// <summary>
        /// Yields the current value wherever an int is expected.
        /// </summary>
        public static implicit operator int(Interval i)
        {
            return i.value;
        }

        public static Interval operator ++(Interval i)
        {
            i.value++;
            return i;
        }

        public static Interval operator --(Interval i)
        {
            i.value--;
            return i;
        }

        /// <summary>
        /// Returns a plain int and leaves the Interval unchanged, so i + 5 can lie outside the
        /// bounds.
        /// </summary>
        public static int operator +(Interval i, int a)
        {
            return (i.value + a);
        }

        public static int operator -(Interval i, int a)
        {
            return (i.value - a);
        }

        /// <summary>
        /// These comparisons only accept the Interval on the left and an int on the right.
        /// </summary>
        public static bool operator >(Interval i, int a)
        {
            return i.value > a;
        }

        public static bool operator <(Interval i, int a)
        {
            return i.value < a;
        }

        public static bool operator <=(Interval i, int a)
        {
            return i.value <= a;
        }

        public static bool operator >=(Interval i, int a)
        {
            return i.value >= a;
        }

        public static bool operator ==(Interval i, int a)
        {
            return i.value == a;
        }

        public static bool operator !=(Interval i, int a)
        {
            return i.value != a;
        }

        public override bool Equals(object o)
        {
            return value.Equals(o);
        }

        public override int GetHashCode()
        {
            // The hash comes from the current value, so it changes whenever the value changes.
            return value.GetHashCode();
        }
    }
}
