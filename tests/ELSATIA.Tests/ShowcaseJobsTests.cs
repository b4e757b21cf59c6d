using System;
using Xunit;

namespace ELSATIA.Tests
{
    /// <summary>Photo albums and slideshows, the region showcase and the useful info pages, through the launcher.</summary>
    public class ShowcaseJobsTests
    {
        /// <summary>The screens the launcher printed: the start's, then one after each command.</summary>
        static string[] Screens(string commands)
        {
            var output = AppRun.Run(commands);
            return output.Substring(output.IndexOf("== ")).Split(new[] { "== " }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void AnAlbumSlideshowSwipesThroughItsPhotosShowsWhereOneWasTakenAndAPlaceZoomOpensItsOwn()
        {
            var s = Screens("tap Slideshows; tap Old; drag 80 20; drag 20 80; drag 20 80; tap @btn_map; "
                + "tap @btn_close; back; tap Restaurants; tap Le Petit Bistro; tap @icon_slider_zoom");
            Assert.Contains("Old Québec on foot", s[1]);
            Assert.Contains("Charlevoix in pictures", s[1]);
            Assert.Contains("\"Le Petit Bistro\"\nTextView \"Photo : Studio Exemple\"\nTextView \"01\"\nTextView \"|03\"", s[2]);
            Assert.Contains("ImageViewWatched [bitmap 320x240]", s[2]);
            Assert.Contains("\"Example Museum\"\nTextView \"Photo : Musée Exemple\"\nTextView \"02\"", s[3]);
            Assert.Contains("\"01\"", s[4]);
            Assert.Contains("\"Example Castle\"\nTextView \"Photo : Studio Exemple\"\nTextView \"03\"", s[5]);
            Assert.Contains("\"Photo subject\"\nTextView \"Where the photo was taken\"", s[6]);
            Assert.StartsWith("DiaporamaActivity", s[7]);
            Assert.StartsWith("DiaporamaDetailActivity", s[11]);
            Assert.Contains("\"01\"\nTextView \"|02\"", s[11]);
        }

        [Fact]
        public void ARegionShowsItsDescriptionSlideshowAndAMenuOfItsOwnPlaces()
        {
            var s = Screens("tap Discover; tap Qu; tap Read more; tap @icon_slideshowplay; back; tap Lodging");
            Assert.Contains("TextView \"Québec\"", s[2]);
            Assert.Contains("\"Québec City and its surroundings. http://www.example.org/en/quebec Things to see Old Québec", s[2]);
            Assert.Contains("Button \"Show less\"", s[3]);
            Assert.Contains("\"01\"\nTextView \"|03\"", s[4]);
            Assert.StartsWith("PlaceActivity", s[6]);
            Assert.Contains("Hotel du Fort", s[6]);
            Assert.DoesNotContain("Maple Inn", s[6]);
        }

        [Fact]
        public void UsefulInfoListsThePostsOfItsTypeAndOpensOne()
        {
            var s = Screens("tap Useful info; tap FAQ; tap When should");
            Assert.Contains("\"When should I visit Québec City?\"", s[2]);
            Assert.Contains("\"Where can I change money?\"", s[2]);
            Assert.DoesNotContain("By road", s[2]);
            Assert.StartsWith("UsefullInfoDetailActivity", s[3]);
            Assert.Contains("\"All year round: festivals in summer, carnival in winter.\"", s[3]);
        }

        [Fact]
        public void OfflineTheAlbumsAskForAConnectionAndARegionSlideshowKeepsOnlyTheRegionsOwnImage()
        {
            var s = Screens("network off; tap Slideshows; tap OK; tap Discover; tap Qu; tap @icon_slideshowplay");
            Assert.StartsWith("HomeActivity", s[2]);
            Assert.Contains("\"An Internet connection is required for slideshows.\"", s[2]);
            Assert.Contains("\"01\"\nTextView \"|01\"", s[6]);
        }
    }
}
