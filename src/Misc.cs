using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
    /* A little break in our code, 
     * this is a class with bunch of useful functions 
     * which are used widely in our game, 
     * in addition this is grammar comment
     * only for some of those functoins. = =*/
    public class Misc
    {
        public static int bg_inertia = 0;
        public const float PIDIV2 = MathHelper.PiOver2;
        public const float PIDIV4 = MathHelper.PiOver4;

        /* random in our game */
        public static Random rand = new Random();


        /* for debugging purpose, if set
         * we can see the collision box of each 
         * gameobject. */
        public enum DbgDraw
        {
            NONE,       //draw nothing
            AABB,       //draw axis-aligned bounding boxes
            POLY,
            ONLYPOLY,
            POLYANDAABB,
        };
        public static DbgDraw dbgDraw = Settings.dbgDraw;
        public static Color dbgDrawColor = Color.Green;

        public GraphicsDeviceManager graphicsDeviceManager;

        public static int screenWidth;
        public static int screenHeight;
        public static int worldWidth;
        public static bool dontScrollWallsAnymore;

        /* time for profiling */
        private static int profiling_time = 0;

        /* if the touch panel slide azimuth angle near by 
         * the x-axis will treat it as 0, we also have this
         * on top bottom and top axises.*/
        public static float DEADZONE = 0.125f;

        /* usefule vectors, gereral math operation of vector 
         * in unmanaged source code will based on origin, so
         * sometimes we can save space by reserving these vectors.*/
        public readonly static Vector2 v0 = Vector2.Zero;
        public readonly static Vector2 v1 = Vector2.One;
        public readonly static Vector2 v2 = new Vector2(2);
        public readonly static Vector2 v4 = new Vector2(4);
        public readonly static Vector2 v6 = new Vector2(6);
        public readonly static Vector2 v8 = new Vector2(8);
        public readonly static Vector2 v12 = new Vector2(12);
        public readonly static Vector2 v16 = new Vector2(16);
        public readonly static Vector2 v24 = new Vector2(24);
        public readonly static Vector2 v32 = new Vector2(32);
        public readonly static Vector2 v48 = new Vector2(48);
        public readonly static Vector2 v64 = new Vector2(64);
        public readonly static Vector2 v96 = new Vector2(96);
        public readonly static Vector2 v128 = new Vector2(128);
        public readonly static Vector2 v192 = new Vector2(192);
        public readonly static Vector2 v256 = new Vector2(256);
        public readonly static Vector2 v384 = new Vector2(384);
        public readonly static Vector2 v512 = new Vector2(512);
        public static Rectangle titleSafeArea = new Rectangle(128, 0, 1024, 720);

        public Misc(GraphicsDeviceManager graphicsDeviceManager) 
        {
            this.graphicsDeviceManager = graphicsDeviceManager;
            var width = graphicsDeviceManager.GraphicsDevice.Viewport.Width;
            screenWidth = width;
            // The world is two screens wide, taken from the viewport at construction; these
            // statics stay stale if the viewport later changes.
            worldWidth = screenWidth * 2;
            screenHeight = graphicsDeviceManager.GraphicsDevice.Viewport.Height;
        }

        public bool chance(int x)
        {
            // Next(100) yields 0..99, so x is a percentage: 0 or less never succeeds, 100 or more
            // always does, and 30 succeeds 30 times in 100.
            return x > rand.Next(100);
        }

        public static void WriteLine()
        {
            WriteLine("");
        }
        
        public static void Warn(Object obj)
        {
            WriteLine(obj);
        }

        public static void Log(Object obj)
        {
            WriteLine(obj);
        }
        
        public static void Error(Object obj)
        {
            WriteLine(obj);
        }

        public static void WriteLine(Object obj)
        {
            if (obj != null)
                Console.WriteLine(obj.ToString());
            else
                Console.WriteLine("null");
        }

        /*
           Input is number of vectors we need.
           we can get different angles of vectors
           with uniform distribution and random
           speed value.
           e.g. when a number of bullets need to diffuse 
           randomly to around from enemy
           magic numbers mean nothing, just want 
           a better random distribution, of course 
           with faster "speed", also can be result in a worse one. 
        */
        public static Vector2[] GetVectorsRandomFromCenter(int count)
        {
            Vector2[] vectors = new Vector2[count];
            // Slot width in degrees; count 8 gives 45, so the vectors sit at 0, 45, ... 315 and
            // never repeat 360.
            float dr = 360f / count;
            for (int i = 0; i < count; ++i)
            {
                // Next's bounds are derived from dr, so count must be positive; 0 makes dr
                // infinite and the cast undefined. Dividing by 100f keeps the fraction, so
                // variation is a fractional offset in degrees and can be negative.
                float variation = rand.Next((int)(-dr * 100 / 2), (int)(dr + 50)) / 100f;
                // The angle is the i-th slot dr * i shifted by variation; with count 4, dr is 90
                // and i = 2 with variation 1 gives 181 degrees.
                vectors[i] = GetLinearSpeed(dr * i + variation);
            }
            return vectors;
        }
        /* 
           Different with GetVectorsRandomFromCenter(), 
           the difference within the final vectors is 
           uniform by angle.
        */
        public static Vector2[] GetVectorsCircularFromCenter(int count)
        {
            Vector2[] vectors = new Vector2[count];
            float dr = 360f / count;
            for (int i = 0; i < count; ++i)
            {
                vectors[i] = GetLinearSpeed(i * dr);
            }
            return vectors;
        }

        /* get x axis component vector with specific angle */
        private static float GetLinearSpeedX(float angle)
        {
            return (float)System.Math.Cos(angle * System.Math.PI / 180);
        }

        /* get y axis component vector with specific angle */
        private static float GetLinearSpeedY(float angle)
        {
            return (float)System.Math.Sin(angle * System.Math.PI / 180);
        }

        /* get component vectors with specific angle */
        private static Vector2 GetLinearSpeed(float angle)
        {
            return new Vector2(GetLinearSpeedX(angle), GetLinearSpeedY(angle));
        }

        /* update offset with constant speed */
        public static float GetOffsetPro100Ms(GameTime gameTime, float speedPro100Ms)
        {
            // Speed is given per 100 ms, so the result scales with frame time; 5 per 100 ms over a
            // 16 ms frame gives 0.8.
            return (float)(speedPro100Ms * gameTime.ElapsedGameTime.TotalMilliseconds / 100);
        }

        /* screen height divided by number of chars in column of map */
        public static float GetStepY()
        {
            // Height of one map row in pixels; 720 with 20 chars per column would give 36.
            return (float)screenHeight / (float)MapParser.CHARS_IN_COLUMN;
        }

        /* get radians with source and target position */ 
        public static float AngleToTarget(Vector2 src, Vector2 target)
        {
            Vector2 dir = target - src;
            // Atan2 measures from the +X axis, and adding 90 degrees turns that into a rotation
            // where a target straight above the source (negative Y on screen) gives 0.
            return (float)Math.Atan2(dir.Y, dir.X) + MathHelper.ToRadians(90);
        }

        /* for profiling */
        public static void BeginProfiling()
        {
            profiling_time = Environment.TickCount;
        }

        /* get time gap from last call of BeginProfiling or EndProfiling */
        public static int EndProfiling()
        {
            // TickCount is a wrapping int in milliseconds, and the subtraction still gives the
            // right gap across one wrap. The start is reset here, so consecutive calls measure
            // back-to-back segments.
            var tmp = Environment.TickCount - profiling_time;
            profiling_time = Environment.TickCount;
            return tmp;
        }
        
        /* Print time gap with specific message */
        public static void EndProfilingPrint(string msg)
        {
            Misc.WriteLine(msg + " in " + Misc.EndProfiling() + "ms.");
        }

        /* Print time gap with specific message if time gap bigger than timeLeak
         * timeLeak can be 0*/
        public static void EndProfilingPrintIf(int timeLeak, string msg)
        {
            // The gap is taken once and the same value is compared and printed.
            int gap = EndProfiling();
            if (gap > timeLeak)
            {
                Misc.WriteLine(msg + " in " + gap + "ms.");
            }
        }

        /* Print time gap with common message "Time" if time gap bigger than timeLeak */
        public static void EndProfilingPrintIf(int timeLeak)
        {
            // Same order as the overload above: the printed value is the compared gap.
            int gap = EndProfiling();
            if (gap > timeLeak)
            {
                Misc.WriteLine("Time in " + gap + "ms.");
            }
        }
        
        /* get a random color */
        public static Color GetRandomColor()
        {
            // Next(255) returns 0..254, so full 255 is never produced in any channel.
            return new Color(rand.Next(255), rand.Next(255), rand.Next(255));
        }

        /* on keyboard down if k is released at previous frame */
        public static bool IsKeyPressedDown(Keys k)
        {
            // Edge detection relies on StarGame.oldKeyboardState holding last frame's state;
            // without that, a held key would report true every frame.
            return Keyboard.GetState().IsKeyDown(k) && StarGame.oldKeyboardState.IsKeyUp(k);
        }

        /* on control pad button down if buttons is released at previous frame */
        public static bool OnButtonDown(Buttons b)
        {
            var state = GamePad.GetState(PlayerIndex.One);
            return state.IsButtonDown(b) && StarGame.oldGamePadStates[0].IsButtonUp(b);
        }

        /* same with OnButtonDown(Buttons b), but can specify PlayerIndex */
        public static bool OnButtonDown(PlayerIndex playerIndex, Buttons b)
        {
            // Maps PlayerIndex to the slot in StarGame.oldGamePadStates; the states array must
            // hold four entries.
            int index = 0;
            switch(playerIndex)
            {
                case PlayerIndex.One:
                    index = 0;
                    break;
                case PlayerIndex.Two:
                    index = 1;
                    break;
                case PlayerIndex.Three:
                    index = 2;
                    break;
                case PlayerIndex.Four:
                    index = 3;
                    break; 
            }
            var state = GamePad.GetState(playerIndex);
            return state.IsButtonDown(b) && StarGame.oldGamePadStates[index].IsButtonUp(b);
        }

        /* left thumbstick pushed up or down past the deadzone since previous frame */
        public static bool OnThumbstickDown(Buttons b)
        {
            switch (b)
            {
                case Buttons.DPadUp:
                    var current = GamePad.GetState(PlayerIndex.One);
                    // True only on the frame the stick crosses DEADZONE upward, so holding the
                    // stick fires once, like a D-pad press. Any other button value returns false.
                    return current.ThumbSticks.Left.Y >= DEADZONE && StarGame.oldGamePadStates[0].ThumbSticks.Left.Y < DEADZONE;
                case Buttons.DPadDown:
                     var current2 = GamePad.GetState(PlayerIndex.One);
                     return current2.ThumbSticks.Left.Y <= -DEADZONE && StarGame.oldGamePadStates[0].ThumbSticks.Left.Y > -DEADZONE;
                default:
                    return false;
            }
        }

        public static bool OnRightTriggerDown()
        {
            var current = GamePad.GetState(PlayerIndex.One);
            // Fires once when the right trigger crosses DEADZONE, using the same threshold as the
            // thumbstick.
            return current.Triggers.Right >= DEADZONE && StarGame.oldGamePadStates[0].Triggers.Right < DEADZONE;
        }
             

        /* to update the game object with scrolling speed */
        public static void ScrollAsBg(GameTime gameTime, GameObject go)
        {
            // Moves the object down by the scene's background scroll speed so it stays fixed
            // relative to the scrolling backdrop.
            go.pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
        }

        public static Vector2 GetScreenCenter()
        {
            // Uses a fixed 1280x720 layout rather than screenWidth and screenHeight, to match
            // titleSafeArea.
            return new Vector2(1280 / 2, 720 / 2);
        }

        public static void DrawTextOnScreen(object txt)
        {
            Level.dbgOutput = txt.ToString();
        }

        public static Vector2 GetRandomOffset(int min, int max)
        {
            // max is exclusive in Next, and min must not exceed max or Next throws.
            return new Vector2(rand.Next(min, max), rand.Next(min, max));
        }

        public static Explosion GetRandomExplosion(Vector2 epicenter, int radius, AnimationFlyweight explosionAnim, AnimationFlyweight chunkAnim)
        {
            float angle = MathHelper.ToRadians((float)rand.Next(360));
            // radius + 1 makes radius itself reachable; reach is 0..radius inclusive.
            float reach = (float)rand.Next(radius + 1);

            Vector2 pos = epicenter + Geom2DHelper.MakeTentakle(angle, reach);

            // About 65% of explosions use the supplied animation and the rest use the steam
            // animation.
            return new Explosion(pos, rand.NextDouble() < 0.65 ? explosionAnim : TextureManager.explosionSteamAnim, chunkAnim);
        }

        public static string FillWithZeroLead(string score, int digitsNo)
        {
            // Pads to digitsNo characters; if score is already that long or longer, the loop does
            // not run and score is returned unchanged, never truncated.
            digitsNo -= score.Length;
            for (int i = 0; i < digitsNo; i++)
                score = "0" + score;
           
            return score;
        }

        public static void DrawStampObjectsVertical(Camera camera, Animation anim, Vector2 leftBottom, Color alpha, int objNo, SpriteEffects e = SpriteEffects.None)
        {
            for (int i = 0; i < objNo; i++)
            {
                // Each copy sits one full image height above the previous one, so the bottom
                // copy's bottom edge rests on leftBottom; objNo of 0 or less draws nothing.
                camera.GetSpriteBatch().Draw(anim.Image, leftBottom + new Vector2(0, -anim.Image.Height * (i + 1)), null, alpha, 0.0f, v0, 1.0f, e, 1.0f);
            }
        }
    }
}
