/*
 * Runs user scripts over the home menu and the place lists and checks the dumped screens: folding
 * menu entries, grouping by type with distances, filters and their count badge, the free-event and
 * price filters, the map callout and shopping streets. Regex matches with (.|\n)* assert the order
 * of texts on one screen, while Contains only asserts presence.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ELSATIA.Tests
{
    /// <summary>
    /// The home menu, the category place lists with sort, filters and map, and the shopping streets, as a user runs them.
    /// </summary>
    public class ListJobsTests
    {
        [Fact]
        public void AParentMenuEntryUnfoldsItsSubEntriesAndFoldsThemAgain()
        {
            var output = AppRun.Run("tap Discover; tap Discover");
            // Screen 2 holds the unfolded menu; the last screen, after the second tap, must show
            // it folded again.
            var unfolded = AppRun.Screens(output)[2];
            Assert.Contains("\"Must-see\"", unfolded);
            Assert.Contains("\"Theatres\"", unfolded);
            Assert.DoesNotContain("\"Must-see\"", AppRun.Screens(output).Last());
            // The header picture is a Media row of today's season: summer (April to October) 100x80 or 120x96, winter 80x64 or 60x48.
            var header = Regex.Match(output, @"ImageView \[bitmap (\d+x\d+)\]").Groups[1].Value;
            Assert.Contains(header, DateTime.Now.Month >= 4 && DateTime.Now.Month <= 10 ? new[] { "100x80", "120x96" } : new[] { "80x64", "60x48" });
        }

        [Fact]
        public void APlaceListGroupsItsPlacesByTypeWithTheirDistanceFromTheUser()
        {
            // The position is set before the list opens so that distances are shown; the French
            // locale gives the French type names.
            var screen = AppRun.Screens(AppRun.Run("locate 46.8130 -71.2100; tap Restaurants; tap Type", "fr_FR.UTF-8")).Last();
            Assert.StartsWith("PlaceActivity", screen);
            Assert.Matches("\"Française\"(.|\\n)*\"Italienne\"(.|\\n)*\"Pizzeria du Port\"", screen);
            Assert.Contains("\"357 m\"", screen);
            // Group headers carry the type values, not the name of the type group.
            Assert.DoesNotContain("\"Cuisine\"", screen);
        }

        [Fact]
        public void FiltersNarrowTheListCountThemClearingRestoresItAndNothingMatchedGivesAnEmptyList()
        {
            var output = AppRun.Run("tap Restaurants; tap Filters; tap Cuisine; tap Italian; back; back; tap Filters; tap Cuisine; tap Italian; back; back");
            var filtered = AppRun.Screens(output)[7];
            Assert.Contains("\"Harbour Pizzeria\"", filtered);
            Assert.DoesNotContain("\"Le Petit Bistro\"", filtered);
            // The filters button shows the count of active filters, here one.
            Assert.Contains("TextView \"1\"", filtered);
            Assert.Contains("\"Le Petit Bistro\"", AppRun.Screens(output).Last());

            // Italian cuisine and the Bistro type are both required, and no restaurant has both,
            // so the list is empty and shows a hint.
            var screen = AppRun.Screens(AppRun.Run("tap Restaurants; tap Filters; tap Cuisine; tap Italian; back; tap Restaurant type; tap Bistro; back; back")).Last();
            Assert.DoesNotContain("\"Harbour Pizzeria\"", screen);
            Assert.Contains("\"Change the filters to see more places.\"", screen);

            // A type of the third level (Activity type, then Park) narrows the list; its parent keeps every child.
            var s = AppRun.Screens(AppRun.Run("tap Discover; tap Attractions; tap Filters; tap Type; tap Park; back; back; tap Filters; tap Type; tap Park; tap Activity type; back; back"));
            Assert.Contains("TextView \"Filters\"\nTextView \"1\"", s[8]);
            Assert.Contains("\"Plains Park\"", s[8]);
            Assert.DoesNotContain("\"Example Museum\"", s[8]);
            // With the parent ticked instead, Example Museum comes back, ahead of Plains Park.
            Assert.Matches("\"Example Museum\"(.|\\n)*\"Plains Park\"", s[14]);
        }

        [Fact]
        public void TheEventListKeepsOnlyFreeEventsWhenAsked()
        {
            // Ticking the unselected check box among the filters keeps the free events only.
            var screen = AppRun.Screens(AppRun.Run(AppRun.Events + "; tap Filters; tap @filter_check_unselected; back")).Last();
            Assert.Contains("\"Example Festival\"", screen);
            Assert.DoesNotContain("\"Wharf Nights\"", screen);
        }

        [Fact]
        public void ThePriceSliderNarrowsTheRestaurantsToTheChosenPrices()
        {
            // The Price handle goes from 100 to 25; Le Petit Bistro, priced less than 25, stays.
            var screen = AppRun.Screens(AppRun.Run("tap Restaurants; tap Filters; drag Price 100 25; back")).Last();
            Assert.Contains("\"Le Petit Bistro\"", screen);
            Assert.DoesNotContain("\"Harbour Pizzeria\"", screen);
        }

        [Fact]
        public void AMapMarkerShowsItsCalloutWhoseDisclosureOpensThePlace()
        {
            var output = AppRun.Run("tap Restaurants; tap Map; tap Harbour Pizzeria; tap @map_disclosure");
            // The callout title is searched for in the whole output, since later taps replace that
            // screen.
            Assert.Contains("TextView #viewTitle \"Harbour Pizzeria\"", output);
            var screen = AppRun.Screens(output).Last();
            Assert.StartsWith("PlaceDetailActivity", screen);
            Assert.Contains("\"8 Dalhousie Street", screen);
        }

        [Fact]
        public void AShoppingStreetListsItsShopsAndAShopOpensWithItsStreet()
        {
            var output = AppRun.Run("tap Shopping; tap Shopping streets; tap Saint-Jean Street; tap Mode Saint-Jean");
            // Other streets and shops are only checked as appearing somewhere in the run.
            Assert.Contains("\"Saint-Joseph Street\"", output);
            Assert.Contains("\"Faubourg Café\"", output);
            var screen = AppRun.Screens(output).Last();
            Assert.StartsWith("PlaceDetailActivity", screen);
            Assert.Contains("\"Street: Saint-Jean Street\"", screen);
        }
    }
}
