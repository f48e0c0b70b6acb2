/*
 * Spawns cloud positions just above the top of the view on a repeating timer, moves every cloud
 * down each frame and draws them all with one shared animation at a faint tint. No cloud is ever
 * removed, and IsTrash keeps the generator alive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace StarAttack
{
    public class CloudGenerator : GameObject
    {
        Animation anim;
        List<Vector2> clouds = new List<Vector2>();
        Color alf = new Color(0.3f, 0.3f, 0.3f, 0.3f);

        public CloudGenerator(AnimationFlyweight cloud, float CPS)
            : base(Vector2.Zero, 0f, default(Rectangle), -1)
        {
            this.anim = cloud.MakeAnim();
            // Repeats every 1000/CPS ms, truncated to int: CPS 3 gives 333 ms. X comes from
            // Misc.rand.Next(64, 960) and Y starts at -128.
            GetTimer().ScheduleAction(() =>
            {
                clouds.Add(new Vector2(Misc.rand.Next(64, 960), -128));
            }, (int)(1000 / CPS), true);

        }

        public override void Update(GameTime gameTime)
        {
            GetTimer().Update(gameTime);

            for (int i = 0; i < clouds.Count; i++)
            {
                clouds[i] = new Vector2(clouds[i].X, clouds[i].Y +  Misc.GetOffsetPro100Ms(gameTime,10));
            }

            // While the level background's posY is strictly between 60 and 105, the timer is
            // updated three times per frame instead of once, so spawning speeds up.
            if (StarGame.GetLevel().bg.posY > 60 && StarGame.GetLevel().bg.posY < 105)
            {
               GetTimer().Update(gameTime);
               GetTimer().Update(gameTime);
            }
        }

        public override void Draw(Camera camera)
        {
            foreach (var item in clouds)
            {
                camera.Draw(anim, item, alf);
            }
        }
        public override bool IsTrash()
        {
            return false;
        }

        public override void OnCollision(GameObject go)
        {
        }
    }
}
