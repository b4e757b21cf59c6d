/*
 * Adds the region selects to BaseSqlBuilder. SelectRegionBase joins each region to its localized
 * row in the builder's language. The by-id, summary and typed-summary selects extend it with
 * detail or thumbnail columns. The remaining methods fetch extensions, the splash image, the count
 * and the name.
 */
using System.Collections.Generic;

namespace TourismCore
{
	public class RegionSqlBuilder : BaseSqlBuilder
	{
		public RegionSqlBuilder (int languageId, int regionId)
			: base (languageId, regionId)
		{ }

		public void SelectRegionExtensions (IEnumerable<int> regionIds, bool onlySummaryExtension)
		{
			this
				.SelectExtensions (onlySummaryExtension)
				.Select ("RE.RegionId as EntityId", "null as AttributeId")
				.Join ("RegionExtension RE", "RE.ExtensionId = E.ExtensionId")
				.WhereIn ("RE.RegionId", regionIds);
		}

		public void SelectRegionSplash (int regionId)
		{
			this
				.Select ("Splash")
				.From ("RegionLocalize")
				.Where ("RegionId = {0}", regionId)
				.Where ("LanguageId = {0}", this.LanguageId);
		}

		public void SelectRegionById (int regionId)
		{
			this
				.SelectRegionBase ()
				.Select("RL.Detail", "RL.URL", "R.Image", "R.Phone", "RL.Overlay")
				.Where ("R.RegionId = {0}", regionId);
		}

        public void SelectRegionCount()
        {
            // Only regions that have a localized row in the current language are counted.
            this
            .Select("Count(R.RegionId) nb")
            .From ("Region R")
            .Join ("RegionLocalize RL", "R.RegionId = RL.RegionId")
            .Where ("RL.LanguageId = {0}", this.LanguageId);
        }

		public void SelectExtensionByRegionId (int regionId, string keyName)
		{
			this
				.SelectExtensions (false)
				.Where ("E.KeyName='{0}'", (keyName ?? string.Empty).Replace ("'", "''"))
				.Where ("E.RegionId = {0}", regionId)
				.Where ("EL.LanguageId = {0}", this.LanguageId);
		}

		public void SelectRegionSummaries ()
		{
			this
				.SelectRegionBase ()
				.Select ("R.Thumbnail");
		}

		/// <summary>
		/// Filters on the languageId argument rather than on the builder's LanguageId.
		/// </summary>
		public void SelectRegionName (int regionId, int languageId)
		{
			this
				.Select ("Title")
				.From ("RegionLocalize")
				.Where ("RegionId = {0}", regionId)
				.Where ("LanguageId = {0}", languageId);			
		}

		public void SelectRegionSummariesByTypes (params int[] types)
		{
			this.SelectRegionBase ().Select ("R.Thumbnail");

			// A null or empty types array adds no filter, so every localized region is returned.
			if (types != null && types.Length > 0) {
				this.WhereIn ("R.RegionTypeId", types);
			}
		}
		
		RegionSqlBuilder SelectRegionBase ()
		{
			return
				(RegionSqlBuilder)this
				.Select ("R.RegionId as Id", "RL.Title", "RL.Summary", "R.Latitude", "R.Longitude", "R.SortKey")
				.From ("Region R")
				.Join ("RegionLocalize RL", "R.RegionId = RL.RegionId")
				.Where ("RL.LanguageId = {0}", this.LanguageId);
		}

	}
}
