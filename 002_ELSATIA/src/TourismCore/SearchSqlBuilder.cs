/*
 * Extends the base SQL builder with the SELECT queries that search uses. Three of them return an
 * Id and Title, plus an optional subtitle, for given place, post or region ids in the builder's
 * language. The fourth reads the stored search index blob. SearchQuery runs these queries, and it
 * also uses Sql and SqlParams to execute its own query by hand.
 */
using System.Linq;

namespace TourismCore
{
    public class SearchSqlBuilder : BaseSqlBuilder
    {
        public SearchSqlBuilder(int languageId, int regionId)
            : base(languageId, regionId)
        {
        }

        /// <summary>
        /// Text of the query built so far, to run with the parameters of SqlParams.
        /// </summary>
        public string Sql
        {
            get { return ToString(); }
        }

        /// <summary>
        /// Created once per builder and exposed as object; SearchQuery casts it back to SqlParams
        /// to add the parameters to a command.
        /// </summary>
        public object SqlParams { get; } = new SqlParams();

        public void SelectPlaceResult(int[] placeIds, string subtitleColumn)
        {
            SelectPlaceResult(placeIds, subtitleColumn, null);
        }

        public void SelectPlaceResult(int[] placeIds, string subtitleColumn, string compareColumn)
        {
            // subtitleColumn is inserted into the SQL text as it is, so it must be a valid column
            // expression such as PL.Subtitle.
            Select(new string[] {"P.PlaceId as Id", "PL.Title as Title", string.Format("{0} as SubTitle", subtitleColumn)})
                .From("Place P")
                .Join("PlaceLocalize PL", "P.PlaceId = PL.PlaceId")
                .WhereIn("Id", placeIds)
                .Where("PL.LanguageId = {0}", LanguageId);
            // A CompareInfo column is requested through a second Select call only when
            // compareColumn is non-empty.
            if (!string.IsNullOrEmpty(compareColumn)) {
                Select(new string[]{string.Format("{0} as CompareInfo", compareColumn)});
            }
        }

        public void SelectPostResult(int[] postIds)
        {
            // Like the place query, this filters to the given ids and the builder's language, but
            // it has no subtitle column.
            Select(new string[] {"P.PostId as Id", "PL.Title as Title"})
                .From("Post P")
                .Join("PostLocalize PL", "P.PostId = PL.PostId")
                .WhereIn("Id", postIds)
                .Where("PL.LanguageId = {0}", LanguageId);
        }

        public void SelectRegionResult(int[] regionIds)
        {
            Select(new string[] {"R.RegionId as Id", "RL.Title as Title"})
                .From("Region R")
                .Join("RegionLocalize RL", "R.RegionId = RL.RegionId")
                .WhereIn("Id", regionIds)
                .Where("RL.LanguageId = {0}", LanguageId);
        }

        /// <summary>
        /// Selects the Data column of the SearchIndex row for the builder's language; SearchQuery
        /// reads it as a byte array.
        /// </summary>
        public void SelectSearchIndexData()
        {
            Select(new string[] {
                "[Data]"})
                .From("SearchIndex")
                .Where("LanguageId = {0}", LanguageId);
        }
    }
}
