using System;
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;
using TourismCore;
using Attribute = TourismCore.Attribute;

namespace ELSATIA
{
    /// <summary>
    /// Attraction list presenter.
    /// </summary>
    public class AttractionListPresenter : ELSATIAPlaceListPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ELSATIA.AttractionListPresenter"/> class.
        /// </summary>
        /// <param name="rootPresenter">Root presenter.</param>
        /// <param name="regionId">Region identifier.</param>
        public AttractionListPresenter(PlaceSummaryPresenter rootPresenter, int? regionId)
            : base(rootPresenter, regionId)
        {

        }

        /// <summary>
        /// Gets the sort options.
        /// </summary>
        /// <returns>The sort options.</returns>
        protected override List<UIOption> GetSortOptions()
        {
            List<UIOption> options = base.GetSortOptions();
            // Sort-by-type options are added for these activity attribute roots.
            AttributeRootEnum[]
                attributeTypes = new AttributeRootEnum[]
                {
                    AttributeRootEnum.ActivityRoot,
                    AttributeRootEnum.ActivityType,
                    AttributeRootEnum.ActivityTourismType,
                    AttributeRootEnum.ActivityAdventureType,
                    AttributeRootEnum.ActivitySportType,
                    AttributeRootEnum.ActivityFoodType,
                    AttributeRootEnum.ActivityTourType
                };

            AddSortOption(options, attributeTypes);

            return (options);
        }
        /// <summary>
        /// Builds the possible filters.
        /// </summary>
        public override void BuildPossibleFilters()
        {
            // Assumes the root presenter has at least one attribute, whose id is used as the root
            // of the type filter.
            AddAttributeFilter((AttributeRootEnum)(m_rootPresenter.Attributes[0]), Services.GetText("FilterByType"));
            AddFilter("distance", null);

        }
    }
}
