/*
 * A mouse-driven tile editor over the level background. The wheel cycles a brush through a list of
 * characters. A left click writes the chosen character's texture into the background grid and the
 * character into a 16 by 11 map, and a right click saves the map as quoted string rows to map.txt
 * in the user's profile folder. Draw shows the brush tile snapped to the cell under the mouse,
 * plus a cursor. FillMapFromPos reloads the map from the level's character rows at the current
 * scroll position.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
namespace StarAttack
{
    public class TileEditor
    {
        int char_index = 0;
        /// <summary>
        /// Indexed [column, row], with 16 columns and 11 rows.
        /// </summary>
        public char[,] map = new char[16, 11];

        List<char> chars = new List<char>();

        public TileEditor()
        {
            chars.Add('☺');
            chars.Add('A');
            chars.Add('q');
            chars.Add('w');
            chars.Add('e');
            chars.Add('r');
            chars.Add('t');
            chars.Add('z');
            chars.Add('u');
            chars.Add('i');
            chars.Add('o');
            chars.Add('Đ');
            chars.Add('Ձ');
            chars.Add('Ղ');
            chars.Add('Ӌ');
            chars.Add('ਨ');
            chars.Add('a');


        }

        public void Update(GameTime gt)
        {

            MouseState mouse = Mouse.GetState();

            int wheelDif = mouse.ScrollWheelValue - StarGame.oldMouseState.ScrollWheelValue;

            if (wheelDif > 0)
            {
                char_index++;

            }
            else if (wheelDif < 0)
            {
                char_index--;
            }

            // The index wraps both ways: stepping below 0 goes to the last character, and stepping
            // past the last goes back to 0.
            if (char_index < 0)
            {
                char_index = chars.Count - 1;
            }

            if (char_index > chars.Count - 1)
            {
                char_index = 0;
            }


            // 64-pixel columns start at x = 128; a mouse x of 300 gives (300 - 128) / 64 = 2.
            // Integer division truncates toward zero, so an x from 65 to 127 also yields column 0.
            bg_x = (Mouse.GetState().X - 128) / 64;
            bg_y = StarGame.GetLevel().bg.posY - 3 - (Mouse.GetState().Y - (int)Background.scroll) / 64;

            Misc.DrawTextOnScreen(bg_x + " " + bg_y);

            MouseState new_state = Mouse.GetState();

            if (new_state.LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released)
            {
                int x = bg_x;
                // Substituting bg_y gives y = 3 + (mouse.Y - scroll) / 64. Here y indexes bgAnims,
                // and y - 3 is the on-screen row used in map.
                int y = StarGame.GetLevel().bg.posY - bg_y;

                if (x >= 0 && x < 16 && y - 3 >= 0 && y - 3 < 11)
                {
                    StarGame.GetLevel().bg.bgAnims[y][x] = StarGame.GetLevel().bg.GetTextureForChar(chars[char_index]);

                    map[x, y - 3] = chars[char_index];
                }

            }

            if (Mouse.GetState().RightButton == ButtonState.Pressed &&
                StarGame.oldMouseState.RightButton == ButtonState.Released)
            {
                SaveMap();
            }

        }

        int bg_x = -1;
        int bg_y = -1;


        public void Draw(Camera camera)
        {
            // The same cell arithmetic run backward: posY - bg_y - 3 recovers the screen row,
            // which is turned into pixels plus the scroll.
            camera.Draw(StarGame.GetLevel().bg.GetTextureForChar(chars[char_index]), new Vector2(128 + bg_x * 64, (StarGame.GetLevel().bg.posY - bg_y - 3) * 64 + (int)Background.scroll), Color.White);

            camera.Draw(TextureManager.editorCursor,
                        new Vector2(Mouse.GetState().X, Mouse.GetState().Y),
                        Color.White
                        );


        }



        private void SaveMap()
        {
            string fn = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "map.txt");

            // Any existing file is overwritten. Each map row becomes one line holding a quoted
            // 16-character string and a trailing comma, and unset cells are written as '\0'.
            System.IO.TextWriter tw = new System.IO.StreamWriter(fn, false);

            for (int i = 0; i < 11; i++)
            {
                tw.Write("\"");
                for (int h = 0; h < 16; h++)
                {
                    tw.Write(map[h, i]);
                }
                tw.WriteLine("\",");
            }

            tw.Close();

        }


        public void FillMapFromPos()
        {
            string[] sc = StarGame.GetLevel().bg.charArr;

            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    // The map fills bottom-up from the end of charArr: map row 10 takes the row at
                    // Length - 1 - posY + 13, and each higher map row takes the row before it.
                    map[x, 10 - y] = sc[sc.Length-1-y-StarGame.GetLevel().bg.posY+13][x];
                }
            }

        }


    }
}
