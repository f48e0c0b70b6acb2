/*
 * Runs one playable stage as a state machine that moves from INTRO (intro dialog) to GO
 * (gameplay), then OUTTRO (outro dialog) and finally SCORE (score screen). Update drives the
 * state-specific work in DoUpdate. During GO that work spawns objects keyed on the background
 * scroll position, runs collisions, merges objects queued through Add, and removes dead objects,
 * handling ship respawn and game over. The ships, the win flags and the HUD fade colours are
 * static, so they are shared with other code and carry over between Level instances. IsEnded has
 * side effects: it advances GO to OUTTRO and OUTTRO to SCORE, and routes a finished game-over
 * score screen to the high-score or continue screen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ProjectMercury;
using ProjectMercury.Renderers;

namespace StarAttack
{
    public class Level : Scene
    {
        #region my_vars

        /// <summary>
        /// Static player ships; when they are not null, the constructor reuses them instead of
        /// creating new ones. When the score screen of a lost game has finished, IsEnded sets both
        /// back to null.
        /// </summary>
        public static Ship ship;
        public static Ship ship2;
        /// <summary>
        /// The level starts in INTRO, which runs its intro dialog and then switches to GO.
        /// </summary>
        private State state = State.INTRO;
        public Dialog introDialog;
        /// <summary>
        /// Cleared at the start of every Update and set again only while in OUTTRO with an outro
        /// dialog; Draw checks it before drawing the mouse cursor.
        /// </summary>
        public static bool kostylDialogUpdatedInLevel = false;
        private List<GameObject> objectsToAdd;
        public Dialog outtroDialog;
        private Song bgSong;
        public static Avatar avatar;
        public Score score = new Score();
        private string levelNameMsg;
        private int levelNameMsgTime;
        private string levelCompleteMsg;
        /// <summary>
        /// Milliseconds left for the "V FOR VICTORY" message; set to 4096 by the static Win. While
        /// it is above zero it also blocks the level music from restarting and delays the end of
        /// the level.
        /// </summary>
        private static int levelCompleteMessageTime;
        private static bool goingToWin;
        private bool isPlayingMusic;
        public bool showGameOverMsg;
        public bool showKorovanMsg;
        private ClockBar powerClock;
        private ClockBar powerClock2;
        /// <summary>
        /// Screen areas covered by the HUD and the progress bar; when the player ship's AABB
        /// overlaps one of them, that element fades out during GO.
        /// </summary>
        private Rectangle hudRect = new Rectangle(128, 400, 184, 336);
        private Rectangle progressBarRect = new Rectangle(256, 616, 768, 72);
        public Timer timer = new Timer();
        public static Animation screenWipeAnim;
        public static string dbgOutput = "";
        /// <summary>
        /// Scale of the game-over screen wipe; the constructor sets it to shrink (GROW_DOWN), and
        /// Update derives screenWipeAlpha from how far it has shrunk from its maximum.
        /// </summary>
        Range screenWipeScale = new Range(20.0f, 1.0f, 10.0f, 0.3f);
        Vector2 screenWipePos = new Vector2(192f, 592f);
        Color screenWipeAlpha = new Color(0.3f, 0.3f, 0.3f, 0.3f);
        Vector2 screenWipeCenter = new Vector2(64f, 592f);

        private static Animation lifeAnim = new Animation(TextureManager.lifeHudAnim);
        private static Animation powerLevelAnim = new Animation(TextureManager.powerLevelHudAnim);
        private static Animation levelProgressBarAnim = new Animation(TextureManager.levelProgressBarHudAnim);
        private static Animation levelProgressStartFlagAnim = new Animation(TextureManager.levelProgressStartFlagAnim);
        private static Animation levelProgressShipAnim = new Animation(TextureManager.levelProgressShipAnim);
        private static Animation missleAnim = new Animation(TextureManager.misslesHudAnim);

        private Animation bossAvatarAnim;
        /// <summary>
        /// Copied from Settings again in every constructor; when false, the GO state draws no HUD
        /// or progress bar at all.
        /// </summary>
        public static bool dbgDrawHUDs = Settings.dbgDrawHUDs;
        private KillingSpree killingSpree = new KillingSpree();

        /// <summary>
        /// When true, a ship respawn also scatters two POWER bonuses on top of the usual
        /// LITTLE_POWER ones.
        /// </summary>
        public static bool kostylEmitePowersOnShipDeath = false;
        public bool isBonusMisslesUnboxed = true;
        public bool isBonusLifesUnboxed = true;
        public bool isBonusHpUnboxed = true;
        private static Range alphaFactorHUD = new Range(1.0f, 0.3f, 1.0f, 0.2f);
        /// <summary>
        /// Static colours rebuilt from their Range factors on every GO frame, so every Level and
        /// every HUD draw uses the same current fade.
        /// </summary>
        private static Color alphaHUD = new Color(alphaFactorHUD, alphaFactorHUD, alphaFactorHUD, alphaFactorHUD);
        private static Range alphaFactorProgressBar = new Range(1.0f, 0.3f, 1.0f, 0.2f);
        private static Color alphaProgressBar = new Color(alphaFactorProgressBar, alphaFactorProgressBar, alphaFactorProgressBar, alphaFactorProgressBar);
        Vector2 scoreShadowOffset = new Vector2(3f);
        
        // specific level props
        ParticleEffect snowEffect = TextureManager.lvl3_snow_emmiter;
        Renderer snowRenderer = TextureManager.lvl3_snow_renderer;
        
        // Missle use/pickup tutorial 
        bool showMissleTutorial = false;
        Timer missleTutorialTimer = new Timer();
        /// <summary>
        /// Static. Once the last tutorial action has set it, later Level constructors schedule no
        /// tutorial and DoUpdate stops updating its timer.
        /// </summary>
        public static bool missleTutorialDone = false;
        
        /// <summary>
        /// Used as the alpha byte for the secret messages that DrawAlarm fades in on LEVEL_5.
        /// </summary>
        public Range corovanAlpha = new Range(0, 255, 10);
        #endregion my_vars
        
        #region level_parameters

        /// <summary>
        /// Collisions are checked only on GO frames where this ring reads zero. It is incremented
        /// on every GO frame either way.
        /// </summary>
        public static Ring collisionDetectionActivator = new Ring(4);

        public static readonly Color shadowColor = new Color(0, 0, 32);

        public static Vector2 alarmAnimPos = new Vector2(384f, 232f);

        /// <summary>
        /// Private and static and never reset here, so the debug counter adds up map spawns across
        /// all Level instances.
        /// </summary>
        private static int spawned_total = 0;

        public bool forceEnded;

        public Animation alarmAnim;

        enum State
        {
            INTRO,
            GO,
            OUTTRO,
            SCORE
        }
        #endregion level_parameters

        #region level_methods

        /// <summary>
        /// Builds the level from its maps and scripted objects. It places or reuses the static
        /// ships, creates the power clocks, and schedules the blinking missile tutorial unless that
        /// has already been shown.
        /// </summary>
        public Level(
            Background bg,
            Song bgSong,
            String[] map,
            String[] skyMap,
            String[] earthMap,
            List<ScriptedObject> scriptedObjects,
            String levelName,
            ContentManager sceneContent,
            Animation bossAvatarAnim
        ) : base(bg, sceneContent)
        {
            this.bgSong = bgSong;
            this.bgPos = new Vector2();
            spawner.SetMap(map);
            spawner.SetSkyMap(skyMap);
            spawner.SetEarthMap(earthMap);
            spawner.SetScriptedObjects(scriptedObjects);
            screenWipeScale.growState = Range.GrowState.GROW_DOWN;
            objectsToAdd = new List<GameObject>();
            screenWipeAnim = TextureManager.screen_wipe.MakeAnim();

            // A ship left over from a previous level keeps its score, lives and weapons. Only its
            // position and immortality are reset here.
            if (ship == null)
            {
                ship = new Ship(StarGame.GetShipKeyMapperForPlayer1());
                ship.playerIndex = StarGame.GetPlayerIndexForShip1();
            }
            else
            {
                ship.pos = Ship.DEFAULT_SHIP_POS;
                ship.Immortal = false;
            }
            gameLayer.Add(ship);

            // In two-player mode the ships start 128 px apart: each is moved 64 px from
            // DEFAULT_SHIP_POS in opposite directions, and ship 2 is tinted gray.
            if (StarGame.playerMode == StarGame.PlayerMode.TWO_PLAYERS)
            {
                if (ship2 == null)
                {
                    ship2 = new Ship(StarGame.GetShipKeyMapperForPlayer2());
                    ship2.playerIndex = StarGame.GetPlayerIndexForShip2();
                }
                else
                {
                    ship2.pos = Ship.DEFAULT_SHIP_POS;
                }

                ship2.drawColor = Color.Gray;
                ship.pos.X -= 64;
                ship2.pos.X += 64;
                gameLayer.Add(ship2);
            }
            
            MediaPlayer.IsRepeating = true;

            avatar = new Avatar();
            levelNameMsg = levelName;
            levelCompleteMsg = "V FOR VICTORY";
            levelNameMsgTime = 2000;
            goingToWin = false;
            Background.dontScrollPosY = false;
            // The clock ranges from 0 to the ship's maximum power. DoUpdate feeds it the current
            // power each GO frame.
            powerClock = new ClockBar(Vector2.Zero, TextureManager.hpClockBg, TextureManager.hpClockArr, 0, ship.GetMaxPower());
            if (ship2 != null && StarGame.playerMode == StarGame.PlayerMode.TWO_PLAYERS)
            {
                powerClock2 = new ClockBar(Vector2.Zero, TextureManager.hpClockBg, TextureManager.hpClockArr, 0, ship2.GetMaxPower());
            }
            this.bossAvatarAnim = bossAvatarAnim;
            Level.dbgDrawHUDs = Settings.dbgDrawHUDs;

            ship.blockInput = false;

            killingSpree.score = score;

            // The tutorial timer is advanced only during GO. The schedule below toggles the hint
            // every 400 ms from 2000 ms to 4800 ms, giving four blinks with an alarm sound each.
            // The last action marks the tutorial done.
            missleTutorialTimer.Clear();
            if (!missleTutorialDone)
            {
                missleTutorialTimer.ScheduleAction(() => {
                    showMissleTutorial = true;
                    AudioManager.PlaySound(AudioManager.alarm);
                }, 2000);

                missleTutorialTimer.ScheduleAction(() => {
                    showMissleTutorial = false;
                }, 2400);

                missleTutorialTimer.ScheduleAction(() => {
                    showMissleTutorial = true;
                    AudioManager.PlaySound(AudioManager.alarm);
                }, 2800);

                missleTutorialTimer.ScheduleAction(() => {
                    showMissleTutorial = false;
                }, 3200);
                
                missleTutorialTimer.ScheduleAction(() => {
                    showMissleTutorial = true;
                    AudioManager.PlaySound(AudioManager.alarm);
                }, 3600);

                missleTutorialTimer.ScheduleAction(() => {
                    showMissleTutorial = false;
                }, 4000);
                
                missleTutorialTimer.ScheduleAction(() => {
                    showMissleTutorial = true;
                    AudioManager.PlaySound(AudioManager.alarm);
                }, 4400);

                missleTutorialTimer.ScheduleAction(() => {
                    showMissleTutorial = false;
                    missleTutorialDone = true;
                }, 4800);
            }

            // Re-applies the current background colour mode. Alarm uses the same call to undo its
            // DARK_MODE_ALARM tint, so this starts the level from the normal background colour.
            Background.SetBgColorMode( Background.GetBgColorMode() );

        }

        /// <summary>
        /// Both methods skip a null ship, so they also work in single-player mode, where ship2 may
        /// be null.
        /// </summary>
        public void BlockShipInput()
        {
            if (ship != null)
                ship.blockInput = true;
            if (ship2 != null)
                ship2.blockInput = true;
        }

        public void UnblockShipInput()
        {
            if (ship != null)
                ship.blockInput = false;
            if (ship2 != null)
                ship2.blockInput = false;
        }

        /// <summary>
        /// In every state except SCORE this hands the frame to the base scene update. In SCORE it
        /// calls DoUpdate directly. After that it reorders the game layer and advances the wipe,
        /// killing-spree and shared animations on every frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Recomputed per frame, so the flag can only be true while the outro dialog is the
            // thing being updated.
            Level.kostylDialogUpdatedInLevel = false;
            if (state == State.OUTTRO && outtroDialog != null)
                Level.kostylDialogUpdatedInLevel = true;

            if (State.SCORE != this.state)
                base.Update(gameTime);
            else
                DoUpdate(gameTime);

            SortBulletsOverBonus();
            SortAlarmsAtTop();
            screenWipeScale.Update(gameTime);
            // The wipe alpha rises as the scale falls from its maximum. For example, if GetMax
            // returns 20 and the value has shrunk to 5, the alpha is (20 - 5) / 20 = 0.75. Right
            // after CollectGarbage resets the scale to its maximum, the alpha is 0.
            float _wipeAlpha = (screenWipeScale.GetMax() - screenWipeScale.GetValue()) / screenWipeScale.GetMax();
            screenWipeAlpha = new Color(_wipeAlpha, _wipeAlpha, _wipeAlpha, _wipeAlpha);
            killingSpree.Update(gameTime);
            corovanAlpha.Update(gameTime);
            
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_3)
            {
                snowEffect.Trigger(new Vector2(640, -32));
                snowEffect.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
            }
            
            // The shared water animations are updated only here: kostylSharedSynchron is cleared
            // just for this Update call and set again straight after, so each one advances once
            // per level frame.
            if (TextureManager.shared_water_m_anim != null) { TextureManager.shared_water_m_anim.kostylSharedSynchron = false;  TextureManager.shared_water_m_anim.Update( gameTime );  TextureManager.shared_water_m_anim.kostylSharedSynchron = true; }
            if (TextureManager.shared_water_n_anim != null) { TextureManager.shared_water_n_anim.kostylSharedSynchron = false;  TextureManager.shared_water_n_anim.Update( gameTime );  TextureManager.shared_water_n_anim.kostylSharedSynchron = true; }
            if (TextureManager.shared_water_s_anim != null) { TextureManager.shared_water_s_anim.kostylSharedSynchron = false;  TextureManager.shared_water_s_anim.Update( gameTime );  TextureManager.shared_water_s_anim.kostylSharedSynchron = true; }
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_4)
            {
                // Indices 1 to 9 of the level 4 earth animations are advanced this way; index 0 is
                // not touched here.
                for (int i = 1; i < 10; i++)
                {
                    if (TextureManager.lvl4_bg_earth_anims[i] != null)
                    {
                        TextureManager.lvl4_bg_earth_anims[i].kostylSharedSynchron = false;
                        TextureManager.lvl4_bg_earth_anims[i].Update(gameTime);
                        TextureManager.lvl4_bg_earth_anims[i].kostylSharedSynchron = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Advances the logic of the current state. The intro and outro only update their dialogs,
        /// GO runs the gameplay steps in a fixed order, and SCORE updates the score screen.
        /// </summary>
        public override void DoUpdate(GameTime gameTime)
        {
            switch (state)
            {
                case State.INTRO:
                    {
                        // Input stays blocked for every intro frame. Without an intro dialog the
                        // level switches to GO at once, without resetting totalLevelTime or the
                        // background position.
                        BlockShipInput();
                        if (introDialog == null)
                        {
                            state = State.GO;
                            UnblockShipInput();
                            return;
                        }
                        introDialog.Update(gameTime);
                        if (introDialog.IsTrash())
                        {
                            state = State.GO;
                            // When the intro dialog finishes, the level clock restarts and the
                            // background is set to posY 20, so spawning and the progress bar start
                            // from the same point.
                            totalLevelTime = 0;
                            UnblockShipInput();
                            bg.posY = 20;
                        }
                        break;
                    }
                case State.GO:
                    {
                        if (!missleTutorialDone)
                        {
                            this.missleTutorialTimer.Update(gameTime);
                        }
                        // This countdown may go negative; Draw only checks whether it is still
                        // above zero. The victory countdown, by contrast, stops once it is no
                        // longer positive.
                        levelNameMsgTime -= gameTime.ElapsedGameTime.Milliseconds;
                        timer.Update(gameTime);
                        if (levelCompleteMessageTime > 0)
                            levelCompleteMessageTime -= gameTime.ElapsedGameTime.Milliseconds;
                        // The music starts once the victory message is over. IsEnded is called
                        // last, and only when the first two conditions hold, because it can itself
                        // switch the state from GO to OUTTRO.
                        if (!isPlayingMusic && levelCompleteMessageTime < 1 && !IsEnded())
                        {
                            MediaPlayer.Play(bgSong);
                            isPlayingMusic = true;
                        }
                        Spawn(gameTime);
                        // Collisions run on the layer before queued objects are merged. Anything
                        // added during this frame through Add joins gameLayer at the end of the
                        // step and takes part in collisions from then on.
                        if (collisionDetectionActivator.GetValue() == 0)
                            CollisionDetector.CheckCollisions(gameLayer);
                        collisionDetectionActivator.Increment();
                        // Merge dynamic objects with static ones.
                        AddToGameLayer(gameTime);
                        // Runs after the merge, so dead objects, ship respawns and game over are
                        // handled on the same frame they become trash.
                        CollectGarbage();
                        if (ship != null)
                        {
                            powerClock.Value = ship.GetPower();
                            powerClock.Update(gameTime);
                        }
                        if (ship2 != null && StarGame.playerMode == StarGame.PlayerMode.TWO_PLAYERS)
                        {
                            powerClock2.Value = ship2.GetPower();
                            powerClock2.Update(gameTime);
                        }

                        // When the ship flies over the HUD area, the fade Range is set to shrink;
                        // otherwise it grows. Multiplying the Range by 255 turns its current value
                        // into a byte for all four colour channels.
                        if (ship != null && hudRect.Intersects(ship.GetAABB()))
                        {
                            alphaFactorHUD.growState = Range.GrowState.GROW_DOWN;
                        }
                        else
                        {
                            alphaFactorHUD.growState = Range.GrowState.GROW_UP;
                        }
                        alphaFactorHUD.Update(gameTime);
                        alphaHUD.A = (byte)(alphaFactorHUD * 255);
                        alphaHUD.R = (byte)(alphaFactorHUD * 255);
                        alphaHUD.G = (byte)(alphaFactorHUD * 255);
                        alphaHUD.B = (byte)(alphaFactorHUD * 255);

                        if (ship != null && progressBarRect.Intersects(ship.GetAABB()))
                        {
                            alphaFactorProgressBar.growState = Range.GrowState.GROW_DOWN;
                        }
                        else
                        {
                            alphaFactorProgressBar.growState = Range.GrowState.GROW_UP;
                        }
                        alphaFactorProgressBar.Update(gameTime);
                        alphaProgressBar.A = (byte)(alphaFactorProgressBar * 255);
                        alphaProgressBar.R = (byte)(alphaFactorProgressBar * 255);
                        alphaProgressBar.G = (byte)(alphaFactorProgressBar * 255);
                        alphaProgressBar.B = (byte)(alphaFactorProgressBar * 255);
                        break;
                    }
                case State.OUTTRO:
                    {
                        // OUTTRO is entered only from IsEnded.
                        outtroDialog.Update(gameTime);
                        break;
                    }
                case State.SCORE:
                    {
                        score.Update(gameTime);
                        break;
                    }
                default:
                    throw new Exception("Def block in Update switch in Level. State " + state);
            }
        }
        
        /// <summary>
        /// Draws a centred headline with a drop shadow. A nonzero yOffset also switches on the
        /// corovanAlpha fade in LEVEL_5.
        /// </summary>
        private void DrawAlarm(Camera camera, String msg)
        {
            DrawAlarm(camera, msg, 0);
        }
        
        private void DrawAlarm(Camera camera, String msg, int yOffset)
        {
            SpriteFont font = TextureManager.epicFont;
            SpriteFont shaddow = TextureManager.epicFontShaddow;
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_3)
            {
                font = TextureManager.epicSnowFont;
                shaddow = TextureManager.epicSnowFontShaddow;
            }
            
            Vector2 fontOrig = font.MeasureString(msg);
            Vector2 offset = new Vector2(6f);
            // The text is centred horizontally on x 640. Vertically it is placed one and a half
            // text heights above y 360: with a 40 px high string, y is 360 - 60 = 300 plus
            // yOffset.
            Vector2 pos = new Vector2(640f - fontOrig.X / 2, 360f - fontOrig.Y/2f * 3 + yOffset);

            Color highlightShaddowColor = Level.shadowColor;
            Color highlightColor = MainMenu.TEXT_HIGHLIGHT;
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_3)
            {
                highlightColor = Color.White;
            }
            // This is why the secret messages below pass 1 instead of 0 as the offset: the text
            // moves by only 1 px, but on LEVEL_5 it now fades with corovanAlpha.
            if (yOffset != 0 && SceneManager.sceneID == SceneManager.SceneID.LEVEL_5)
            {
                highlightShaddowColor.A = (byte) corovanAlpha;
                highlightColor.A = (byte) corovanAlpha;
            }
            // The shadow is drawn first, 6 px down and right, so the main text covers it.
            camera.DrawString(shaddow, msg, pos + offset, highlightShaddowColor);

            camera.DrawString(font, msg, pos, highlightColor);
        }

        /// <summary>
        /// Draws the scene plus the overlays for the current state. On LEVEL_3 it then renders the
        /// snow particles, and it adds debug text when enabled.
        /// </summary>
        public override void Draw(Camera camera)
        {
            switch (state)
            {
                case State.INTRO:
                    {
                        DrawScene(camera);
                        // Draw also switches to GO when there is no intro dialog, in case Draw
                        // runs before DoUpdate has done so.
                        if (introDialog != null)
                            introDialog.Draw(camera);
                        else
                            state = State.GO;
                        break;
                    }
                case State.GO:
                    {
                        DrawScene(camera);
                        // The single-player HUD is always drawn when HUDs are enabled. The second
                        // HUD needs ship2 and two-player mode.
                        if (dbgDrawHUDs)
                        {
                            DrawHUD(camera);
                            if (ship2 != null && StarGame.PlayerMode.TWO_PLAYERS == StarGame.playerMode)
                                DrawHUD2(camera);
                            DrawLevelProgressBar(camera);
                        }
                        if (levelNameMsgTime > 0 && Settings.dbgDrawStartMessage)
                            DrawAlarm(camera, levelNameMsg);
                        if (levelCompleteMessageTime > 0)
                            DrawAlarm(camera, levelCompleteMsg);
                        if (showGameOverMsg)
                        {
                            camera.Draw(screenWipeAnim.Image, screenWipePos, null, screenWipeAlpha, 0, screenWipeCenter, new Vector2(screenWipeScale), SpriteEffects.None, 1);
                            DrawAlarm(camera, "FIASCO");
                        }
                        
                        if (showKorovanMsg && levelCompleteMessageTime <= 0)
                        {
                            DrawAlarm(camera, "SECRET:", -100);
                            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_5)
                            {
                                DrawAlarm(camera, "YOU ROB A", 1);
                                DrawAlarm(camera, "\"COROVAN\"", +100);
                            }
                            else
                            {
                                DrawAlarm(camera, "EXTRA LIFE", 1);
                            }
                        }

                        if ( alarmAnim != null )
                        {
                            camera.Draw(alarmAnim, alarmAnimPos);

                            // draw additional level 4 hint
                            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_4)
                            {
                                // The level 4 hint appears only while an alarm animation is set,
                                // on two lines below the alarm.
                                int dt = 300;
                                DrawAlarm(camera, "DESTROY FLAME", dt);
                                DrawAlarm(camera, "THROWERS FIRST", dt+100);
                            }
                        }

                        if (showMissleTutorial)
                        {
                            StarGame.help.DrawMisslesHint(camera, true);
                        }
                        
                        // рейтинг
                        Vector2 scorePos = new Vector2(136, 32);
                        // The rank is drawn twice: first a shadow 4 px down and right in
                        // shadowColor, then the text itself.
                        Vector2 scorePosShaddow = new Vector2(scorePos.X + 4, scorePos.Y + 4);
                        String msglocal = "Rank: " + score.GetRang();
                        camera.DrawString(StarGame.monoFont, msglocal, scorePosShaddow, Level.shadowColor);
                        camera.DrawString(StarGame.monoFont, msglocal, scorePos, Color.Wheat);
                        killingSpree.Draw(camera);
                        
                        // Cursurs
                        if (StarGame.mouseDelayTime > 0 && StarGame.GameState.PAUSE != StarGame.GetInstance().gameState && !kostylDialogUpdatedInLevel)
                        {
                            Vector2 mousePos = new Vector2();
                            mousePos.X = Mouse.GetState().X;
                            mousePos.Y = Mouse.GetState().Y;
                            camera.DrawPoint(mousePos, Color.Wheat);
                        }
                        break;
                    }
                case State.OUTTRO:
                    {
                        DrawScene(camera);
                        if (outtroDialog != null)
                            outtroDialog.Draw(camera);
                        break;
                    }
                case State.SCORE:
                    {
                        DrawScene(camera);
                        if (score.gameOver)
                            camera.Draw(screenWipeAnim.Image, screenWipePos, null, screenWipeAlpha, 0, screenWipeCenter, new Vector2(screenWipeScale), SpriteEffects.None, 1);
                        score.Draw(camera);
                        break;
                    }
                default:
                    throw new Exception("Default block in Draw Methode in switch instuction in Level class. Level State " + state.ToString());
            }

            // The snow is rendered between End and Begin of the camera. Drawing after this point,
            // such as the debug info, still goes through a running camera.
            if (SceneManager.sceneID == SceneManager.SceneID.LEVEL_3)
            {
                camera.End();
                snowRenderer.RenderEffect(snowEffect);
                camera.Begin();
            }
            
            if (Settings.showDebugInfo)
            {
                DrawDebugInfo(camera);
            }
        }

        /// <summary>
        /// Prints debug lines in a column starting at (30, 30), 30 px apart; the immortality line
        /// uses a 20 px step.
        /// </summary>
        public void DrawDebugInfo(Camera camera)
        {
            Vector2 pos = new Vector2();
            int off = 30;
            pos.Y += off;
            pos.X += 30;
            camera.DrawString(StarGame.monoFont, dbgOutput, pos, Color.Violet);
            pos.Y += off;
            camera.DrawString(StarGame.monoFont, "Spwn " + spawned_total, pos, Color.Violet);
            pos.Y += off;
            camera.DrawString(StarGame.monoFont, "Obj# " + gameLayer.Count, pos, Color.Violet);
            pos.Y += off;
            camera.DrawString(StarGame.monoFont, "POS Y " + bg.posY, pos, Color.Violet);
            pos.Y += off;
            // An hp of 100 or more is shown as " INF" instead of the number.
            camera.DrawString(StarGame.monoFont, "HP: " + (StarGame.GetShipPlayer1().hp < 100 ? StarGame.GetShipPlayer1().hp.ToString() : " INF"), pos, Color.Violet);
            pos.Y += 20;
            camera.DrawString(StarGame.monoFont, "imrtl  : " + StarGame.GetShipPlayer1().Immortal, pos, Color.Violet);
            pos.Y += off;
            camera.DrawString(StarGame.monoFont, "BG_SPD " + (int) GetBgScrollSpeed(), pos, Color.Yellow);
            pos.Y += off;
            camera.DrawString(StarGame.monoFont, "" + Settings.startDifficulty.ToString(), pos, Color.Green);
            pos.Y += off;            
            camera.DrawString(StarGame.monoFont, "sprites " + TextureManager.loadedTextures.Count, pos, Color.Green);
        }
        
        
        
        #region enemy_spawn

        /// <summary>
        /// All four spawn passes use the current background scroll position. They run in this order
        /// every GO frame: map, scripted, sky, then earth objects.
        /// </summary>
        private void Spawn(GameTime gameTime)
        {
            SpawnMapObjects();
            SpawnScriptedObjects(gameTime);
            SpawnSkyObjects();
            SpawnEarthObjects();
        }

        /// <summary>
        /// Map objects are sorted by type: EarthObject and BgElement go to the earth layer,
        /// everything else to the game layer.
        /// </summary>
        private void SpawnMapObjects()
        {
            GameObject[] neuObs = spawner.SpawnMapObjects(bg.posY);
            if (neuObs.Length > 0)
            {
                foreach (GameObject ob in neuObs)
                {
                    // New objects are inserted at index 0, ahead of existing entries. The methods
                    // here that put something on top move it to the end of the list instead.
                    if (ob is EarthObject || ob is BgElement)
                    {
                        earthLayer.Insert(0, ob);
                    }
                    else
                    {
                        gameLayer.Insert(0, ob);
                    }
                }
            }
            spawned_total += neuObs.Length;
        }

        /// <summary>
        /// Sky and earth spawns go to their own layers, also inserted at the front. They are not
        /// counted in spawned_total.
        /// </summary>
        private void SpawnSkyObjects()
        {
            List<GameObject> neuObs = spawner.SpawnSkyObjects(bg.posY);
            foreach (GameObject ob in neuObs)
            {
                skyLayer.Insert(0, ob);
            }
        }

        private void SpawnEarthObjects()
        {
            List<GameObject> neuObs = spawner.SpawnEarthObjects(bg.posY);
            foreach (GameObject ob in neuObs)
            {
                earthLayer.Insert(0, ob);
            }
        }
        #endregion enemy_spawn
        
        /// <summary>
        /// Removing and re-adding ship 1 moves it to the end of the current level's gameLayer.
        /// </summary>
        public static void kostylSortLevelShipOverFriendsCastle()
        {
            Level level = SceneManager.GetLevel();
            level.gameLayer.Remove(ship);
            level.gameLayer.Add(ship);
        }
        
        /// <summary>
        /// Moves everything queued through Add into gameLayer, then empties the queue. This only
        /// happens during GO, so objects queued in other states wait.
        /// </summary>
        private void AddToGameLayer(GameTime gameTime)
        {
            foreach (GameObject go in objectsToAdd)
            {
                gameLayer.Add(go);
            }
            objectsToAdd.Clear();
        }

        /// <summary>
        /// Objects are queued instead of added directly, so callers never change gameLayer while it
        /// is being enumerated. A null object is rejected with an exception.
        /// </summary>
        public void Add(GameObject go)
        {
            if (go == null)
            {
                throw new Exception("U trying too add an NULL reference 2 Level!!!");
            }
            objectsToAdd.Add(go);
        }

        /// <summary>
        /// Cleans the earth, game and sky layers, in that order; only the game layer can hold the
        /// ships, which triggers the respawn and game-over handling.
        /// </summary>
        private void CollectGarbage()
        {
            CollectGarbage(earthLayer);
            CollectGarbage(gameLayer);
            CollectGarbage(skyLayer);
        }
        
        private void CollectGarbage(List<GameObject> layer)
        {
            List<GameObject> trashBin = new List<GameObject>();

            // Trash is collected first and removed afterwards, because removing from a List during
            // foreach throws. Each dead projectile is counted as a hit if it did damage, and as
            // wasted otherwise.
            foreach (GameObject go in layer)
            {
                if (go.IsTrash())
                {
                    trashBin.Add(go);
                    
                    if (go is Projectile)
                    {
                        Projectile proj = (Projectile) go;
                        if (proj.damage_done)
                        {
                            score.bullets_VOLLTREFFER++;
                        }
                        else
                        {
                            score.bullets_wasted++;
                        }
                    }
                }
            }
            // Every dead object gets OnDeath before it leaves the layer, including the ships.
            // Ships that respawn are added back below.
            foreach (GameObject go in trashBin)
            {
                go.OnDeath();
                layer.Remove(go);
            }
            // Ship 1 died. Its lives are decremented, and it respawns if any remain, or if it
            // reached zero by hitting a wall. For example, with 1 life and deathByWall, the count
            // drops to 0, the ship still respawns, and then gets back 1 life at half hp. With 1
            // life and no wall, it drops to 0, only vibrates, and stays in trashBin.
            if (trashBin.Contains(ship))
            {
                isBonusLifesUnboxed = false;
                ship.lifes--;
                if (ship.lifes > 0 || (ship.lifes == 0 && ship.deathByWall))
                {
                    TransformAllBulletsInBonus();
                    score.deaths++;
                    ship.hp = ship.max_hp;
                    // Taking the ship out of trashBin is what keeps the game-over check below from
                    // firing. The ship is re-added at the end of the same layer.
                    trashBin.Remove(ship);
                    layer.Add(ship);
                    ship.SetExplosion(new Explosion(ship.pos, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                    // The ship respawns horizontally centred, at y = screen height, 64 px further
                    // left in two-player mode. The goUpAfterDeath flag is set below.
                    ship.pos = new Vector2(Misc.screenWidth / 2 - TextureManager.shipStayAnim.images[0].Width / 2, Misc.screenHeight);
                    if ( StarGame.playerMode == StarGame.PlayerMode.TWO_PLAYERS )
                        ship.pos.X -= 64f;
                    ship.inertia = Vector2.Zero;
                    ship.BlinkForDeath(Balance.SHIP_BLINK_AFTER_DEATH_TIMES);
                    ship.power.Decrement(Balance.SHIP_LITTLE_POWER_STEP);
                    // The lost power is partly given back as LITTLE_POWER bonuses released 512 px
                    // above the ship's centre.
                    Bonus.BonusMultiExplosion(ship.GetCenter() + new Vector2(0, -512), Balance.SHIP_LITTLE_POWER_STEP/4, Bonus.BonusType.LITTLE_POWER, 64f, 3, 300);
                    if (kostylEmitePowersOnShipDeath)
                        Bonus.BonusExplosion(ship.GetCenter() + new Vector2(0, -512), 2, Bonus.BonusType.POWER);
                    ship.goUpAfterDeath = true;

                    if (ship.deathByWall)
                    {
                        ship.hp = ship.max_hp / 2;
                        ship.lifes += 1;
                        ship.deathByWall = false;
                    }
                }
                else
                {
                    ship.Vibro(0.7f, 0.7f, 600);
                }
            }
            if (trashBin.Contains(ship2))
            {
                // Ship 2 is decremented before the check, so it respawns only while lives remain.
                // There is no wall rule for it, and it reappears at three quarters of the screen
                // height, 64 px right of centre.
                if (--ship2.lifes > 0)
                {
                    ship2.hp = ship2.max_hp;
                    trashBin.Remove(ship2);
                    layer.Add(ship2);
                    ship2.SetExplosion(new Explosion(ship2.pos, TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
                    ship2.pos = new Vector2(Misc.screenWidth / 2 - TextureManager.shipStayAnim.images[0].Width / 2 + 64, Misc.screenHeight / 4 * 3 - TextureManager.shipStayAnim.images[0].Height / 2);
                    ship2.inertia = Vector2.Zero;
                    ship2.BlinkForDeath(Balance.SHIP_BLINK_AFTER_DEATH_TIMES); ship2.power.Decrement(Balance.SHIP_LITTLE_POWER_STEP);
                }
            }
            // The game is over when ship 1 is gone for good and there is no second ship, or the
            // second ship is trash too. The score screen is scheduled for 4000 ms later, the music
            // stops, and the wipe restarts from its maximum scale.
            if (trashBin.Contains(ship))
            {
                bool end = false;
                if (ship2 == null)
                    end = true;
                else if (ship2.IsTrash())
                    end = true;
                if (end)
                {
                    showGameOverMsg = true;
                    timer.ScheduleAction(OnGameOver, 4000, false, 1);
                    MediaPlayer.Stop();
                    AudioManager.PlaySound(AudioManager.loose);
                    screenWipeScale.SetValue(screenWipeScale.GetMax());
                }
            }
            // Ship 2 is gone for good while ship 1 is trash; the game-over screen follows 2500 ms
            // later.
            if (trashBin.Contains(ship2) && ship.IsTrash())
            {
                showGameOverMsg = true;
                timer.ScheduleAction(OnGameOver, 2500, false, 1);
            }
        }

        /// <summary>
        /// Scheduled through the level timer after a final death. It switches to the score screen
        /// and copies ship 1's score, lives and missile ammo into it. gameOver tells IsEnded to
        /// leave for the high-score or continue screen, not the next level.
        /// </summary>
        public void OnGameOver()
        {
            this.state = State.SCORE;
            score.score = ship.score;
            score.lives = ship.lifes;
            score.missles = ship.chargeWeapon.GetAmmo();
            score.InitCounters();
            score.gameOver = true;
        }

        /// <summary>
        /// Called every frame as the level's end test, and it also drives the state changes after
        /// victory. A win ends once the victory message has run out: GO becomes OUTTRO, OUTTRO
        /// holds until the outro dialog is done, then SCORE. If OUTTRO has no dialog, it falls
        /// through and returns true without showing the score screen.
        /// </summary>
        public override bool IsEnded()
        {
            if (forceEnded)
                return true;

            // Win must have been called, and its 4096 ms message must have run down below 1.
            bool endByWinning = goingToWin && levelCompleteMessageTime < 1;
            if (endByWinning && state == State.GO)
                state = State.OUTTRO;
            // The score is filled the same way OnGameOver does, but without setting gameOver, so
            // the score screen ends the level normally.
            if (state == State.OUTTRO && outtroDialog != null)
            {
                if (outtroDialog.IsTrash())
                {
                    state = State.SCORE;
                    score.score = ship.score;
                    score.lives = ship.lifes;
                    score.missles = ship.chargeWeapon.GetAmmo();
                    score.InitCounters();
                }
                else
                    return false;
            }
            // While the score screen runs, ship 1's score is kept equal to the running total so
            // the next level starts from it.
            if (state == State.SCORE)
            {
                ship.score = score.GetTotalScore();
                // After a lost game, the static ships are cleared, so the next constructor builds
                // new ones. Control goes to high-score entry if the total makes the top ten,
                // otherwise to the continue screen. The method still returns false in this case.
                if (score.IsEnded() && score.gameOver)
                {
                    StarGame.mainMenu.isPlayingMenuMusic = false;
                    MediaPlayer.Stop();
                    ship = null;
                    ship2 = null;
                    if (RecordTable.rt.IsScoreInTopTen(score.GetTotalScore()))
                    {
                        StarGame.highScore.SetInputMode(true, score.GetTotalScore(), StarGame.GameState.CONTINUE);
                        StarGame.GetInstance().gameState = StarGame.GameState.HIGH_SCORE;
                    }
                    else
                        StarGame.GetInstance().continueScreen.Activate();
                }
                return score.IsEnded() && !score.gameOver;
            }

            return endByWinning;
        }

        public override string GetAnswer()
        {
            return "";
        }
        #endregion level_methods

        #region my_methods

        /// <summary>
        /// Draws player 1's HUD at the left of the screen. The elements are the score, hp bar,
        /// avatar, power clock, spare lives, power bar and level, and missile stock, all faded with
        /// alphaHUD.
        /// </summary>
        public void DrawHUD(Camera camera)
        {
            string score = Misc.FillWithZeroLead(ship.score.ToString(), 7);
            float scoreHeight = TextureManager.hudFont.MeasureString(score).Y;
            Vector2 scorePos = new Vector2(130f, 648f - scoreHeight + 6f);
            Color scoreShadowColor = Level.shadowColor;
            scoreShadowColor.A = Level.alphaHUD.A;
            camera.DrawString(TextureManager.hudFont, score, scorePos + scoreShadowOffset, scoreShadowColor);
            camera.DrawString(TextureManager.hudFont, score, scorePos, Level.alphaHUD);

            // bw score
            int len = ship.score; int bwlen = 7 - len.ToString().Length;
            // These zeros are drawn in the black-and-white font over the padded score's leading
            // zeros. For a score of 123, bwlen is 7 - 3 = 4, so "0000" is drawn. For 0, six zeros
            // plus the extra one cover all 7 digits.
            string bw = ""; for (int i = 0; i < bwlen; i++) bw += "0"; if (len == 0) bw += "0";
            camera.DrawString(TextureManager.hudFontBw, bw, scorePos, Level.alphaHUD);

            // Integer bar height out of 96 px, offset so the bar stays anchored to the bottom of
            // its frame. For example, 30 hp out of 120 gives 24 px, drawn 72 px down.
            int barHeight = 96 * ship.hp / ship.max_hp;
            int barOffsetY = 96 - barHeight;
            Vector2 hpScreenBarPos = new Vector2(Misc.titleSafeArea.X + 6, 552f - scoreHeight + 12f);
            camera.Draw(StarGame.textureManager.bloodBar, hpScreenBarPos + new Vector2(0f, barOffsetY), new Rectangle(0, 0, 16, barHeight), Level.alphaHUD, 0, Vector2.Zero, Vector2.One, SpriteEffects.FlipVertically, 1);
            // The frame texture changes once hp is at or below half of max_hp.
            Texture2D bgbar = (ship.hp <= ship.max_hp / 2) ? StarGame.textureManager.bloodBarBg : StarGame.textureManager.bloodBarBgFull;
            camera.DrawDirect(bgbar, hpScreenBarPos, Level.alphaHUD);

            // draew avatar
            Texture2D avatar = Avatar.GetAvatar(StarGame.PlayerMode.SINGLE, ship.hp).Image;
            // The avatar is chosen by priority: the victory face wins over the killing-spree rage
            // face, which wins over the hp-based face.
            if (this.killingSpree.isShowingMsg()) avatar = TextureManager.avatarRage;
            if (levelCompleteMessageTime > 0) avatar = TextureManager.avatar_blood_rage.images[0];
            camera.DrawDirect(avatar, new Vector2(152f, 552f - scoreHeight + 12f), alphaHUD);
            Color avatarBorderAlpha = DialogItem.opacy;
            // The frame uses the lower of the dialog opacity and the HUD fade, so it never shows
            // more than the avatar under it.
            avatarBorderAlpha.A = Math.Min(DialogItem.opacy.A, Level.alphaHUD.A);
            camera.DrawDirect(TextureManager.avatarRamka, new Vector2(152f, 552f - scoreHeight + 12f), avatarBorderAlpha);
            this.powerClock.pos = new Vector2(Misc.titleSafeArea.X + 16 + 8, 420f);
            // The power clock is dimmed to a fixed dark gray whenever no missile ammo is left.
            this.powerClock.color = (ship.chargeWeapon.GetAmmo() > 0) ? Level.alphaHUD : new Color(0.2f, 0.2f, 0.2f, 0.2f);
            this.powerClock.Draw(camera);

            Vector2 lifePos = new Vector2(Misc.titleSafeArea.X + 16 + 96 + 6 + 4, Misc.titleSafeArea.Bottom - 72 - 16 - 16);
            // The life in play is not drawn, and at most 6 icons are: 3 lives show 2 icons, 10
            // lives show 6.
            Misc.DrawStampObjectsVertical(camera, lifeAnim, lifePos, Level.alphaHUD, (ship.lifes - 1 < 6) ? (ship.lifes - 1) : 6, SpriteEffects.None);

            Vector2 powerPos = new Vector2(Misc.titleSafeArea.X + 16 + 96 + 6 + 4, Misc.titleSafeArea.Bottom - 72 - 16 - 96 - 16 - 96 - 4);
            // The power bar is full at twice SHIP_LITTLE_POWER_STEP and capped at 96 px beyond
            // that. With a step of 50, power 25 gives 96 * 25 / 100 = 24 px.
            int powerBarHeight = 96 * (int)ship.power / (Balance.SHIP_LITTLE_POWER_STEP * 2);
            if (powerBarHeight > 96) powerBarHeight = 96;
            int powerBarOffsetY = 96 - powerBarHeight;
            camera.Draw(StarGame.textureManager.pwrBar, powerPos + new Vector2(0f, powerBarOffsetY), new Rectangle(0, 0, 16, powerBarHeight), Level.alphaHUD, 0, Vector2.Zero, Vector2.One, SpriteEffects.FlipVertically, 1);
            camera.DrawDirect(StarGame.textureManager.bloodBarBgFull, powerPos, Level.alphaHUD);
            Misc.DrawStampObjectsVertical(camera, powerLevelAnim, powerPos + new Vector2(0f, 96f), Level.alphaHUD, LightWeapon.PowerLevel2Integer(ship.GetWeapon().GetPowerLevel()), SpriteEffects.None);

            // бочата (ракеты)
            Vector2 missleAmmoPos = new Vector2(Misc.titleSafeArea.X + 6f, Misc.titleSafeArea.Bottom - 72 - 16 - 96 - 6 - 16);
            Misc.DrawStampObjectsVertical(camera, missleAnim, missleAmmoPos, Level.alphaHUD, ship.chargeWeapon.GetAmmo(), SpriteEffects.None);
        }



        /// <summary>
        /// Player 2's HUD, mirrored on the right edge of the title-safe area. Its score has 6
        /// digits, in white without the HUD fade, and its life icons are not capped.
        /// </summary>
        public void DrawHUD2(Camera camera)
        {
            var score = Misc.FillWithZeroLead(ship2.score.ToString(), 6);
            float scoreHeight = TextureManager.hudFont.MeasureString(score).Y;
            float scoreWidth = TextureManager.hudFont.MeasureString(score).X;
            Vector2 scorePos = new Vector2(Misc.titleSafeArea.X + Misc.titleSafeArea.Width - scoreWidth - 16f, 648 - scoreHeight + 6f);
            camera.DrawString(TextureManager.hudFont, score, scorePos + scoreShadowOffset, Level.shadowColor);
            camera.DrawString(TextureManager.hudFont, score, scorePos, Color.White);

            // bwlen score
            int len = ship2.score; int bwlen = 6 - len.ToString().Length;
            // Same zero overlay as DrawHUD, sized for 6 digits.
            string bw = ""; for (int i = 0; i < bwlen; i++) bw += "0"; if (len == 0) bw += "0";
            camera.DrawString(TextureManager.hudFontBw, bw, scorePos, Color.White);

            int barHeight = 96 * ship2.hp / ship2.max_hp;
            int barOffsetY = 96 - barHeight;
            Vector2 hpScreenBarPos = new Vector2(Misc.titleSafeArea.X + Misc.titleSafeArea.Width - 6 - 16, 552f - scoreHeight + 12f);
            camera.DrawDirect(StarGame.textureManager.bloodBar, hpScreenBarPos + new Vector2(0f, barOffsetY), new Rectangle(0, 0, 16, barHeight - 4), Level.alphaHUD);
            camera.DrawDirect(StarGame.textureManager.bloodBarBg, hpScreenBarPos, Level.alphaHUD);

            // draew avatar
            Texture2D avatar = Avatar.GetAvatar(StarGame.PlayerMode.TWO_PLAYERS, ship2.hp).Image;
            camera.DrawDirect(avatar, new Vector2(Misc.titleSafeArea.X + Misc.titleSafeArea.Width - 16 - avatar.Width - 6 - 6, 552f - scoreHeight + 12f), Level.alphaHUD);
            this.powerClock2.pos = new Vector2(Misc.titleSafeArea.X + Misc.titleSafeArea.Width - 8 - TextureManager.hpClockBg.Width - 6 - 6, 440f);
            this.powerClock2.color = (ship2.chargeWeapon.GetAmmo() > 0) ? Level.alphaHUD : new Color(0.2f, 0.2f, 0.2f, 0.2f);
            this.powerClock2.Draw(camera);

            Vector2 lifePos = new Vector2(Misc.titleSafeArea.X + Misc.titleSafeArea.Width - 16 - 96 - 16 - 6, Misc.titleSafeArea.Bottom - 72 - 16 - 16);
            // Icons are flipped horizontally to mirror player 1's HUD.
            Misc.DrawStampObjectsVertical(camera, lifeAnim, lifePos, Level.alphaHUD, ship2.lifes - 1, SpriteEffects.FlipHorizontally);

            Vector2 powerPos = new Vector2(Misc.titleSafeArea.X + Misc.titleSafeArea.Width - 16 - 96 - 6 - 16, Misc.titleSafeArea.Bottom - 72 - 16 - 96 - 16);
            Misc.DrawStampObjectsVertical(camera, powerLevelAnim, powerPos, Level.alphaHUD, LightWeapon.PowerLevel2Integer(ship2.GetWeapon().GetPowerLevel()), SpriteEffects.FlipHorizontally);

            // бочата (ракеты)
            Vector2 missleAmmoPos = new Vector2(Misc.titleSafeArea.X + Misc.titleSafeArea.Width - 16f - 6f, Misc.titleSafeArea.Bottom - 72 - 16 - 96 - 6 - 16);
            Misc.DrawStampObjectsVertical(camera, missleAnim, missleAmmoPos, Level.alphaHUD, ship2.chargeWeapon.GetAmmo(), SpriteEffects.FlipHorizontally);
        }

        /// <summary>
        /// Draws the progress bar. A start flag is drawn at x 256, then 15 segments of 48 px from x
        /// 288, then the boss avatar at x 1012. A ship marker shows how far the background has
        /// scrolled.
        /// </summary>
        private void DrawLevelProgressBar(Camera camera)
        {
            Vector2 pos = new Vector2(256, 638);
            camera.DrawDirect(levelProgressStartFlagAnim.Image, pos + new Vector2(0, -20), alphaProgressBar);
            pos.X += 32;
            for (int i = 0; i < 15; i++)
            {
                camera.DrawDirect(levelProgressBarAnim.Image, pos + new Vector2(i * 48, 0), alphaProgressBar);
            }

            camera.DrawDirect(this.bossAvatarAnim.Image, pos + new Vector2(724, -8), alphaProgressBar);
            // The marker's x comes from a LinearMapper built from the span 16 to the spawner's
            // boss location and the screen span 288 to 976; its input is bg.posY.
            LinearMapper mapper = new LinearMapper(16, spawner.GetBossLocation(), 288, 976);
            Vector2 shipPos = new Vector2(mapper.Map(bg.posY), 634);
            camera.DrawDirect(levelProgressShipAnim.Image, shipPos, alphaProgressBar);
        }

        /// <summary>
        /// Static, so any object can end the level in victory. It starts the 4096 ms victory
        /// message that IsEnded and the music check wait for, and swaps the level song for the win
        /// tune.
        /// </summary>
        public static void Win()
        {
            levelCompleteMessageTime = 4096;
            goingToWin = true;
            MediaPlayer.Stop();
            MediaPlayer.Play(AudioManager.win);
        }

        /// <summary>
        /// Returns the other static ship. When ship 1 is null, a null caller matches it and gets
        /// ship2. A ship that is neither ship causes an exception.
        /// </summary>
        public static Ship GetAnotherShip(Ship callerShip)
        {
            if (callerShip == Level.ship)
                return ship2;
            if (callerShip == Level.ship2)
                return ship;
            throw new Exception("More than 2 ships in game! Caller Ship is " + callerShip);
        }

        /// <summary>
        /// Moves the ships to the end of gameLayer: ship 1 becomes the last entry and ship 2, if
        /// present, the one before it.
        /// </summary>
        public void PushShipsOnTop()
        {
            gameLayer.Remove(Level.ship);
            if ( Level.ship2 != null)
            {
                gameLayer.Remove(Level.ship2);
                gameLayer.Add(Level.ship2);
            }
            gameLayer.Add(Level.ship);
        }

        /// <summary>
        /// Returns the ship closest to the object, with ties going to ship 1. If either ship is
        /// null the other is returned, which is null when both are.
        /// </summary>
        public static Ship GetNextShip(GameObject go)
        {
            if (Level.ship2 == null)
                return Level.ship;
            if (Level.ship == null)
                return Level.ship2;
            if (Vector2.Distance(go.GetCenter(), Level.ship.GetCenter()) <= Vector2.Distance(go.GetCenter(), Level.ship2.GetCenter()))
                return Level.ship;
            return ship2;
        }

        public void RemoveFromGameLayer(GameObject go)
        {
            gameLayer.Remove(go);
        }

        /// <summary>
        /// Flashes the alarm animation five times and darkens the background while it is hidden.
        /// Three more alarm sounds follow over the next seven seconds.
        /// </summary>
        public void Alarm(AnimationFlyweight anim)
        {
            int delay = 500;
            int MAX_ITERATIONS = 9;
            int i = 0;
            int app_delay = 1;
            // The counter advances twice per pass, once inside the first delay expression and once
            // by the loop, so i takes the values 0, 2, 4, 6 and 8. With i = 0, the image appears
            // at 1 ms and hides, darkening the background, at 501 ms. The next pass starts at 1001
            // ms.
            for (i = 0; i < MAX_ITERATIONS; i++)
            {
                // The lambdas capture only anim, not i; every delay is computed when scheduled.
                timer.ScheduleAction(() =>
                {
                    alarmAnim = anim.MakeAnim();
                }, app_delay + (delay) * (i++));
                timer.ScheduleAction(() =>
                {
                    alarmAnim = null;
                }, app_delay + (delay) * (i));

                timer.ScheduleAction(() =>
                {
                    Background.bgGrayColor = Background.DARK_MODE_ALARM;
                }, app_delay + (delay) * (i));
                
                // Scheduled at the same time as the image appears, so the background returns to
                // normal while the alarm is visible.
                timer.ScheduleAction(() =>
                {
                    Background.SetBgColorMode( Background.GetBgColorMode() );
                }, app_delay + (delay) * (i-1));
            }

            // After the loop i is 10, so this final restore of the background colour runs at 5001
            // ms.
            timer.ScheduleAction(() =>
            {
                Background.SetBgColorMode( Background.GetBgColorMode() );
            }, app_delay + (delay) * (i));

            // The first sound plays at once; the three alarm1 repeats are timer-driven and sound
            // only while GO keeps updating the timer.
            AudioManager.PlaySound(AudioManager.alarm4);
            
            timer.ScheduleAction(() =>
            {
                AudioManager.PlaySound(AudioManager.alarm1);
            }, 2000);

            timer.ScheduleAction(() =>
            {
                AudioManager.PlaySound(AudioManager.alarm1);
            }, 4500);

            timer.ScheduleAction(() =>
            {
                AudioManager.PlaySound(AudioManager.alarm1);
            }, 7000);
        }

        /// <summary>
        /// Moves every Bonus found at or after the first enemy bullet to a position before it, so
        /// enemy bullets come after bonuses in gameLayer.
        /// </summary>
        private void SortBulletsOverBonus()
        {
            int firstBulletIndex = -1;
            foreach (GameObject go in this.gameLayer)
            {
                if (go is EnemyProjectile)
                {
                    firstBulletIndex = this.gameLayer.IndexOf(go);
                    break;
                }
            }
            // Nothing moves when there is no enemy bullet (-1) or when it is already first.
            if (firstBulletIndex <= 0)
                return;
            List<Bonus> bonusesToRemove = new List<Bonus>();
            for (int i = firstBulletIndex; i < this.gameLayer.Count; i++)
            {
                if (this.gameLayer[i] is Bonus)
                {
                    bonusesToRemove.Add((Bonus)this.gameLayer[i]);
                }
            }
            foreach (Bonus go in bonusesToRemove)
            {
                gameLayer.Remove(go);
                // Each moved bonus lands before the bullet. With [A, Bullet, Bonus],
                // firstBulletIndex is 1: removing the bonus and inserting it at 0 gives [Bonus, A,
                // Bullet].
                gameLayer.Insert(firstBulletIndex - 1, go);
            }

        }

        /// <summary>
        /// Moves every Alarm near the end of gameLayer; each one is inserted just ahead of the last
        /// entry of the shortened list.
        /// </summary>
        private void SortAlarmsAtTop()
        {
            List<Alarm> alarms = new List<Alarm>();
            foreach (GameObject go in this.gameLayer)
            {
                if (go is Alarm)
                {
                    alarms.Add((Alarm)go);
                }
            }
            foreach (Alarm alarm in alarms)
            {
                gameLayer.Remove(alarm);
                // With [X, Alarm, Y, Z], removing the alarm leaves three entries and inserting at
                // 2 gives [X, Y, Alarm, Z].
                gameLayer.Insert(this.gameLayer.Count-1, alarm);
            }
        }

        /// <summary>
        /// Used on a ship respawn: every enemy bullet in the current level leaves a LITTLE_POWER
        /// bonus and is marked trash, so the next CollectGarbage removes it.
        /// </summary>
        public static void TransformAllBulletsInBonus()
        {
            Level level = SceneManager.GetLevel();
            foreach (GameObject go in level.gameLayer)
            {
                if (go is EnemyProjectile)
                {
                    go.DropBonusDown( Bonus.BonusType.LITTLE_POWER );
                    ((EnemyProjectile)go).trash = true;
                }
            }
        }
        #endregion my_methods
    }
}
