/*
 * An enemy ground turret that scrolls with the background and fires three green cannon shells at
 * once. The constructor loads its animations and schedules Aim on the object's timer. Update
 * advances that timer together with the base update, the background movement and the cannonsRot
 * pulser. Draw and Aim use the same three angles: cannonAngle plus _rotation plus the pulser
 * value, offset by +π/4, -π/4 and 0. Because of this, shells leave from where the barrels are
 * drawn.
 */
using Microsoft.Xna.Framework;
using System;

namespace StarAttack
{
  public class Vulkan : Enemy
  {
    private Animation tsokolAnim;
    private Animation cannonAnim;
    private Animation cannonDestructedAnim;
    private Animation roofAnim;

    private float cannonAngle;
    /// <summary>
    /// Its current value is cast to Range and added to every cannon angle, so the barrels and their
    /// shots sweep together.
    /// </summary>
    private Pulser cannonsRot = new Pulser( 0, -.3f, .3f, .05f );

    public Vulkan(Vector2 pos, float moveSpeed) : base(pos, moveSpeed, new Rectangle(0, 0, 384, 384), Balance.VULKAN_HP, Balance.VULKAN_COLLISION_DAMAGE)
    {
      baseAnim = TextureManager.lvl6_vulkan_base.MakeAnim();
      deathAnim = TextureManager.littleExplosionAnim.MakeAnim();
      tsokolAnim = TextureManager.lvl6_vulkan_tsokol.MakeAnim();
      roofAnim = TextureManager.lvl6_vulkan_roof.MakeAnim();
      cannonAnim = TextureManager.lvl6_vulkan_cannon.MakeAnim();
      cannonDestructedAnim = TextureManager.lvl6_vulkan_cannon_destructed.MakeAnim();

      SetCollisionRadius(64);

      pos.X += 32; // fix pos
      
      GetTimer().ScheduleAction( Aim, Balance.VULKAN_AIM_RATE, true );
    }

    public override void DrawShadow(Camera camera)
    {
      //nothing
    }

    protected override int GetHeadCostValue()
    {
      return Balance.VULKAN_POINTS;
    }

    protected override void PlayDeathSound()
    {
      AudioManager.PlaySound(AudioManager.xpl2);
      // Places the explosion 64 up and left of the turret center.
      StarGame.sceneManager.Add(new Explosion(new Vector2(GetCenter().X - 64, GetCenter().Y - 64), TextureManager.explosionAnim, TextureManager.explosionChunkAnim));
      
      Bonus.BonusExplosion(GetCenter(), 16, Bonus.BonusType.LITTLE_POWER);
    }

    public override void Update(GameTime gameTime)
    {
      base.Update(gameTime);
      MoveAsBg(gameTime);
      cannonsRot.Update(gameTime);
      GetTimer().Update(gameTime);
    }

    public override void Draw(Camera camera)
    {
      if (Misc.dbgDraw != Misc.DbgDraw.ONLYPOLY)
      {
        //draw base
        camera.Draw(baseAnim, pos + new Vector2(-32, 0), Background.bgGrayColor );

        camera.Draw(tsokolAnim, GetCenter(), Background.bgGrayColor, 0f);
        
        //Draw cannonsw
        Animation anim;
        anim = hp > 0 ? cannonAnim : cannonDestructedAnim;
        
        // While hp is positive, the three barrels are drawn around the center, pivoting at (16,
        // 24) in the barrel image. The long added constant is π/4.
        if (hp > 0)
        {
          camera.Draw(anim, GetCenter(), drawColor, cannonAngle + _rotation + 0.78539816339744830961566084581988f + (Range)cannonsRot, new Vector2(16, 24));
          camera.Draw(anim, GetCenter(), drawColor, cannonAngle + _rotation - 0.78539816339744830961566084581988f + (Range)cannonsRot, new Vector2(16, 24));
          camera.Draw(anim, GetCenter(), drawColor, cannonAngle + _rotation + (Range)cannonsRot, new Vector2(16, 24));
        }
        else
        {
          // Once hp is not positive, no barrels are drawn and the turret stops colliding.
          SetCollisible(false);
        }
      }
      DrawDbgInfo(camera);
      foreach (MyParticleEffect item in effects)
      {
        item.Draw(camera);
      }
    }

    public override void OnDeath()
    {
      base.OnDeath();
      SetCollisible(false); // bypass collider
    }

    public override bool IsTrash()
    {
      // The turret is removed only after scrolling off the bottom, not on death, so the base keeps
      // being drawn after it is destroyed.
      return IsScrolledDown();
    }

    /// <summary>
    /// Fires one shell per barrel, then plays one sound. It does nothing once the turret is dead.
    /// </summary>
    private void Aim()
    {
      if (IsDead())
      {
        return;
      }

      //shoot !
      //each of cannon
      Vector2 pos = GetCenter() + Geom2DHelper.MakeTentakle(cannonAngle + _rotation + (float)Math.PI / 4 + (Range)cannonsRot, -72);
      Vector2 dest = pos - GetCenter();
      dest.Normalize();
      dest *= Balance.VULKAN_PROJECTILE_SPEED;
      // Adds the background scroll speed to Y so the shell moves relative to the scrolling ground.
      // With speed v and scroll s, a shell aimed straight sideways moves by (±v, s).
      dest.Y += StarGame.GetScene().GetBgScrollSpeed();

      EnemyProjectile p = new EnemyProjectile(pos, new Rectangle(0, 0, 16, 16),
                      TextureManager.bullet_cannon_16[TextureManager.BULLET_GREEN].MakeAnim(),
                      Balance.VULKAN_PROJECTILE_DAMAGE, dest, true, 8);
      StarGame.sceneManager.Add(p);

      EmmitCannonSteam(p.GetCenter(), 250);

      // Second barrel, at -π/4, built with the same steps.
      pos = GetCenter() + Geom2DHelper.MakeTentakle(cannonAngle + _rotation - (float)Math.PI / 4 + (Range)cannonsRot, -72);
      dest = pos - GetCenter();
      dest.Normalize();
      dest *= Balance.VULKAN_PROJECTILE_SPEED;
      dest.Y += StarGame.GetScene().GetBgScrollSpeed();

      p = new EnemyProjectile(pos, new Rectangle(0, 0, 16, 16),
                      TextureManager.bullet_cannon_16[TextureManager.BULLET_GREEN].MakeAnim(),
                      Balance.VULKAN_PROJECTILE_DAMAGE, dest, true, 8);
      StarGame.sceneManager.Add(p);
      
      EmmitCannonSteam(p.GetCenter(), 250);

      // Middle barrel, with no π/4 offset.
      pos = GetCenter() + Geom2DHelper.MakeTentakle(cannonAngle + _rotation + (Range)cannonsRot, -72);
      dest = pos - GetCenter();
      dest.Normalize();
      dest *= Balance.VULKAN_PROJECTILE_SPEED;
      dest.Y += StarGame.GetScene().GetBgScrollSpeed();

      p = new EnemyProjectile(pos, new Rectangle(0, 0, 16, 16),
                      TextureManager.bullet_cannon_16[TextureManager.BULLET_GREEN].MakeAnim(),
                      Balance.VULKAN_PROJECTILE_DAMAGE, dest, true, 8);
      StarGame.sceneManager.Add(p);
      
      EmmitCannonSteam(p.GetCenter(), 250);

      AudioManager.PlaySound(AudioManager.cannon_shoot);
    }
  }
}
