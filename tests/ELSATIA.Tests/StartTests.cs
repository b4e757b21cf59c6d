/*
 * Starts the app with AppRun under a given locale or home folder and checks the home screen, the
 * first-start database copy and a round trip from a category list back home.
 */
using Xunit;

namespace ELSATIA.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData("fr_FR.UTF-8", "Restaurants", "Hébergement")]
        [InlineData("en_US.UTF-8", "Restaurants", "Lodging")]
        public void TheHomeScreenShowsTheMenuOfTheDatabaseInTheDeviceLanguage(string lang, string first, string second)
        {
            var screen = AppRun.Run("screen", lang);
            Assert.Contains("== HomeActivity", screen);
            Assert.Contains("\"" + first + "\"", screen);
            Assert.Contains("\"" + second + "\"", screen);
        }

        [Fact]
        public void ASecondStartFindsTheCopiedDatabases()
        {
            var home = AppRun.NewHome();
            // A fresh home makes the first run copy the databases; the second run, in the same
            // home, must find them and skip the copy.
            Assert.Contains("Copy database", AppRun.Run("screen", home: home));
            var second = AppRun.Run("screen", home: home);
            Assert.DoesNotContain("Copy database", second);
            Assert.Contains("== HomeActivity", second);
        }

        [Fact]
        public void ACategoryOpensItsPlaceListAndBackComesHome()
        {
            var screen = AppRun.Run("tap Restaurants; back");
            Assert.Contains("== PlaceActivity", screen);
            Assert.Contains("Harbour Pizzeria", screen);
            // After back, the output ends with the last entry of the home menu.
            Assert.EndsWith("\"About\"", screen.TrimEnd());
        }
    }
}
