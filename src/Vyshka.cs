/*
 * Rotated background tower drawn from several parts placed around a computed center with
 * MakeTentakle offsets: two matjuk images on opposite sides, a proj image and a roof, all tinted
 * gray. rrr, a Pulser built from ±coverage and advanced in every Update, is added to the rotation
 * of proj and beam, so both swing back and forth. DrawBeam is a separate public call so the beam
 * can be drawn on its own. Passing ccw sets the pulser's growState to GROW_DOWN.
 */
using Microsoft.Xna.Framework;
using System;

namespace StarAttack
{
    public class Vyshka : EarthTower
    {
        Animation roof;
        Animation matjuk;
        Animation proj;
        Animation beam;


        /// <summary>
        /// Static, so every instance shares it. The pulser bounds are built from it as -0.6 and
        /// +0.6.
        /// </summary>
        static float coverage = 0.6f;

        Pulser rrr = new Pulser(0, -1 * coverage, coverage, 0.15f);

        public Vyshka(Vector2 pos, float angle, bool ccw)
            : base(pos, TextureManager.lvl6_bg_vyshka, angle)
        {
            this.roof = TextureManager.lvl6_bg_vyshka_roof.MakeAnim();
            this.matjuk = TextureManager.lvl6_bg_vyshka_rupor.MakeAnim();
            this.proj = TextureManager.lvl6_bg_vyshka_projector.MakeAnim();
            this.beam = TextureManager.lvl6_bg_vyshka_beam.MakeAnim();
            if (ccw) rrr.growState = Range.GrowState.GROW_DOWN;
        }

        public override void Draw(Camera camera)
        {
            // Draws nothing when the debug flag for earth and walls only is on.
            if (Scene.dbgDraowOnlyEarthAndWalls) return;
            // drawColor is set to the background gray for this draw only and restored at the end,
            // so code elsewhere still sees the object's own color.
            Color c = this.drawColor;
            this.drawColor = Background.bgGrayColor;
            base.Draw(camera);

            // In ONLYPOLY debug mode only the base is drawn. The debug line and point use the same
            // positions as the parts.
            if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
            {
                // dbg line
                PrimitivePainter.DrawLine(GetProjector(), GetCenterOfVyshka());
                PrimitivePainter.DrawPoint(GetCenterOfVyshka());

                camera.Draw(this.matjuk.Image, GetRightMatjuk(), this._rotation, Misc.v32, this.drawColor);
                // The left matjuk is the same image turned an extra half turn.
                camera.Draw(this.matjuk.Image, GetLeftMatjuk(), this._rotation + (float)Math.PI, Misc.v32, this.drawColor);
                // A quarter turn plus rrr's current offset, so proj sweeps with the pulser.
                camera.Draw(this.proj.Image, GetProjector(), this._rotation + (float)(Math.PI / 2) + (float)rrr, new Vector2(0, 32), this.drawColor);

                camera.Draw(this.roof.Image, GetCenter()
                    + Geom2DHelper.MakeTentakle(this._rotation + (float)(Math.PI / 2), 4)
                    + Geom2DHelper.MakeTentakle(this._rotation, -10), this._rotation, this.drawColor);
            }
            this.drawColor = c;

        }
        public void DrawBeam(Camera camera)
        {
            // The same pulser offset as proj but without the quarter turn, and with no tint
            // argument.
            camera.Draw(this.beam.Image, GetProjector(), this._rotation + (float)(float)(Range)rrr, new Vector2(96, 0));
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            rrr.Update(gameTime);
        }

       

        /// <summary>
        /// Every part position starts from here: the center plus MakeTentakle offsets of 10 along
        /// rotation + pi and 6 along rotation + pi/2.
        /// </summary>
        public Vector2 GetCenterOfVyshka()
        {
            return GetCenter()
                + Geom2DHelper.MakeTentakle(this._rotation + (float)Math.PI, 10)
                + Geom2DHelper.MakeTentakle(this._rotation + (float)(Math.PI / 2), 6);
        }
        public Vector2 GetRightMatjuk()
        {
            return GetCenterOfVyshka()
                + Geom2DHelper.MakeTentakle(this._rotation + (float)(Math.PI), 10)
                + Geom2DHelper.MakeTentakle(this._rotation + (float)(Math.PI / 2), 64);
        }

        /// <summary>
        /// Matches GetRightMatjuk except that the 64 is negated, so the two sit at mirror positions
        /// across the tower's axis.
        /// </summary>
        public Vector2 GetLeftMatjuk()
        {
            return GetCenterOfVyshka()
                + Geom2DHelper.MakeTentakle(this._rotation + (float)(Math.PI), 10)
                + Geom2DHelper.MakeTentakle(this._rotation + (float)(Math.PI / 2), -64);
        }

        public Vector2 GetProjector()
        { 
            return GetCenterOfVyshka()
                + Geom2DHelper.MakeTentakle(this._rotation + (float)Math.PI, 32)
                + Geom2DHelper.MakeTentakle(this._rotation + (float)(Math.PI / 2), -3);
        }

        public override bool IsTrash()
        {
            // Removed once it has scrolled past its image height plus 576 (64 + 512).
            return IsScrolledDown(baseAnim.Image.Height + 64 + 512);
        }
    }
}
