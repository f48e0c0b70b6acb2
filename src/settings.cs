/*
 * Holds global static switches read elsewhere in the game, such as the start scene and state,
 * difficulty, volumes, fullscreen and many debug drawing toggles. Every value is a static field
 * set when the type is initialized and can be changed at run time. Vibration is the exception: it
 * is private and is read and set through its two accessors.
 */
using System;

namespace StarAttack
{
    public class Settings
    {
        public static Boolean beginGameImmedetly = false;
        public static SceneManager.SceneID initSceneID = SceneManager.SceneID.LEVEL_1;
        public static int startPosY = 0;
        public static Boolean godMode = false;


        public static StarGame.GameState INITIAL_GAME_STATE = StarGame.GameState.SPLASH;
        public static Boolean dbgSelectLevel = true;
        public static Boolean devMode = false;
        public static Boolean drawDemoWarning = false;

        public enum StartDifficulty { EASY, NORMAL, HARD } ;

        /// <summary>
        /// Private, so other code reads it through IsVibration and sets it through SetVibration.
        /// </summary>
        private static Boolean vibration = true;
        public static Boolean showLoadTimeInsteadCredits = false;
        public static Boolean isDemoPc = false;
        public static Boolean dbgDraowOnlyEarthAndWalls=false;
        public static Boolean showDebugInfo = false;
        public static Boolean dbgDrawHUDs = true;
        public static Misc.DbgDraw dbgDraw = Misc.DbgDraw.NONE;

        public static int musicVolume = 5;
        public static int soundVolume = 5;
        public static Boolean dbgDrawDummyScreenSides = true;
        public static StartDifficulty startDifficulty = StartDifficulty.NORMAL;
        public static Boolean fullscreen = true;

        public static Boolean showBackGrid = false;
        public static Boolean dbgDrawStartMessage = true;
        public static Boolean dbgDrawPlayer = true;


        public static Boolean simulateTrialMode = true;

        public static Boolean tileEditorMode = false;

        public static int dbgStopAt = 0;

        public static float alpha = 0.1f;
        /// <summary>
        /// Built once from alpha when the type is initialized, after alpha because alpha is
        /// declared earlier; changing alpha later leaves dbgAlpha as it was.
        /// </summary>
        public static Microsoft.Xna.Framework.Color dbgAlpha = new Microsoft.Xna.Framework.Color(alpha, alpha, alpha, alpha);


        public static float BG_SCROLL_SPEED_DEFAULT = 15;

        /// <summary>
        /// Has no initializer, so it stays 0 until some code assigns it.
        /// </summary>
        public static int SHIP_INIT_LITTLE_POWER;

        public static int loading_delay = 0;

        public static bool IsVibration()
        {
            return vibration;
        }

        public static void SetVibration(Boolean vibration)
        {
           Settings.vibration = vibration;
        }

    }
}
