/*
 * Loads regions and their related data through a ModelQuery. A full region and region summaries
 * both get an ExtensionStore injected after loading. GetRegionById asks for all extensions of one
 * region. The summary path fetches only summary extensions for every loaded region in one query
 * and injects that same store into each summary. Other methods return counts, ids, names, splash
 * images, video extensions and zone outlines.
 */
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.DataProvider;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;

namespace TourismCore
{
	public class RegionQuery
	{
		ModelQuery context;

		public RegionQuery (ModelQuery context)
		{
			this.context = context;
		}

		public Region GetRegionById (int id)
		{
			var sqlBuilder = this.NewSqlBuilder ();
			sqlBuilder.SelectRegionById (id);

			var region = this.context.GetModel<Region> (sqlBuilder, CacheOption.InMemory);
			// A missing region comes back null, and the extension query is skipped.
			if (region != null) {
				var extensionStore = this.GetRegionExtensionStore (new List<int> { region.Id }, false);
				region.InjectExtensionStore (extensionStore);
			}

			return region;
		}

        public long GetRegionCount()
        {
            var sqlBuilder = this.NewSqlBuilder();
            sqlBuilder.SelectRegionCount();

            var nb = this.context.GetValue<long>(sqlBuilder, CacheOption.InCache);
            return nb;
        }

		public ExtensionList GetRegionVideoById (int id)
		{
			var sqlBuilder = this.NewSqlBuilder ();
			sqlBuilder.SelectExtensionByRegionId (id, "Video");

			var extensions = this.context.GetModels<Extension> (sqlBuilder, CacheOption.InMemory);
			var extensionList = new ExtensionList (extensions);
			return extensionList;
		}

		public RegionSummaryList GetRegionSummaries ()
		{
			var sqlBuilder = this.NewSqlBuilder ();
			sqlBuilder.SelectRegionSummaries ();

			var result = this.GetRegionSummaries (sqlBuilder);
			return result;
		}

		public RegionSummaryList GetRegionSummariesByType (params int[] types)
		{
			var sqlBuilder = this.NewSqlBuilder ();
			sqlBuilder.SelectRegionSummariesByTypes (types);

			var result = this.GetRegionSummaries (sqlBuilder);
			return result;
		}

		/// <summary>
		/// Shared by both public summary methods, which differ only in the select they place on the
		/// builder.
		/// </summary>
		RegionSummaryList GetRegionSummaries (RegionSqlBuilder sqlBuilder)
		{
			var regionSummaries = this.context.GetModels<RegionSummary> (sqlBuilder, CacheOption.InCache);

			var extensionStore = this.GetRegionExtensionStore (regionSummaries.Select (x => { return x.Id; }), true);

			foreach (var regionSummary in regionSummaries) {
				regionSummary.InjectExtensionStore (extensionStore);
			}

			var result = this.context.CreateModelList<RegionSummaryList> (regionSummaries);
			return result;
		}

		public byte[] GetRegionSplash (int regionId)
		{
			var sqlBuilder = this.NewSqlBuilder ();
			sqlBuilder.SelectRegionSplash (regionId);
			
			var splash = this.context.GetValue<byte[]> (sqlBuilder, CacheOption.InMemory);
			return splash;
		}

		public List<int> GetRegionIds()
		{
            // This is plain SQL text with no language or region filter, so every region id is
            // returned.
            var sql = "Select RegionId from Region";
			var ids = this.context.GetValues<int> (sql, CacheOption.InCache);
			return ids;
		}

		public List<Coordinate> GetRegionZoneCoordinates (int regionId)
		{
			// Points come back sorted by [order], so the list keeps the zone outline's sequence;
			// latitude and longitude are cast to double for Coordinate.
			var sql = string.Format ("Select Latitude, Longitude from RegionZoneCoordinate where regionId = {0} order by [order]", regionId);
			var coordinates = this.context
				.GetModels<DbCoordinate> (sql, CacheOption.InMemory)
					.Select (x => { return new Coordinate ((double)x.Latitude, (double)x.Longitude); })
					.ToList ();

			return coordinates;
		}

		public string GetRegionName(int regionId, LanguageEnum language)
		{
			var sqlBuilder = this.NewSqlBuilder ();
			// The language comes from the argument, not from the context, so a name can be read in
			// another language.
			sqlBuilder.SelectRegionName (regionId, (int)language);

			var name = this.context.GetValue<string> (sqlBuilder, CacheOption.InMemory);
			return name;
		}

		ExtensionStore GetRegionExtensionStore (IEnumerable<int> regionIds, bool loadSummaryOnly)
		{
			var sqlBuilder = this.NewSqlBuilder ();
			sqlBuilder.SelectRegionExtensions (regionIds, loadSummaryOnly);

			var extensions = this.context.GetModels<Extension> (sqlBuilder, CacheOption.InCache);
			var extensionStore = new ExtensionStore (extensions);
			return extensionStore;
		}

	    RegionSqlBuilder NewSqlBuilder()
		{
			// Each query gets its own builder carrying the context's language and region.
			var sqlBuilder = new RegionSqlBuilder (this.context.LanguageId, this.context.RegionId);
			return sqlBuilder;
		}
	}
}
