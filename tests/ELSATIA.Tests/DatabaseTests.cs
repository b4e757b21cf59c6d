using System.Linq;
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
