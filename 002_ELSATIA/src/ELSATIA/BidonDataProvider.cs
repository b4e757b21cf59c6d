/*
 * Builds fixed in-memory lists of RegionSummary objects: RegionList returns six entries and
 * QuebecStreetList returns two. Each entry is numbered from 1, shares the same summary text and is
 * made by NewDummyRegion.
 */
using System.Collections.Generic;
using NorleVel.Core.Testing;
using TourismCore;

namespace ELSATIA
{
    public class BidonDataProvider
    {

        public BidonDataProvider()
        {
        }

        public static List<RegionSummary> RegionList()
        {
            return new List<RegionSummary>(){
                NewDummyRegion(1, "Québec", "Omg awesome"),
                NewDummyRegion(2, "Côte-de-Beaupré", "Omg awesome"),
                NewDummyRegion(3, "Île d'Orléans", "Omg awesome"),
                NewDummyRegion(4, "Jacques-Cartier", "Omg awesome"),
                NewDummyRegion(5, "Portneuf", "Omg awesome"),
                NewDummyRegion(6, "Wendake", "Omg awesome")
			};
        }

        public static List<RegionSummary> QuebecStreetList()
        {
            return new List<RegionSummary>(){
                NewDummyRegion(1, "Rue d'Éden", "Omg awesome"),
                NewDummyRegion(2, "Rue St-Catherine", "Omg awesome")
			};
        }

        /// <summary>
        /// Fills Id, Title and Summary through ObjectSetter by property name rather than by direct
        /// assignment, then returns the filled instance typed as RegionSummary.
        /// </summary>
        public static RegionSummary NewDummyRegion(int id, string title, string summary)
        {
            return new ObjectSetter(new RegionSummary())
                .Set("Id", id)
                .Set("Title", title)
                .Set("Summary", summary)
                .GetInstance<RegionSummary>();
        }
    }
}
