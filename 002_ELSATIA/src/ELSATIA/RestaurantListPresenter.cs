/*
 * Lists restaurants: it fills each cell with the shared place fields plus a price range, and adds
 * a cuisine sort and a price sort. For the price sort, ProcessCustomSorting groups the working set
 * by price-range attribute and narrows the groups to any price filter saved in the session.
 * GetGroupName then turns each raw "min;max" group name into readable price text. UpdateCell
 * relies on currentSortOption set by that sort flow to decide whether the per-cell price range is
 * shown.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using System.Linq;
using TourismCore;
using Attribute = TourismCore.Attribute;

namespace ELSATIA
{
	public class RestaurantListPresenter : ELSATIAPlaceListPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ELSATIA.RestaurantListPresenter"/> class.
        /// </summary>
        /// <param name="rootPresenter">Root presenter.</param>
        /// <param name="regionId">Region identifier.</param>
        public RestaurantListPresenter(PlaceSummaryPresenter rootPresenter, int? regionId)
            : base(rootPresenter, regionId)
        {

        }

        /// <summary>
        /// Updates the place cell.
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="place">Place.</param>
        /// <param name="placeHolder">Place holder.</param>
        public static void UpdatePlaceCell(IListCell cell, PlaceSummaryEx place, string placeHolder)
        {
            // The shared fields are filled first; the restaurant-specific price fields below are
            // then added on top of them.
            ELSATIAPlaceListPresenter.UpdatePlaceCell(cell, place, placeHolder);

            IPlaceListCell
                placeListCell = cell as IPlaceListCell;

            placeListCell.PriceMin = place.GetPriceMin();
            placeListCell.PriceMax = place.GetPriceMax();

            // Always set to visible here; UpdateCell runs after this and hides it again while the
            // list is sorted by price.
            placeListCell.PriceRangeVisibility = true;

            ((IPlaceListCell)(cell)).FilterTextList = null; // Reset list filters component
        }

        /// <summary>
        /// Update the current restaurant cell with the restaurant entity.
        /// </summary>
        /// <param name="cell">Restaurant cell to update.</param>
        /// <param name="index">Restaurant entity Index.</param>
        public override void UpdateCell(IListCell cell, int index)
        {
            PlaceSummaryEx place = (PlaceSummaryEx)GetItemAt(index);

            UpdatePlaceCell(cell, place, ELSATIAPlaceListPresenter.GetPlaceHolderFile(m_rootPresenter.MenuContextType));

            // Runs after UpdatePlaceCell because that method clears FilterTextList, and this call
            // fills it again for the current place.
            UpdateFilterList(cell, place); // Update list filters component

            IPlaceListCell
                placeListCell = cell as IPlaceListCell;
            
            // Under the price sort, GetGroupName already writes the range into each group header,
            // so the per-cell range is hidden; any other sort shows it.
            placeListCell.PriceRangeVisibility = !(this.currentSortOption.Id == (int)CustomSortOptionEnum.ByPrice);
        }

        /// <summary>
        /// Gets the sort options.
        /// </summary>
        /// <returns>The sort options.</returns>
        protected override List<UIOption> GetSortOptions()
        {
            List<UIOption> options = base.GetSortOptions();
            options.Add(new UIOption() { Id = (int)SortOptionEnum.ByAttribute, Text = Services.GetText("SortByType"), KeyId = (int)AttributeRootEnum.CuisineType });
            // ByPrice is not a SortOptionEnum value, so the base sorting does not handle it; it
            // goes through ProcessCustomSorting instead.
            options.Add(new UIOption() { Id = (int)CustomSortOptionEnum.ByPrice, Text = Services.GetText("SortByPrice"), KeyId = (int)AttributeRootEnum.RestaurantPriceRange });
            return (options);
        }

        /// <summary>
        /// Processes the custom sorting.
        /// </summary>
        /// <param name="selectedOption">Selected option.</param>
        protected override void ProcessCustomSorting(UIOption selectedOption)
        {
            if (selectedOption.Id == (int)CustomSortOptionEnum.ByPrice)
            {
                // Groups the working set by the RestaurantPriceRange attribute, so each group is
                // one price range.
                WorkingSet.GroupByAttribute(selectedOption.KeyId, true);
                if (Services.AppSession.CheckKey(FilterPresenter.SessionKey))
                {
                    Dictionary<string, object> filters = Services.AppSession.GetDictionaryForKey(FilterPresenter.SessionKey);
                    // With no saved price filter, every price group is kept.
                    if (filters.ContainsKey("price"))
                    {
                        // The saved value must be an int array of price Order values; a value of
                        // any other type makes the cast throw.
                        var priceFilters = filters.Where(x => x.Key == "price").Select(x => (int[])x.Value).FirstOrDefault();
                        // Converts the selected Order values into the ids of the matching
                        // price-range leaf attributes, since FilterGroup takes attribute ids.
                        var priceIds = Services.ModelQuery.Common.GetAllAttributes().GetAttributeLeaves((int)AttributeRootEnum.RestaurantPriceRange).Where(x => priceFilters.Contains(x.Order)).Select(x => x.Id).ToArray();
                        WorkingSet.FilterGroup(priceIds);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the name of the group.
        /// </summary>
        /// <returns>The group name.</returns>
        /// <param name="groupIndex">Group index.</param>
        public override string GetGroupName(int groupIndex)
        {
            // currentSortOption is null until a sort has been chosen, and in that case the base
            // group name is used.
            if (currentSortOption == null || this.currentSortOption.Id != (int)CustomSortOptionEnum.ByPrice)
            {
                return (base.GetGroupName(groupIndex));
            }
            else
            {
            	return (ParsePriceFilter(base.GetGroupName(groupIndex)));
            }
        }

        /// <summary>
        /// Examples: "10;20" gives the between pattern with 10 and 20, ";20" gives the less-than
        /// text followed by 20, "10;" gives the more-than text followed by 10. Text without ';' is
        /// returned unchanged, and a lone ";" gives the less-than text with nothing after it.
        /// </summary>
        private string ParsePriceFilter(string priceRange)
        {
            if (string.IsNullOrEmpty(priceRange))
            {
                return (priceRange);
            }

            int
            index = priceRange.IndexOf(";");

            if (index < 0)
            {
                return (priceRange);
            }

            string
                minPrice = string.Empty;

            string
                maxPrice = string.Empty;

            if (index > 0)
            {
                minPrice = priceRange.Substring(0, index);
            }

            // When ';' is the last character, maxPrice stays empty.
            if (index < (priceRange.Length - 1))
            {
                maxPrice = priceRange.Substring(index + 1);
            }

            if (string.IsNullOrEmpty(minPrice))
            {
                return (Services.GetText("PriceFilterLessThan") + maxPrice);
            }
            else if (string.IsNullOrEmpty(maxPrice))
            {
                return (Services.GetText("PriceFilterMoreThan") + minPrice);
            }
            else
            {
                return (string.Format(Services.GetText("PriceFilterBetweenPattern"), minPrice, maxPrice));
            }
        }

        /// <summary>
        /// Builds the possible filters.
        /// </summary>
        public override void BuildPossibleFilters()
        {
            AddAttributeFilter(AttributeRootEnum.RestaurationType);
            AddAttributeFilter(AttributeRootEnum.CuisineType);
            AddAttributeFilter(AttributeRootEnum.RestaurantServiceType);
            // Price and distance use named filters, while the other three filters are built from
            // attribute trees.
            AddFilter("price", null);
			AddFilter("distance", null);
        }
    }
}
