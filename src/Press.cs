/*
 * A press that scrolls with the background and drives a hammer out and back along its local x axis
 * in an endless cycle. The value of range is the hammer's extension. After timeStayIn, a timer
 * action starts it growing at speedForward. Reaching the maximum fires an OnMax callback that
 * schedules the return at speedBack after timeStayOut and registers OnMin. The minimum callback
 * then schedules the next push and registers OnMax again. Update advances the timer and range and
 * shifts the hammer and telescope collision points by range. Draw places every part except the
 * base with the same shift, rotated by _rotation.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace StarAttack
{
    public class Press : GameObject
    {
        /// <summary>
        /// In cells: starts one cell right and two up, and is two cells wide by five tall, covering
        /// the five rows of crosses and blades Draw places from -2 to 2 cells.
        /// </summary>
        private readonly Rectangle hammerBase = new Rectangle(1 * Geom2DHelper.ALIGN, -2 * Geom2DHelper.ALIGN, 2 * Geom2DHelper.ALIGN, 5 * Geom2DHelper.ALIGN);
        /// <summary>
        /// Half a cell square. Only its points 2 and 3 follow range in Update, so this polygon
        /// stretches instead of moving.
        /// </summary>
        private readonly Rectangle telescopeBase = new Rectangle(1 * Geom2DHelper.ALIGN / 2, 1 * Geom2DHelper.ALIGN / 4, 1 * Geom2DHelper.ALIGN / 2, 1 * Geom2DHelper.ALIGN / 2);

        private Animation crossAnim;
        private Animation clockAnim;
        private Animation balkAnim;
        private Animation podstavkaAnim;
        private Animation bladeAnim;
        private Animation telescopeAnim;

        private Range range;
        private List<Vector2> hammer;
        private List<Vector2> telescope;

        private int timeStayIn;
        private float speedForward;
        private int timeStayOut;
        private float speedBack;
        private float bladeRotationSpeed;
        private float bladeRotation;
        private float rotationSpeed;

        public Press(Vector2 pos, float rotation, Range range, int timeStayIn, float speedForward, int timeStayOut, float speedBack, float bladeRotationSpeed)
            : base(pos, 0, new Rectangle(0, 0, Geom2DHelper.ALIGN, Geom2DHelper.ALIGN), 2) // 0 rotation!!!
        {
            this.range = range;
            this.timeStayIn = timeStayIn;
            this.speedForward = speedForward;
            this.timeStayOut = timeStayOut;
            this.speedBack = speedBack;
            this._rotation = rotation;
            this.bladeRotationSpeed = bladeRotationSpeed;

            this.balkAnim = new Animation(TextureManager.lvl2_press_balk);
            this.baseAnim = new Animation(TextureManager.lvl2_press_base);
            this.crossAnim = new Animation(TextureManager.lvl2_press_cross);
            this.clockAnim = new Animation(TextureManager.lvl2_press_clock);
            this.podstavkaAnim = new Animation(TextureManager.lvl2_press_podstavka);
            this.bladeAnim = new Animation(TextureManager.lvl2_press_blade);
            this.telescopeAnim = new Animation(TextureManager.lvl2_press_telescope);

            // Setup Polys
            SetCollisionType(CollisionDetector.CollisionType.POLY);
            AddCollisionPolygon(Geom2DHelper.MakeCollisionRectPoly(new Rectangle(0, 0, Geom2DHelper.ALIGN, Geom2DHelper.ALIGN)));
            // These lists are kept here and later changed element by element in Update rather than
            // replaced.
            this.hammer = Geom2DHelper.MakeCollisionRectPoly(hammerBase);
            AddCollisionPolygon(this.hammer);
            this.telescope = Geom2DHelper.MakeCollisionRectPoly(telescopeBase);
            AddCollisionPolygon(this.telescope);

            // This starts the first push; every later push is scheduled from the OnMin callback.
            GetTimer().ScheduleAction(delegate
            {
                range.speedPro100Ms = speedForward;
                range.growState = Range.GrowState.GROW_UP;

                AudioManager.PlaySound(AudioManager.press);
            }, timeStayIn);

            SetMaxCondition();
        }

        /// <summary>
        /// Each callback registers the opposite one, so each registration covers one half of the
        /// cycle and the two keep alternating.
        /// </summary>
        private void SetMaxCondition()
        {
            range.OnMax(delegate
            {
                GetTimer().ScheduleAction(delegate
                {
                    range.speedPro100Ms = speedBack;
                    range.growState = Range.GrowState.GROW_DOWN;
                }, timeStayOut);

                SetMinCondition();

                // Only presses whose rotationSpeed is still zero play the clank at full extension.
                if (rotationSpeed == 0) // без вращения шестерёнки говорят о какой-то хрени
                {
                    AudioManager.PlaySound(AudioManager.s40["klazanie 40nozhki.wav"]);
                }
            });
        }

        private void SetMinCondition()
        {
            range.OnMin(delegate
            {
                GetTimer().ScheduleAction(delegate
                {
                    range.speedPro100Ms = speedForward;
                    range.growState = Range.GrowState.GROW_UP;

                    AudioManager.PlaySound(AudioManager.press);
                }, timeStayIn);

                SetMaxCondition();
            });
        }

        /// <summary>
        /// Left empty, so contacts do not damage or affect the press itself.
        /// </summary>
        public override void OnCollision(GameObject go)
        {
        }

        public override bool IsTrash()
        {
            return IsScrolledDown(600);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            GetTimer().Update(gameTime);
            // The press moves at the scene's background scroll speed so it stays fixed to the
            // scenery.
            pos.Y += Misc.GetOffsetPro100Ms(gameTime, StarGame.GetScene().GetBgScrollSpeed());
            bladeRotation += Misc.GetOffsetPro100Ms(gameTime, bladeRotationSpeed);
            _rotation += Misc.GetOffsetPro100Ms(gameTime, rotationSpeed);

            range.Update(gameTime);

            // Each frame rebuilds the base rectangle and shifts every hammer point by range along
            // local x. For example, range 40 moves the whole hammer box 40 outward.
            for (int i = 0; i < hammer.Count; i++)
            {
                hammer[i] = Geom2DHelper.MakeCollisionRectPoly(hammerBase)[i] + new Vector2(range, 0);
            }

            // Only points 2 and 3 are shifted, so the telescope stretches with the hammer while
            // its other two points stay anchored.
            telescope[3] = Geom2DHelper.MakeCollisionRectPoly(telescopeBase)[3] + new Vector2(range, 0);
            telescope[2] = Geom2DHelper.MakeCollisionRectPoly(telescopeBase)[2] + new Vector2(range, 0);
        }
        
        public override void Draw(Camera camera)
        {
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // One segment is drawn per full cell of extension, trailing back from the hammer.
                // With range at 2.5 cells, i runs 0, 1, 2 and gives three segments.
                for (int i = 0; i < range / Geom2DHelper.ALIGN; i++)
                {
                    DrawRotatedFromCenter(camera, telescopeAnim, new Vector2(-i * Geom2DHelper.ALIGN, 0));
                }
            }

            // base.Draw runs between the telescope and the other parts, so the telescope is drawn
            // beneath the base and everything else on top.
            base.Draw(camera);

            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                DrawRotatedFromCenter(camera, crossAnim, new Vector2(1 * Geom2DHelper.ALIGN, -2 * Geom2DHelper.ALIGN));
                DrawRotatedFromCenter(camera, crossAnim, new Vector2(1 * Geom2DHelper.ALIGN, -1 * Geom2DHelper.ALIGN));
                DrawRotatedFromCenter(camera, crossAnim, new Vector2(1 * Geom2DHelper.ALIGN, 0 * Geom2DHelper.ALIGN));
                DrawRotatedFromCenter(camera, crossAnim, new Vector2(1 * Geom2DHelper.ALIGN, 1 * Geom2DHelper.ALIGN));
                DrawRotatedFromCenter(camera, crossAnim, new Vector2(1 * Geom2DHelper.ALIGN, 2 * Geom2DHelper.ALIGN));

                DrawRotatedFromCenter(camera, balkAnim, new Vector2(Geom2DHelper.ALIGN - 24, 0));
                DrawRotatedFromCenter(camera, balkAnim, new Vector2(Geom2DHelper.ALIGN + 24, 0));

                // Neighbouring gears take opposite signs so they counter-rotate, and the blades
                // below spin at twice this speed.
                DrawRotatedFromCenter(camera, clockAnim, new Vector2(Geom2DHelper.ALIGN, -Geom2DHelper.ALIGN - 32), -bladeRotation);
                DrawRotatedFromCenter(camera, clockAnim, new Vector2(Geom2DHelper.ALIGN, -Geom2DHelper.ALIGN / 2), bladeRotation);
                DrawRotatedFromCenter(camera, clockAnim, new Vector2(Geom2DHelper.ALIGN, Geom2DHelper.ALIGN / 2), -bladeRotation);
                DrawRotatedFromCenter(camera, clockAnim, new Vector2(Geom2DHelper.ALIGN, Geom2DHelper.ALIGN + 32), bladeRotation);

                DrawRotatedFromCenter(camera, podstavkaAnim, new Vector2(2 * Geom2DHelper.ALIGN, -2 * Geom2DHelper.ALIGN));
                DrawRotatedFromCenter(camera, podstavkaAnim, new Vector2(2 * Geom2DHelper.ALIGN, -1 * Geom2DHelper.ALIGN));
                DrawRotatedFromCenter(camera, podstavkaAnim, new Vector2(2 * Geom2DHelper.ALIGN, 0 * Geom2DHelper.ALIGN));
                DrawRotatedFromCenter(camera, podstavkaAnim, new Vector2(2 * Geom2DHelper.ALIGN, 1 * Geom2DHelper.ALIGN));
                DrawRotatedFromCenter(camera, podstavkaAnim, new Vector2(2 * Geom2DHelper.ALIGN, 2 * Geom2DHelper.ALIGN));
                
                DrawRotatedFromCenter(camera, bladeAnim, new Vector2(2 * Geom2DHelper.ALIGN, -2 * Geom2DHelper.ALIGN), -bladeRotation * 2);
                DrawRotatedFromCenter(camera, bladeAnim, new Vector2(2 * Geom2DHelper.ALIGN, -1 * Geom2DHelper.ALIGN), bladeRotation * 2);
                DrawRotatedFromCenter(camera, bladeAnim, new Vector2(2 * Geom2DHelper.ALIGN, 0 * Geom2DHelper.ALIGN), -bladeRotation * 2);
                DrawRotatedFromCenter(camera, bladeAnim, new Vector2(2 * Geom2DHelper.ALIGN, 1 * Geom2DHelper.ALIGN), bladeRotation * 2);
                DrawRotatedFromCenter(camera, bladeAnim, new Vector2(2 * Geom2DHelper.ALIGN, 2 * Geom2DHelper.ALIGN), -bladeRotation * 2);
            }
        }

        private void DrawRotatedFromCenter(Camera camera, Animation anim, Vector2 offset)
        {
            DrawRotatedFromCenter(camera, anim, offset, 0);
        }

        private void DrawRotatedFromCenter(Camera camera, Animation anim, Vector2 offset, float rotation)
        {
            // Every part is centred on its own image centre and placed at the middle of the
            // one-cell base plus its offset. Range is added to that offset before rotating by
            // _rotation, so all these parts travel with the hammer while baseAnim stays put.
            Vector2 center = new Vector2(anim.Image.Width / 2, anim.Image.Height / 2);
            camera.Draw(anim.Image, pos + new Vector2(Geom2DHelper.ALIGN / 2, Geom2DHelper.ALIGN / 2) + Geom2DHelper.RotatePoint(offset + new Vector2(range, 0), _rotation), _rotation + rotation, center, drawColor);
        }

        /// <summary>
        /// rotationSpeed is zero unless set here, and a nonzero value also silences the clank at
        /// full extension.
        /// </summary>
        public void SetRotationSpeed(float rotationSpeed)
        {
            this.rotationSpeed = rotationSpeed;
        }
    }
}
