using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;
using Xunit;

// TourismCore.Services is static, so test classes that set it up must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ELSATIA.Tests
{
    /// <summary>
    /// The rules the list and favourite presenters rest on, on copies of the bundled databases.
    /// </summary>
    public class PresenterRulesTests : SampleDatabases
    {
        /// <summary>
        /// Runs the list's filter then sort, as the presenter does before each reload.
        /// </summary>
        class RestaurantList : RestaurantListPresenter
        {
            public RestaurantList(PlaceSummaryPresenter root) : base(root, null)
            {
            }

            public IEnumerable<int> Show(int sortOptionId)
            {
                WorkingSet = null;
                currentSortOption = new UIOption { Id = sortOptionId };
                ApplyCurrentFilter();
                ApplyCurrentSort();
                return WorkingSet.ToEnumerable().Select(x => x.Id);
            }
        }

        [Fact]
        public void PlaceListKeepsPlacesMatchingEveryTickedGroupAndSortsThemByName()
        {
            var menu = (MenuEx)Services.GetAllMenus().GetById(1);
            var list = new RestaurantList(new PlaceSummaryPresenter(menu, PlaceTypeEnum.Restaurant, null));
            // Harbour Pizzeria before Le Petit Bistro.
            Assert.Equal(new[] { 1002, 1001 }, list.Show((int)SortOptionEnum.ByName));

            // Values of one group combine as OR (French or Italian cuisine), groups as AND.
            var complexFilters = new Dictionary<int, FilterValues> { { 0, new FilterValues(301) { 302, 303 } } };
            Services.AppSession.AddObject(FilterPresenter.SessionKey, new Dictionary<string, object> { { "complexFilters", complexFilters } });
            Assert.Equal(new[] { 1002, 1001 }, list.Show((int)SortOptionEnum.ByName));
            complexFilters.Add(1, new FilterValues(501) { 502 });
            Assert.Equal(new[] { 1001 }, list.Show((int)SortOptionEnum.ByName));
        }

        [Fact]
        public void AFavouriteIsKeptOncePerMenuContextUntilRemoved()
        {
            var favorites = FavoriteManagerQuery.NewFavoritePlaceQuery();
            var place = (PlaceEx)Services.ModelQuery.Place.GetPlaceById(1002);
            var count = favorites.GetFavoritesCount();

            favorites.AddToFavorite(place, 2);
            favorites.AddToFavorite(place, 2);
            Assert.True(place.IsFavorite);
            Assert.True(favorites.GetFavoriteStatus(place, 2));
            Assert.False(favorites.GetFavoriteStatus(place, 5));
            Assert.Equal(count + 1, favorites.GetFavoritesCount());
            Assert.Contains(Services.ModelQuery.Favorite.GetFavoritePlaceIds(), x => x.Id1 == 1002 && x.Id2 == 2);

            favorites.RemoveFromFavorite(place, 2);
            Assert.False(place.IsFavorite);
            Assert.False(favorites.GetFavoriteStatus(place, 2));
            Assert.Equal(count, favorites.GetFavoritesCount());
        }
    }
}
