/*
 * Shows a credits screen: a background animation at the top-left of the title-safe area, with a
 * block of text drawn twice, first offset in a shadow color and then on top. The constructor fills
 * the shared static credits string unless the settings flag asks for load time instead, in which
 * case whatever the string already holds is drawn. Update returns to the main menu on a fresh
 * mouse click or on any of several pad buttons or keys.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public class CreditsScreen
    {
        /// <summary>
        /// Static, so every instance shares it. When the settings flag is set the constructor
        /// leaves it untouched, and text written to it elsewhere stays on screen.
        /// </summary>
        public static string credits = "";
        
        Animation bgAnim;
        Vector2 pos = new Vector2(Misc.titleSafeArea.Location.X, Misc.titleSafeArea.Location.Y);
        Vector2 txtPos = new Vector2(350, 40);

        public CreditsScreen()
        {
            bgAnim = TextureManager.creditsBg.MakeAnim();


            if(!Settings.showLoadTimeInsteadCredits)
            {
                // Cleared before appending so that building the screen again doesn't repeat the
                // text.
                credits = "";

                credits += "This game has been cooked over a low flame for \n";
                credits += "almost four years, i hope you enjoy it :-)\n\n";
            
                credits += "Created by:\n";
                credits += "                       Sam Walker    (PixelFox)\n\n";
                credits += "Art:\n";
                credits += "                       Mia Brooks\n";
                credits += "                       Leo Grant\n";
                credits += "                       Dname Ksurname\n";
                credits += "                       Ivan Stone    (Inkbrush)\n";


                credits += "Music:\n";
                credits += "                       Petr Lane    ( Nocturne)\n";
                credits += "                       Inspired by music of Edvard H. Grieg\n";
                credits += "Thanks to:\n";
                credits += "                       Friend One, Friend Two the Artist,\n";
                credits += "                       Friend Three, Friend4, friend5,\n";
                credits += "                       Friend Six, Friend Seven, f_eight\n";
                credits += "                       And you for playing :3\n\n";
            }





        }


        public void Draw(Camera camera)
        {
            camera.Draw(bgAnim, pos);
            // The shadow pass comes first so that the main pass at txtPos paints over it.
            camera.DrawString(StarGame.monoPixelFont, credits, txtPos + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
            camera.DrawString(StarGame.monoPixelFont, credits, txtPos, MainMenu.TEXT_COLOR);
        }

        public void Update(GameTime gameTime)
        {
            bool onExit = false;

            // Only the press edge counts: pressed now and released in the previous frame's stored
            // state. Holding the button down therefore triggers nothing further.
            onExit = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;

            if (AnyGamePad.OnButtonDown(Buttons.A) || AnyGamePad.OnButtonDown(Buttons.B) ||
                AnyGamePad.OnButtonDown(Buttons.X) || AnyGamePad.OnButtonDown(Buttons.Y) ||
                AnyGamePad.OnButtonDown(Buttons.Start) || AnyGamePad.OnButtonDown(Buttons.Back) ||
                StarGame.OnKeyDown(Keys.Escape) || StarGame.OnKeyDown(Keys.Enter) || StarGame.OnKeyDown(Keys.Space) ||
                StarGame.OnKeyDown(Keys.LeftControl) || StarGame.OnKeyDown(Keys.X) ||
                StarGame.OnKeyDown(Keys.Z) || StarGame.OnKeyDown(Keys.Y)||onExit
                )
            {
                AudioManager.PlaySound(AudioManager.menuSelectSnd);
                // Only the game state is switched; this screen object is not reset here.
                StarGame.GetInstance().gameState = StarGame.GameState.MAIN_MENU;
            }
        }
    }
}
