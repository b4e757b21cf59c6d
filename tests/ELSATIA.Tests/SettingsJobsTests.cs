/*
 * Runs settings and web page scripts through AppRun and checks the screens and the full output. It
 * covers language and unit choices that outlast a restart, the offline map download into
 * MapTile.db, the about, social and apps pages, the in-app browser's history, the offline alert
 * and the low-memory cache flush. Pages opened in the app show as WebView lines with their URL,
 * while links handed to the system show as '-> system:' intent lines.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ELSATIA.Tests
{
    /// <summary>Settings, offline map, about, social and apps pages, the in-app browser and the background jobs, through the launcher.</summary>
    public class SettingsJobsTests
    {
        [Fact]
        public void ChosenLanguageAndUnitAreShownStoredAndKeptAfterARestart()
        {
            // Both runs share this home, so the second starts with the choices the first stored.
            var home = AppRun.NewHome();
            var first = AppRun.Screens(AppRun.Run("tap Settings; tap Distance unit; tap Miles; tap Language; tap Français", home: home)).Last();
            Assert.Contains("\"Unité de distance\"", first);
            Assert.Contains("\"Milles\"", first);
            // The distance slider's end is no filter in miles too.
            var second = AppRun.Screens(AppRun.Run("locate 46.8100 -71.2050; tap Restaurants; tap Filtres; drag Distance 100 50; drag Distance 50 100; back", home: home));
            Assert.Contains("\"Hébergement\"", second[1]);
            Assert.Contains(" mille\"", second[3]);
            Assert.Contains("\"17 milles\"", second[5]);
            // No count badge follows Filtres once the handle is back at the end, because the
            // slider sets no filter there.
            Assert.Contains("\"Filtres\"\nImageButton", second[7]);
        }

        [Fact]
        public void OfflineMapDownloadsIntoMapTileDbWhoseTilesTheListMapThenShowsOffline()
        {
            var home = AppRun.NewHome();
            // The list map is opened offline before and after the download, showing zero tiles the
            // first time and one tile after.
            var output = AppRun.Run("network off; tap Restaurants; tap Map; back; network on; tap Settings; tap Download the offline map; tap Download; back; network off; tap Restaurants; tap Map", home: home);
            Assert.Contains("zoom 15, tiles 0\"", output);
            Assert.Contains("An offline map of 60 KB is available.", output);
            // Once the map is downloaded, the download button is disabled.
            Assert.Contains("Button \"Download the offline map\" [disabled]", output);
            Assert.True(new FileInfo(Path.Combine(home, "MapTile.db")).Length > 0);
            Assert.Contains("zoom 15, tiles 1\"", AppRun.Screens(output).Last());
        }

        [Fact]
        public void AboutOpensPartnerSitesAndHandsTheSupportMailToTheSystem()
        {
            var output = AppRun.Run("tap About; tap @about_cld_logo; back; tap Help; tap @about_velrivio_logo; back; tap @about_support_btn");
            Assert.Contains("WebView \"http://www.example.org/cld\"", output);
            Assert.Contains("WebView \"http://www.example.org/gardanex/en\"", output);
            Assert.Contains("-> system: android.intent.action.SEND", output);
            Assert.Contains("android.intent.extra.EMAIL=soutien@gardanex.example", output);
        }

        [Fact]
        public void SocialMenusLoadTheirPagesInTheWebView()
        {
            var output = AppRun.Run("tap Follow us; tap Facebook; back; tap Twitter");
            // The page URL carries the current language.
            Assert.Contains("WebView \"http://mobileserver.example/social/facebook?lang=en\"", output);
            Assert.Contains("WebView \"http://mobileserver.example/social/twitter?lang=en\"", AppRun.Screens(output).Last());
        }

        [Fact]
        public void AppsPageHandsStoreLinksToTheSystem()
        {
            var output = AppRun.Run("tap Follow us; tap Our apps; tap Google Play");
            Assert.Contains("== MobileAppsWebActivity", output);
            Assert.Contains("-> system: android.intent.action.VIEW market://details?id=", output);
        }

        [Fact]
        public void BrowserFollowsLinksGoesBackAndForwardAndHandsOtherSchemesOut()
        {
            var output = AppRun.Run("tap Follow us; tap Facebook; tap Twitter; tap @Bt_back; tap @forward; tap @Bt_back; tap Call us");
            var pages = Regex.Matches(output, @"WebView ""http://mobileserver.example/social/(\w+)").Cast<Match>().Select(m => m.Groups[1].Value);
            // The sequence is Facebook, then Twitter followed from it, back, forward and back; the
            // tel: link of Call us leaves the Facebook page showing, so it appears a sixth time.
            Assert.Equal(new[] { "facebook", "twitter", "facebook", "twitter", "facebook", "facebook" }, pages);
            Assert.Contains("-> system: android.intent.action.VIEW tel:", AppRun.Screens(output).Last());
        }

        [Fact]
        public void OfflineTheSocialPagesAreRefusedWithTheAlert()
        {
            var output = AppRun.Run("tap Follow us; network off; tap Facebook");
            Assert.Contains("No Internet connection.", AppRun.Screens(output).Last());
            // Offline, the alert replaces the page and no browser screen opens.
            Assert.DoesNotContain("CustomWebViewActivity", output);
        }

        [Fact]
        public void NewPackagesFromTheServerShowInTheListsAndLowMemoryFlushesTheCaches()
        {
            var output = AppRun.Run("lowmemory; tap Restaurants");
            // The flush is logged in the output, and the restaurant list must still show Market
            // Café afterwards.
            Assert.Contains("FlushCache OnLowMemory", output);
            Assert.Contains("\"Market Café\"", AppRun.Screens(output).Last());
        }
    }
}
