/*
 * Drives the app through scripted taps, drags and typing with AppRun, then checks the text dumps
 * of the screens it passes through: the day picker and day arrows of the event list, an event's
 * detail and map, and the search box. Asserts pick screens by index, so a step added to a script
 * can move the screens they read.
 */
using System;
using Xunit;

namespace ELSATIA.Tests
{
    public class EventSearchJobsTests
    {
        [Fact]
        public void TheEventsOfADayComeFromTheDatabaseAndTheServerAndTheArrowsAndPickerChangeTheDay()
        {
            var en = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            // The wheels turn a row per 100%: a year on (AddYears gives the day the wheels keep), then to 31 December, when no event runs.
            var next = DateTime.Today.AddYears(1);
            Func<int, string> december = day => new DateTime(next.Year, 12, day).ToString("dddd, MMMM d, yyyy", en);
            // The drags move each wheel by the rows needed, with negative offsets moving toward
            // later values. For a date one year on in March, the month drag is (3 - 12) * 100 =
            // -900, and on its 5th the day drag is (5 - 31) * 100 = -2600, both landing on 31
            // December.
            var s = AppRun.Screens(AppRun.Run("tap Events; tap " + DateTime.Today.ToString("dddd, MMMM d, yyyy", en) + "; drag " + DateTime.Today.Year + " 0 -100 vertical; drag "
                + next.ToString("MMMM", en) + " 0 " + (next.Month - 12) * 100 + " vertical; drag " + next.Day + " 0 " + (next.Day - 31) * 100 + " vertical; tap OK; "
                + "tap @LeftArrowOrange; tap @LeftArrowOrange; tap Name"));
            Assert.Contains("Button \"OK\"", s[3]);
            Assert.DoesNotContain("Button \"OK\"", s[7]);
            Assert.Contains(december(31), s[7]);
            Assert.Contains("\"No event\"", s[7]);
            Assert.Contains(december(30), s[8]);
            Assert.Contains("Example Festival", s[8]);
            Assert.Contains("Craft Market", s[8]);
            Assert.Contains(december(29), s[9]);
            // After tapping Name, Craft Market must come before Wharf Nights on that day.
            Assert.Matches("Craft Market(.|\\n)*Wharf Nights", s[10]);
        }

        [Fact]
        public void AnEventRowOpensItsDetailWithScheduleAndPriceAndItsPlaceOnTheMap()
        {
            // Screens are counted from the end, so the asserts do not depend on how many screens
            // the shared Events script produces.
            var screens = AppRun.Screens(AppRun.Run(AppRun.Events + "; tap Example Festival; tap Map; back; tap Grand Concert"));
            int n = screens.Length;
            Assert.StartsWith("EventDetailActivity", screens[n - 4]);
            // Line breaks inside one view's text show as an escaped \n, while real line breaks
            // separate views.
            Assert.Contains("\"Every day\\n7 pm\\n11 pm\"", screens[n - 4]);
            Assert.Contains("\"Free\"", screens[n - 4]);
            Assert.Contains("TextView \"Free concerts every evening.\"\n", screens[n - 4]);
            Assert.DoesNotContain("@img_cancel_en", screens[n - 4]);
            Assert.Contains("Francophonie Park", screens[n - 3]);
            Assert.StartsWith("EventDetailActivity", screens[n - 1]);
            Assert.Contains("@img_cancel_en", screens[n - 1]);
        }

        [Fact]
        public void SearchFindsLocalResultsThenTheServersEventsAndOpensThem()
        {
            // Both zzz and market get 0 results from the local search; market's one match comes
            // only after Tap to search.
            var screens = AppRun.Screens(AppRun.Run("tap @searchButton; type zzz; type quebec; type market; tap Tap to search; tap Craft Market"));
            Assert.Contains("\"0 result\"", screens[3]);
            Assert.Contains("\"When should I visit Québec City?\"", screens[4]);
            Assert.Contains("\"Region\"", screens[4]);
            Assert.Contains("\"0 result\"", screens[5]);
            Assert.Contains("\"1 result\"", screens[6]);
            Assert.StartsWith("EventDetailActivity", screens[7]);
            Assert.Contains("About thirty stalls", screens[7]);
        }
    }
}
