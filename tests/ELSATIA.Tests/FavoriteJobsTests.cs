/*
 * Checks the favourites screen end to end: sorting by type, its map callout, deletion in edit mode
 * and opening items, then importing another user's favourites by e-mail address. Each test runs in
 * a fresh home folder and, after the run, counts rows of the user database left there with
 * UserDbCount.
 */
using System;
using Xunit;

namespace ELSATIA.Tests
{
    public class FavoriteJobsTests
    {
        [Fact]
        public void TheFavouritesListSortsByMenuShowsItsMapDeletesAndOpensDetails()
        {
            var home = AppRun.NewHome();
            var s = AppRun.Screens(AppRun.Run("tap Restaurants; tap @fmDetailFavoriteOff; tap Type; tap Map; tap Le Petit Bistro; tap @map_disclosure; back; "
                + "tap List; tap Edit; tap @deleteButton; tap Done; tap Example Festival", home: home));
            Assert.StartsWith("FavoriteActivity", s[3]);
            // Groups follow type order, each header directly before its first name, with at most
            // one ImageView row between them.
            Assert.Matches("\"Attraction\"\\s+(ImageView.*\\s+)?TextView \"Example Museum\"(.|\\n)*\"Event\"\\s+(ImageView.*\\s+)?TextView \"Example Festival\"(.|\\n)*\"Restaurant\"\\s+(ImageView.*\\s+)?TextView \"Le Petit Bistro\"", s[4]);
            Assert.Contains("#viewTitle \"Le Petit Bistro\"", s[6]);
            Assert.StartsWith("PlaceDetailActivity", s[7]);
            Assert.DoesNotContain("Example Museum", s[11]);
            // The deletion must reach the user database too, not only the list.
            Assert.Equal(0, AppRun.UserDbCount(home, "SELECT COUNT(*) FROM PlaceFavorite WHERE PlaceId = 1031"));
            Assert.StartsWith("EventDetailActivity", s[13]);
        }

        [Fact]
        public void ImportByEmailAddsTheNamedPlacesAndEventsAndAnUnknownAddressImportsNothing()
        {
            var home = AppRun.NewHome();
            // The bundled favourites are deleted first, so that every imported item counts.
            var s = AppRun.Screens(AppRun.Run("tap Favourites; tap Edit; tap @deleteButton; tap @deleteButton; tap @deleteButton; "
                + "tap @icon_nav_import_fav; type nobody@example.org; tap OK; type ann@example.org; tap OK; tap @icon_nav_import_fav; type bob@example.org; tap OK; tap Type", home: home));
            Assert.Contains("\"No favourite to import.\"", s[8]);
            Assert.Contains("\"4 favourites imported.\"", s[10]);
            Assert.StartsWith("FavoriteActivity", s[11]);
            Assert.Contains("\"Craft Market\"", s[11]);
            Assert.Contains("\"4 favourites imported.\"", s[13]);
            // Here any number of ImageView rows may sit between a header and its first name.
            Assert.Matches("\"Attraction\"\\s+(ImageView.*\\s+)*TextView \"Plains Park\"(.|\\n)*\"Lodging\"\\s+(ImageView.*\\s+)*TextView \"Hotel du Fort\"(.|\\n)*"
                + "\"Restaurant\"\\s+(ImageView.*\\s+)*TextView \"Le Petit Bistro\"(.|\\n)*\"Shopping\"\\s+(ImageView.*\\s+)*TextView \"Example Shop\"(.|\\n)*\"General Store\"", s[15]);
            // Both counts come from one query as a sum, which must be 2.
            Assert.Equal(2, AppRun.UserDbCount(home, "SELECT (SELECT COUNT(*) FROM PlaceFavorite WHERE PlaceId = 1022) + (SELECT COUNT(*) FROM PostFavorite WHERE PostId = 2101)"));
        }
    }
}
