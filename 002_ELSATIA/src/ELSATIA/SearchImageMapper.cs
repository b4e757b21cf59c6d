/*
 * Picks a menu icon file name for a search result from its Type and SubType. Places map by place
 * type, regions get the explore icon, and posts map by event or FAQ subtype. For
 * alternate-category results, the attribute is classified through AttributeMapper. Any unmatched
 * case returns null.
 */
using TourismCore;

namespace ELSATIA
{
	public static class SearchImageMapper
	{
		const string RestaurantImage = "menu_resto_bleu.png";
		const string LodgingImage = "menu_hebergement_bleu.png";
		const string ActivityImage = "menu_attrait_bleu.png";
		const string ShopImage = "menu_magasin_bleu.png";
		const string InfoImage = "menu_info_bleu.png";
		const string ExploreImage = "menu_decouverte_bleu.png";
		const string EventImage = "menu_event_bleu.png";

		public static string GetResultImage(SearchResult result)
		{
			SearchEntityType searchType = (SearchEntityType)result.Type;
			if (searchType == SearchEntityType.Place || searchType == SearchEntityType.LRQPlace)
			{
				var placeType = (PlaceTypeEnum)result.SubType;

				if (placeType == PlaceTypeEnum.Restaurant)
					return RestaurantImage;

				if (placeType == PlaceTypeEnum.Lodging)
					return LodgingImage;

				// Standard attractions and the custom MajorAttraction share one icon, and Toilette
				// and BIT share the info icon.
				if (placeType == PlaceTypeEnum.Attraction || placeType == CustomPlaceType.MajorAttraction)
					return ActivityImage;

				if (placeType == PlaceTypeEnum.Shop)
					return ShopImage;

				if (placeType == CustomPlaceType.Toilette || placeType == CustomPlaceType.BIT)
					return InfoImage;
			}
			else if (searchType == SearchEntityType.Region)
			{
				return ExploreImage;
			}
			else if (searchType == SearchEntityType.Post)
			{
				var postType = (PostTypeEnum)result.SubType;

				if (postType == PostTypeEnum.Event)
					return EventImage;

				if (CustomPostTypeEnum.IsFAQSubType(postType))
					return InfoImage;
			}
			else if (searchType == SearchEntityType.PlaceAlternateCategory)
			{
				// For this result type, SubType holds an attribute id.
				Attribute attribute = Services.GetAllAttributes().GetAttributeById(result.SubType);
                
				// Activity is tested first, so an attribute that passes several classifiers gets
				// the activity icon.
				if (AttributeMapper.IsActivityAttribute(attribute.Id))
					return ActivityImage;

				if (AttributeMapper.IsRestaurantAttribute(attribute.Id))
					return RestaurantImage;

				if (AttributeMapper.IsLodgingAttribute(attribute.Id))
					return LodgingImage;

				if (AttributeMapper.IsShoppingAttribute(attribute.Id))
					return ShopImage;
			}

			// Unmatched types and subtypes reach here, so callers receive null.
			return null;
		}
	}
}
