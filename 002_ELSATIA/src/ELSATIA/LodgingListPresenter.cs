using System.Collections.Generic;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using System.Linq;
using TourismCore;
using Attribute = TourismCore.Attribute;

namespace ELSATIA
{
	public class LodgingListPresenter : ELSATIAPlaceListPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ELSATIA.LodgingListPresenter"/> class.
        /// </summary>
        /// <param name="rootPresenter">Root presenter.</param>
        /// <param name="regionId">Region identifier.</param>
        public LodgingListPresenter(PlaceSummaryPresenter rootPresenter, int? regionId)
            : base(rootPresenter, regionId) { }

        /// <summary>
        /// Updates the place cell.
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="place">Place.</param>
        /// <param name="placeHolder">Place holder.</param>
        public static void UpdatePlaceCell(IListCell cell, PlaceSummaryEx place, string placeHolder)
        {
            ELSATIAPlaceListPresenter.UpdatePlaceCell(cell, place, placeHolder);

            ILodgingListCell
                lodgingListCell = cell as ILodgingListCell;

            // Bed-and-breakfast places show the sun indicator and use the "LodgingSunCell" layout;
            // GetCellIdentifier must agree with this test.
            lodgingListCell.UseSunIndicator(place.AttributeIds.Contains((int)AttributeRootEnum.LodgingBedBreakfast));
            lodgingListCell.Rating = place.GetRating();

            ((IPlaceListCell)(cell)).FilterTextList = null; // Reset list filters component
        }

        /// <summary>
        /// Update the current lodging cell with the lodging entity.
        /// </summary>
        /// <param name="cell">Lodging cell to update.</param>
        /// <param name="index">Lodging entity Index.</param>
        public override void UpdateCell(IListCell cell, int index)
        {
            PlaceSummaryEx place = (PlaceSummaryEx)GetItemAt(index);

            UpdatePlaceCell(cell, place, ELSATIAPlaceListPresenter.GetPlaceHolderFile(m_rootPresenter.MenuContextType));

            UpdateFilterList(cell, place); // Update list filters component
        }

        /// <summary>
        /// Gets the sort options.
        /// </summary>
        /// <returns>The sort options.</returns>
        protected override List<UIOption> GetSortOptions()
        {
            List<UIOption> options = base.GetSortOptions();
            options.Add(new UIOption() { Id = (int)SortOptionEnum.ByAttribute, Text = Services.GetText("SortByType"), KeyId = (int)AttributeRootEnum.LodgingType });
            // Rating is sorted descending so the highest classifications come first.
            options.Add(new UIOption() { Id = (int)SortOptionEnum.ByAttributeDesc, Text = Services.GetText("SortByRating"), KeyId = (int)AttributeRootEnum.LodgingClassification });
            return (options);
        }

        /// <summary>
        /// Gets the identifiant de la cellule pour un élément de la liste.
        /// </summary>
        /// <returns>The cell identifier.</returns>
        /// <param name="index">L'index de l'élément à afficher.</param>
        public override string GetCellIdentifier(int index)
        {
            PlaceSummaryEx
                place = GetItemAt(index) as PlaceSummaryEx;

            // The identifier picks the cell layout; the bed-and-breakfast check must match the one
            // in UpdatePlaceCell.
            if (place.AttributeIds.Contains((int)AttributeRootEnum.LodgingBedBreakfast))
            {
                return ("LodgingSunCell");
            }
            else
            {
                return ("LodgingCell");
            }
        }

        /// <summary>
        /// Builds the possible filters.
        /// </summary>
        public override void BuildPossibleFilters()
        {
            AddAttributeFilter(AttributeRootEnum.LodgingType);
            AddFilter("rating", null);
			AddFilter("distance", null);
        }
    }
}
