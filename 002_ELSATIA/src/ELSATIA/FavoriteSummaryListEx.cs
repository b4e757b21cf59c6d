/*
 * Rewrites the list title of favorites whose content is a PlaceSummaryEx. UseSpecializedTitle
 * walks the base class models. For each such place it picks root attribute ids from the favorite's
 * menu context, collects the place's child attributes under those roots and uses the specialized
 * title built from them. Other favorites keep their title.
 */
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.Mobile;
using TourismCore;
using NorleVel.Core.DeviceAdapter;

namespace ELSATIA
{
	public class FavoriteSummaryListEx: FavoriteSummaryList
	{
		public FavoriteSummaryListEx(IEnumerable<FavoriteSummary> items) : base(items)
		{
		}

		public void UseSpecializedTitle()
		{
			models.ForEach(x => SetSpecializedTitle(x));
		}

		void SetSpecializedTitle(FavoriteSummary favorite)
		{
			//Hack for ListTitle
			if (favorite.content is PlaceSummaryEx) {
				var place = (PlaceSummaryEx)favorite.content;
				// MenuContextId is cast to MenuTypeEnum to choose the roots; an id matching no
				// branch gets MajorTypeShop alone.
				var attrIds = place.GetChildAttributesId(GetRootAttributeIds((MenuTypeEnum)favorite.MenuContextId));
				favorite.ListTitle = place.GetSpecializedTitle(attrIds);
			}
		}

		/// <summary>
		/// Standard menus map to a major-type root plus a type root, for example Restaurant gives
		/// MajorTypeRestaurant and RestaurationType, while the custom menus map to a single root.
		/// </summary>
		int[] GetRootAttributeIds(MenuTypeEnum menuType)
		{
			if (menuType == MenuTypeEnum.Restaurant) {
				return new int[]{(int )AttributeRootEnum.MajorTypeRestaurant, (int)AttributeRootEnum.RestaurationType};
			} else if (menuType == MenuTypeEnum.Lodging) {
				return new int[]{(int )AttributeRootEnum.MajorTypeLodging, (int)AttributeRootEnum.LodgingType};
			} else if (menuType == MenuTypeEnum.Attraction) {
				return new int[]{(int )AttributeRootEnum.MajorTypeAttraction, (int)AttributeRootEnum.ActivityType};

			} else if (menuType == MenuTypeEnum.Business) {
				return new int[]{(int )AttributeRootEnum.MajorTypeShop, (int)AttributeRootEnum.ShoppingRoot};
				
			} else if (menuType == CustomMenuTypeEnum.QuebecRoad) {
				return new int[]{(int )AttributeRootEnum.StoreLRQ};
				
			}else if (menuType == CustomMenuTypeEnum.Bit) {
				return new int[]{(int )AttributeRootEnum.BITType};
				
			}else if (menuType == CustomMenuTypeEnum.EventTheaters) {
				return new int[]{(int )AttributeRootEnum.ActivityTheaterType};
				
			} else {
				return new int[]{(int )AttributeRootEnum.MajorTypeShop};
			}
		}
	}
}
