using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorleVel.Core.DataProvider;
using NorleVel.Core.DeviceAdapter;

namespace TourismCore
{
    /// <summary>SQL Builder to generate SQL statements for place operations.</summary>
    public class PlaceSqlBuilder : BaseSqlBuilder
    {
        /// <summary>Creates a new instance of the PlaceSqlBuilder</summary>
        /// <param name="languageId">The language id to use for the query.</param>
        /// <param name="regionId">The region id to use for the query.</param>
        public PlaceSqlBuilder(int languageId, int regionId)
            : base(languageId, regionId)
        {}

        /// <summary>Sets the query to select places identified by the place type ids in the argument.</summary>
        /// <param name="types">An array of integer values represent the place type ids.</param>
        public void SelectPlaceSummariesByTypes(params int[] types)
        {
            var parameter = new PlaceParameter()
            {
                Types = types
            };
            SelectPlacesByParameter(parameter);
        }

        /// <summary>Sets the query to select the place for the passed id in the argument.</summary>
        /// <param name="placeId">An integer value represents the place id.</param>
        public void SelectPlaceById(int placeId)
        {
            // Adds the detail columns on top of the base place columns for one place.
            SelectPlaceBase().Select("PL.Detail", "P.Phone", "P.TollFreePhone", "PL.URL", "P.Email", "P.Image", "PL.State", "PL.AddressLine2", "P.PostalCode", "P.ImageUrl", "P.ExternalId").Where("P.PlaceId = {0}", placeId);
        }

        /// <summary>Sets the query to select specific place for the post id.</summary>
        /// <param name="postId">An integer value represents the post id.</param> 
        public void SelectPlaceByPostId(int postId)
        {
            // A place linked several times to the same post appears once per link row.
            SelectPlaceSummaries().Join("PostPlace PP", "PP.PlaceId = P.PlaceId").Where("PP.PostId = {0}", postId);
        }

        /// <summary>Sets the query to select all places with an extension for the place ids in the argument.</summary>
        /// <param name="placeIds">An array of integer values represent the place ids for the query.</param>
        public void SelectPlaceExtensions(IEnumerable<int> placeIds, bool onlySummaryExtension)
        {
            // EntityId aliases the place id so extension rows can be matched to places
            // generically.
            SelectExtensions(onlySummaryExtension).Select("PE.PlaceId as EntityId", "PE.AttributeId").Join("PlaceExtension PE", "PE.ExtensionId = E.ExtensionId").WhereIn("PE.PlaceId", placeIds);
        }

        /// <summary>Sets the query to select all place attributes for the place ids in the argument.</summary>
        /// <param name="placeIds">An array of integer values represent the place ids for the query.</param>
        public void SelectPlaceAttributes(IEnumerable<int> placeIds)
        {
            // Generic Id1 and Id2 names pair each place with an attribute id.
            Select("PA.PlaceId as Id1, PA.AttributeId as Id2").From("PlaceAttribute PA").WhereIn("PA.PlaceId", placeIds);
        }

        /// <summary>Sets the query to select specific places for the external ids.</summary>
        /// <param name="placeExternalIds">An array of string values represent the external place ids.</param>
        public void SelectPlaceSummariesByExternalIds(params string[] placeExternalIds)
        {
            PlaceParameter parameter = new PlaceParameter()
            {
                PlaceExternalIds = placeExternalIds
            };
            SelectPlacesByParameter(parameter);
        }

        /// <summary>Sets the query to select specific places for the place ids.</summary>
        /// <param name="placeIds">An array of integer values represent the place ids.</param>
        public void SelectPlaceSummariesByIds(params int[] placeIds)
        {
            PlaceParameter parameter = new PlaceParameter()
            {
                PlaceIds = placeIds
            };
            SelectPlacesByParameter(parameter);
        }

        /// <summary>Sets the query to select all places that have the attributes in argument.</summary>
        /// <param name="attributeIds">An integer value represent placeAttribute ids.</param>
        public void SelectPlacesByAttributes(params int[] attributeIds)
        {
            PlaceParameter parameter = new PlaceParameter()
            {
                AttributeIds = attributeIds,
            };
            SelectPlacesByParameter(parameter);
        }

        /// <summary>Sets the query to select all places that have the regions in argument.</summary>
        /// <param name="regionIds">An integer value represent region ids.</param>
        public void SelectPlacesByRegions(params int[] regionIds)
        {
            PlaceParameter parameter = new PlaceParameter()
            {
                RegionIds = regionIds
            };
            SelectPlacesByParameter(parameter);
        }

        /// <summary>Sets the query to select all places based on parameter.</summary>
        /// <param name="param">Search Parameters.</param>
        public void SelectPlacesByParameter(PlaceParameter param)
        {
            // Always starts from the localized, non-deleted place base; every filter below adds to
            // it.
            SelectPlaceSummaries();
            // Null or empty arrays add no filter, so an empty parameter selects every place in the
            // language and region.
            if (param.PlaceIds != null && param.PlaceIds.Length > 0)
            {
                WhereIn("P.PlaceId", param.PlaceIds);
            }

            if (param.PlaceExternalIds != null && param.PlaceExternalIds.Length > 0)
            {
                WhereIn("P.ExternalId", param.PlaceExternalIds);
            }

            if (param.Types != null && param.Types.Length > 0)
            {
                WhereIn("P.PlaceTypeId", param.Types);
            }

            if (param.RegionIds != null && param.RegionIds.Length > 0)
            {
                WhereIn("P.RegionId", param.RegionIds);
            }

            // A correlated count subquery keeps a place if it has any of the attributes, and adds
            // no duplicate rows as a join would.
            if (param.AttributeIds != null && param.AttributeIds.Length > 0)
            {
                var qb = new QueryBuilder();
                qb.Select("Count(*)").From("PlaceAttribute PA").Where("PA.PlaceId = P.PlaceId").WhereIn("PA.AttributeId", param.AttributeIds);
                // The subquery text is inserted through the format placeholder, so it must be
                // built complete before this call.
                Where("{0} > 0", qb.ToString());
            }
        }

        /// <summary>Sets the query to select all places for the trail id in the argument.</summary>
        /// <param name="trailId">An integer value represents the trail id for the query.</param>       
        public void SelectTrailPlaces(int trailId)
        {
            // SortKey and Station are returned for ordering; no ORDER BY is added here.
            SelectPlaceSummaries().Select("TP.TrailId", "TP.SortKey", "TP.Station").Join("TrailPlace TP", "P.PlaceId = TP.PlaceId").Where("TP.TrailId = {0}", trailId);
        }

        /// <summary>Sets the query to select Trail Place by Id.</summary>
        /// <param name="trailId">An integer value represents the trail id.</param>
        /// <param name="trailPlaceId">An integer value represents the place id.</param>
        public void SelectTrailPlaceById(int trailId, int trailPlaceId)
        {
            // Both conditions must match, so a place not on the trail yields no row.
            SelectPlaceSummaries().Select("TP.Station", "PL.Detail", "P.Phone", "PL.URL", "P.Email", "P.Image", "PL.State", "PL.AddressLine2").Join("TrailPlace TP", "P.PlaceId = TP.PlaceId").Where("TP.TrailId = {0}", trailId).Where("P.PlaceId = {0}", trailPlaceId);
        }

        /// <summary>Sets the query to select trail Summaries.</summary>
        public void SelectTrailSummaries()
        {
            SelectTrailBase().Select("T.Thumbnail", "L.Summary");
        }

        /// <summary>Gets a trail detail from a unique identifier.</summary>
        /// <param name="trailId">An integer which stands for the identifier of the trail; it represents a query result line from the column Trail.</param>
        public void SelectTrailDetailById(int trailId)
        {
            SelectTrailBase().Select("T.Image", "L.Detail").Where("T.TrailId = {0}", trailId);
        }

        /// <summary>Sets the query to place count by id.</summary>
        public void SelectPlaceCountById(int id)
        {
            // Returns a count column for an existence check; deleted and unlocalized rows are
            // counted as well.
            Select("Count(*) as Count").From("Place").Where("PlaceId = {0}", id);
        }

        /// <summary>Sets the query to select the place summary for the place id.</summary>
        /// <param name="placeId">An integer value represents the place id for the query.</param>
        public void SelectPlaceSummaryById(int placeId)
        {
            SelectPlaceBase().Where("P.PlaceId = {0}", placeId);
        }

        PlaceSqlBuilder SelectTrailBase()
        {
            // Trails with no region are shown in every region.
            Select("T.TrailId as Id", "L.Title").From("Trail T").Join("TrailLocalize L", "T.TrailId = L.TrailId").Where("L.LanguageId = {0}", LanguageId).Where("T.RegionId = {0} or T.RegionId is NULL", RegionId);

            return this;
        }

        PlaceSqlBuilder SelectPlaceSummaries()
        {
            SelectPlaceBase().Select("P.Thumbnail", "P.HasSummaryExtension");
            return this;
        }

        /// <summary>Privately Sets the query to get all place summaries.</summary>
        PlaceSqlBuilder SelectPlaceBase()
        {
            // PlaceTypeId is aliased InnerType, and the list holds the columns every place query
            // needs.
            Select("P.PlaceId as Id", "P.RegionId", "P.PlaceTypeId as InnerType", "PL.Title", "PL.Summary", "P.Latitude", "P.Longitude", "PL.AddressLine1", "PL.City", "P.AttributeCSVList")
                .From("Place P").Join("PlaceLocalize PL", "P.PlaceId = PL.PlaceId")
                .Where("PL.LanguageId = {0}", LanguageId)
                .Where("P.IsDeleted = 0")
                ;

            // Region id 0 means no region filter; otherwise places without a region are kept too.
            if (RegionId != 0)
            {
                // The OR condition is a single Where call; how it combines with the other
                // conditions depends on the builder.
                Where("P.RegionId = {0} or P.RegionId is NULL", RegionId);
            }

            return this;
        }
    }
}
