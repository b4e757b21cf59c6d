/*
 * Records which extended model class stands in for each base model type. It builds the two
 * extended types that CreateExtendedType knows, each by filling a new instance from a database row
 * reader.
 */
using System;
using NorleVel.Core.DataProvider;
using TourismCore;

namespace ELSATIA
{
    public class ELSATIATypeFactory : TourismTypeFactory
    {
        public ELSATIATypeFactory()
        {   
            AddModelMap<PlaceSummary, PlaceSummaryEx>();
            AddModelMap<PlaceSummaryList, PlaceSummaryListEx>();
            AddModelMap<Place, PlaceEx>();
            AddModelMap<Post, PostEx>();
            AddModelMap<PostSummary, PostSummaryEx>();
            AddModelMap<Menu, MenuEx>();
            AddModelMap<Region, RegionEx>();
            
            AddModelMap<MenuList, MenuListEx>();
        }

        /// <summary>
        /// Only PlaceSummaryEx and MenuEx are built here; any other type, including the other
        /// mapped ones, gives null.
        /// </summary>
        protected override object CreateExtendedType(Type type, IDbRowReader rowReader)
        {
            if (type == typeof(PlaceSummaryEx))
            {
                return FillWithReader(new PlaceSummaryEx(), rowReader);
            }
            else if (type == typeof(MenuEx))
            {
                return FillWithReader(new MenuEx(), rowReader);
            }

            return null;
        }
    }
}
