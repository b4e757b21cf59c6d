/*
 * Reads the favorite place and post relations from the database, using a query scoped to the
 * context's language and region. Each call creates a new FavoriteSqlBuilder, chooses one query on
 * it and passes it to context.GetModels along with the shared QueryCache.
 */
using NorleVel.Core.DataProvider;
using System.Collections.Generic;
using System.Data.Common;

namespace TourismCore
{
    public class FavoriteQuery
    {
        private ModelQuery context;
        private QueryCache cache;

        public FavoriteQuery(ModelQuery context, QueryCache cache)
        {
            this.context = context;
            this.cache = cache;
        }

        private FavoriteSqlBuilder NewSqlBuilder()
        {
            return new FavoriteSqlBuilder(context.LanguageId, context.RegionId);
        }

        /// <summary>
        /// Returns one Relation per place whose favorite flag is 1, with the place id in Id1 and
        /// its menu context id in Id2.
        /// </summary>
        public IEnumerable<Relation> GetFavoritePlaceIds()
        {
            var sql = NewSqlBuilder();
            sql.SelectFavoritePlaceRelations();
            var favorites = context.GetModels<Relation>(cache, sql);
            return favorites;
        }

        public IEnumerable<Relation> GetFavoritePostIds()
        {
            var sql = NewSqlBuilder();
            sql.SelectFavoritePostRelations();
            var favorites = context.GetModels<Relation>(cache, sql);
            return favorites;
        }
    }
}
