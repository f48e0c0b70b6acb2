/*
 * Holds an index that wraps within 0 to max-1. For example, with max 3, Increment turns 2 into 0
 * and Decrement turns 0 into 2.
 */
namespace StarAttack
{
    public class Ring
    {
        public int Max
        {
            get { return max; }
            set { max = value; }
        }
        
        private int max;
        private int value;

        public Ring(int max)
        {
            this.max = max;
            this.value = 0;
        }

        public int GetValue()
        {
            return value;
        }
        public void SetValue(int value)
        {
            this.value = value;
        }

        public void Increment()
        {
            value++;
            // The index wraps only on an exact match, so a value placed at or above max by
            // SetValue is not pulled back.
            if (value == max)
            {
                value = 0;
            }
        }

        public void Decrement()
        {
            value--;
            if (value < 0)
            {
                value = max - 1;
            }
        }
    }
}
