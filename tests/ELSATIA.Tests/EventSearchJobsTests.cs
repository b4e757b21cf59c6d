using System;
using System.Linq;
using Xunit;

namespace ELSATIA.Tests
{
    public class EventSearchJobsTests
    {
        // The screens a run printed, after the home screen.
        static string[] Screens(string output) => output.Split(new[] { "== " }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();

        [Fact]
        public void TheEventsOfADayComeFromTheDatabaseAndTheServerAndTheArrowsAndPickerChangeTheDay()
        {
            var tomorrow = DateTime.Today.AddDays(1).ToString("dddd, MMMM d, yyyy", System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            var screens = Screens(AppRun.Run("tap Events; tap @RightArrowOrange; tap Name; tap " + tomorrow + "; tap OK"));
            Assert.Contains("Example Festival", screens[1]);
            Assert.Contains("Craft Market", screens[1]);
            Assert.Contains(tomorrow, screens[2]);
            Assert.Contains("Craft Market", screens[2]);
            Assert.True(screens[3].IndexOf("Craft Market") < screens[3].IndexOf("Wharf Nights"));
            Assert.Contains("Button \"OK\"", screens[4]);
            Assert.DoesNotContain("Button \"OK\"", screens[5]);
            Assert.Contains(tomorrow, screens[5]);
        }

        [Fact]
        public void AnEventRowOpensItsDetailWithScheduleAndPriceAndItsPlaceOnTheMap()
        {
            var screens = Screens(AppRun.Run("tap Events; tap Example Festival; tap Map"));
            Assert.StartsWith("EventDetailActivity", screens[2]);
            Assert.Contains("\"Every day\\n7 pm\\n11 pm\"", screens[2]);
            Assert.Contains("\"Free\"", screens[2]);
            Assert.Contains("Francophonie Park", screens[3]);
        }

        [Fact]
        public void SearchFindsLocalResultsThenTheServersEventsAndOpensThem()
        {
            var screens = Screens(AppRun.Run("tap @searchButton; type zzz; type quebec; type market; tap Tap to search; tap Craft Market"));
            Assert.Contains("\"0 result\"", screens[2]);
            Assert.Contains("\"When should I visit Québec City?\"", screens[3]);
            Assert.Contains("\"Region\"", screens[3]);
            Assert.Contains("\"0 result\"", screens[4]);
            Assert.Contains("\"1 result\"", screens[5]);
            Assert.StartsWith("EventDetailActivity", screens[6]);
            Assert.Contains("About thirty stalls", screens[6]);
        }
    }
}
