/*
 * Holds a single public integer hp, which the constructor sets and which stays writable, with no
 * range check.
 */
using Microsoft.Xna.Framework;
namespace StarAttack
{
    public class Memento
    {
        public int hp;
        // constructor
        public Memento(int hp)
        {
            this.hp = hp;
        }
    }
}
