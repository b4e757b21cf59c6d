/*
 * Lists shops, with sort and filter choices that depend on the kind of root menu. Shopping centers
 * get only the base sort options. LRQ menus can sort by StoreLRQ, and other menus by retail and
 * department store types. The type filter is built from the root presenter's first attribute, and
 * a distance filter is always added.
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
    /// <summary>
    /// Shops list presenter.
    /// </summary>
    public class ShopListPresenter : ELSATIAPlaceListPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ELSATIA.ShopListPresenter"/> class.
        /// </summary>
        /// <param name="rootPresenter">Root presenter.</param>
        /// <param name="regionId">Region identifier.</param>
        public ShopListPresenter(PlaceSummaryPresenter rootPresenter, int? regionId)
            : base(rootPresenter, regionId) { }

        /// <summary>
        /// Gets the sort options.
        /// </summary>
        /// <returns>The sort options.</returns>
        protected override List<UIOption> GetSortOptions()
        {
            List<UIOption> options = base.GetSortOptions();

            // Shopping centers return early, so they get no attribute sort option at all.
            if (m_rootPresenter.IsShoppingCenter)
            {
                return (options);
            }

            AttributeRootEnum[] attributeTypes;

            if (m_rootPresenter.IsLRQ)
            {
                attributeTypes = new AttributeRootEnum[]
                {
                    AttributeRootEnum.StoreLRQ
                };
            }
            else
            {
                attributeTypes = new AttributeRootEnum[]
                {
                    AttributeRootEnum.RetailStoreType,
                    AttributeRootEnum.DepartmentStoreType
                };
            }

            AddSortOption(options, attributeTypes);

            return (options);
        }

        /// <summary>
        /// Builds the possible filters.
        /// </summary>
        public override void BuildPossibleFilters()
        {
            // If the root presenter has no attributes, no type filter is added and only the
            // distance filter remains.
            if (m_rootPresenter.Attributes.Count() > 0)
            {
                if (m_rootPresenter.IsLRQ)
                {
                    // For LRQ, the first attribute is used as the filter root and is shown under
                    // the "FilterByType" label.
                    AddAttributeFilter((AttributeRootEnum)m_rootPresenter.Attributes[0], Services.GetText("FilterByType"));
                }
                else if (m_rootPresenter.Attributes[0] == (int)AttributeRootEnum.MajorTypeShop)
                {
                    // The MajorTypeShop attribute is replaced by ShoppingRoot as the filter's
                    // root.
                    AddAttributeFilter(AttributeRootEnum.ShoppingRoot);
                }
                else
                {
                    AddAttributeFilter((AttributeRootEnum)m_rootPresenter.Attributes[0]);
                }
            }
            AddFilter("distance", null);
        }
    }
}
