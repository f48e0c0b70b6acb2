/*
 * The travel screen shown between levels. An arrow and a plane swing through one 30-degree step of
 * a dial toward the next level, gears turn, and a blinking loading text runs. SetDestLevel picks
 * which step to animate and restarts a static timer. That timer drives the loading counter and its
 * color. IsEnded reports completion once the swing reaches its maximum, or when the
 * start-immediately setting is on.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    public class WorldMap
    {
        /// <summary>
        /// One level step is π/6, which is 30 degrees. The dial starts at -π/2 - π/6, which is -120
        /// degrees.
        /// </summary>
        static float angleStep = MathHelper.Pi / 6;
        static float startAngle = -MathHelper.PiOver2 - angleStep;
        static float angleSpeed = 0.05f;

        /// <summary>
        /// The timer, color and counter are static, so they are shared by all instances and persist
        /// between them.
        /// </summary>
        static Timer timer = new Timer();
        static Color lddClr = Color.Orange;

        Range angle = new Range(startAngle, startAngle, startAngle + angleStep, angleSpeed);
        Vector2 pos_bg = new Vector2(Misc.titleSafeArea.Location.X, Misc.titleSafeArea.Location.Y);
        Vector2 pos_arrow = new Vector2(640, 680);
        Vector2 arrow_origin = new Vector2(23, 213);
        Vector2 loadingPos = new Vector2(512, 344);

        Vector2 skyPos = new Vector2(128, 0);
        Vector2 castlePos = new Vector2(270, 318);
        Vector2 factoryPos = new Vector2(694, 243);
        Vector2 forestPos = new Vector2(193, 474);
        Vector2 volcanPos = new Vector2(996, 484);

        Animation bgAnim, arrowAnim, planeAnim;
        Animation gearAnim;
        Animation gearLittleAnim;
        Animation skyAnim, castleAnim, factoryAnim,forestAnim, volcanAnim;

        static Vector2 gearOffset = new Vector2(160, 64);
        static Vector2 gearLittleOffset = new Vector2(gearOffset.X + 128, gearOffset.Y + 128);
        float gearAngle;
        float GEAR_ROTATION_SPEED = 0.05f;

        static int loadingTime = 0;
       
        public WorldMap()
        {
            bgAnim = TextureManager.worldMapeBg.MakeAnim();
            arrowAnim = TextureManager.worldMapeArrow.MakeAnim();
            planeAnim = TextureManager.worldMapePlane.MakeAnim();

            angle.growState = Range.GrowState.GROW_UP;

            gearAnim = TextureManager.asterix192.MakeAnim();
            gearLittleAnim = TextureManager.asterix64.MakeAnim();

            skyAnim = TextureManager.worldMapSky.MakeAnim();
            castleAnim = TextureManager.worldMapCastle.MakeAnim();
            factoryAnim = TextureManager.worldMapFactory.MakeAnim();
            forestAnim = TextureManager.worldMapForest.MakeAnim();
            volcanAnim = TextureManager.worldMapVolcan.MakeAnim();
        }

        public static void InitTimer()
        {
            loadingTime = 0;

            timer.Clear();

            // This repeating action runs every 1000 timer units. Each run increments loadingTime
            // and switches between the two orange colors.
            timer.ScheduleAction(() =>
            {
                loadingTime++;
                lddClr = loadingTime % 2 == 0 ? Color.Orange : Color.OrangeRed;
            }, 1000, true);
        }

        public bool IsEnded()
        {
            return angle.IsMax() || Settings.beginGameImmedetly;
        }

        public void Update(GameTime gameTime)
        {
            angle.Update(gameTime);
            castleAnim.Update(gameTime);
            factoryAnim.Update(gameTime);
            forestAnim.Update(gameTime);
            volcanAnim.Update(gameTime);

            gearAngle += Misc.GetOffsetPro100Ms(gameTime, GEAR_ROTATION_SPEED);
            timer.Update(gameTime);
        }

        public void DrawBg(Camera camera)
        {
            camera.Draw(bgAnim, pos_bg);
            camera.Draw(skyAnim, skyPos);
            camera.Draw(castleAnim, castlePos);
            camera.Draw(factoryAnim, factoryPos);
            camera.Draw(forestAnim, forestPos);
            camera.Draw(volcanAnim, volcanPos);
        }

        public void Draw(Camera camera)
        {
            DrawBg(camera);

            // The plane is placed 512 away from the arrow pivot along the current angle, so it
            // rides the tip of the arrow.
            Vector2 near =  Geom2DHelper.MakeTentakle((float)angle, 512);
            Vector2 postPos = pos_arrow + near;

            // The plane and arrow appear only after the common textures and audio report loaded.
            if(TextureManager.isCommonLoaded && AudioManager.isCommonLoaded)
                camera.Draw(planeAnim.Image, postPos , (float)angle);

            // The big gear turns opposite to gearAngle, and the small gear turns the other way at
            // twice the speed.
            camera.Draw(gearAnim.Image, pos_arrow + new Vector2(-96, -96), -gearAngle);
            camera.Draw(gearLittleAnim.Image, pos_arrow + new Vector2(-96, -96) + new Vector2(128,-32), gearAngle * 2);

            if(TextureManager.isCommonLoaded && AudioManager.isCommonLoaded)
                camera.Draw(arrowAnim.Image, pos_arrow, (float)angle, arrow_origin);

            string ldd = "LOADING [:|";
            // The bar cycles through 1, 2, 3 and 2 marks. For example, loadingTime 5 gives 5 % 4 =
            // 1, which is two marks.
            if (loadingTime % 4 == 0)
                ldd += "|";
            else if (loadingTime % 4 == 1)
                ldd += "||";
            else if (loadingTime % 4 == 2)
                ldd += "|||";
            else
                ldd += "||";
            ldd += "|:]";

            camera.DrawString(MainMenu.menuFont, ldd, loadingPos + new Vector2(-56, 48),  lddClr);
        }

        public void SetDestLevel(SceneManager.SceneID id)
        {
            InitTimer();
            
            // An id not matched below keeps mapPeriod 0 and so uses the first step.
            int mapPeriod = 0;

            if (id == SceneManager.SceneID.LEVEL_1)
                mapPeriod = 0;

            if (id == SceneManager.SceneID.LEVEL_2)
                mapPeriod = 1;

            if (id == SceneManager.SceneID.LEVEL_3)
                mapPeriod = 2;

            if (id == SceneManager.SceneID.LEVEL_4)
                mapPeriod = 3;

            if (id == SceneManager.SceneID.LEVEL_5)
                mapPeriod = 4;

            if (id == SceneManager.SceneID.LEVEL_6)
                mapPeriod = 5;

            // For LEVEL_3, mapPeriod is 2, so the angle swings from -120 + 60 = -60 degrees to -30
            // degrees.
            angle = new Range(startAngle + mapPeriod * angleStep, startAngle + mapPeriod * angleStep,
                   startAngle + (mapPeriod + 1) * angleStep, angleSpeed);

            angle.growState = Range.GrowState.GROW_UP;

            if (mapPeriod == 0)
            {
                // On the first step the maximum is raised by 0.2 radians, so that swing runs
                // longer than the others.
                angle.Max += 0.2f;
            }
            
        }
    }
}
