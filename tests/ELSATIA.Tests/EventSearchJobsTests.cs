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
            var en = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            var day = DateTime.Today.AddDays(1);
            var tomorrow = day.ToString("dddd, MMMM d, yyyy", en);
            // The wheels turn a row per 100%: to 31 December, when no event runs.
            var screens = Screens(AppRun.Run("tap Events; tap @RightArrowOrange; tap Name; tap " + tomorrow + "; tap OK; tap " + tomorrow
                + "; drag " + day.ToString("MMMM", en) + " 0 " + (day.Month - 12) * 100 + " vertical; drag " + day.Day + " 0 " + (day.Day - 31) * 100 + " vertical; tap OK"));
            Assert.Contains("Example Festival", screens[1]);
            Assert.Contains("Craft Market", screens[1]);
            Assert.Contains(tomorrow, screens[2]);
            Assert.Contains("Craft Market", screens[2]);
            Assert.True(screens[3].IndexOf("Craft Market") < screens[3].IndexOf("Wharf Nights"));
            Assert.Contains("Button \"OK\"", screens[4]);
            Assert.DoesNotContain("Button \"OK\"", screens[5]);
            Assert.Contains(tomorrow, screens[5]);
            Assert.Contains(new DateTime(day.Year, 12, 31).ToString("dddd, MMMM d, yyyy", en), screens[9]);
            Assert.Contains("\"No event\"", screens[9]);
        }

        [Fact]
        public void AnEventRowOpensItsDetailWithScheduleAndPriceAndItsPlaceOnTheMap()
        {
            var screens = Screens(AppRun.Run("tap Events; tap Example Festival; tap Map; back; tap Grand Concert"));
            Assert.StartsWith("EventDetailActivity", screens[2]);
            Assert.Contains("\"Every day\\n7 pm\\n11 pm\"", screens[2]);
            Assert.Contains("\"Free\"", screens[2]);
            Assert.Contains("TextView \"Free concerts every evening.\"\n", screens[2]);
            Assert.DoesNotContain("@img_cancel_en", screens[2]);
            Assert.Contains("Francophonie Park", screens[3]);
            Assert.StartsWith("EventDetailActivity", screens[5]);
            Assert.Contains("@img_cancel_en", screens[5]);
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
