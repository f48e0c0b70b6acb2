/*
 * Scripts the start of a boss scene. Construction blocks ship input, makes the ship immortal and
 * sets inertia to zero, then schedules a repeating action on the ship's own timer that slides the
 * ship toward a fixed point. On arrival that action clears the ship timer, restores inertia,
 * switches the music and adds a dialog. When the dialog ends, its end action finds an EvilMan in
 * the game layer and calls PushTheButton.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using System;

namespace StarAttack
{
    /// <summary>
    /// Moves ship to destination.
    /// Activates Evil man dialog.
    /// When the dialog ends, the evil man pushes the button.
    /// </summary>
    public class Level2SceneActivator : GameObject
    {
        public Level2SceneActivator()
            : base(Vector2.Zero, 0, new Rectangle(), -1)
        {
            baseAnim = new Animation(TextureManager.voidAnim);

            StarGame.GetLevel().BlockShipInput();
            Level.ship.Immortal = true;
            Ship.MAX_INERTIA = 0;
            StarGame.GetShipPlayer1().state = Ship.State.STAY;
            // Target point: 32 px left of the horizontal screen center, at y = 500.
            Vector2 dest = new Vector2(Misc.screenWidth / 2 - 32, 500);

            StarGame.GetShipPlayer1().GetTimer().ScheduleAction(() => { 
                Vector2 vel;
                // Each tick moves 1/40 of the remaining gap, so the ship eases in. From 400 px
                // away the first step is 10 px and the next 9.75 px, until the ship is within 1
                // px.
                if (Vector2.Distance(StarGame.GetShipPlayer1().pos, dest) > 1)
                {
                    vel = dest - StarGame.GetShipPlayer1().pos;
                    vel /= 40;
                    StarGame.GetShipPlayer1().pos += vel;
                }
                else
                {
                    // Clearing the ship's timer is what stops this repeating action once the ship
                    // has arrived.
                    StarGame.GetShipPlayer1().GetTimer().Clear();

                    Dialog d = Dialog.makeDialogBossFightLevel2();
                    Level.dbgDrawHUDs = false;

                    d.SetEndAction(() =>
                    {
                        // start evil
                        EvilMan evil = null;
                        // If several EvilMan objects exist, the last one in the layer is used. If
                        // there is none, the end action throws.
                        foreach (GameObject go in StarGame.GetLevel().GetGameLayer())
                            if (go is EvilMan)
                                evil = (EvilMan)go;
                        if (evil == null) throw new Exception("Evil man not found");
                        evil.PushTheButton();
                        Level.dbgDrawHUDs = true;

                    });
                    
                    ((Level)StarGame.GetScene()).Add(d);


                    Ship.MAX_INERTIA = Balance.SHIP_INERTION;
                    MediaPlayer.Stop(); 
                    MediaPlayer.Play(AudioManager.dialog_evil);

                
                }
            }, 16, true);


        }

        /// <summary>
        /// The move runs on the ship's timer, not on this object's timer, so discarding the
        /// activator at once does not stop the scene.
        /// </summary>
        public override bool IsTrash()
        {
            return true; // activator will never be shown
        }


        public override void OnCollision(GameObject go)
        {
        }
    }
}
