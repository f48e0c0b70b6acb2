/*
 * Checks, with the shared fixture's game, that the common textures and audio have finished loading
 * and that the game state has reached the main menu.
 */
using Xunit;

namespace StarAttack.Tests
{
    [Collection("game")]
    public class StartTests
    {
        private readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void GameLoadsItsContentAndReachesTheMainMenu()
        {
            Assert.True(TextureManager.isCommonLoaded);
            Assert.True(AudioManager.isCommonLoaded);
            Assert.Equal(StarGame.GameState.MAIN_MENU, fixture.Game.gameState);
        }
    }
}
