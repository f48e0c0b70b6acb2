using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace StarAttack
{
    public abstract class Weapon				// we could not raname this class - StarAttack.BonusType.TYPE_WEAPONS depends on name
    {
        protected int ammo;
        /// <summary>
        /// The object this weapon belongs to.
        /// </summary>
        protected GameObject investigator;
        protected Animation activateAnim;
        protected Animation activeAnim;

        protected Weapon(GameObject Investigator, int ammo, Animation activateAnim, Animation activeAnim)
        {
            this.ammo = ammo;
            investigator = Investigator;
            this.activateAnim = activateAnim;
            this.activeAnim = activeAnim;
        }

        /// <returns>Top left corner of a weapon</returns>
        public abstract Vector2 GetPos();

        /// <returns> Aimed and undestructed projectile instance </returns>
        protected abstract Projectile[] DoAim();

        public abstract void Update(GameTime gameTime);

        public abstract void Draw(Camera camera);

        /// <summary>
        /// The value is stored as given, with no range check.
        /// </summary>
        public void SetAmmo(int value)
        {
            this.ammo = value;
        }

        public int GetAmmo()
        {
            return ammo;
        }

    }
}
