/*
 * Builds the SQL that reads favorite flags. Its Select methods configure queries on the place and
 * post favorite tables, keeping only rows whose Favorite column is 1. The Id1 and Id2 aliases give
 * the column names the Relation results are read from.
 */
using NorleVel.Core.DataProvider;
using System.Data.Common;
using NorleVel.Core.Mobile;

namespace TourismCore
{
    public class FavoriteSqlBuilder : BaseSqlBuilder
    {
        public FavoriteSqlBuilder(int languageId, int regionId)
            : base(languageId, regionId)
        {
        }

        public void SelectFavoritePostIds()
        {
            Select(new string[] { "P.PostId" })
                .From("PostFavorite P")
                .Where("P.Favorite = 1");
        }

        public void SelectFavoritePostRelations()
        {
            Select(new string[] { "P.PostId as Id1", "P.MenuContextId as Id2" })
                .From("PostFavorite P")
                .Where("P.Favorite = 1");
        }

        public void SelectFavoritePlaceRelations()
        {
            Select(new string[] { "P.PlaceId as Id1", "P.MenuContextId as Id2" })
                .From("PlaceFavorite P")
                .Where("P.Favorite = 1");
        }

        /// <summary>
        /// Uses no builder state; it runs its own statement on the user database connection. The
        /// statement adds two counts of Favorite = 1 rows, one from Place and one from Post. The
        /// long scalar result is then narrowed to an int.
        /// </summary>
        public int GetFavoriteCount()
        {
            string sql = "select p.cpt + ps.cpt from (select count(*) as cpt from Place where Favorite = 1) p, (select count(*) as cpt from Post where Favorite = 1) ps";
            int count = (int) SqlQueryHelper.RunScalarQuery<long>(Services.MakeUserDbConnection, sql);
            return count;
        }
    }
}
