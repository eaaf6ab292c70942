/*
 * These tests check the sign-in page that launch renders first, and check that a back command
 * changes nothing.
 */
using Xunit;

namespace NewProject.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void LaunchShowsTheSignInPageInTheLightTheme()
        {
            var screen = Screen.Render();

            Assert.StartsWith("== MainPage (background #FFFAFAFA) ==", screen);
            Assert.Contains("[Email: ]\n(image filledLock)\n[Password: ]\n[Forgot Password?]\n[Login]\n[Don't have an account? Register]", screen);
        }

        [Fact]
        public void BackLeavesTheScreenAsItIs()
        {
            Register("back@example.org");
            var before = Screen.Render();

            // Back on a signed-in screen renders exactly the same text as before.
            Assert.Equal(before, Run("back"));
        }
    }
}
