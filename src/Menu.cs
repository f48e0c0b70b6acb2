/*
 * A vertical text menu drawn from a start point with fixed row spacing, a cursor on the current
 * row and an optional radio-style check that moves with it. Up and Down move the cursor, and the
 * check alongside it. select copies the cursor into the check and throws unless the menu was built
 * as checkable. Draw recognises the audio rows by their localized text and shows the global music
 * and sound levels (0 to 10). Left and Right change those levels, and music is also pushed to
 * MediaPlayer.Volume as a tenth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace StarAttack
{
    public class Menu
    {
        private Texture2D bg;
        /// <summary>
        /// cursor and check are sized once from the constructor's array; they are not resized if
        /// this list changes later.
        /// </summary>
        public List<string> menuOptions;
        public Interval cursor;
        public Ring check; // "radio-button"

        // Если это не null - значит меню может устанавливать "радио-кнопку" 
        private bool isChecked;

        private SpriteFont font;
        public Vector2 start;
        GraphicsDeviceManager g;

        public SoundEffect moveSnd;

        public string title = null;
        public Color color = Color.Wheat;
        public Color selectedColor = Color.LightYellow;

        /// <summary>
        /// Row spacing, shared by the row layout in Draw, the title position and GetCursorY.
        /// </summary>
        public int offset = 48;
        public bool addPfeil = true;

        public Menu(Texture2D bg, string[] menuOptions, SpriteFont font, Vector2 start, bool isChecked, GraphicsDeviceManager g)
        {
            this.bg = bg;
            this.menuOptions = new List<string>(menuOptions);
            this.font = font;
            this.start = start;
            // The cursor gets the last index, while the check gets the option count.
            this.cursor = new Interval(menuOptions.Length - 1);
            this.isChecked = isChecked;

            if (this.isChecked)
            {
                this.check = new Ring(menuOptions.Length);
            }

            this.g = g;
            this.moveSnd = AudioManager.menuMoveSnd;
        }

        public void Draw(Camera camera)
        {
            if (this.bg != null)
            {
                camera.DrawDirect(bg, Vector2.Zero, Color.White);
            }

            Vector2 cur = this.start;

            if (title != null)
            {
                // The title sits two rows above the first option and 96 to the left.
                camera.DrawString(font, title, cur + new Vector2(-96, -2 * offset), color);
            }

            for (int i = 0; i < menuOptions.Count; i++)
            {
                string s = menuOptions[i];

                // Each row gets a two-character prefix so the texts stay aligned: "> " on the
                // cursor row and two spaces elsewhere.
                if (addPfeil)
                {
                    if (i == cursor.GetValue())
                    {
                        s = ">" + " " + s;
                    }
                    else
                    {
                        s = "  " + s;
                    }
                }

                // Contains is used because the prefix was just added; Left and Right instead
                // compare the bare option with ==.
                if (s.Contains(Bundle.GetText("Menu.Audio.Music")))
                {
                    s += "           ";
                    // The arrows show which way the level can still move: at 0 there is only ">"
                    // after two spaces, keeping the width of "< ", and at 10 there is only "<".
                    // For example, volume 5 gives "< 5 >".
                    if (StarGame.musicVolume == 0)
                    {
                        s += "  " + StarGame.musicVolume + " >";
                    }
                    else
                    {
                        if (StarGame.musicVolume == 10)
                        {
                            s += "< " + StarGame.musicVolume;
                        }
                        else
                        {
                            s += "< " + StarGame.musicVolume + " >";
                        }
                    }
                }
                else
                {
                    if (s.Contains(Bundle.GetText("Menu.Audio.Sound")))
                    {
                        s += "           ";
                        if (AudioManager.soundLevel == 0)
                        {
                            s += "  " + AudioManager.soundLevel + " >";
                        }
                        else
                        {
                            if (AudioManager.soundLevel == 10)
                            {
                                s += "< " + AudioManager.soundLevel;
                            }
                            else
                            {
                                s += "< " + AudioManager.soundLevel + " >";
                            }
                        }
                    }
                    else
                    {
                        // These three rows are matched by fixed English substrings, not Bundle
                        // texts.
                        if (s.Contains("Vibration"))
                        {
                            s += "    ";
                            if (Settings.IsVibration())
                            {
                                s += "ON";
                            }
                            else
                            {
                                s += "OFF";
                            }
                        }
                        else
                        {
                            if (s.Contains("Background"))
                            {
                                s += " " + Background.GetBgColorMode();
                            }
                            else
                            {
                                if (s.Contains("Fullscreen"))
                                {
                                    s += "    ";
                                    if (StarGame.graphics.IsFullScreen)
                                    {
                                        s += "ON";
                                    }
                                    else
                                    {
                                        s += "OFF";
                                    }
                                }
                            }
                        }
                    }
                }

                camera.DrawString(font, s, cur, color);

                // Row i ends up at start.Y + i * offset, the same value GetCursorY returns.
                cur.Y += offset;
            }
        }

        public void Up()
        {
            // The move sound plays before the cursor moves. The check only follows when the menu
            // was built as checkable.
            AudioManager.PlaySound(this.moveSnd);
            cursor.Decrement();
            if (check != null)
            {
                check.Decrement();
            }
        }

        public void Down()
        {
            AudioManager.PlaySound(this.moveSnd);
            cursor.Increment();
            if (check != null)
            {
                check.Increment();
            }
        }

        /// <summary>
        /// Returns the bare option text, without the arrow prefix or the appended values.
        /// </summary>
        public string getSelectedMenuOption()
        {
            return this.menuOptions[this.cursor.GetValue()];
        }

        public void select()
        {
            if (!isChecked)
            {
                throw new Exception("U a trying select a not checked Menu");
            }

            // This only works for a checkable menu, since check is created only then.
            this.check.SetValue(this.cursor.GetValue());
        }

        public void Left()
        {
            // Each level is lowered only while it is above 0, and the confirm sound plays only on
            // a real change. For example, music 3 becomes 2 and MediaPlayer.Volume becomes 0.2.
            if (this.menuOptions[this.cursor.GetValue()] == Bundle.GetText("Menu.Audio.Music"))
            {
                if (StarGame.musicVolume > 0)
                {
                    StarGame.musicVolume--;
                    MediaPlayer.Volume = StarGame.musicVolume / 10f;
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
            }

            if (this.menuOptions[this.cursor.GetValue()] == Bundle.GetText("Menu.Audio.Sound"))
            {
                if (AudioManager.soundLevel > 0)
                {
                    AudioManager.soundLevel--;
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
            }
        }

        public void Right()
        {
            // This mirrors Left, capped at 10: music 9 becomes 10 and the volume becomes 1.0.
            if (this.menuOptions[this.cursor.GetValue()] == Bundle.GetText("Menu.Audio.Music"))
            {
                if (StarGame.musicVolume < 10)
                {
                    StarGame.musicVolume++;
                    MediaPlayer.Volume = StarGame.musicVolume / 10f;
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
            }

            if (this.menuOptions[this.cursor.GetValue()] == Bundle.GetText("Menu.Audio.Sound"))
            {
                if (AudioManager.soundLevel < 10)
                {
                    AudioManager.soundLevel++;
                    AudioManager.PlaySound(AudioManager.menuSelectSnd);
                }
            }
        }

        /// <summary>
        /// For example, start.Y 200, offset 48 and cursor 2 give 296, the Y of that row in Draw.
        /// </summary>
        public float GetCursorY()
        {
            return this.start.Y + offset * cursor.GetValue();
        }
    }
}
