/*
 * Fetches map tile bytes for a zoom level and x/y position through a SQL builder scoped to the
 * context's language and region.
 */
using System.Data.Common;
using NorleVel.Core.DataProvider;

namespace TourismCore
{
	public class MapQuery
	{
		private ModelQuery context;
		private QueryCache cache;

		public MapQuery(ModelQuery context, QueryCache cache)
		{
			this.context = context;
			this.cache = cache;
		}

		private CommonSqlBuilder NewQueryBuilder()
		{
			var builder = new CommonSqlBuilder (context.LanguageId, context.RegionId);

			return builder;
		}

		public byte[] GetTile(int zoom, int x, int y)
		{
			var builder = NewQueryBuilder ();

			builder.SelectTile (zoom, x, y);

			// Tile bytes are fetched with CacheOption.NoCacheMemory passed along with the shared
			// query cache.
			var result = context.GetValue<byte[]> (cache, builder, CacheOption.NoCacheMemory);
			return result;
		}

	}

}
