/*
 * Gets the StarGame from GetInstance, runs it, and disposes it once Run returns.
 */
namespace StarAttack
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (StarGame game = StarGame.GetInstance())
            {
                game.Run();
            }
        }
    }
}
