/*
 * Holds a list of Menu models and derives new MenuList instances from it by parent, region or
 * type. It also expands or collapses a menu's children within a displayed list. AddChilds and
 * RemoveChilds copy the current list, then insert or remove the entry's children, taken from the
 * full list, directly after the entry. Both record the counts per menu in a dictionary owned by
 * the instance they are called on. GetAddedElementCount and GetRemovedElementCount read those
 * counts back, so they must be queried on that same instance.
 */
using NorleVel.Core.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TourismCore
{
	public class MenuList : ModelList<Menu>
	{
		
		/// <summary>
		/// Ids of the top-level menus kept when a region is given.
		/// </summary>
		public static int[] RegionMainMenu = {
			1,
			8,
			11,
			12,
			13
		};

		internal class MenuElementState {
			public int AddedElements { get; set; }
			public int RemovedElements { get; set; }	
		}

		/// <summary>
		/// Keyed by Menu; an entry is created on first access with both counts at zero.
		/// </summary>
		private Dictionary<Menu, MenuElementState> menuElementStates = new Dictionary<Menu, MenuElementState>();


		public MenuList (IEnumerable<Menu> menus)
			:base(menus.ToList())
		{

		}

		public MenuList FilterByParentId(int? parentId)
		{
			// A null parentId selects top-level menus; results are sorted by Order.
			var filtered = models.Where(x => x.ParentId == parentId).OrderBy(x => x.Order);
			return new MenuList(filtered);
		}

		public MenuList FilterByRegionId(int? regionId)
		{
			// Menus must be enabled for the region. When a region is given, top-level menus are
			// further limited to RegionMainMenu, while child menus and the no-region case pass
			// through.
			var filtered = models.Where(x => x.IsEnabledForRegion(regionId)).Where(x => (
				regionId.HasValue && x.ParentId == null ? RegionMainMenu.Contains(x.Id) : true)
				).OrderBy(x => x.Order);
			return new MenuList(filtered);
		}

		public MenuList AddChilds(MenuList currentList, MenuList fullCategoriesList, Menu entry)
		{
			//Get Childs from List with ALL categories (RootList)
			var childs = fullCategoriesList.FilterByParentId(entry.Id).ToEnumerable();
			// Children are placed directly after the entry: with the entry at index 2 and children
			// A and B, they land at 3 and 4.
			List<Menu> newList = null;
			//Convert current list to List<>
			newList = currentList.ToEnumerable().ToList();
			//Get Index of current Menu/Entry
			var index = currentList.GetIndexOf(entry);
			//Insert all Elements after index + 1
			newList.InsertRange(index+1, childs);

			//Save State
			GetElementStateByMenu(entry).AddedElements = childs.Count();

			return new MenuList(newList);
		}

		public MenuList RemoveChilds(MenuList currentList, MenuList fullCategoriesList, Menu entry)
		{
			//Get Childs from List with ALL categories (RootList)
			var childsCount = fullCategoriesList.FilterByParentId(entry.Id).Count;
			// Removes as many items after the entry as the full list has children, matching the
			// block AddChilds inserted; RemoveRange throws if fewer items follow.
			List<Menu> newList = null;
			//Convert current list to List<>
			newList = currentList.ToEnumerable().ToList();
			//Get Index of current Menu/Entry
			var index = currentList.GetIndexOf(entry);
			//Remove all Elements after index + 1
			newList.RemoveRange(index+1, childsCount);

			//Save State
			GetElementStateByMenu(entry).RemovedElements = childsCount;

			return new MenuList(newList);
		}

		public int CountByParentId(int? parentId)
		{
			return models.Where(x => x.ParentId == parentId).Count();
		}

		public IEnumerable<Menu> GetByTypeId(int type)
		{
			// Compares the enum Type by its integer value.
			return models.Where(x => (int)x.Type == type);
		}

		public Menu GetById(int id)
		{
			// Returns null when no menu has the id.
			return models.FirstOrDefault(x => x.Id == id);
		}

		public int GetAddedElementCount(Menu entry)
		{
			return GetElementStateByMenu(entry).AddedElements;
		}

		public int GetRemovedElementCount(Menu entry)
		{
			return GetElementStateByMenu(entry).RemovedElements;
		}

		/// <summary>
		/// Because entries are created on demand, reading counts for an unseen menu returns 0 and
		/// adds that menu to the dictionary.
		/// </summary>
		private MenuElementState GetElementStateByMenu(Menu entry) {
			if(!menuElementStates.ContainsKey(entry)) {
				menuElementStates.Add(entry, new MenuElementState());
			}
			return menuElementStates[entry];
		}
	}
}
