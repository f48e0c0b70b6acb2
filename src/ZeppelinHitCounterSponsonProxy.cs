/*
 * A collision-only object with no size or sprite that holds the hit points of one zeppelin sponson
 * and forwards hits to Zeppelin. Each projectile hit subtracts its damage. The sponson then either
 * blinks with a damage sound or, once hp reaches zero, is destroyed, and IsTrash removes the
 * proxy.
 */
using Microsoft.Xna.Framework;

namespace StarAttack
{
    /// <summary>
    /// прокси-объект-триггер, служит для подбивания спонсонов аэростата 
    /// </summary>
    public class ZeppelinHitCounterSponsonProxy : GameObject
    {
        public ZeppelinHitCounterSponsonProxy()
            : base(Vector2.Zero, 0, Rectangle.Empty, Balance.ZEPPELIN_SPONSON_HP)
        {            
            SetCollisionRadius(24);
        }

        public override bool IsTrash()
        {
            return hp <= 0;
        }

        public override void OnCollision(GameObject go)
        {
            // While the zeppelin is at stage 0, projectile hits only play a sound, so the sponsons
            // take no damage yet.
            if (go is Projectile && hp > 0 && Zeppelin.zep != null && Zeppelin.zep.stage == 0)
            {
                AudioManager.PlaySound(AudioManager.ignore_shoot);
                return;
            }

            // The side is chosen by identity: the proxy stored as leftSponsonProxy drives the left
            // sponson, and any other proxy drives the right.
            if (this == Zeppelin.leftSponsonProxy)
            {
                if (go is Projectile && hp > 0)
                {
                    Projectile proj = go as Projectile;
                    
                    hp -= proj.Damage;
                    if (hp > 0)
                    {
                        Zeppelin.BlinkLeftSponson();
                        AudioManager.PlaySound(AudioManager.dmg);
                    }
                    else
                    {
                        Zeppelin.DestroyLeftSponson();
                    }
                }
            }
            else
            {
                if (go is Projectile && hp > 0)
                {
                    Projectile proj = go as Projectile;

                    hp -= proj.Damage;
                    if (hp > 0)
                    {
                        Zeppelin.BlinkRightSponson();
                        AudioManager.PlaySound(AudioManager.dmg);
                    }
                    else
                    {
                        Zeppelin.DestroyRightSponson();
                    }
                }
            }
        }
    }
}
