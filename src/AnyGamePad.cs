/*
 * Edge-detects gamepad input across all four pads. Each method polls GamePad.GetState for players
 * One to Four in order. It compares each live state with the matching entry of
 * StarGame.oldGamePadStates, where index 0 is One and index 3 is Four. A check succeeds only when
 * the control is active now and was inactive in that stored state, so a held control reports once
 * rather than on every poll, provided the array holds the earlier poll. The first pad that matches
 * ends the search, so later pads are not polled. Analog controls count as active once they pass
 * Misc.DEADZONE.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace StarAttack
{
  public class AnyGamePad
  {
    /// <summary>
    /// Returns true if any pad has button b pressed now but released in its stored state. It does
    /// not say which pad; the overload with playerIndex does that.
    /// </summary>
    public static bool OnButtonDown( Buttons b )
    {
      GamePadState state0 = GamePad.GetState(PlayerIndex.One);
      if (state0.IsButtonDown(b) && StarGame.oldGamePadStates[0].IsButtonUp(b))
      {
        return true;
      }
      GamePadState state1 = GamePad.GetState(PlayerIndex.Two);
      if (state1.IsButtonDown(b) && StarGame.oldGamePadStates[1].IsButtonUp(b))
      {
        return true;
      }
      GamePadState state2 = GamePad.GetState(PlayerIndex.Three);
      if (state2.IsButtonDown(b) && StarGame.oldGamePadStates[2].IsButtonUp(b))
      {
        return true;
      }
      GamePadState state3 = GamePad.GetState(PlayerIndex.Four);
      if (state3.IsButtonDown(b) && StarGame.oldGamePadStates[3].IsButtonUp(b))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Runs the same test as the other overload, but also reports which pad pressed b. If two pads
    /// press b in the same poll, the lower player index wins because pads are checked from One to
    /// Four.
    /// </summary>
    public static bool OnButtonDown( Buttons b, out PlayerIndex playerIndex )
    {
      // This is assigned before any check because an out parameter must be set on every path. When
      // the method returns false the value is still One, so callers must check the return value
      // before using it.
      playerIndex = PlayerIndex.One;
      GamePadState state0 = GamePad.GetState(PlayerIndex.One);
      if (state0.IsButtonDown(b) && StarGame.oldGamePadStates[0].IsButtonUp(b))
      {
        playerIndex = PlayerIndex.One;
        return true;
      }
      GamePadState state1 = GamePad.GetState(PlayerIndex.Two);
      if (state1.IsButtonDown(b) && StarGame.oldGamePadStates[1].IsButtonUp(b))
      {
        playerIndex = PlayerIndex.Two;
        return true;
      }
      GamePadState state2 = GamePad.GetState(PlayerIndex.Three);
      if (state2.IsButtonDown(b) && StarGame.oldGamePadStates[2].IsButtonUp(b))
      {
        playerIndex = PlayerIndex.Three;
        return true;
      }
      GamePadState state3 = GamePad.GetState(PlayerIndex.Four);
      if (state3.IsButtonDown(b) && StarGame.oldGamePadStates[3].IsButtonUp(b))
      {
        playerIndex = PlayerIndex.Four;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Treats the left stick as four digital buttons. Only the four LeftThumbstick directions are
    /// handled; any other Buttons value, including right-stick directions, falls through the switch
    /// and returns false.
    /// </summary>
    public static bool OnThumbstickDown(Buttons b)
    {
      switch (b)
      {
        // Up is positive Y. This fires when Y reaches Misc.DEADZONE or more while the stored Y was
        // below it. For a threshold t, moving the stick from 0 to past t fires once, and holding
        // it there does not fire again until it first drops below t.
        case Buttons.LeftThumbstickUp:
          {
            GamePadState state0 = GamePad.GetState(PlayerIndex.One);
            if (state0.ThumbSticks.Left.Y >= Misc.DEADZONE && StarGame.oldGamePadStates[0].ThumbSticks.Left.Y < Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state1 = GamePad.GetState(PlayerIndex.Two);
            if (state1.ThumbSticks.Left.Y >= Misc.DEADZONE && StarGame.oldGamePadStates[1].ThumbSticks.Left.Y < Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state2 = GamePad.GetState(PlayerIndex.Three);
            if (state2.ThumbSticks.Left.Y >= Misc.DEADZONE && StarGame.oldGamePadStates[2].ThumbSticks.Left.Y < Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state3 = GamePad.GetState(PlayerIndex.Four);
            if (state3.ThumbSticks.Left.Y >= Misc.DEADZONE && StarGame.oldGamePadStates[3].ThumbSticks.Left.Y < Misc.DEADZONE)
            {
              return true;
            }
            break;
          }
        // Mirrors Up with the sign flipped: Y must be at or below -DEADZONE now and above it in
        // the stored state.
        case Buttons.LeftThumbstickDown:
          {
            GamePadState state0 = GamePad.GetState(PlayerIndex.One);
            if (state0.ThumbSticks.Left.Y <= -Misc.DEADZONE && StarGame.oldGamePadStates[0].ThumbSticks.Left.Y > -Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state1 = GamePad.GetState(PlayerIndex.Two);
            if (state1.ThumbSticks.Left.Y <= -Misc.DEADZONE && StarGame.oldGamePadStates[1].ThumbSticks.Left.Y > -Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state2 = GamePad.GetState(PlayerIndex.Three);
            if (state2.ThumbSticks.Left.Y <= -Misc.DEADZONE && StarGame.oldGamePadStates[2].ThumbSticks.Left.Y > -Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state3 = GamePad.GetState(PlayerIndex.Four);
            if (state3.ThumbSticks.Left.Y <= -Misc.DEADZONE && StarGame.oldGamePadStates[3].ThumbSticks.Left.Y > -Misc.DEADZONE)
            {
              return true;
            }
            break;
          }
        // Uses the same rising test as Up, applied to the X axis.
        case Buttons.LeftThumbstickRight:
          {
            GamePadState state0 = GamePad.GetState(PlayerIndex.One);
            if (state0.ThumbSticks.Left.X >= Misc.DEADZONE && StarGame.oldGamePadStates[0].ThumbSticks.Left.X < Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state1 = GamePad.GetState(PlayerIndex.Two);
            if (state1.ThumbSticks.Left.X >= Misc.DEADZONE && StarGame.oldGamePadStates[1].ThumbSticks.Left.X < Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state2 = GamePad.GetState(PlayerIndex.Three);
            if (state2.ThumbSticks.Left.X >= Misc.DEADZONE && StarGame.oldGamePadStates[2].ThumbSticks.Left.X < Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state3 = GamePad.GetState(PlayerIndex.Four);
            if (state3.ThumbSticks.Left.X >= Misc.DEADZONE && StarGame.oldGamePadStates[3].ThumbSticks.Left.X < Misc.DEADZONE)
            {
              return true;
            }
            break;
          }
        // Uses the same test as Down, applied to the X axis: X is at or below -DEADZONE now and
        // was above it before.
        case Buttons.LeftThumbstickLeft:
          {
            GamePadState state0 = GamePad.GetState(PlayerIndex.One);
            if (state0.ThumbSticks.Left.X <= -Misc.DEADZONE && StarGame.oldGamePadStates[0].ThumbSticks.Left.X > -Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state1 = GamePad.GetState(PlayerIndex.Two);
            if (state1.ThumbSticks.Left.X <= -Misc.DEADZONE && StarGame.oldGamePadStates[1].ThumbSticks.Left.X > -Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state2 = GamePad.GetState(PlayerIndex.Three);
            if (state2.ThumbSticks.Left.X <= -Misc.DEADZONE && StarGame.oldGamePadStates[2].ThumbSticks.Left.X > -Misc.DEADZONE)
            {
              return true;
            }
            GamePadState state3 = GamePad.GetState(PlayerIndex.Four);
            if (state3.ThumbSticks.Left.X <= -Misc.DEADZONE && StarGame.oldGamePadStates[3].ThumbSticks.Left.X > -Misc.DEADZONE)
            {
              return true;
            }
            break;
          }
      }

      return false;
    }

    /// <summary>
    /// Treats the right trigger, whose value runs from 0 to 1, as a button. It counts as pressed on
    /// the poll where its value crosses Misc.DEADZONE from below on any pad.
    /// </summary>
    public static bool OnRightTriggerDown() {
      GamePadState state0 = GamePad.GetState(PlayerIndex.One);
      if (state0.Triggers.Right >= Misc.DEADZONE && StarGame.oldGamePadStates[0].Triggers.Right < Misc.DEADZONE)
      {
        return true;
      }
      GamePadState state1 = GamePad.GetState(PlayerIndex.Two);
      if (state1.Triggers.Right >= Misc.DEADZONE && StarGame.oldGamePadStates[1].Triggers.Right < Misc.DEADZONE)
      {
        return true;
      }
      GamePadState state2 = GamePad.GetState(PlayerIndex.Three);
      if (state2.Triggers.Right >= Misc.DEADZONE && StarGame.oldGamePadStates[2].Triggers.Right < Misc.DEADZONE)
      {
        return true;
      }
      GamePadState state3 = GamePad.GetState(PlayerIndex.Four);
      if (state3.Triggers.Right >= Misc.DEADZONE && StarGame.oldGamePadStates[3].Triggers.Right < Misc.DEADZONE)
      {
        return true;
      }

      return false;
    }
  }
}
