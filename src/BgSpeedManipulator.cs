/*
 * An invisible, delayed scene object that retunes the background scroll speed. The constructor
 * schedules OnStart on the object's timer after startDelay, and Update ticks that timer. OnStart
 * sets the scene's scroll-speed range to move toward dest at rate bgChangeSpeed, then marks this
 * object as trash.
 */
using Microsoft.Xna.Framework;
using System;

namespace StarAttack
{
  public class BgSpeedManipulator : GameObject
  {
    private bool trash;
    private float bgChangeSpeed, dest;
    public BgSpeedManipulator(int startDelay, float bgChangeSpeed, float dest) : base( Vector2.Zero, 0, new Microsoft.Xna.Framework.Rectangle(), -1 )
    {
      GetTimer().ScheduleAction(OnStart, startDelay);
      baseAnim = new Animation(TextureManager.voidAnim);

      this.bgChangeSpeed = bgChangeSpeed;
      this.dest = dest;
    }

    public override bool IsTrash()
    {
      return trash;
    }

    public void OnStart()
    {
      StarGame.GetScene().bgScrollSpeed.speedPro100Ms = bgChangeSpeed;
      
      if (dest < StarGame.GetScene().bgScrollSpeed)
      {
        StarGame.GetScene().bgScrollSpeed.Min = dest;// avoid continious update of bgscroll speed
        StarGame.GetScene().bgScrollSpeed.growState = Range.GrowState.GROW_DOWN;
      }
      else if (dest > StarGame.GetScene().bgScrollSpeed)
      {
        StarGame.GetScene().bgScrollSpeed.Max = dest; ;
        StarGame.GetScene().bgScrollSpeed.growState = Range.GrowState.GROW_UP;
      }
      else
      {
        // Here dest already equals the current speed, so the speed is held.
        StarGame.GetScene().bgScrollSpeed.growState = Range.GrowState.FIX;
      }

      trash = true;
    }

    public override void OnCollision(GameObject go)
    {
    }

    /// <summary>
    /// The timer advances only here, so OnStart never runs unless this object is updated.
    /// </summary>
    public override void Update(GameTime gameTime)
    {
      base.Update(gameTime);
      GetTimer().Update(gameTime);
    }
  }
}
