/*
 * Builds a temporary SQLite file with two Region rows for each test and reads it through a
 * QueryCache that shares a DataCache the test can invalidate. The tests then change rows behind
 * the cache to see when a query is answered from the cache and when it goes back to the file.
 * Further tests group, index and filter a ModelList, and measure Coordinate distances and angles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using NorleVel.Core.Data;
using NorleVel.Core.DataProvider;
using NorleVel.Core.Mobile;
using Xunit;

namespace ELSATIA.Tests
{
    public class CoreTests : IDisposable
    {
        // Backing fields named m_ as in RegionSummary and PostScheduleEntry.
        public class Region
        {
            /// <summary>
            /// The query aliases RegionId AS ID and also returns Note, which has no member here, so
            /// both readers are expected to fill Id from the ID column and skip Note.
            /// </summary>
            int m_id;
            string m_title;
            public int Id { get { return m_id; } private set { m_id = value; } }
            public string Title { get { return m_title; } private set { m_title = value; } }
        }

        /// <summary>
        /// A new file name per test class instance; xUnit makes one instance per test, so no test
        /// sees another's rows.
        /// </summary>
        readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        /// <summary>
        /// Kept as a field so tests can call InvalidateAll on the same DataCache that cache writes
        /// to.
        /// </summary>
        readonly DataCache dataCache = new DataCache();
        readonly QueryCache cache;

        public CoreTests()
        {
            // The accented titles check that non-ASCII text reads back unchanged.
            Run("CREATE TABLE Region (RegionId INT, Title TEXT, Note TEXT); INSERT INTO Region VALUES (1, 'Vallée', NULL), (2, 'Côte', 'x')");
            cache = QueryCache.FromDbReader(() => new SqliteDbReader(path), null, dataCache);
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        SqliteConnection Connect()
        {
            // Passed as a method group to FromAdoConnection, so each call hands out a new,
            // unopened connection.
            return new SqliteConnection("Data Source=" + path + ";Version=3");
        }

        void Run(string sql)
        {
            using (var connection = Connect())
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        const string TitlesSql = "SELECT Title FROM Region ORDER BY RegionId";

        [Fact]
        public void BothReadersMapRowsToModelsThroughTheirBackingFields()
        {
            const string sql = "SELECT RegionId AS ID, Title, Note FROM Region ORDER BY RegionId";
            var ado = QueryCache.FromAdoConnection(Connect);
            foreach (var regions in new[] { cache.GetModels<Region>(sql), ado.GetModels<Region>(sql) })
            {
                Assert.Equal(new[] { 1, 2 }, regions.Select(x => x.Id));
                Assert.Equal(new[] { "Vallée", "Côte" }, regions.Select(x => x.Title));
            }
            // SQLite returns count(*) as a 64-bit integer, hence long.
            Assert.Equal(2, ado.GetValue<long>("SELECT count(*) FROM Region"));
            // The Replace yields "... FROM Region WHERE RegionId = 9 ORDER BY RegionId", which
            // matches no row, so GetModel is expected to return null.
            Assert.Null(cache.GetModel<Region>(sql.Replace("ORDER", "WHERE RegionId = 9 ORDER")));
        }

        [Theory]
        [InlineData(CacheOption.Cached)]
        [InlineData(CacheOption.CacheWithSync)]
        public void CachingOptionsAnswerARepeatedQueryFromTheCacheUntilItIsInvalidated(CacheOption option)
        {
            Assert.Equal(new[] { "Vallée", "Côte" }, cache.GetValues<string>(TitlesSql, option));
            // The file changes while the cached titles stay the same, so the next read shows
            // whether it came from the cache.
            Run("UPDATE Region SET Title = 'Lac' WHERE RegionId = 1");

            Assert.True(cache.IsQueryInCache(TitlesSql));
            Assert.Equal(new[] { "Vallée", "Côte" }, cache.GetValues<string>(TitlesSql, option));
            dataCache.InvalidateAll();
            Assert.False(cache.IsQueryInCache(TitlesSql));
            // After invalidation the query reads the file again, and the first title is now "Lac".
            Assert.Equal("Lac", cache.GetValue<string>(TitlesSql, option));
        }

        [Theory]
        [InlineData(CacheOption.Disabled)]
        public void UncachedOptionsNeitherReadNorWriteTheCache(CacheOption option)
        {
            // Runs with the default option before the update, so a stale entry would be there if
            // the tested option read the cache.
            cache.GetValues<string>(TitlesSql);
            Run("UPDATE Region SET Title = 'Lac' WHERE RegionId = 1");

            Assert.Equal("Lac", cache.GetValue<string>(TitlesSql, option));
            dataCache.InvalidateAll();
            // Runs again after InvalidateAll, so the check below shows whether this option wrote
            // an entry.
            cache.GetValue<string>(TitlesSql, option);
            Assert.False(cache.IsQueryInCache(TitlesSql));
        }

        [Fact]
        public void OnlyCacheWithSyncKeepsNoEmptyResult()
        {
            const string sql = "SELECT Title FROM Region WHERE RegionId = 3";
            // No row has RegionId 3.
            Assert.Empty(cache.GetValues<string>(sql, CacheOption.CacheWithSync));
            Assert.False(cache.IsQueryInCache(sql));
            Assert.Empty(cache.GetValues<string>(sql, CacheOption.Cached));
            Assert.True(cache.IsQueryInCache(sql));
        }

        [Fact]
        public void AdoQueryCacheKeepsNothingAndCachesSharingADataCacheDoNotMix()
        {
            var ado = QueryCache.FromAdoConnection(Connect);
            ado.GetValues<string>(TitlesSql);
            Run("UPDATE Region SET Title = 'Lac' WHERE RegionId = 1");
            Assert.Equal("Lac", ado.GetValue<string>(TitlesSql));

            cache.GetValues<string>(TitlesSql);
            // A second QueryCache on the same DataCache must not see the entry written by cache.
            Assert.False(QueryCache.FromDbReader(() => new SqliteDbReader(path), null, dataCache).IsQueryInCache(TitlesSql));
        }

        static ModelList<string> Grouped()
        {
            var list = new ModelList<string>(new List<string> { "ab", "b", "abc" });
            // One group per letter, so "ab" and "abc" stand in several; the order puts "c" first.
            list.UpdateItems(list.ToEnumerable().SelectMany(x => x.Select(c => new ListItem<string>
                { GroupName = c.ToString(), GroupId = c, GroupOrder = -c, Item = x })));
            return list;
        }

        [Fact]
        public void ModelListGroupsItemsAndIndexesRowsAcrossGroups()
        {
            var list = Grouped();

            Assert.Equal(new[] { "c", "b", "a" }, Enumerable.Range(0, list.GetGroupCount()).Select(list.GetGroupName));
            Assert.Equal(new[] { "abc", "ab", "b", "abc", "ab", "abc" }, list.ToEnumerable());
            Assert.Equal(6, list.Count);
            // Flat rows are c: abc (0), b: ab, b, abc (1-3), a: ab, abc (4-5), so row 4 is "ab" in
            // group 2.
            Assert.Equal("ab", list.GetItemAt(4));
            Assert.Equal(2, list.GetItemGroup(4));
            // Group 2 starts after 1 + 3 rows, at 4.
            Assert.Equal(4, list.GetItemIndex(2, 0));
        }

        [Fact]
        public void ModelListFilterRemovesMatchingItemsAndFilterGroupKeepsTheGivenGroups()
        {
            var list = Grouped();
            // Removing "abc" empties group c, leaving b: ab, b and a: ab.
            list.Filter(x => x == "abc");
            Assert.Equal(new[] { "b", "a" }, Enumerable.Range(0, list.GetGroupCount()).Select(list.GetGroupName));
            Assert.Equal(new[] { "ab", "b", "ab" }, list.ToEnumerable());

            // Keeps group ids 'a' and 'c'; c is already gone, so only group a remains.
            list.FilterGroup(new int[] { 'a', 'c' });
            Assert.Equal(new[] { "ab" }, list.ToEnumerable());

            list.OrderDescendingBy(x => x);
            // The expected result keeps the "abc" filter but not the group filter, and no group
            // names remain.
            Assert.Equal(new[] { "b", "ab" }, list.ToEnumerable());
            Assert.Null(list.GetGroupName(0));
        }

        [Fact]
        public void CoordinateDistanceIsInMetersAndMinusOneWhenAPointIsEmpty()
        {
            var paris = new Coordinate(48.8566, 2.3522);
            var london = new Coordinate(51.5074, -0.1278);

            // The expected range of 343 km to 344.5 km brackets the great-circle distance between
            // the two cities.
            Assert.InRange(paris.GetDistanceFrom(london), 343000, 344500);
            // A default Coordinate and (0, 0) both count as empty, in either position.
            Assert.Equal(-1, paris.GetDistanceFrom(new Coordinate()));
            Assert.Equal(-1, new Coordinate(0, 0).GetDistanceFrom(paris));
            // From longitude 10 to 11 on the equator is due east, so the angle is expected to be
            // close to 90.
            Assert.InRange(new Coordinate(0, 10).GetAngleTo(new Coordinate(0, 11)), 89.9, 90.1);
        }
    }
}
