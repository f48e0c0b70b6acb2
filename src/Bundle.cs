/*
 * Keeps a fixed table of display strings keyed by dotted names, filled once by the static
 * constructor before the class is first used. GetText looks a key up and hands back a marker
 * string when the key is absent.
 */
using System.Collections.Generic;

namespace StarAttack
{
    public class Bundle
    {
        /// <summary>
        /// Shared by every caller. Keys must be unique, because Dictionary.Add throws on a
        /// duplicate, which would fail the static constructor and leave the class unusable.
        /// </summary>
        private static Dictionary<string, string> map = new Dictionary<string, string>();

        static Bundle()
        {
            // Menu
            map.Add("Game.Title", "Star Attack - 0.2 Technik");
            map.Add("Menu.Main.NewGame", "Play!");
            map.Add("Menu.Main.TwoPlayers", "2 Players");
            map.Add("Menu.Main.Options", "Options");
            map.Add("Menu.Main.Credits", "Credits");
            map.Add("Menu.Main.Purchase", "Purchase");
            map.Add("Menu.Main.Exit", "Exit");
            map.Add("Menu.Main.Help", "Help");

            // Entries that hold several items pack them into one string with ';' between them.
            map.Add("Dialog.Intro.Answers", "Space;Sea");
            map.Add("Dialog.Level0a.Replicas", "Pole4uka ja 4ere3 kosmos;Kosmos Kosmos, letet' gde to minuti 2;gotov?");
            map.Add("Dialog.Level0a.Answers", "DA!!!!");


            map.Add("Menu.Audio.Music", "Music");
            map.Add("Menu.Audio.Sound", "Sound");

            
        }


        public static string GetText(string key)
        {
            string txt;
            // A missing key does not throw. The caller gets "NOT FOUND" instead, so a wrong key
            // shows up as text on screen.
            if (!map.TryGetValue(key, out txt))
            {
                txt = "NOT FOUND";
            }
            return txt;
        }

    }
}
