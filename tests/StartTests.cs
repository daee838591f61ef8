using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class StartTests
    {
        private readonly GameFixture mGame;

        public StartTests(GameFixture Game)
        {
            mGame = Game;
        }

        [Fact]
        public void TheGameStartsOnTheSplashAndReachesTheMenu()
        {
            Assert.Equal(new[] { "Splash", "Menu" }, mGame.FormsSeen.GetRange(0, 2));
        }
    }
}
