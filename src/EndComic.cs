/*
 * Plays an ending slideshow of eight images, each paired with a caption that is revealed character
 * by character. One shared instance is built on first use. Update reads player input and steps
 * through the pages, and Draw renders the current page with the visible part of its caption. On
 * each page the first press finishes the reveal, the next press turns the page, and a press on the
 * last page marks the sequence ended.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;


namespace StarAttack
{
    public class EndComic
    {
        /// <summary>
        /// Index of the current page in both img and txt; it stays on the last page after the end.
        /// </summary>
        int pointer;
        /// <summary>
        /// Number of caption characters currently shown; it grows from zero to the caption length
        /// at txtSpeed, and Draw truncates it to an int.
        /// </summary>
        Range txt2show;
        List<String> txt = new List<string>(15 );
        List<Texture2D> img = new List<Texture2D>( 15 );
        float txtSpeed = 5;

        /// <summary>
        /// Timer for the delayed caption addition on the last page; it keeps running after the
        /// sequence has ended.
        /// </summary>
        Timer question = new Timer();
    
        private static EndComic INSTANCE;
        private bool ended;

        /// <summary>
        /// Creates the instance on the first call, which reads the TextureManager images at that
        /// moment.
        /// </summary>
        public static EndComic GetInstance()
        {
            if (INSTANCE == null) INSTANCE = new EndComic();
            return INSTANCE;
        }

        private EndComic()
        {
            img.Add(TextureManager.end_comic_1);

            img.Add(TextureManager.end_comic_2);

            img.Add(TextureManager.end_comic_3);

            img.Add(TextureManager.end_comic_4);

            img.Add(TextureManager.end_comic_5);

            img.Add(TextureManager.end_comic_6);

            img.Add(TextureManager.end_comic_7);

            img.Add(TextureManager.end_comic_8);

            ///////////////////////////////////////

            txt.Add("In an unequal struggle Judith still managed to win over\n" +
                     "the huge steam battleship of the Queen and disrupted\n" +
                     "her plans to start a war.");

            txt.Add("The Fat Queen and her servants were caught and jailed.\n" +
                     "And though tyranny was defeated and the war was\n" +
                     "averted, it could not bring back the people - victims\n" +
                     "of the purges and repressions.");

            txt.Add("One of these people was the father of Judith, Albert\n" +
                     "Steiner. The whole country joined the final journey of\n" +
                     "the scientist. His rueful friend also was at the\n" +
                     "funeral.");

            txt.Add("However the dream and the lifework of the scientist\n" +
                     "came true: the DSE technology became a national\n" +
                     "property, and a Technical University named after\n" +
                     "Albert was opened in the capital city. Unfortunately\n" +
                     "he did not have a chance to see this.");

            txt.Add("The throne was inherited by the son of the Fat Queen,\n" +
                     "prince Slonovich. And although his mother could not be\n" +
                     "called the most philanthropic ruler, he himself had\n" +
                     "reformatory views. People's lives were improved during\n" +
                     "his reign and the effects of exploitation were undone.");

            txt.Add("The left leaning terrorist organization, which was\n" +
                     "struggling against the Fat Queen's regime, could not\n" +
                     "ignore these better times, and through a series of\n" +
                     "concessions from the King Slonovich, it self-disbanded.");

            txt.Add("Judith became a popular favorite, and thanks to her\n" +
                     "excellent pilot skills she began to serve the new King\n" +
                     "in an elite squadron.");

            txt.Add("But who knows what else her fate might have in store\nfor her.\n\n" +
                     "                                            THE END.");


            ///////////////////////////////////////

            txt2show = new Range(0, txt[pointer].Length, txtSpeed);
            // Starts the first caption revealing upward from zero.
            txt2show.growState = Range.GrowState.GROW_UP;

            // Each image is paired with the caption at the same index, so the two lists must have
            // equal length or construction fails.
            if (img.Count != txt.Count) throw new Exception("Somthing wrong here. txt no " + txt.Count + " img no " + img.Count);
        }

        //////////// public

        public void Update(GameTime gameTime)
        {
            question.Update(gameTime);

            // Once ended, the caption range is no longer updated and input is ignored.
            if (ended) return;

            txt2show.Update(gameTime);

            if (Input())
            {    
                // A press while the caption is still revealing only completes it; a press on a
                // fully shown caption turns the page.
                if (txt2show.IsMax())
                {
                    pointer++;

                    if (pointer >= txt.Count)
                    {
                        // Steps back so that pointer stays a valid index for Draw, which keeps
                        // showing the final page.
                        pointer--;
                        ended = true;
                    }
                    else
                    {
                        txt2show = new Range(0, txt[pointer].Length, txtSpeed);
                        txt2show.growState = Range.GrowState.GROW_UP;


                        // On reaching the last page, an action is scheduled with a delay of 7000
                        // on the timer. It appends the suffix to the last caption and raises the
                        // range maximum by the suffix length, so the reveal continues into the new
                        // characters.
                        if (pointer == txt.Count-1)
                            question.ScheduleAction( () =>
                            {
                                String point2 = "..........?";
                                txt[txt.Count - 1] += point2;
                                txt2show.SetMax( txt2show.GetMax() + point2.Length );
                            }, 7000 );
                    }
                }
                else
                {
                    txt2show.SetOnMax();
                }
            }
        }

        public void Draw(Camera camera)
        {
            camera.GetSpriteBatch().Draw(TextureManager.intro_comic_ramka, IntroComic.ramkaPos, Color.White);
            camera.GetSpriteBatch().Draw(img[pointer], IntroComic.doubled, Color.White);

            Rectangle rr = new Rectangle(240, Statics.WIDTH_448, Statics.WIDTH_824, Statics.WIDTH_200);
            camera.GetSpriteBatch().Draw(TextureManager.blackBox64x64.images[0], rr, new Color(1, 1, 1, 0.3f));

            // The cast takes the range's current value as a float and truncates it; for example, a
            // value of 12.7 shows the first 12 characters.
            String text = txt[pointer].Substring( 0, (int)(float)txt2show );
            Vector2 tPos = new Vector2(rr.X + Statics.WIDTH_30, rr.Y + Statics.WIDTH_20);
            // The shadow copy is drawn first, at an offset, so the caption text is drawn over it.
            camera.DrawString(StarGame.monoFont, text, tPos - new Vector2( Statics.WIDTH_16, 0) + DialogItem.shadowOffset, DialogItem.shadowColor);
            camera.DrawString(StarGame.monoFont, text, tPos - new Vector2( Statics.WIDTH_16, 0), IntroComic.textColor);
        }


        /////////// private

        private bool Input()
        {
            bool res = false;

            // mouse
            if(( Mouse.GetState().LeftButton == ButtonState.Pressed ) && ( StarGame.oldMouseState.LeftButton == ButtonState.Released ))
            {
                res = true;
            }

            // Any of these gamepad or keyboard presses also counts as input.
            return res ||
                AnyGamePad.OnButtonDown(Buttons.A)
                || AnyGamePad.OnRightTriggerDown()
                || StarGame.OnKeyDown(Keys.Space)
                || StarGame.OnKeyDown(Keys.Enter)
                || StarGame.OnKeyDown(Keys.Z)
                || StarGame.OnKeyDown(Keys.X)
                || StarGame.OnKeyDown(Keys.Y);
        }

        public bool IsEnded() { return ended; }


    }
}
