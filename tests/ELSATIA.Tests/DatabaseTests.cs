using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ELSATIA;
using Mono.Data.Sqlite;
using NorleVel.Core.DataProvider;
using NorleVel.Core.MDroid;
using NorleVel.Core.Mobile;
using TourismCore;
using Xunit;

namespace ELSATIA.Tests
{
    /// <summary>
    /// The bundled databases as the build makes them, read through TourismCore.Services set up as
    /// ApplicationInitializer does.
    /// </summary>
    public class DatabaseTests : SampleDatabases
    {
        [Fact]
        public void StartKeepsTheBundledCopies()
        {
            // The version checks of ApplicationInitializer: a lower version or another column type
            // would copy the databases again at every start.
            Assert.True(SqlQueryHelper.RunScalarQuery<int>(Services.MakeConnection, "select DataVersion from DatabaseInfo") >= 5);
            Assert.True(SqlQueryHelper.RunScalarQuery<int>(Services.MakeUserDbConnection, "select SchemaVersion from DatabaseInfo") >= 1);
        }

        [Theory]
        [InlineData("fr-CA", "Événements", "Hôtel du Fort", "Chargement…")]
        [InlineData("en-CA", "Events", "Hotel du Fort", "Loading…")]
        public void MenusPlacesAndTextsComeInTheDeviceLanguage(string language, string eventMenu, string hotel, string loading)
        {
            UseLanguage(language);

            var menus = Services.GetAllMenus().ToEnumerable();
            Assert.Contains(menus, x => x.Title == eventMenu && x.ParentId == null);
            var lodgings = Services.ModelQuery.Place.GetPlacesWithParameters(new PlaceParameter { Types = new[] { 2 } });
            Assert.Equal(new[] { 1011, 1012 }, lodgings.ToEnumerable().Select(x => x.Id).OrderBy(x => x));
            Assert.Contains(lodgings.ToEnumerable(), x => x.Title == hotel);
            Assert.Equal(loading, Services.GetText("Loading"));
        }

        [Fact]
        public void EveryDayOfTheDatePickerHasEventsBut31December()
        {
            UseLanguage("en-CA");

            // The picker runs from a week ago to the last day of next year.
            foreach (var day in new[] { DateTime.Today.AddDays(-7), DateTime.Today, new DateTime(DateTime.Today.Year + 1, 12, 30), new DateTime(DateTime.Today.Year + 1, 12, 31) })
                Assert.Equal(day.Month == 12 && day.Day == 31 ? 0 : 3, Services.ModelQuery.Post.GetEventSummariesByDate(day).ToEnumerable().Count());
        }

        [Fact]
        public void SearchIndexFindsTheSampleRows()
        {
            UseLanguage("fr-CA");

            var search = new SearchAlgo(Services.ModelQuery.Search.GetSearchIndex()) { MustContainEveryWord = true };
            var hits = search.Search("bistro").Select(x => x.Type + "/" + x.Id);
            // The place itself and its alternate category.
            Assert.Equal(new[] { "1/1001", "5/1001" }, hits.OrderBy(x => x));
        }
    }
}
