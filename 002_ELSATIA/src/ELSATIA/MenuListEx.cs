/*
 * Adds to the menu list a lookup of the region menu root and a filter that keeps the menus for a
 * given region, or for no region.
 */
using System.Collections.Generic;
using System.Linq;
using TourismCore;

namespace ELSATIA
{
    public class MenuListEx : MenuList
    {
        public MenuListEx(IEnumerable<Menu> menus) : base(menus) { }

        public int GetRegionMenuRootId()
        {
            // Takes the first menu of region-root type; -1 means none exists.
            var regionRoot = GetByTypeId((int)CustomMenuTypeEnum.RegionMenuRoot).FirstOrDefault();
            if (regionRoot != null)
            {
                return regionRoot.Id;
            }

            return -1;
        }

        private bool IsMenuValid(int[] menus, Menu menu)
        {
            if (menus.Contains(menu.Id))
            {
                return true;
            }
            else
            {
                // A menu passes if it is itself listed or its direct parent is; deeper descendants
                // are dropped.
                return (menu.ParentId != null && menus.Contains(menu.ParentId.Value));
            }
        }

        public MenuListEx FilterByRegionId(int? regionId, int regionMenuRootId)
        {
			if (regionId.HasValue)
			{
				// Writes the static MenuList.RegionMainMenu, shared by all lists, before the
				// filter below reads it: with a region, children of the region root; without one,
				// top-level menus other than that root.
				MenuList.RegionMainMenu = this.models.Where(x => x.ParentId == regionMenuRootId && x.ParentId != null).Select(x => x.Id).ToArray();
            }
            else
            {
                MenuList.RegionMainMenu = this.models.Where(x => x.ParentId == null && x.Id != regionMenuRootId).Select(x => x.Id).ToArray();
            }

            // Kept menus must be enabled for the region and pass IsMenuValid, and come out sorted
            // by Order.
            var filteredMenu = this.models.Where(x => x.IsEnabledForRegion(regionId))
                                          .Where(x => IsMenuValid(RegionMainMenu, x))
                                          .OrderBy(x => x.Order);

            return new MenuListEx(filteredMenu);
        }
    }
}
