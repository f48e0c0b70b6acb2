/*
 * Runs the game's main loop on XNA's Game class, and moves it through a set of screens chosen by
 * gameState. LoadContent loads the loading-screen textures at once and starts a thread for the
 * other textures. Update polls for that load to finish, then builds the fonts and screens and
 * starts a thread for audio. Once audio reports loaded, it wires menu sounds and leaves LOADING.
 * Each frame, Update handles global hotkeys (most only in dev mode) and updates the active screen.
 * Every case ends in a shared tail that saves this frame's input as the "old" state for next-frame
 * press detection. Draw renders the matching screen inside one camera Begin/End pair, then adds
 * overlays.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using System.Threading;
using System.Xml.Serialization;

namespace StarAttack
{
    public class StarGame : Game
    {
        /// <summary>
        /// Single instance, created on demand by GetInstance; the constructor is private, so that
        /// is the only way to obtain one.
        /// </summary>
        private static StarGame game;
        /// <summary>
        /// Selects what Update and Draw process each frame. Both switches throw for a value without
        /// a case, which here is DIALOG.
        /// </summary>
        public enum GameState {
            SPLASH,
            MAIN_MENU,
            DIFFICULTY,
            LEVEL_SELECT,
            CREDITS,
            PAUSE,
            GO,
            DIALOG,
            INTRO_COMIC,
            HELP,
            END_COMIC,
	        CONTINUE,
			BUY,
			LOADING,
			OPTIONS,
			HIGH_SCORE
        }
        public enum PlayerMode {
            SINGLE,
            TWO_PLAYERS
        }
        /// <summary>
        /// Delay handed to splashTimer.ScheduleAction once loading finishes; when the action runs,
        /// gameState becomes MAIN_MENU. splashTimer is only updated in the SPLASH case of Update.
        /// </summary>
        private static readonly int SPLASH_TIME = 2000;
        public static TextureManager textureManager;
        public      static AudioManager     audioManager;
        public static SceneManager sceneManager;
        public static Misc globalSettings;
        /// <summary>
        /// Volumes use a 0..10 scale taken from Settings at startup and replaced by saved prefs
        /// once the save device is ready. Music is applied as musicVolume/10, e.g. 7 gives
        /// MediaPlayer.Volume 0.7.
        /// </summary>
        public static int musicVolume = Settings.musicVolume;
        public static int soundLevel = Settings.soundVolume;
        public static GraphicsDeviceManager graphics;
        private static Camera camera;
        /// <summary>
        /// Графический редактор для формирования карты уровня
        /// вызывается по кнопке "T"
        /// </summary>
        private static TileEditor tileEditor = new TileEditor();
        /// <summary>
        /// When true, Draw shows a 64x64 box at the mouse, its coordinates and a sprite cell;
        /// toggled with L in dev mode.
        /// </summary>
        private static bool showMouseCoordinates = false; //отладочная фигня - нажми "L" и увидишь

        public static PlayerMode playerMode = PlayerMode.SINGLE;
        public       static MainMenu mainMenu;
        public static CreditsScreen credits;
        public static HelpScreen help;
        public static PurchaseScreen purchase;
        public static HighScoreScreen highScore;
        private PauseMenu pauseMenu;
        public static OptionsMenu optionsMenu;
        public ContinueScreen continueScreen;

        /// <summary>
        /// Returned as ship 1's pad; GetPlayerIndexForShip2 picks a different connected pad
        /// relative to it.
        /// </summary>
        public static PlayerIndex playerIndexWhoPressedStart = PlayerIndex.One;
        public DifficultySelectScreen difficultyScreen;
        public LevelSelectScreen levelSelectScreen;

        
        
        /// <summary>
        /// Opacity of the blinking splash text. It starts growing up, and onSplashMax turns it down
        /// once it reaches its maximum.
        /// </summary>
        private static Range splashTxtOpaque = new Range(0f, 1f, 0.05f); //мигание надписи на заставке

        #region Resources
        public Texture2D splashScreen;
        /// <summary>
        /// Шрифт моно - для всяких отладочных выводов и т.п. 
        /// </summary>
        public static SpriteFont monoFont;
        /// <summary>
        /// Шрифт для вывода информации на крупных экранах
        /// </summary>
        public static SpriteFont monoPixelFont; 
        /// <summary>
        /// Шрифт для отладочной информации - диагностика FPS,
        /// инфо об объектах...
        /// </summary>
        public static SpriteFont dbgFont;
        /// <summary>
        /// Шрифт для названий окон (не пунктов главного меню, 
        /// а названия типа Credits, Help...)
        /// </summary>
        public static SpriteFont titleFont;
        public IntroComic introComic;

        #endregion

        public static Color drawColor;
        /// <summary>
        /// консолька
        /// </summary>
        public static GameConsole console;

        #region input data
        /// <summary>
        /// Keyboard state from the previous frame. Edge checks compare it with the current state,
        /// so a press fires once. It is overwritten only in the shared tail of Update, which is
        /// skipped while the window is inactive.
        /// </summary>
        public static KeyboardState oldKeyboardState = new KeyboardState();
        /// <summary>
        /// One previous state per pad, indexed 0..3 for PlayerIndex One..Four; filled by the static
        /// constructor and re-read at the end of each active Update.
        /// </summary>
        public static GamePadState[] oldGamePadStates = new GamePadState[4];
        public static MouseState oldMouseState = Mouse.GetState();
        /// <summary>
        /// mouseDelayTime is reset to this on any mouse movement and otherwise counts down by
        /// elapsed milliseconds, clamped at 0. For example, after 60 still frames of 16 ms it holds
        /// 1000 - 960 = 40.
        /// </summary>
        public static float MOUSE_TOLERANZ = 1000; //время в мс, сколько тарить после движения мыши
        public static float mouseDelayTime = MOUSE_TOLERANZ;
        #endregion

        public static SpriteFont splashFont;
        public static SpriteFont logoFont;

        /// <summary>
        /// Carries the scheduled switch from the splash to the main menu.
        /// </summary>
        private Timer splashTimer = new Timer();
        /// <summary>
        /// Starts in LOADING, so Update polls the background loaders and Draw shows the world map
        /// until the common content is ready.
        /// </summary>
        public GameState gameState = GameState.LOADING;
        

        private Vector2 bgTile = new Vector2(16, -32);
        
        //pulse заставки
        private static Range logoPulse = new Range(3f, 1f, 4f, 0.1f);
        //всякое для заставки
        private Animation sideDummy; 
        /// <summary>
        /// Toggled with F4 in dev mode; Draw then lays the title_safe_area texture over the frame.
        /// </summary>
        public static bool dbgShowTitleSafeArea = false;
        private static string logoText = "Steam and Metal";
        private Range logoPosY; //положение надписи на заставке

        /// <summary>
        /// отвечает за то, чтобы геймпад не вибрировал постоянно
        /// </summary>
        public static Timer vibrationTimer = new Timer(); 

		#region menu item
		/// <summary>
		/// Main-menu art, copied from TextureManager in initScreensAfterLoadCommon. It can only be
		/// read after the texture thread finishes. Draw shows it at gg_pos with its shadow 8 pixels
		/// down and right.
		/// </summary>
		public static Texture2D MenuBgGG = null;
		public static Texture2D gg_buy = null;
		public static Texture2D MenuBgGGShadow = null;
		public static Texture2D gg_buy_shdw = null;
		public static readonly Vector2 gg_pos = new Vector2(832, 263);
		#endregion

        /// <summary>
        /// Seeds the previous pad states for all four players, so the first frame's edge checks
        /// compare against a real state.
        /// </summary>
        static StarGame() {
            oldGamePadStates[0] = GamePad.GetState(PlayerIndex.One);
            oldGamePadStates[1] = GamePad.GetState(PlayerIndex.Two);
            oldGamePadStates[2] = GamePad.GetState(PlayerIndex.Three);
            oldGamePadStates[3] = GamePad.GetState(PlayerIndex.Four);
        }

        /// <summary>
        /// Reachable only through GetInstance. Sets a 1280x720 back buffer, applies the startup
        /// volumes and hooks the range callbacks that drive the splash blink and logo pulse.
        /// </summary>
        private StarGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            drawColor = Color.White;
            Window.Title = "Steam and Metal";
            AudioManager.soundLevel = soundLevel;
            MediaPlayer.Volume = ((float)musicVolume) / 10f;
            //Size of the window
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            //анимации заставок
            splashTxtOpaque.growState = Range.GrowState.GROW_UP;
            splashTxtOpaque.OnMax(onSplashMax);

            // logoPulse ping-pongs between its bounds: the max handler turns it down and registers
            // the min handler, which turns it back up and re-registers the max handler.
            logoPulse.OnMax(onLogoPulseMax);
            logoPulse.OnMin(onLogoPulseMin);
            logoPulse.growState = Range.GrowState.GROW_UP;
        }

        /// <summary>
        /// Runs when the splash text reaches full opacity. It reverses the direction so the text
        /// fades, at speed 0.1.
        /// </summary>
        private void onSplashMax() {
            splashTxtOpaque.growState = Range.GrowState.GROW_DOWN;
            splashTxtOpaque.speedPro100Ms = 0.1f;
        }

        /// <summary>
        /// Turns logoPulse upward again at its minimum and re-arms the max callback, continuing the
        /// cycle.
        /// </summary>
        private void onLogoPulseMin() {
            logoPulse.growState = Range.GrowState.GROW_UP;
            logoPulse.OnMax(onLogoPulseMax);
        }
        /// <summary>
        /// Turns logoPulse downward at its maximum and arms the min callback.
        /// </summary>
        private void onLogoPulseMax() {
            logoPulse.growState = Range.GrowState.GROW_DOWN;
            logoPulse.OnMin(onLogoPulseMin);
        }

        /// <summary>
        /// Builds the fonts, screens, console and audio loading once the texture thread reports
        /// done; Update calls it from the LOADING state. The static initScreensDone guard logs an
        /// error and returns on a second call. Menu move sounds are attached later in Update,
        /// because the audio thread started here finishes on its own schedule.
        /// </summary>
        public void initScreensAfterLoadCommon() {
            if (initScreensDone) {
                Misc.Error("try init screen after loading twice");
                return;
            }
            difficultyScreen = new DifficultySelectScreen();
            levelSelectScreen = new LevelSelectScreen();
            continueScreen = new ContinueScreen();
            monoFont = Content.Load<SpriteFont>("Fonts\\Mono");
            monoPixelFont = Content.Load<SpriteFont>("Fonts\\SpriteFont1");
            dbgFont = Content.Load<SpriteFont>("Fonts\\Dbg");
            titleFont = Content.Load<SpriteFont>("Fonts\\titleFont");
            splashScreen = Content.Load<Texture2D>("splash");
            splashFont = Content.Load<SpriteFont>("Fonts\\SplashFont");
            logoFont = Content.Load<SpriteFont>("Fonts\\LogoFont");
            PurchaseScreen.font = Content.Load<SpriteFont>("Fonts\\PurchaseFont");
            audioManager = new AudioManager(this);
            Thread audioThread = new Thread(audioManager.LoadCommon);
            audioThread.Start();
            console = new GameConsole();
            // The logo's vertical position starts at the logo text's centred top. For example, a
            // screenHeight of 720 and a text 80 pixels tall give 360 - 40 = 320.
            logoPosY = new Range(Misc.screenHeight / 2 - logoFont.MeasureString(logoText).Y / 2, 20f, 
                Misc.screenHeight/2 - logoFont.MeasureString(logoText).Y/2, 5f);
            logoPosY.growState = Range.GrowState.GROW_DOWN;
            MenuBgGG = TextureManager.menuBgGG;
            gg_buy = TextureManager.menuBgGG_buy;
            MenuBgGGShadow = TextureManager.menuBgGG_shdw;
            gg_buy_shdw = TextureManager.menuBgGG_buy_shdw;
            mainMenu = new MainMenu();
            pauseMenu = new PauseMenu();
            optionsMenu = new OptionsMenu();
            credits = new CreditsScreen();
            help = new HelpScreen();
            highScore = new HighScoreScreen();
			purchase = new PurchaseScreen();
            // Applies the saved background preference through SaveGameHDD's conversion before the
            // screens are first shown.
            Background.SetBgColorMode(SaveGameHDD.GetBgValueForInt(SaveGameHDD.prefs.bg));
            initScreensDone = true;
        }
        
        /// <summary>
        /// base.Initialize triggers LoadContent in XNA, so textures begin loading before the save
        /// prompt. With beginGameImmedetly set, the menus are skipped: Balance is set for the
        /// configured difficulty and BeginGame enters GO. A difficulty other than the three checked
        /// leaves Balance unchanged.
        /// </summary>
        protected override void Initialize() {
            base.Initialize();
            SaveLoadManager.PromptMe();
            //переход сразу на уровень - пробный вариант
            if (Settings.beginGameImmedetly) {
                if (Settings.startDifficulty == Settings.StartDifficulty.EASY) {
                    Balance.SetEasy();
                } else if (Settings.startDifficulty == Settings.StartDifficulty.NORMAL) {
                    Balance.SetNormal();
                } else if (Settings.startDifficulty == Settings.StartDifficulty.HARD) {
                    Balance.SetHard();
                } 
                BeginGame();
            }
            
        }

        /// <summary>
        /// Creates Misc, the camera and the TextureManager, and loads only what the loading screen
        /// needs on this thread. The rest loads on texThread; Update watches
        /// TextureManager.isCommonLoaded to know when it is done.
        /// </summary>
        protected override void LoadContent() {
            Misc.BeginProfiling();
            globalSettings = new Misc(graphics);
            camera = new Camera(GraphicsDevice);
            textureManager = new TextureManager(this);
            textureManager.LoadLoadingScreen();  //текстуры, нужные для заставки
            
            sideDummy = TextureManager.sideDummy.MakeAnim();

            MainMenu.menuFont = Content.Load<SpriteFont>("Fonts\\menuFont");

            Thread texThread = new Thread(textureManager.LoadCommon);
            texThread.Start();

        }
        /// <summary>
        /// Makes the saved-data load in Update happen once, on the first frame where the save
        /// device reports ready.
        /// </summary>
        bool initLoadDone = false;
        protected override void UnloadContent() {
        }

        protected override void Update(GameTime gameTime) {
            //вибрация геймпада
            vibrationTimer.Update(gameTime);
            //перехват клавиатуры и геймпада
            KeyboardState keyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(0);

            base.Update(gameTime);
            // Loads saved levels, records and prefs, and applies the volumes, vibration and
            // fullscreen. ToggleFullScreen is called only when the saved mode differs from the
            // current one, so it never flips a matching mode.
            if (!initLoadDone && SaveLoadManager.SaveDevice.IsReady) {
                SaveGameHDD.LoadLvichka();
                RecordTable.Load();
                musicVolume = SaveGameHDD.prefs.music;
                soundLevel = SaveGameHDD.prefs.sound;
                AudioManager.soundLevel = soundLevel;
                MediaPlayer.Volume = ((float)musicVolume) / 10f;
                Settings.SetVibration(SaveGameHDD.prefs.vibration);
                Settings.fullscreen = SaveGameHDD.prefs.fullscreen;
                if (Settings.fullscreen != graphics.IsFullScreen) {
                    graphics.ToggleFullScreen();
                }
                initLoadDone = true;
            }

            
            // Runs every frame in LOADING and drives the world map animation. When textures are
            // done, screens are built once. When audio is also done, the menus receive their move
            // sound and the state leaves LOADING.
            if (gameState == GameState.LOADING) {
                SceneManager.worldMap.Update(gameTime);
                if (TextureManager.isCommonLoaded ) { //все загрузилось
                    if (!initScreensDone) {
                        initScreensAfterLoadCommon();
                    }
                    if (AudioManager.isCommonLoaded) {
                        mainMenu.menu.moveSnd = AudioManager.menuMoveSnd;
                        pauseMenu.menu.moveSnd = AudioManager.menuMoveSnd;
                        pauseMenu.areYouSureMenu.moveSnd = AudioManager.menuMoveSnd;
                        optionsMenu.menu.moveSnd = AudioManager.menuMoveSnd;
                        continueScreen.menu.moveSnd = AudioManager.menuMoveSnd;
                        highScore.areYouSureMenu.moveSnd = AudioManager.menuMoveSnd;
                        gameState = Settings.INITIAL_GAME_STATE;
                        splashTimer.ScheduleAction(() => {
                            gameState = GameState.MAIN_MENU;
                        }, SPLASH_TIME);
                    }
                }
            }
            // Returns before hotkeys and before the shared tail. The loading checks above still
            // run, but the old input states are not refreshed while the window is inactive.
            if (!IsActive) { //окно игры не активно
                return; // не обновляемся
            }
                #region job with keyboard
            //F2 вкл отладочную информацию
            if (keyboardState.IsKeyDown(Keys.F2) && oldKeyboardState.IsKeyUp(Keys.F2) && Settings.devMode) {
                Settings.showDebugInfo = !Settings.showDebugInfo;
                Settings.dbgDrawDummyScreenSides = false;
            }
            //F3 вывод ббоксов
            if (keyboardState.IsKeyDown(Keys.F3) && oldKeyboardState.IsKeyUp(Keys.F3) && Settings.devMode) {
                // F3 cycles the debug drawing mode NONE, POLY, POLYANDAABB, ONLYPOLY, then back to
                // NONE.
                switch (Misc.dbgDraw) {
                    case Misc.DbgDraw.NONE:
                        Misc.dbgDraw = Misc.DbgDraw.POLY;
                        break;
                    case Misc.DbgDraw.POLY:
                        Misc.dbgDraw = Misc.DbgDraw.POLYANDAABB;
                        break;
                    case Misc.DbgDraw.POLYANDAABB:
                        Misc.dbgDraw = Misc.DbgDraw.ONLYPOLY;
                        break;
                    case Misc.DbgDraw.ONLYPOLY:
                        Misc.dbgDraw = Misc.DbgDraw.NONE;
                        break;
                }
            }

            //F4 title safe area
            if (keyboardState.IsKeyDown(Keys.F4) && oldKeyboardState.IsKeyUp(Keys.F4) && Settings.devMode) {
                dbgShowTitleSafeArea = !dbgShowTitleSafeArea;
            }
            //F5 вкл/выкл HUD
            if (keyboardState.IsKeyDown(Keys.F5) && oldKeyboardState.IsKeyUp(Keys.F5) && Settings.devMode) {
                Level.dbgDrawHUDs = !Level.dbgDrawHUDs;
            }
            // F6 works outside dev mode. It steps music volume by one and wraps after 10 to 0,
            // e.g. 10 becomes 11 and is reset to 0, giving MediaPlayer volume 0.
            if (keyboardState.IsKeyDown(Keys.F6) && oldKeyboardState.IsKeyUp(Keys.F6)) {
                musicVolume++;
                if (musicVolume > 10) musicVolume = 0;
                MediaPlayer.Volume = ((float)musicVolume) / 10f;
            }
            // F7 steps the effects level through AudioManager.soundLevel in the same 0..10 wrap.
            if (keyboardState.IsKeyDown(Keys.F7) && oldKeyboardState.IsKeyUp(Keys.F7)) {
                AudioManager.soundLevel++;
                if (AudioManager.soundLevel > 10) AudioManager.soundLevel = 0;
            }
            if (keyboardState.IsKeyDown(Keys.F9) && oldKeyboardState.IsKeyUp(Keys.F9) && Settings.devMode) {
                Scene.dbgDraowOnlyEarthAndWalls = !Scene.dbgDraowOnlyEarthAndWalls;
            }

            if (keyboardState.IsKeyDown(Keys.F8) && oldKeyboardState.IsKeyUp(Keys.F8) && Settings.devMode) {
                Settings.showBackGrid = !Settings.showBackGrid;
            }
            // F11 and Alt+Enter both toggle fullscreen in any mode. Alt only needs to be held,
            // while Enter must be newly pressed.
            if (keyboardState.IsKeyDown(Keys.F11) && oldKeyboardState.IsKeyUp(Keys.F11)) {
                graphics.ToggleFullScreen();
            }            
            if (keyboardState.IsKeyDown(Keys.Enter) && oldKeyboardState.IsKeyUp(Keys.Enter)) {
                if ((keyboardState.IsKeyDown(Keys.LeftAlt) || keyboardState.IsKeyDown(Keys.RightAlt))) {
                    graphics.ToggleFullScreen();
                }
            }
            // J sends every SkyShip in the current level's game layer into its death state.
            // GetLevel casts the scene, so this expects a Level.
            if (keyboardState.IsKeyDown(Keys.J) && oldKeyboardState.IsKeyUp(Keys.J) && Settings.devMode) {
                foreach (GameObject go in SceneManager.GetLevel().GetGameLayer()) {
                    if (go is SkyShip) {
                        ((SkyShip)go).SwitchToDeath();
                    }
                }
            }

            #region TILE_EDITOR_CALL
            // T toggles the tile editor. Entering it stops background scrolling, hides HUDs, shows
            // debug info and fills the editor map from the current position. Leaving restores the
            // default scroll speed and hides debug info, but HUDs stay hidden until F5.
            if (keyboardState.IsKeyDown(Keys.T) && oldKeyboardState.IsKeyUp(Keys.T) && Settings.devMode) {
                Settings.tileEditorMode = !Settings.tileEditorMode;

                if (Settings.tileEditorMode) {
                    GetScene().bgScrollSpeed.Min = 0;
                    GetScene().bgScrollSpeed.Value = 0;
                    Level.dbgDrawHUDs = false;
                    Settings.showDebugInfo = true;
                        tileEditor.FillMapFromPos();


                } else {
                    GetScene().bgScrollSpeed.Value = Scene.BG_SCROLL_SPEED_DEFAULT;
                    Settings.showDebugInfo = false;
                }
            }
            #endregion TILE_EDITOR_CALL

            #region dirty hacks for mouse OKA OKA OKA COKA
            if (keyboardState.IsKeyDown(Keys.L) && oldKeyboardState.IsKeyUp(Keys.L) && Settings.devMode) {
                showMouseCoordinates = !showMouseCoordinates;

            }
            //U, I - управление background
            if (keyboardState.IsKeyDown(Keys.U) && Settings.devMode) {
                GetScene().bgScrollSpeed--;
            }
            if (keyboardState.IsKeyDown(Keys.I) && Settings.devMode) {
                GetScene().bgScrollSpeed++;
            }
            //o - включить/выключить bg
            if (keyboardState.IsKeyDown(Keys.O) && oldKeyboardState.IsKeyUp(Keys.O) && Settings.devMode) {
                if (GetScene().bgScrollSpeed.Value == 0) {
                    GetScene().bgScrollSpeed.Value = Scene.BG_SCROLL_SPEED_DEFAULT;
                } else {
                    GetScene().bgScrollSpeed.Min = 0;
                    GetScene().bgScrollSpeed.Value = 0;
                }
            }
            //g - сделать корабль неразрушимым и бессмертным
            if (Settings.devMode && TextureManager.isCommonLoaded) {
                if (
                    keyboardState.IsKeyDown(Keys.G) && oldKeyboardState.IsKeyUp(Keys.G)
                    || (Settings.godMode || AnyGamePad.OnButtonDown(Buttons.Y))) {
                    if (Level.ship != null) {
                        Level.ship.hp = int.MaxValue;
                        Level.ship.lifes = 7;
                        Level.ship.chargeWeapon.SetAmmo(7);
                        Level.ship.power.Increment(100);
                        Balance.SHIP_WEAPON_DAMAGE = 100;
                    }
                }
            }
            #endregion dirty hacks for mouse OKA OKA OKA COKA
            #endregion job with keyboard
            
            // R immediately wins the current level in dev mode.
            if (keyboardState.IsKeyDown(Keys.R) && oldKeyboardState.IsKeyUp(Keys.R) && Settings.devMode) {
                Level.Win();
            }

            // The logo pulse advances every frame, whatever the state.
            logoPulse.Update(gameTime); //мигание надписи на заставке и выезд логотипа интро

            // Each state updates its own screen and then jumps to the LOADING case, which acts as
            // the shared tail. The default label comes before LOADING in the text, but case order
            // does not affect matching.
            switch (gameState) {
                case GameState.SPLASH:
                    splashTimer.Update(gameTime); //таймер заставки
                    splashTxtOpaque.Update(gameTime); //мигание надписи бегущей
                    goto case GameState.LOADING;
                case GameState.MAIN_MENU:
                    mainMenu.Update(gameTime);
                    goto case GameState.LOADING;
                case GameState.OPTIONS:
                    optionsMenu.Update(gameTime);
                    goto case GameState.LOADING;
                case GameState.DIFFICULTY:
                    difficultyScreen.Update(gameTime);
                    goto case GameState.LOADING;
                case GameState.LEVEL_SELECT:
                    levelSelectScreen.Update(gameTime);
                    goto case GameState.LOADING;
                case GameState.CONTINUE:
                    continueScreen.Update(gameTime);
                    goto case GameState.LOADING;
                // Start on any pad or Escape resumes play and music. The pause menu is still
                // updated in that same frame.
                case GameState.PAUSE:
                    if (AnyGamePad.OnButtonDown(Buttons.Start)) {
						gameState = GameState.GO;
                        MediaPlayer.Resume();
                    }
                    if (OnKeyDown(Keys.Escape)) {
                        gameState = GameState.GO;
                        MediaPlayer.Resume();
                    }
                    pauseMenu.Update(gameTime);
                    goto case GameState.LOADING;
                // Pausing is allowed only in a Level scene with no game-over message and no level
                // loading in its thread; the pause cursor resets to the first item. The console is
                // updated before the scene each frame.
                case GameState.GO:
                    if ((sceneManager.scene is Level) && (!SceneManager.GetLevel().showGameOverMsg) && !sceneManager.loadingLevelInThread) {
                        if (AnyGamePad.OnButtonDown(Buttons.Start)) {
                            gameState = GameState.PAUSE;
                            MediaPlayer.Pause();
                            pauseMenu.menu.cursor.SetValue(0);
                        }
                        if (OnKeyDown(Keys.Escape)) {
                            gameState = GameState.PAUSE;
                            MediaPlayer.Pause();
                            pauseMenu.menu.cursor.SetValue(0);
                        }
                    }
                    if (OnKeyDown(Keys.OemTilde)) {
                        console.Switch();
                    }
                    console.Update(gameTime);
                    sceneManager.Update(gameTime);
                    goto case GameState.LOADING;
                // When the intro comic ends, BeginGame starts play.
                case GameState.INTRO_COMIC:
                    introComic.Update(gameTime);
                    if (introComic.IsEnded()) {
                        BeginGame();
                    }
                    goto case GameState.LOADING;
                // When the end comic ends, the high-score screen opens, in input mode only if the
                // ship's score makes the top ten, and returns to MAIN_MENU. The next game is set
                // to start at LEVEL_1.
                case GameState.END_COMIC:
                    EndComic.GetInstance().Update(gameTime);
                    if (EndComic.GetInstance().IsEnded()) {
                        gameState = GameState.HIGH_SCORE;
                        highScore.SetInputMode(RecordTable.rt.IsScoreInTopTen(Level.ship.score), Level.ship.score, GameState.MAIN_MENU);
                        SceneManager.sceneID = SceneManager.SceneID.LEVEL_1;
                        mainMenu.isPlayingMenuMusic = false;
                    }
                    goto case GameState.LOADING;
                case GameState.CREDITS:
                    credits.Update(gameTime);
                    goto case GameState.LOADING;
                case GameState.HELP:
                    help.Update(gameTime);
                    goto case GameState.LOADING;
                case GameState.HIGH_SCORE:
                    highScore.Update(gameTime);
                    goto case GameState.LOADING;
                case GameState.BUY:
                    purchase.Update(gameTime);
					goto case GameState.LOADING;
                default:
                    throw new Exception("Default in Game.Update(). Games State " + gameState);
                // Shared tail for every state. Tile editor errors are logged instead of thrown, so
                // a bad edit does not stop the frame. The keyboard state saved here is the one
                // captured at the top of Update, while pads are re-read now.
                case GameState.LOADING:
                    if (Settings.tileEditorMode) {
                        try {
                            tileEditor.Update(gameTime);
                        } catch (Exception ex) {
                            Misc.Log(ex);
                        }
                    }
                    oldKeyboardState = keyboardState;
                    oldGamePadStates[0] = GamePad.GetState(PlayerIndex.One);
                    oldGamePadStates[1] = GamePad.GetState(PlayerIndex.Two);
                    oldGamePadStates[2] = GamePad.GetState(PlayerIndex.Three);
                    oldGamePadStates[3] = GamePad.GetState(PlayerIndex.Four);


                    // Any mouse movement resets the idle countdown; otherwise it drains by this
                    // frame's elapsed milliseconds and stops at 0.
                    if (oldMouseState.Y != Mouse.GetState().Y
                        || oldMouseState.X != Mouse.GetState().X) {
                        mouseDelayTime = MOUSE_TOLERANZ;
                    } else {
                        mouseDelayTime -= gameTime.ElapsedGameTime.Milliseconds;
                        mouseDelayTime = Math.Max(0, mouseDelayTime);
                    }
                    oldMouseState = Mouse.GetState();
                    break;
            }
        }
        /// <summary>
        /// Clears the screen and wraps all drawing in one camera Begin/End. The camera is also set
        /// as the primitive painter's default each frame so rectangle helpers draw through it.
        /// </summary>
        protected override void Draw(GameTime gameTime) {

            GraphicsDevice.Clear(Color.Black);
            camera.Begin();
            PrimitivePainter.defaultCamera = camera;

            #region draw depending on game state
            switch (gameState) {
                case GameState.SPLASH:
                    camera.Draw(splashScreen, Vector2.Zero, Color.White);
                    break;
                case GameState.MAIN_MENU:
                    DrawMenuBg(camera, gameTime);
                     mainMenu.Draw(camera);
                    break;
                case GameState.OPTIONS:
                    // Options opened from the main menu draw over the menu background; opened from
                    // elsewhere, they draw over the running scene.
                    if (optionsMenu.goBackState == GameState.MAIN_MENU) {
                        DrawMenuBg(camera, gameTime);
                    } else {
                        sceneManager.Draw(camera);
                    }
                    optionsMenu.Draw(camera);
                    break;
                case GameState.DIFFICULTY:
                    difficultyScreen.Draw(camera);
                    break;
                case GameState.LEVEL_SELECT:
                    levelSelectScreen.Draw(camera);
                    break;
                case GameState.CONTINUE:
                    continueScreen.Draw(camera);
                    break;
                case GameState.GO:
                    sceneManager.Draw(camera);
                    console.Draw(camera);
                    break;
                case GameState.PAUSE:
                    sceneManager.Draw(camera);
                    console.Draw(camera);
                    pauseMenu.Draw(camera);
                    break;
                case GameState.INTRO_COMIC:
                    introComic.Draw(camera);
                    break;
                case GameState.END_COMIC:
                    EndComic.GetInstance().Draw(camera);
                    break;
                case GameState.CREDITS:
                    credits.Draw(camera);
                    break;
                case GameState.HELP:
                    help.Draw(camera);
                    break;
                case GameState.HIGH_SCORE:
                    highScore.Draw(camera);
                    break;
                case GameState.BUY:
                    purchase.Draw(camera);
					break;
                // The world map is drawn only once SceneManager has created it.
                case GameState.LOADING:
                    
                    if (SceneManager.worldMap != null) SceneManager.worldMap.Draw(camera);
                    break;
                default:
                    throw new Exception("Default in Game.Draw(). Games State " + gameState);
            }
            #endregion
            //отрисовываем title safe area, если это было кому-то надо
            if (dbgShowTitleSafeArea) {
                // Drawn after the state's content, so the overlay sits on top.
                camera.GetSpriteBatch().Draw(TextureManager.title_safe_area, Vector2.Zero, Color.White);
            }
            //Draw признак демо-версии
            if (Settings.drawDemoWarning) {
                String demosign = "DEMO FOR PLAYTEST";
                // Centres the label on x = 640, half the 1280-wide back buffer. For example, a
                // text 300 wide starts at 490. A black copy offset by (4,4) is drawn first as a
                // shadow under the cyan text.
                Vector2 demosignpos = new Vector2(640 - monoFont.MeasureString(demosign).X / 2, 16);
                camera.DrawString(monoFont, demosign, demosignpos + new Vector2(4,4), Color.Black);
                camera.DrawString(monoFont, demosign, demosignpos, Color.Cyan);
            }
            // The side dummy is drawn at both edges, x = 0 and x = 1152, except during the comics
            // and the splash.
            if (Settings.dbgDrawDummyScreenSides && gameState != GameState.INTRO_COMIC && gameState != GameState.END_COMIC && gameState != GameState.SPLASH) {
                camera.Draw(sideDummy, Vector2.Zero);
                camera.Draw(sideDummy, new Vector2(1152,0));
            }
            //Draw MenuBgGG
            if (gameState == GameState.MAIN_MENU) {
				Texture2D gg_img = MenuBgGG;
				Texture2D gg_shdw_img = MenuBgGGShadow;
                // Compares the selected option's text with the localized Purchase label to swap in
                // the buy variant of the art and its shadow.
                if (mainMenu.menu.getSelectedMenuOption().Equals(Bundle.GetText("Menu.Main.Purchase"))) {
					gg_img = gg_buy;
					gg_shdw_img = gg_buy_shdw;
				}
				Color ColorGG = MainMenu.SHADOW_COLOR;
				// The shadow uses the menu shadow colour at alpha 189 of 255, offset 8 pixels from
				// the art.
				ColorGG.A = 189;
				camera.DrawDirect(gg_shdw_img, gg_pos + new Vector2(8, 8), ColorGG);
                camera.DrawDirect(gg_img, gg_pos, Color.White);
            }
            //отрисовка tile editor-а
            if (Settings.tileEditorMode) {
                tileEditor.Draw(camera);

            }
            #region dirty hack ахтунг
            //криво нарисованный мыш-курсор - чтобы увидеть нужно нажать L во время игры
            if (showMouseCoordinates) {
                // Debug cursor: a 64x64 outline at the mouse, the coordinates centred on screen,
                // and one 64x64 cell from the first klava image. With x = 1 and y = 0, the source
                // is (64, 0, 64, 64).
                Rectangle rect = new Rectangle(Mouse.GetState().X, Mouse.GetState().Y, 64, 64);
                PrimitivePainter.DrawRect(camera, rect, Color.Aqua);
                camera.DrawStringInCenter(monoFont, "(" + Mouse.GetState().X + ", " + Mouse.GetState().Y + ")", Color.Aqua);
                int size = 64;
                int x = 1;
                int y = 0;
                Rectangle srcrect = new Rectangle(size * x, size * y, size, size);
                camera.Draw(TextureManager.klava.images[0],
                    srcrect
                    ,
                    new Vector2(rect.X, rect.Y)
                    );
            }
            #endregion dirty hack ахтунг
            // End closes the camera batch opened at the start; base.Draw runs after it.
            camera.End();    
            base.Draw(gameTime);
        }
		
		/// <summary>
		/// Stretches the menu background over Misc.titleSafeArea; gameTime is not used.
		/// </summary>
		void DrawMenuBg(Camera camera, GameTime gameTime) {
			camera.GetSpriteBatch().Draw(TextureManager.menuBg, Misc.titleSafeArea, Color.White);
		}

        /// <summary>
        /// Stores the current fullscreen mode in prefs and saves. A save failure is logged, and the
        /// game still exits.
        /// </summary>
        public void ExitGame() {
            try {
                SaveGameHDD.prefs.fullscreen = graphics.IsFullScreen;
                SaveGameHDD.Save();
            } catch (Exception e) {
                Misc.Log(e);
            }
            
            Exit();
        }

        /// <summary>
        /// Creates the instance on first call and returns that same object afterwards.
        /// </summary>
        public static StarGame GetInstance() {
            if (game == null) {
                game = new StarGame();
            } 
            return game;
        }

        /// <summary>
        /// sceneManager is assigned by BeginGame and RestartGame.
        /// </summary>
        public static Scene GetScene() {
            return sceneManager.scene;
        }

        /// <summary>
        /// A direct cast, so it throws InvalidCastException when the current scene is not a Level.
        /// </summary>
        public static Level GetLevel() {
            return (Level)sceneManager.scene;
        }
        
        /// <summary>
        /// Mappings are made between BeginMapping and EndMapping: D-pad moves, A fires, X fires
        /// heavy, Y and B switch weapons.
        /// </summary>
        public static ShipButtonMapper GetShipKeyMapperForPlayer1() {
            //система управления для первого игрока
            ShipButtonMapper map = new ShipButtonMapper();
            
            map.BeginMapping();
            map.MapButton(Ship.VirtualKeys.VK_LEFT, Buttons.DPadLeft);
            map.MapButton(Ship.VirtualKeys.VK_RIGHT, Buttons.DPadRight);
            map.MapButton(Ship.VirtualKeys.VK_UP, Buttons.DPadUp);
            map.MapButton(Ship.VirtualKeys.VK_DOWN, Buttons.DPadDown);
            map.MapButton(Ship.VirtualKeys.VK_FIRE, Buttons.A);
            map.MapButton(Ship.VirtualKeys.VK_FIRE_HEAVY, Buttons.X);
            map.MapButton(Ship.VirtualKeys.VK_PREV_WEAPON, Buttons.Y);
            map.MapButton(Ship.VirtualKeys.VK_NEXT_WEAPON, Buttons.B);

            map.EndMapping();
            return map;
        }
        /// <summary>
        /// Same button layout as player 1.
        /// </summary>
        public static ShipButtonMapper GetShipKeyMapperForPlayer2() {
            //система управления для второго игрока
            ShipButtonMapper map = new ShipButtonMapper();
            map.BeginMapping();
            map.MapButton(Ship.VirtualKeys.VK_LEFT, Buttons.DPadLeft);
            map.MapButton(Ship.VirtualKeys.VK_RIGHT, Buttons.DPadRight);
            map.MapButton(Ship.VirtualKeys.VK_UP, Buttons.DPadUp);
            map.MapButton(Ship.VirtualKeys.VK_DOWN, Buttons.DPadDown);
            map.MapButton(Ship.VirtualKeys.VK_FIRE, Buttons.A);
            map.MapButton(Ship.VirtualKeys.VK_FIRE_HEAVY, Buttons.X);
            map.MapButton(Ship.VirtualKeys.VK_PREV_WEAPON, Buttons.Y);
            map.MapButton(Ship.VirtualKeys.VK_NEXT_WEAPON, Buttons.B);
            map.EndMapping();
            return map;
        }
        public static PlayerIndex GetPlayerIndexForShip1() {
            return playerIndexWhoPressedStart;
        }
        /// <summary>
        /// With at least two pads connected, returns the first connected pad unless it belongs to
        /// the Start presser. For example, with [Two, Three] connected and Start on Two, it gives
        /// Three; with Start on Four, it gives Two. With fewer than two, it gives PlayerIndex.Two.
        /// </summary>
        public static PlayerIndex GetPlayerIndexForShip2() {
            //второй игрок - другой из подключённых геймпадов, иначе второй
            if (GamePadHelper.GetConnectedPlayerIndicies().Count>=2) {
                if (playerIndexWhoPressedStart.Equals(GamePadHelper.GetConnectedPlayerIndicies()[0])) {
                    return GamePadHelper.GetConnectedPlayerIndicies()[1];
                } else {
                    return GamePadHelper.GetConnectedPlayerIndicies()[0];
                }
            }
            return PlayerIndex.Two;
        }


        /// <summary>
        /// Clears both ships, stops the music, enters GO and creates a fresh SceneManager. The
        /// world map is then pointed at the current sceneID as its destination level.
        /// </summary>
        public void BeginGame() {
            Level.ship = null;
            Level.ship2 = null;
            MediaPlayer.Stop();
            gameState = GameState.GO;
            sceneManager = new SceneManager();
            SceneManager.worldMap.SetDestLevel(SceneManager.sceneID);
        } 
        
        /// <summary>
        /// Like BeginGame, but it keeps the current scene's ContentManager and builds the new scene
        /// from it directly. It needs an existing sceneManager with a scene.
        /// </summary>
        public void RestartGame() {
            Level.ship = null;
            Level.ship2 = null;
            MediaPlayer.Stop();
            ContentManager contentManager = sceneManager.scene.sceneContent;
            sceneManager = new SceneManager();
            sceneManager.scene = sceneManager.GetScene(contentManager);
            gameState = GameState.GO;
        }

        #region dirty hacks for Premium
        public static Ship GetShipPlayer1() {
            return Level.ship;
        }
        #endregion
        #region kostyl
        /// <summary>
        /// Guard for initScreensAfterLoadCommon; static, so it holds across the whole process.
        /// </summary>
        static bool initScreensDone = false;
		
		#endregion

        private static Vector2 reconnJoystickMsgPos = new Vector2 (224, 570);
        /// <summary>
        /// Shadow position sits 4 pixels right and down of the message, i.e. (228, 574).
        /// </summary>
        private static Vector2 reconnJoystickMsgShdwPos = reconnJoystickMsgPos + new Vector2(4);

        public static int tmpScore = 0;

        /// <summary>
        /// Reads the keyboard fresh and compares it with the previous frame's saved state, so it is
        /// true only on the frame a key goes down.
        /// </summary>
        public static bool OnKeyDown(Keys key) {
            return Keyboard.GetState().IsKeyDown(key) && oldKeyboardState.IsKeyUp(key);
        }
    }
}
