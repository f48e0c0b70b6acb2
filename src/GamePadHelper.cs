/*
 * Lists the pads that report IsConnected, polling One to Four so the list is in player order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace StarAttack
{
  public class GamePadHelper
  {
    /// <summary>
    /// Builds a new list on each call. It is empty when no pad is connected and holds at most four
    /// entries.
    /// </summary>
    public static List<PlayerIndex> GetConnectedPlayerIndicies()
    {
      List<PlayerIndex> ret = new List<PlayerIndex>();

      GamePadState state0 = GamePad.GetState(PlayerIndex.One);
      if (state0.IsConnected)
      {
        ret.Add(PlayerIndex.One);
      }
      GamePadState state1 = GamePad.GetState(PlayerIndex.Two);
      if (state1.IsConnected)
      {
        ret.Add(PlayerIndex.Two);
      }
      GamePadState state2 = GamePad.GetState(PlayerIndex.Three);
      if (state2.IsConnected)
      {
        ret.Add(PlayerIndex.Three);
      }
      GamePadState state3 = GamePad.GetState(PlayerIndex.Four);
      if (state3.IsConnected)
      {
        ret.Add(PlayerIndex.Four);
      }

      return ret;
    }
  }
}
