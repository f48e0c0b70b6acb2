// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (no registry serves it): only the purchase state
// that the game reads. It answers unpaid (trial); nothing in the game sets it, only a test's own call may.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; set; } = true;
    }
}
