/*
 * Walks through place and event detail screens with AppRun scripts: the info, map and reviews
 * tabs, the Call, Directions and Website actions, the favourite star, reviews from both sources
 * and posting a comment. Actions that leave the app print a '-> system:' line with the intent,
 * which the asserts read. Favourite changes are checked on screen and in the user database of a
 * fresh home.
 */
using System;
using Xunit;

namespace ELSATIA.Tests
{
    /// <summary>
    /// Place detail, its actions, the favourite star, comments and reviews, posting a comment: through the launcher.
    /// </summary>
    public class PlaceDetailJobsTests
    {
        [Theory]
        [InlineData("tap Restaurants; tap Le Petit Bistro")]
        [InlineData("tap @searchButton; type Bistro; tap Le Petit Bistro")]
        [InlineData("tap Favourites; tap Le Petit Bistro")]
        public void PlaceDetailShowsInfoMapAndCommentTabs(string reach)
        {
            // Each route reaches the same detail with a script of a different length, so the three
            // tabs are read from the end.
            var s = AppRun.Screens(AppRun.Run(reach + "; tap Map; tap Reviews"));
            var info = s[s.Length - 3];
            Assert.StartsWith("PlaceDetailActivity", info);
            // The address, postcode line and phone share one TextView, joined by escaped line
            // breaks.
            Assert.Contains("TextView \"12 Saint-Jean Street\\nQuébec, G1R 1A1\\n418 555-0101\"", info);
            Assert.Contains("\"@icon_slider_zoom\"", info);
            Assert.Contains("TextView \"Neighbourhood bistro, local produce.\"\n", info);
            Assert.Contains("TextView \"Restaurant type\"\nTextView \"Bistro\"", info);
            Assert.Contains("TextView \"Price\"\nTextView \"Less than 25\"", info);
            Assert.Contains("TextView \"Le Petit Bistro\"\nTextView \"Info\"", s[s.Length - 2]);
            // Opening the Reviews tab selects the app's own comments rather than TripAdvisor.
            Assert.Contains("Button \"ELSATIA\" [selected]", s[s.Length - 1]);
        }

        [Fact]
        public void CallDirectionsWebsiteAndDescriptionLinksLeadOut()
        {
            // Call and Directions are each tapped twice: the first tap shows the leave-the-app
            // prompt, and the second hands the intent out.
            var s = AppRun.Screens(AppRun.Run("locate 46.8139 -71.2080; tap Restaurants; tap Le Petit Bistro; tap Call; tap Call; tap Directions; tap Directions; "
                + "tap Website; tap @mainButton; tap Discover; tap Must-see; tap Example Castle; tap boardwalk"));
            Assert.Contains("\"Leave the app and call : 418 555-0101\"", s[5]);
            Assert.Contains("-> system: android.intent.action.VIEW tel:418 555-0101", s[6]);
            // The start is the located position as the app formats it: -71.2080 prints as -71.208.
            Assert.Contains("-> system: android.intent.action.VIEW http://maps.google.com/maps?f=d&source=s_d&saddr=46.8139,-71.208&daddr=@46.8123,-71.2145", s[8]);
            Assert.Contains("WebView \"http://www.example.org/en/bistro\"", s[9]);
            Assert.StartsWith("CustomWebViewActivity", s[14]);
            Assert.Contains("WebView \"http://www.example.org/en/boardwalk\"", s[14]);
        }

        [Fact]
        public void FavouriteStarAddsAndRemovesThePlaceAndTheEvent()
        {
            var home = AppRun.NewHome();
            var s = AppRun.Screens(AppRun.Run("tap Restaurants; tap Harbour Pizzeria; tap @btnFavorite; tap @mainButton; tap Favourites; "
                + "tap Harbour Pizzeria; tap @btnFavorite; back; tap @mainButton; " + AppRun.Events + "; tap Craft Market; tap @btnFavorite", home: home));
            Assert.Contains("\"@btnFavoriteSelected\" [selected]", s[4]);
            Assert.Contains("\"Harbour Pizzeria\"", s[6]);
            // The second tap on the star leaves it without the [selected] mark.
            Assert.Contains("\"@btnFavoriteSelected\"\n", s[8]);
            Assert.DoesNotContain("\"Harbour Pizzeria\"", s[9]);
            Assert.Contains("\"@btnFavoriteSelected\" [selected]", s[s.Length - 1]);
            // The place's row is gone after the second tap, and the event's favourite is stored
            // with menu context 6.
            Assert.Equal(0, AppRun.UserDbCount(home, "SELECT COUNT(*) FROM PlaceFavorite WHERE PlaceId = 1002"));
            Assert.Equal(1, AppRun.UserDbCount(home, "SELECT COUNT(*) FROM PostFavorite WHERE PostId = 2101 AND MenuContextId = 6"));
        }

        [Fact]
        public void CommentsTabShowsOwnCommentsAndTripAdvisorReviewsOrTheEmptyState()
        {
            var s = AppRun.Screens(AppRun.Run("tap Restaurants; tap Le Petit Bistro; tap Reviews; tap TripAdvisor; tap Read more; tap 2 reviews; "
                + "tap @mainButton; tap Lodging; tap Hotel du Fort; tap Reviews"));
            // Four yellow average-rating stars and then a gray one follow the review count.
            Assert.Matches("Button \"2 reviews\"\n(ImageView \"@AverageRatingStarYellow\"\n){4}ImageView \"@AverageRatingStarGray\"", s[4]);
            Assert.Matches("TextView \"Good lunch\"(.|\\n)*TextView \"Excellent\"", s[4]);
            Assert.Contains("TextView \"Lovely bistro\"", s[5]);
            // A long review is cut with an ellipsis and a Read more link, which expands it to the
            // full text with Show less.
            Assert.Contains("Québec C…\"\nTextView \"Read more\"", s[5]);
            Assert.Contains("during our stay in Québec City.\"\nTextView \"Show less\"", s[6]);
            Assert.Contains("WebView \"http://www.tripadvisor.com/Restaurant_Review-d182001\"", s[7]);
            Assert.Contains("TextView \"No reviews\"", s[11]);
        }

        [Fact]
        public void APostedCommentShowsInTheTabAndAnIncompleteOneIsRefused()
        {
            // The first Send lacks City and is refused with an alert; OK closes the alert, and the
            // second Send, with City filled in, posts the comment.
            var s = AppRun.Screens(AppRun.Run("tap Favourites; tap Example Museum; tap Reviews; tap Add; tap @unfilledstar; tap @unfilledstar; "
                + "tap Name; type Ann; tap E-mail; type ann@example.org; tap Title; type Lovely & quiet; tap Comment; type Fine rooms.; tap Send; tap OK; "
                + "tap City; type Lévis; tap Send"));
            Assert.Contains("Button \"1 review\"", s[4]);
            Assert.Contains("\"Please fill in every field and pick a rating.\"", s[16]);
            Assert.Contains("Button \"2 reviews\"", s[20]);
            // The author's name and city share one TextView, and the & in the title is shown as
            // typed.
            Assert.Contains("TextView \"Lovely & quiet\"\nTextView \"Ann\\nLévis\\n", s[20]);
        }
    }
}
