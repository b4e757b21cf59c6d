/*
 * Drives the photo albums, the region pages and the useful info pages through AppRun and checks
 * the dumped screens, mostly by index. Slideshow screens show the photo's place, its credit and a
 * counter such as 01 and |03 (the current photo and the count). The asserts use that counter to
 * trace swipes and to tell how many images a slideshow holds.
 */
using System;
using Xunit;

namespace ELSATIA.Tests
{
    /// <summary>Photo albums and slideshows, the region showcase and the useful info pages, through the launcher.</summary>
    public class ShowcaseJobsTests
    {
        [Fact]
        public void AnAlbumSlideshowSwipesThroughItsPhotosShowsWhereOneWasTakenAndAPlaceZoomOpensItsOwn()
        {
            // A drag from 80 to 20 moves to the next photo, and one from 20 to 80 moves to the
            // previous photo. Starting at 01 this gives 02, then 01, then 03, since going back
            // from the first photo wraps to the last.
            var s = AppRun.Screens(AppRun.Run("tap Slideshows; tap Old; drag 80 20; drag 20 80; drag 20 80; tap @btn_map; "
                + "tap @btn_close; back; tap Restaurants; tap Le Petit Bistro; tap @icon_slider_zoom"));
            Assert.Contains("Old Québec on foot", s[2]);
            Assert.Contains("Charlevoix in pictures", s[2]);
            Assert.Contains("\"Le Petit Bistro\"\nTextView \"Photo : Studio Exemple\"\nTextView \"01\"\nTextView \"|03\"", s[3]);
            Assert.Contains("ImageViewWatched [bitmap 320x240]", s[3]);
            Assert.Contains("\"Example Museum\"\nTextView \"Photo : Musée Exemple\"\nTextView \"02\"", s[4]);
            Assert.Contains("\"01\"", s[5]);
            Assert.Contains("\"Example Castle\"\nTextView \"Photo : Studio Exemple\"\nTextView \"03\"", s[6]);
            Assert.Contains("\"Photo subject\"\nTextView \"Where the photo was taken\"", s[7]);
            Assert.StartsWith("DiaporamaActivity", s[8]);
            Assert.StartsWith("DiaporamaDetailActivity", s[12]);
            // A place's zoom opens a slideshow of that place's own two photos.
            Assert.Contains("\"01\"\nTextView \"|02\"", s[12]);
        }

        [Fact]
        public void ARegionShowsItsDescriptionSlideshowAndAMenuOfItsOwnPlaces()
        {
            var s = AppRun.Screens(AppRun.Run("tap Discover; tap Qu; tap Read more; tap @icon_slideshowplay; back; tap Lodging"));
            Assert.Contains("TextView \"Québec\"", s[3]);
            Assert.Contains("\"Québec City and its surroundings. http://www.example.org/en/quebec Things to see Old Québec", s[3]);
            Assert.Contains("Button \"Show less\"", s[4]);
            Assert.Contains("\"01\"\nTextView \"|03\"", s[5]);
            Assert.StartsWith("PlaceActivity", s[7]);
            Assert.Contains("Hotel du Fort", s[7]);
            // Lodging under a region lists only that region's places.
            Assert.DoesNotContain("Maple Inn", s[7]);
            // A region menu with no matching places shows the empty text.
            Assert.Contains("TextView \"No place\"", AppRun.Screens(AppRun.Run("tap Discover; tap Charlevoix; tap Restaurants"))[4]);
        }

        [Fact]
        public void UsefulInfoListsThePostsOfItsTypeAndOpensOne()
        {
            var s = AppRun.Screens(AppRun.Run("tap Useful info; tap FAQ; tap When should; back; back; tap Public washrooms; tap Old Port washrooms"));
            Assert.Contains("\"When should I visit Québec City?\"", s[3]);
            Assert.Contains("\"Where can I change money?\"", s[3]);
            // Posts of other useful-info types are left out.
            Assert.DoesNotContain("By road", s[3]);
            Assert.StartsWith("UsefullInfoDetailActivity", s[4]);
            Assert.Contains("\"All year round: festivals in summer, carnival in winter.\"", s[4]);
            // A place with no external id.
            Assert.StartsWith("PlaceDetailActivity", s[8]);
            Assert.Contains("TextView \"Old Port washrooms\"", s[8]);
            // Info is directly followed by Map among the detail's tabs.
            Assert.Contains("TextView \"Info\"\nTextView \"Map\"", s[8]);
        }

        [Fact]
        public void OfflineTheAlbumsAskForAConnectionAndARegionSlideshowKeepsOnlyTheRegionsOwnImage()
        {
            var s = AppRun.Screens(AppRun.Run("network off; tap Slideshows; tap OK; tap Discover; tap Qu; tap @icon_slideshowplay"));
            Assert.StartsWith("HomeActivity", s[3]);
            Assert.Contains("\"An Internet connection is required for slideshows.\"", s[3]);
            // Offline, the region slideshow counts one image: 01 of |01.
            Assert.Contains("\"01\"\nTextView \"|01\"", s[7]);
        }
    }
}
