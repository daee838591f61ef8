/*
 * Checks that the shared game's first two forms are Splash, then Menu.
 */
using Xunit;

namespace Tests
{
    public partial class GameTests
    {
        [Fact]
        public void TheGameStartsOnTheSplashAndReachesTheMenu()
        {
            Assert.Equal(new[] { "Splash", "Menu" }, mGame.FormsSeen.GetRange(0, 2));
        }
    }
}
