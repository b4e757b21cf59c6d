/*
 * Classifies attribute ids into the restaurant, lodging, shopping and activity families, and
 * expands root ids into the distinct ids of their child attributes. An attribute belongs to a
 * family when it is one of that family's two roots or IsChildOf places it under one. Each query
 * fetches the attribute set again through Services.GetAllAttributes.
 * GetMenuAlternativesRootAttributesId uses the classifiers to replace each menu id from a known
 * family with the children of both of that family's roots.
 */
using System.Collections.Generic;
using TourismCore;
using System.Linq;

namespace ELSATIA
{
	public static class AttributeMapper
	{

		public static bool IsRestaurantAttribute(int attributeId)
		{
			Attribute attribute = Services.GetAllAttributes().GetAttributeById(attributeId);
			// True when the attribute is RestaurationType or MajorTypeRestaurant, or sits under
			// either of them.
			return IsChildOfAny(attribute, AttributeRootEnum.RestaurationType, AttributeRootEnum.MajorTypeRestaurant);
		}

		public static bool IsLodgingAttribute(int attributeId)
		{
			Attribute attribute = Services.GetAllAttributes().GetAttributeById(attributeId);
			return IsChildOfAny(attribute, AttributeRootEnum.LodgingType, AttributeRootEnum.MajorTypeLodging);
		}

		public static bool IsShoppingAttribute(int attributeId)
		{
			Attribute attribute = Services.GetAllAttributes().GetAttributeById(attributeId);
			return IsChildOfAny(attribute, AttributeRootEnum.ShoppingRoot, AttributeRootEnum.MajorTypeShop);
		}

		public static bool IsActivityAttribute(int attributeId)
		{
			Attribute attribute = Services.GetAllAttributes().GetAttributeById(attributeId);
			// Theater and youth types are accepted by exact id, whether or not they sit under the
			// activity roots.
			return IsChildOfAny(attribute, AttributeRootEnum.ActivityRoot, AttributeRootEnum.MajorTypeAttraction)
				|| attribute.Id == (int)AttributeRootEnum.ActivityTheaterType
				|| (attribute.Id == (int)AttributeRootEnum.ActivityYouthType);
		}

		static bool IsChildOfAny(Attribute attribute, params AttributeRootEnum[] parents)
		{
			foreach (var parent in parents)
			{
				// The id comparison makes a root count as a member of its own family. The loop
				// stops at the first match, and an empty parents array gives false.
				if (attribute.IsChildOf((int)parent) || ((int)parent == attribute.Id))
					return true;
			}

			return false;
		}

		//--------------------------

		public static int[] GetMenuRootAttributesId(params int[] menuAttributesId)
		{
			List<int> mergeAttributes = new List<int>();

			mergeAttributes.AddRange(GetChildAttributesId(menuAttributesId));

			return mergeAttributes.Distinct().ToArray();
		}

		public static int[] GetMenuAlternativesRootAttributesId(params int[] menuAttributesId)
		{
			List<int> mergeAttributes = new List<int>();

			// The checks run in order, so an id that passes the restaurant test never reaches the
			// lodging test. Activity and unclassified ids fall to the else branch and expand to
			// their own children.
			foreach (var attributeId in menuAttributesId)
			{
				if (IsRestaurantAttribute(attributeId))
					mergeAttributes.AddRange(GetChildAttributesId((int)AttributeRootEnum.MajorTypeRestaurant, (int)AttributeRootEnum.RestaurationType));
				else if (IsLodgingAttribute(attributeId))
					mergeAttributes.AddRange(GetChildAttributesId((int)AttributeRootEnum.MajorTypeLodging, (int)AttributeRootEnum.LodgingType));
				else if (IsShoppingAttribute(attributeId))
					mergeAttributes.AddRange(GetChildAttributesId((int)AttributeRootEnum.MajorTypeShop, (int)AttributeRootEnum.ShoppingRoot));
				else 
    				mergeAttributes.AddRange(GetChildAttributesId(attributeId));

			}

			// Two restaurant ids both add the children of the same two roots, and Distinct leaves
			// one copy of each.
			return mergeAttributes.Distinct().ToArray();
		}

		public static int[] GetChildAttributesId(params int[] rootIds)
		{
			var attributes = Services.GetAllAttributes();
			List<int> result = new List<int>();
			foreach (var parentId in rootIds.Distinct())
			{
				result.AddRange(attributes.GetChildAttributes(parentId).Select(x => x.Id).ToArray());
			}
			return result.Distinct().ToArray();
		}
	}
}
