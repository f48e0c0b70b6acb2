/*
 * An enemy that falls and splits. Each update adds 1 to Y and then its own speed after the base
 * update. On death, while lives remain, it spawns two copies with one less life, 32 units left and
 * right, drifting apart. Starting with lives 2 gives 1 + 2 + 4 = 7 enemies in all.
 */
using Microsoft.Xna.Framework;


namespace StarAttack
{
    class HydraEnemy:Enemy
    {
        int lives;

        public HydraEnemy(Vector2 pos, int lives):
            base(pos, 10, new Rectangle(0, 0, 32, 32), 1, 1)
        {
            this.baseAnim = new Animation( TextureManager.hydraEnemyAnim );
            this.deathAnim = new Animation(TextureManager.hydraEnemyDeathAnim);

            this.lives = lives;
            SetCollisionRadius(16);
        }

        protected override int GetHeadCostValue()
        {
            return 1;
        }

        protected override void PlayDeathSound()
        {
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // This fixed step is per call and does not depend on gameTime.
            pos.Y += 1.0f;

            this.pos += this.speed;
        }

        public override void OnDeath()
        {
            // add 2 more enemies
            if (lives > 0)
            {
                HydraEnemy enemy1 = new HydraEnemy(this.pos + new Vector2(32, 0), lives - 1);
                enemy1.speed = new Vector2(0.2f, 0.0f);
                StarGame.sceneManager.Add(enemy1);

                HydraEnemy enemy2 = new HydraEnemy(this.pos + new Vector2(-32, 0), lives - 1);
                enemy2.speed = new Vector2(-0.2f, 0.0f);
                StarGame.sceneManager.Add(enemy2);
            }
        }
    }
}
