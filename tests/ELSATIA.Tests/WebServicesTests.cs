using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Mono.Data.Sqlite;
using NorleVel.Core.MDroid;
using TourismCore;
using Xunit;

namespace ELSATIA.Tests
{
    /// <summary>
    /// The jobs that call the app's servers, against their replacement (stubs/WebServices) reached through the proxy.
    /// </summary>
    public class WebServicesTests : SampleDatabases
    {
        public WebServicesTests()
        {
            WebRequest.DefaultWebProxy = new WebProxy(AppRun.Proxy);
            Services.WebServiceUrl = "http://mobileserver.example/ELSATIAService/mobiledataservice.svc/";
        }

        /// <summary>Runs the UI thread until the reply has been handled.</summary>
        static void Until(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(20);
            while (!done() && DateTime.UtcNow < end)
                Android.App.ActivityHost.RunOne(50);
        }

        [Fact]
        public void TheStartImportsTheServersNewerPackage()
        {
            var screen = AppRun.Run("tap Restaurants");
            Assert.Contains("\"Market Café\"", screen);
        }

        [Fact]
        public void APostedCommentComesBackInThePlacesCommentList()
        {
            bool? sent = null;
            new ELSATIACommentPost(() => sent = true, () => sent = false).SendComment("R-1002",
                new Comment { Author = "Ann", AuthorEmail = "ann@example.org", AuthorCity = "Lévis", Title = "Crisp crust", Description = "Wood-oven pizza as it should be.", Rating = 4 });
            Until(() => sent != null);
            Comments comments = null;
            new ELSATIACommentWebServiceProxy { OnCommentsReceived = c => comments = c }.DownloadComments("R-1002", MenuTypeEnum.Restaurant);
            Until(() => comments != null);

            Assert.True(sent);
            var comment = Assert.Single(comments.CommentList);
            Assert.Equal(new object[] { "Ann", "Lévis", "Crisp crust", 4, DateTime.Today },
                new object[] { comment.Author, comment.AuthorCity, comment.Title, comment.Rating, comment.Date.Date });
        }

        [Fact]
        public void TripAdvisorReviewsOfAPlaceReachTheProxyAsComments()
        {
            var comments = new TripAdvisorCommentWebServiceProxy().DownloadComments("R-1001", MenuTypeEnum.Restaurant);

            Assert.Equal(new[] { "9002", "9001" }, comments.CommentList.Select(c => c.ProviderId));
            Assert.Equal(2, comments.Header.TotalReviewsCount);
            Assert.Equal("Good value", comments.CommentList[0].Title);
        }

        [Theory]
        [InlineData("ann@example.org", 3)]
        [InlineData("nobody@example.org", 0)]
        public void FavouritesSavedOnTheWebSiteAreImportedByEmail(string email, int expected)
        {
            var manager = new FavoriteManager();
            int imported = -1;
            manager.OnImportDone = n => imported = n;
            new ELSATIAFavoriteWebServiceProxy { OnFavoritesReceived = f => manager.ImportPlaces((List<ImportedELSATIAFavorite>)f) }.DownloadFavorites(email);
            Until(() => imported >= 0);

            Assert.Equal(expected, imported);
        }
    }
}
