/*
 * Runs the search queries and keeps the search index up to date. The SearchResult methods build a
 * SearchSqlBuilder query and map its rows through ModelQuery. GetSearchIndex deserializes the
 * index stored for the context's language, folds in pending word changes read from LanguageWord,
 * caches the result in Services.DataCache, and writes the updated index back to the database when
 * there were changes.
 */
using NorleVel.Core.DataProvider;
using NorleVel.Core.Mobile;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace TourismCore
{
    public class SearchQuery
    {
        private ModelQuery context;

        public static readonly string SearchIndexCacheKey = "SearchIndexCacheKey";

        public SearchQuery(ModelQuery context)
        {
            this.context = context;
        }

        public List<SearchResult> GetPlaceSearchResult(int[] placeIds, string subtitleColumn)
        {
            return GetPlaceSearchResult(placeIds, subtitleColumn, null);
        }

        /// <summary>
        /// The columns are the subtitle column, then the CompareInfo column.
        /// </summary>
        public List<SearchResult> GetPlaceSearchResult(int[] placeIds, string[] columns)
        {
            // columns must hold at least two entries; with fewer, the index lookup throws.
            return GetPlaceSearchResult(placeIds, columns[0], columns[1]);
        }

        public List<SearchResult> GetPlaceSearchResult(int[] placeIds, string subtitleColumn, string compareColumn)
        {
            SearchSqlBuilder sql = NewSqlBuilder();
            sql.SelectPlaceResult(placeIds, subtitleColumn, compareColumn);
            var searchResults = context.GetModels<SearchResult>(sql);
            return searchResults;
        }

        public List<SearchResult> GetSearchResultFromCustomQuery(string query)
        {
            // The query text goes to GetModels as it is, with no builder or parameters.
            var searchResults = context.GetModels<SearchResult>(query);
            return searchResults;
        }

        public List<SearchResult> GetPostSearchResult(int[] postIds)
        {
            SearchSqlBuilder sql = NewSqlBuilder();
            sql.SelectPostResult(postIds);
            var searchResults = context.GetModels<SearchResult>(sql);
            return searchResults;
        }

        public List<SearchResult> GetRegionSearchResult(int[] regionIds)
        {
            SearchSqlBuilder sql = NewSqlBuilder();
            sql.SelectRegionResult(regionIds);
            var searchResults = context.GetModels<SearchResult>(sql);
            return searchResults;
        }

        public SearchIndex GetSearchIndex()
        {
            // Only a cache miss loads the index and applies updates; later calls for the same key
            // return the cached object.
            if (!Services.DataCache.ContainsKey(SearchIndexCacheKey))
            {
                SearchIndex index = LoadSearchIndex();
                ApplyIndexUpdate(index);
                Services.DataCache.SetItem(SearchIndexCacheKey, index);
            }
            // Because of the `as` cast, this returns null if something other than a SearchIndex is
            // stored under the key.
            return Services.DataCache.GetItem(SearchIndexCacheKey) as SearchIndex;
        }

        private SearchIndex LoadSearchIndex()
        {
            SearchSqlBuilder sql = NewSqlBuilder();
            sql.SelectSearchIndexData();
            byte[] value = context.GetValue<byte[]>(sql);
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder limits which type the stored bytes can be read as; see SearchTypeBinder.
            formatter.Binder = new SearchTypeBinder();
            return (SearchIndex)formatter.Deserialize(new MemoryStream(value));
        }

        /// <summary>
        /// Maps only the serialized type name "NorleVel.Core.Mobile.SearchIndex" to SearchIndex,
        /// whatever assembly name it was written with; any other type name yields null.
        /// </summary>
        public class SearchTypeBinder : SerializationBinder
        {
            public override System.Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == "NorleVel.Core.Mobile.SearchIndex")
                    return typeof(SearchIndex);

                return null;
            }
        }

        private void ApplyIndexUpdate(SearchIndex index)
        {
            // LoadIndexUpdates is a lazy iterator, so its queries run while the foreach below
            // enumerates it.
            var updates = LoadIndexUpdates();
            foreach (SearchIndexUpdate update in updates)
                update.ApplyTo(index);

            if (updates.Count() > 0)
                AsyncCall.ExecuteAction(Services.Device.MainThread, () => OnUpdateApplied(index, context.LanguageId));
        }

        private IEnumerable<SearchIndexUpdate> LoadIndexUpdates()
        {
            string sql = "Select Language_Code, Text From LanguageWord Where Source IN (@sources) and LanguageId = @languageId";
            List<string> sources = new List<string>();
            sources.Add(AppConst.SourceTourism);
            sources.Add(AppConst.SourceEvent);
            sources.Add(AppConst.SourcePost);

            // For each of the three sources, one query is run against each of the Place, Event and
            // Post tables, so nine queries run in total.
            foreach (string source in sources)
            {
                string[] columnsName = new string[] { "Id", "Title", "SubTitle" };
                string[] tablesName = new string[] { "Place", "Event", "Post" };
                string[] keyIdName = new string[] { "PlaceId", "EventId", "PostId" };

                for (int i = 0; i < columnsName.Length; i++)
                {
                    SearchSqlBuilder searchSql = NewSqlBuilder();
                    searchSql.Select(new string[] { string.Format("DISTINCT T.{0} As {1}", keyIdName[i], columnsName[i]) });
                    searchSql.From(tablesName[i] + " AS T INNER JOIN LanguageWord AS LW ON T.TitleId = LW.Language_Code");
                    // Selects rows whose LanguageWord entry has the given source and table, for
                    // either the Title or the Subtitle column, in the context's language.
                    searchSql.Where("(LW.Source = @source AND LW.TableName = @tableName AND LW.Colname = 'Title' AND LW.LanguageId = @languageId) " +
                        "OR (LW.Source = @source AND LW.TableName = @tableName AND LW.Colname = 'Subtitle' AND LW.LanguageId = @languageId)");

                    // Each query opens its own connection and disposes it once all of its rows
                    // have been read into allChanges.
                    DbConnection connection = Services.MakeConnection();
                    connection.Open();
                    DbCommand command = connection.CreateCommand();
                    command.CommandText = searchSql.Sql;
                    var setupParams = searchSql.SqlParams as SqlParams;
                    // The builder's own parameters are added first, followed by the language,
                    // source and table values used in the WHERE clause.
                    setupParams.AddToCommand(command);
                    SqlQueryHelper.AddParameter(command, "@languageId", context.LanguageId);
                    SqlQueryHelper.AddParameter(command, "@source", source);
                    SqlQueryHelper.AddParameter(command, "@tableName", tablesName[i]);
                    List<LanguageWordCodeModel> allChanges = new List<LanguageWordCodeModel>();
                    using (IDataReader reader = command.ExecuteReader()) {
                        while (reader.Read()) {
                            var codeModel = new LanguageWordCodeModel(reader); 
                            allChanges.Add(codeModel); 
                        }
                    }
                    command.Dispose();
                    connection.Dispose();
                    if (allChanges.Count() > 0)
                    {
                        for (int j=0; j<allChanges.Count; j++)
                        {
                            // Each row becomes a SearchIndexUpdate, yielded one at a time to the
                            // caller.
                            yield return allChanges[j].ToSearchIndexUpdate();
                        }
                    } 
                }
            }
        }

        private void OnUpdateApplied(SearchIndex index, int languageId)
        {
            using (var connection = Services.MakeConnection())
            {
                connection.Open();
                // Running the delete and the update in one transaction means both are committed or
                // neither is.
                using (var transaction = connection.BeginTransaction())
                {
                    // Removes the stored pending updates for this language, which have now been
                    // folded into the index.
                    string sql = string.Format("delete from SearchIndexUpdate Where LanguageId = {0}", languageId);
                    SqlQueryHelper.RunNonQuery(connection, transaction, sql);

                    DbCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    // Saves the index serialized by ToBinary as the new data for this language.
                    command.CommandText = string.Format("Update SearchIndex Set [data] = @data Where LanguageId = {0}", languageId);
                    SqlQueryHelper.AddParameter(command, "@data", index.ToBinary());
                    command.ExecuteNonQuery();

                    transaction.Commit();
                }
            }
        }

        private SearchSqlBuilder NewSqlBuilder()
        {
            return new SearchSqlBuilder(context.LanguageId, context.RegionId);
        }
    }
}
