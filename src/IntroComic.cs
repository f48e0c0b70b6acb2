/*
 * Plays the intro story as fifteen captions revealed progressively over comic panels until the
 * player reaches the end or skips. In Update the first advance press reveals the whole caption,
 * and the next press moves to the following caption and restarts the reveal. Draw picks the comic
 * frame from the caption index, then draws the panel, the partly revealed caption with a shadow,
 * and a skip hint. Callers poll IsEnded to know when to leave.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public class IntroComic
    {
        static public Color textColor = MainMenu.TEXT_HIGHLIGHT;
        static public Vector2 ramkaPos = new Vector2(234 , -1 );
        static public Rectangle doubled = new Rectangle(320, 58, 640, 360);

        /// <summary>
        /// Captions in display order; pointer indexes the current one and stays in range even after
        /// the last caption ends.
        /// </summary>
        List<string> txt = new List<string>(15);
        int pointer;
        /// <summary>
        /// Grows from 0 toward the caption length at txtSpeed; Draw casts it to int as the number
        /// of characters to show.
        /// </summary>
        Range txt2show;
        float txtSpeed = 5;
        Animation button_b;
        bool ended;

        
        public IntroComic()
        {
            button_b = TextureManager.buttonB.MakeAnim();

            txt.Add("The world was still fresh from the shock of the\n\"Steamfull\" war which brought about scientific\nprogress...");
            txt.Add("but also destroyed infrastructure and killed millions\nof innocent civilians.");
            txt.Add("War technologies were adapted to peacetime.\nManufacturing developed and automated factories\nwere opened. Cities had electricity, cars and\nairplanes. The world stepped into the industrial era.");
            
            txt.Add("Albert Steiner, mathematical and physics genius,\nwas finishing his project that could make him famous\nfor ages.");
            txt.Add("The project was the development of the differential\nsteam engine (DSE). Albert had recently finished its\nprototype. This DSE was way more powerful than any\nstandard engine and also used less energy.");
            txt.Add("Its purpose was to advance agriculture and ease the\nlife of farmers.");
            txt.Add("The scientist was so absorbed with his work that he\neven stopped teaching at the university and was\nnever seen outside of his laboratory.");
            txt.Add("His daughter Judith Steiner loved tinkering with the\nequipment and she would help him as much as she\ncould.");
            
            txt.Add("The situation in the country was volatile and\nterrorists were plotting against the Fat Queen. The\nworld was waiting for the next war.");
            
            txt.Add("One day, one of the terrorists came to Albert and\noffered a large amount of money for drafts of the\nDSE.");
            txt.Add("Albert declined the offer, but the terrorist brandished\na weapon and demanded that he hand over the DSE\ndrafts.");
            txt.Add("Albert refused so the terrorist shot him and took the\ndrawings.");
            
            txt.Add("When Judith came home she saw her dad dying. He\nasked her to stop the villain so that his designs would\nnot be used for the wrong purpose. Judith swore she\nwould not let that happen!");
            txt.Add("She straddled an experimental steam aircraft she\nand her father had been working on for the last\ncouple of months...");
            txt.Add("and chased after the terrorist!");


            txt2show = new Range(0, txt[pointer].Length, txtSpeed);
            txt2show.growState = Range.GrowState.GROW_UP;
        }

        public void Update(GameTime gameTime)
        {
            // B on any gamepad, or the B or Escape key, ends the whole intro at once, and this is
            // checked before the reveal updates.
            if (AnyGamePad.OnButtonDown(Buttons.B) || StarGame.OnKeyDown(Keys.B) || StarGame.OnKeyDown(Keys.Escape))
            {
                ended = true;
            }

            // Once ended, the current caption freezes and no further input is read.
            if (ended) return;

            txt2show.Update(gameTime);

            if (Input())
            {
                if (txt2show.IsMax())
                {
                    pointer++;

                    // Past the last caption, pointer steps back to the last index so Draw can
                    // still index txt until the caller sees IsEnded.
                    if (pointer >= txt.Count)
                    {
                        pointer--;
                        ended = true;
                        return;
                    }

                    // Returning here skips SetOnMax, so the new caption starts revealing from
                    // zero.
                    txt2show = new Range(0, txt[pointer].Length, txtSpeed);
                    txt2show.growState = Range.GrowState.GROW_UP;
                    return;
                }

                // A press during the reveal completes it instead of advancing.
                txt2show.SetOnMax();
            }
        }

        public void Draw(Camera camera)
        {
            // Maps caption index to comic frame: captions 0 to 2 use frame 0, 3 and 4 use frame 1,
            // 5 and 6 use frame 2, and from 7 on the frame is pointer minus 4, so pointer 9 gives
            // frame 5.
            int ii = pointer + 1;
            if (ii == 1)
                ii = 1;
            else if (ii == 2 || ii == 3)
                ii = 1;
            else if (ii == 4 || ii == 5)
                ii = 2;
            else if (ii == 6 || ii == 7)
                ii = 3;
            else ii = ii - 4;
            ii--;

            camera.GetSpriteBatch().Draw(TextureManager.intro_comic_ramka, ramkaPos, Color.White);
            // Frames are stacked vertically in intro_comic, each 640 by 360, so frame 5 is read
            // from y 1800.
            camera.GetSpriteBatch().Draw(TextureManager.intro_comic, doubled, new Rectangle(0, 360 * ii, 640, 360), Color.White);

            Rectangle panel = new Rectangle(240, 448, 804, 200);
            camera.GetSpriteBatch().Draw(TextureManager.blackBox64x64.images[ 0 ], panel, new Color(1, 1, 1, 0.3f));

            var toDraw = txt[pointer].Substring(0, (int) txt2show);

            // The same text is drawn twice, the shadow-coloured copy offset and drawn first so the
            // main copy sits on top.
            camera.DrawString(StarGame.monoFont, toDraw, new Vector2(panel.X + 30, panel.Y + 20) + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
            camera.DrawString(StarGame.monoFont, toDraw, new Vector2(panel.X + 30, panel.Y + 20), textColor);

            // The run of spaces leaves room for the key icon drawn below.
            string destr = "Press         to skip intro";
            camera.DrawString(StarGame.monoFont, destr, new Vector2(panel.X + 30, panel.Y + 202) + DialogItem.shadowOffset, MainMenu.SHADOW_COLOR);
            camera.DrawString(StarGame.monoFont, destr, new Vector2(panel.X + 30, panel.Y + 202), textColor);

            int spriteSize = 64;
            int idx = 6;
            int idy = 0;
            // Picks the 64 by 64 cell in column 6, row 0 of the klava sheet, which is source (384,
            // 0). It lands at x 356, inside the gap in the hint.
            Rectangle srcRect = new Rectangle(spriteSize * idx, spriteSize * idy, spriteSize, spriteSize);
            camera.Draw(
				TextureManager.klava.images [ 0 ]
                , srcRect,
                new Vector2(panel.X + 30 + 64 + 24 - 2, panel.Y + 202));
        }

        bool Input()
        {
            bool input = false;

            // A left click counts only on the frame where it goes from released in
            // StarGame.oldMouseState to pressed.
            input = Mouse.GetState().LeftButton == ButtonState.Pressed && StarGame.oldMouseState.LeftButton == ButtonState.Released;

            if (
                AnyGamePad.OnButtonDown(Buttons.A)
                || AnyGamePad.OnRightTriggerDown()
                || StarGame.OnKeyDown(Keys.Space)
                || StarGame.OnKeyDown(Keys.Z)
                || StarGame.OnKeyDown(Keys.Y)
                || StarGame.OnKeyDown(Keys.X)
                || StarGame.OnKeyDown(Keys.Enter)
                )
                input = true;
            return input;
        }

        public bool IsEnded()
        {
            return ended;
        }
    }
}
