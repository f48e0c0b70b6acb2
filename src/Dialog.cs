/*
 * Plays a scripted conversation as a delayed game object. A sequence of DialogItem entries is
 * updated and drawn one at a time over the plenka sprite, with two rotating babina sprites and the
 * plenka_eff overlay. Update moves to the next item when the current one reports it has ended, and
 * after the last item it flags the dialog as ended so IsTrash reports it. OnDeath runs an optional
 * end action, and GetAnswer joins every item's answer. Static factories build each scene's dialog,
 * mostly through Say, with a spawn delay of 0 or 500 ms.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace StarAttack
{
    public class Dialog : ScriptedObject
    {
        /// <summary>
        /// The babina offsets are relative to plenkaPos, so babina_1 sits at (990, 465) and
        /// babina_2 at (1050, 580).
        /// </summary>
        static Vector2 plenkaPos = new Vector2(770, 405);
        static Vector2 babina1_offset = new Vector2(220, 60);
        static Vector2 babina2_offset = new Vector2(280, 175);
        static Vector2 plenka_bg_pos = new Vector2(323, 346);
        static Vector2 plenka_eff_pos = new Vector2(356, 364);

        private Action endAction;
        bool ended = false;
        /// <summary>
        /// Items are shown one at a time in array order, and currentItem indexes the one being
        /// updated and drawn. The array must hold at least one item, because Update and Draw index
        /// it at 0.
        /// </summary>
        DialogItem[] gameTiles;
        int currentItem;

        /// <summary>
        /// These are static, so all Dialog instances share these two animations and each new Dialog
        /// replaces them for every instance. Update advances them through the static fields.
        /// </summary>
        public static Animation plenka_bg;
        public static Animation plenka_eff;

        Animation plenka;
        Animation babina_1;
        Animation babina_2;

        float babina_rot=0;
        float BABINA_ROT_SPEED = 0.2f;

        public Dialog(int spawnTimeInMiliseconds, DialogItem[] gameTiles)
            : base(spawnTimeInMiliseconds, Vector2.Zero)
        {
            this.gameTiles = gameTiles;
            currentItem = 0;
            // The aim is cancelled when the Dialog is built, not when it spawns, so just calling a
            // factory already affects the ship.
            Level.ship.chargeWeapon.CancelAim();

            plenka = TextureManager.plenka.MakeAnim();
            babina_1 = TextureManager.babina_1.MakeAnim();
            babina_2 = TextureManager.babina_2.MakeAnim();

            plenka_bg = TextureManager.plenka_bg.MakeAnim();
            plenka_eff = TextureManager.plenka_eff.MakeAnim();
        }





        public override bool IsTrash()
        {
            return ended;
        }

        public override void Update(GameTime gameTime)
        {
            // While the console is active the dialog freezes completely: items, rotation and
            // animations all stop advancing.
            if (StarGame.console.IsActive())
                return;

	            // The flag is set only after the console check, so frozen frames leave it
	            // untouched.
	            Level.kostylDialogUpdatedInLevel = true;

            gameTiles[currentItem].Update(gameTime);

            // Ending the last item sets ended, which IsTrash reports. currentItem stays on that
            // last item, so it keeps being updated and drawn until the dialog is removed.
            if (gameTiles[currentItem].IsEnded())
            {
                if (currentItem == gameTiles.Length - 1)
                    ended = true;
                else
                    currentItem++;
            }

            babina_rot += Misc.GetOffsetPro100Ms(gameTime, BABINA_ROT_SPEED);

            Dialog.plenka_bg.Update(gameTime);
            Dialog.plenka_eff.Update(gameTime);
        }

        /// <summary>
        /// Layering follows draw order: plenka, the two babina sprites, the current item, and
        /// plenka_eff last on top.
        /// </summary>
        public override void Draw(Camera camera)
        {
            camera.Draw(plenka, plenkaPos);
            camera.Draw(babina_1, plenkaPos + babina1_offset, Color.Wheat, babina_rot);
            // babina_2 uses 1.4 times babina_1's angle, so it turns 40% faster. Both are tinted
            // Wheat.
            camera.Draw(babina_2,plenkaPos + babina2_offset, Color.Wheat, babina_rot * 1.4f);
            gameTiles[currentItem].Draw(camera);
            camera.Draw(Dialog.plenka_eff, plenka_eff_pos, Color.Wheat);
        }

        public void Add(GameObject go)
        {
        }

        /// <summary>
        /// Answers are joined with "-" and no trailing separator: answers "GO!", "A" and "B" give
        /// "GO!-A-B", and a single item gives its answer alone.
        /// </summary>
        public String GetAnswer()
        {
            String answer = "";
            for (int i = 0; i < gameTiles.Length; i++)
            {
                answer += gameTiles[i].GetAnswer();
                if (i != gameTiles.Length - 1)
                    answer += "-";
            }
            
            return answer;
        }

        /// <summary>
        /// Only one end action is kept, and a later call replaces the earlier one.
        /// </summary>
        public void SetEndAction(Action action)
        {
            endAction = action;
        }

        /// <summary>
        /// The end action runs after the base death handling and is skipped when none was set.
        /// </summary>
        public override void OnDeath()
        {
            base.OnDeath();
            if (endAction != null)
                endAction();
        }
        
        /// <summary>
        /// Intro dialogs are one multi-page item with a "GO!" answer and single-player avatar 5.
        /// Their text is space-padded so each visual line fills 70 characters: "blueprints of" ends
        /// at column 64 and six spaces follow.
        /// </summary>
        public static Dialog makeDialogIntroLevel1()
        {
            DialogItem[] items = new DialogItem[1]
            {
                new DialogItem(
                    new String[]{
                        "Oh my god, they killed my father. Bastards!", 
                        "I must revenge him. The also stolen very importend blueprints of      a mighty steam engine device, that  can ruin tha world and bring      us all to the ages of mercyless wars.",
                        "I must stop them, before they understand what power hides behind      the secret blueprints of my father!!!",
                        "I must fly faster then wind!!!"
                    },
                    new String[]{
                        "GO!"
                    },
                    Avatar.GetAvatar(StarGame.PlayerMode.SINGLE, 5),
                    new Animation(TextureManager.voidAnim)
                    )
            };

            // 500 is the spawn delay in milliseconds handed to ScriptedObject, while the boss and
            // mid-level dialogs below pass 0.
            return new Dialog(500, items);
        }

        public static Dialog makeDialogOuttroLevel1()
        {
            DialogItem[] items = new DialogItem[]
            {
            Say("judithSurprised", "What kind of airship was that? It was covered     with weapons. Are they going to start a new       war?"),
            Say("judithAngry","I'll find that out later. Now I should take back  the drafts. The thief headed to the North!"),
            Say("judithNeutral","Without aircraft in this region they cannot       terrorize the good people anymore."),
            Say("judithAngry","I heard there was a deserted factory there. I     won't be surprised if they put their              headquarters in that area."),
            Say("judithSerious","I'm sure their den is well-protected. I should    be careful!")
            };

            return new Dialog(500, items);
        }

        /// <summary>
        /// Builds a one-page item whose only answer is an empty string, with the avatar animation
        /// looked up by key and a new Animation over TextureManager.voidAnim. Text passed here is
        /// padded to 50 characters per visual line: in "company. How" the word ends at column 40
        /// and ten spaces follow. Edited lines must keep that spacing.
        /// </summary>
        public static DialogItem Say(String avatar_key, String txt){
             return new DialogItem(
                    new String[] {txt},
                    new String[]{""},
                    AvatarAnims.GetAnim(avatar_key),
                    new Animation(TextureManager.voidAnim));
        }

        public static Dialog makeDialogIntroLevel2()
        {
            DialogItem[] items = new DialogItem[1]
            {
                new DialogItem(
                    new String[]{
                        "I must go to the Citadel of TT and to retrieve the\nblueprints.",
                        "It must be some Forces there but i have no choise.                    I have promised it to my father!",
                        "If the blueprints encripted they can use them to their                evil purposes. It's unappropriate!",
                    },
                    new String[]{
                        "GO!"
                    },
                    Avatar.GetAvatar(StarGame.PlayerMode.SINGLE, 5),
                    new Animation(TextureManager.voidAnim)
                    )
            };

            return new Dialog(500, items);
        }

        /// <summary>
        /// Speakers alternate only through each Say call's avatar key, and the array order is the
        /// order in which the lines appear.
        /// </summary>
        public static Dialog makeDialogBossFightLevel2()
        {
            DialogItem[] items = new DialogItem[]
            {
            Say("evilManAvatar","Haha, it looks like we have company. How          can I help you?"),
            Say("judithAngry","You thief and murderer! In the name of the        great justice I will punish you!"),
            Say("judithSmirk","Give me the blueprints or I will show you a       world of pain."),
            Say("evilManLaugh2","Ho ho ho ho ho ho ho ho ho ho ho..."),
            Say("evilManSmirk","Young lady. So young, so naive."),
            Say("evilManAvatar","Unfourtinatly I have no time for you now."),
            Say("evilManSmirk","But I have a little surprise for you."),
            Say("judithAngry","What do you mean, you bloody thief!?")
            };

            return new Dialog(0,items);
        }

        public static Dialog makeDialogBossFightLevel5()
        {
            DialogItem[] items = new DialogItem[]
            {
                Say("judithAngry","Get out of there immediately!"),
                Say("evilManAngry","You get me first!"),
                Say("judithSurprised","Listen, give me the DSE peacefully and I'll let   you live. Surrender, don't make things            complicated!"),
                Say("evilManLaugh2","You wish! I'll see how your fragile aircraft      can handle my giant tank! I'll grind you into     dust, you foolish girl!")
            };

            return new Dialog(0, items);
        }

        public static Dialog makeDialogOldManLevel3()
        {
            DialogItem[] items = new DialogItem[]
            {
                Say("judithSad","How can you help terrorists? They killed my       father!"),
                Say("oldManAvatar","Albert is dead?"),
                Say("judithAngry","Don't pretend you didn't know that!"),
                Say("oldManAvatar","Oh, gods! I told them about his work, the         differential steam engine! Did they kill him      because of me?"),
                Say("judithSad","I think so."),
                Say("oldManAvatar","I... I am so sorry. I'll give you the             whereabouts of their base.")
            };

            return new Dialog(0, items);
        }

        /// <summary>
        /// This outro is returned with a 500 ms spawn delay, like the level 1 and level 3 outros.
        /// </summary>
        public static Dialog makeDialogOuttroLevel2()
        {
            DialogItem[] items = new DialogItem[]
            {
            Say("judithAngry","Oh, fail! He disappeared! Where should I          search for him now? I can't let terrorists        have my father's steam engine."),
            Say("judithNeutral","My father knew a man who had something to         do with terrorists. They even had a quarrel       because of that!"),
            Say("judithNeutral","He is a good man, but I heard he doesn't really   respect the queen. I think he may know            something about the terrorists."),
            Say("judithSerious","I'll fly to his place and find out where the      villains are hiding!")
            };

            return new Dialog(500,items);
        }

        public static Dialog makeDialogOuttroLevel3()
        {
            DialogItem[] items = new DialogItem[]
            {
            Say("judithNeutral","The rebels have a cozy place on the island.       They built a castle and are living in clover      there."),
            Say("judithAngry","I'll see if they can repel the attack of my       prototype with the embedded working DSE!")
            };

            return new Dialog(500, items);
        }

        /// <summary>
        /// With nine items, GetAnswer on this dialog yields nine answers joined by eight dashes.
        /// </summary>
        public static Dialog makeDialogOuttroLevel4()
        {
            DialogItem[] items = new DialogItem[]
            {
            Say("av_gen","We didn't want to kill Albert. He was a great     scientist."),
            Say("judithAngry","You say so, but you killed him!"),
            Say("av_gen_evil","No, we didn't, I swear! The traitor killed him.   He was pretending to be one of us but he was      working for the queen."),
            Say("av_gen","When we found out, he ran away with the           DSE into the desert."),
            Say("judithShocked","What would he do there?"),
            Say("av_gen","He's building some sort of big tank there.        Trust me, we meant no harm! We are fighting       for peace and freedom for everyone!"),
            Say("judithDisappointed","The rebels are not so scary up close. They are    just a crowd of miserable cowards who are         using made-up ideas as a cover."),
            Say("judithDisappointed","They think they are fighting for the people.      But it is the people who suffer from them in      the first place!"),
            Say("judithAngry","I should have shot them all but it's not worth    soiling my hands!")

            };

            return new Dialog(0, items);
        }

        public static Dialog makeDialogOuttroLevel5()
        {
            DialogItem[] items = new DialogItem[]
            {
            Say("judithSmirk","So what? You've got it?"),
            Say("evilManScared","Don't kill me! I'll tell you everything! Just     don't kill me!"),
            Say("judithDisappointed","Tell me everything first and then we'll see..."),
            Say("evilManScared","The queen hired me. She wants to start            another war. That's why she needs the DSE."),
            Say("evilManScared","She wants to create a new more powerful           weapon."),
            Say("judithSerious","I see... Now give me the drafts."),
            Say("evilManScared","Here they are. What's going to happen with        me?"),
            Say("judithSerious","I won't kill you. But I won't save you either.    Pray you can run away before your vaunted         tank blows up.")

            };

            return new Dialog(0, items);
        }

        /// <summary>
        /// The same avatar key repeats across all three items, so only the text changes between
        /// them.
        /// </summary>
        public static Dialog makeDialogOuttroLevel6()
        {
            DialogItem[] items = new DialogItem[]
            {
            Say("judithHappy2","Hahahahaha"),
            Say("judithHappy2","I made it!"),
            Say("judithHappy2","I made it! I made it! I made it!")

            };

            return new Dialog(0, items);
        }

        /// <summary>
        /// Each avatar key is looked up in AvatarAnims when the factory runs, not when the line is
        /// shown.
        /// </summary>
        public static Dialog makeDialogFinalBoss()
        {
            DialogItem[] items = new DialogItem[]
            {
            Say("queenEvilLaugh","My girl, you have a lot of potential!"),
            Say("judithDisappointed","Emm.. Thank you, Your Highness!"),
            Say("queenSmirk","Our Empery needs people like you! The era of      steampunk has come. The era when steam            machines can turn the tide of any conflict."),
            Say("queenSmirk","And I'm offering you a chance to rule the         world with us!"),
            Say("judithSerious","It's a nice offer, but I think I will turn it     down. Moreover, I'll destroy you!"),
            Say("judithSerious","My era of steampunk will bring people             prosperity, not death and destruction!"),
            Say("queenEvilLaugh","Lolwut? Feuerfrei!")

            };

            return new Dialog(0, items);
        }
    }
}
