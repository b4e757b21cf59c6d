/*
 * Drives a place list-and-map screen for one menu entry: it owns a lazily built list presenter and
 * map presenter, opens a PlaceDetailPresenter when a place is selected, and reacts to the filter
 * dialog. Constructors store the menu entry, place type and optional region id, then Initialize
 * saves them into a RestoreState, clears the filter session object and finds the parent menu. The
 * map gets its items through GetPlacesMapables, which reads the list presenter's filtered places,
 * so both views show the same filtered set. Filter counts come from the "Filters" dictionary in
 * the app session, and RestoreFromState rebuilds the presenter from the three saved keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA
{
	public class PlaceSummaryPresenter : IFiltrablePresenter, IStateRestorable
	{
		public static readonly string MenuEntryIdKey = "MenuEntryIdKey";
		public static readonly string PlaceTypeKey = "PlaceTypeKey";
		public static readonly string RegionIdKey = "RegionIdKey";

		#region Members

		private ISummaryView m_view;
		private ELSATIAPlaceListPresenter m_innerListPresenter;
		private ELSATIAPlaceMapPresenter m_innerMapPresenter;

		private int? RegionId;
		private MenuEx m_menuEntry;
		private Menu m_parentEntry = null;
		private bool m_isSortable = true;

		#endregion

		#region Methods

		public PlaceSummaryPresenter (MenuEx menuEntry, 
                                      PlaceTypeEnum placeType, 
                                      int? regionId)
		{
			m_menuEntry = menuEntry;
			this.PlaceType = placeType;
			RegionId = regionId;

			Initialize ();
		}

        public PlaceSummaryPresenter(PlaceTypeEnum placeType, int? regionId)
        {
            // Picks the first menu whose type id is the Quebec road custom type; FirstOrDefault
            // yields null when there is none.
            m_menuEntry = (MenuEx)Services.ModelQuery.Common.GetAllMenus().GetByTypeId((int)CustomMenuTypeEnum.QuebecRoad).FirstOrDefault();
            this.PlaceType = placeType;
            RegionId = regionId;

            Initialize();
        }

        public PlaceSummaryPresenter()
        {
         
        }

		/// <summary>
		/// Resets the saved state and removes the object stored under FilterPresenter.SessionKey,
		/// so each new or restored presenter starts without it.
		/// </summary>
		private void Initialize ()
		{
			RestoreState = new RestoreState();
			RestoreState.SetState(MenuEntryIdKey, m_menuEntry.Id);
			RestoreState.SetState(PlaceTypeKey, (int)PlaceType);
			// A missing region id is stored as 0; RestoreFromState turns 0 back into no region by
			// only assigning ids above 0.
			RestoreState.SetState(RegionIdKey, RegionId.GetValueOrDefault());

			Services.AppSession.RemoveObject (FilterPresenter.SessionKey);

			if (m_menuEntry != null) {
				if (m_menuEntry.ParentId.HasValue) {
					// The parent menu feeds SectionSubtitle and SectionIcon; it stays null for an
					// entry without a parent id.
					m_parentEntry = Services.ModelQuery.Common.GetAllMenus().GetById (m_menuEntry.ParentId.Value);
				}	
			}
		}

		public PlaceTypeEnum PlaceType {
			get; set;
		}

		public bool IsLRQ {
			get; set;
		}

		public MenuTypeEnum MenuContextType {
			get {
				return m_menuEntry.Type;
			} 
		}

		public Menu Menu	{
			get { return m_menuEntry; }
		}

		public void InitializeWithView (ISummaryView view)
		{
			m_view = view;
		}

		/// <summary>
		/// Needs InitializeWithView to have set m_view first.
		/// </summary>
		public void OnFilterTouchUp (object sender, EventArgs e)
		{
			FilterPresenter filterPresenter = new FilterPresenter (this);
			m_view.PresentModalBoxFilter (filterPresenter);
		}

		/// <summary>
		/// Filters the list first, then sizes its rows by the complex-filter count, then updates
		/// the view's filter indicator from the session.
		/// </summary>
		public void FilterApplyCallback ()
		{
			m_innerListPresenter.ApplyFilters ();
			int numberOfComplexFilter = CountNumberOfComplexFilters ();
			m_innerListPresenter.AdjustRowHeight (numberOfComplexFilter);

			CheckFilterSession ();
		}

		void FilterMapData ()
		{
			m_innerMapPresenter.ApplyFilters ();
		}
		
		public void OnMapableSelected (int id)
		{
			PlaceDetailPresenter placeDetailPresenter;
			// In LRQ mode the detail presenter also gets the region, which reads RegionId.Value,
			// so IsLRQ must only be set when a region id is present.
			if (!IsLRQ) {
				placeDetailPresenter =
					new PlaceDetailPresenter (id, 
                                              m_menuEntry.Type, 
                                              this.Attributes);
			} else {
				placeDetailPresenter =
					new PlaceDetailPresenter (id, 
                                              m_menuEntry.Type, 
                                              this.Attributes,
                                              this.Region);
			}

			Services.ViewFlow.NavigateTo (placeDetailPresenter);
		}

		void CheckFilterSession ()
		{
			if (Services.AppSession.CheckKey ("Filters")) {
				
				Dictionary<string, object> filters = Services.AppSession.GetDictionaryForKey ("Filters");
				// Counts each session filter entry once but replaces the complexFilters entry with
				// the number of complex filters inside it: 3 entries including complexFilters
				// holding 2 gives 3 + 2 - 1 = 4.
				int numberOfWidgetFilter = filters.Count;
				if (filters.ContainsKey ("complexFilters")) {
					int numberOfComplexFilters = ((Dictionary<int, FilterValues>)filters ["complexFilters"]).Count;
					numberOfWidgetFilter = numberOfWidgetFilter + numberOfComplexFilters - 1;
				}
				this.m_view.ApplyVisualFeedbackForFilters (numberOfWidgetFilter);
			}
		}

		#endregion

		#region Properties

		public bool IsSortable {
			get {
				return m_isSortable;
			}
			set {
				m_isSortable = value;
			}
		}
			
		public bool CanFilter {
			get {
				// Must-see and washroom menus cannot be filtered.
				return !(m_menuEntry.IsMustSeeMenu || m_menuEntry.IsWashroomMenu);
			}
		}

		public bool IsMustSee {
			get {
				return this.m_menuEntry.IsMustSeeMenu;
			}
		}

		public bool IsShoppingCenter
		{
			get {
				// True only when the place menu has exactly one attribute and it is ShoppingCenterType (901).
				return (this.m_menuEntry.IsPlaceMenu
                        && this.m_menuEntry.AttributeIds.Count == 1 
                        && this.m_menuEntry.AttributeIds.Contains((int)AttributeRootEnum.ShoppingCenterType));
			}
		}

		public RegionEx Region {
			get {
                // Looks the region up on every read; RegionId must have a value or Value throws
                // InvalidOperationException.
                return Services.ModelQuery.Region.GetRegionById(RegionId.Value) as RegionEx;
			}
		}

		int[] cachedRootAttributes;
		public int[] RootAttributes {
			get {
				if (m_menuEntry != null) {
					// Computed from the menu entry on first read and reused afterwards; with no
					// menu entry a new empty array is returned each time.
					if (cachedRootAttributes == null)
						cachedRootAttributes = m_menuEntry.GetRootAttributeIds ();
					return cachedRootAttributes;
				} else {
					return new int[]{ };
				}
			}
		}
		
		int[] cachedAttributes;
		public int[] Attributes {
			get {
				if (m_menuEntry != null) {
					if (cachedAttributes == null)
						cachedAttributes = m_menuEntry.GetAllAssociatedAttributeIds ();
					return cachedAttributes;
				} else {
					return new int[]{ };
				}
			}
		}

		public string SectionTitle {
			get {
                // Quebec road menus use the region's title, or an empty string without a region;
                // other menus use their own title, and no menu entry gives null.
                if (m_menuEntry != null)
                {
                    if (m_menuEntry.IsQuebecRoadMenu)
                    {
                        if (Region != null)
                            return Region.Title;
                        else
                            return string.Empty;
                    }
                    else
                    {
                        return m_menuEntry.Title;
                    }
                }
                else
                {
                    return null;
                }
			}
		}

		public string SectionSubtitle {
			get {
				string subtitle = null;
				if (m_parentEntry != null) {
					// Under a region menu root the subtitle is the current region's title instead
					// of the parent's own title.
					if ((int)m_parentEntry.Type == (int)CustomMenuTypeEnum.RegionMenuRoot) {
						subtitle = this.Region.Title;
					} else {
						subtitle = m_parentEntry.Title;
					}
				}

				return subtitle;
			}
		}

		public byte[] SectionIcon {
			get {
                byte[] icon = null;
                    
                if(m_parentEntry != null)
                {
                    // The parent's icon is preferred; a null or zero-length parent icon falls back
                    // to the menu entry's own icon.
                    if(m_parentEntry.Icon == null || m_parentEntry.Icon.Length == 0)
                    {
                        icon = m_menuEntry.Icon;
                    }
                    else
                    {
                        icon = m_parentEntry.Icon;
                    }
                }
                else
                {
                    icon = m_menuEntry.Icon;
                }

				return icon;
			}
		}

		public ELSATIAPlaceListPresenter ListPresenter {
			get {
				if (this.m_innerListPresenter == null) {
					// Built on first access; its detail requests go to OnMapableSelected, and both
					// the filtering-done and list-reloaded callbacks refilter the map.
					m_innerListPresenter = ELSATIAPlaceListPresenter.NewListPresenter (this, 
                                                                                   PlaceType, RegionId);
					m_innerListPresenter.DisplayDetailView = OnMapableSelected;
					m_innerListPresenter.OnFilteringDone = FilterMapData;
					m_innerListPresenter.OnListReloaded = FilterMapData;
					m_innerListPresenter.HasCellHeader = true;
				}

				return this.m_innerListPresenter;
			}
		}

		public ELSATIAPlaceMapPresenter MapPresenter {
			get {
				if (m_innerMapPresenter == null) {
					// The map pulls its items through GetPlacesMapables, so building it ties it to
					// ListPresenter.
					this.m_innerMapPresenter = new ELSATIAPlaceMapPresenter (GetPlacesMapables, this.Attributes);

					// Quebec road menus set both ZoomToShowItems and
					// MaximumDistanceFromMapablesInMeters to -1, must-see menus only
					// ZoomToShowItems; other menus keep the map presenter's defaults.
					if (m_menuEntry.IsQuebecRoadMenu) {
						m_innerMapPresenter.ZoomToShowItems = -1;
						m_innerMapPresenter.MaximumDistanceFromMapablesInMeters = -1;
					} else if (m_menuEntry.IsMustSeeMenu) {
						m_innerMapPresenter.ZoomToShowItems = -1;
					}

					m_innerMapPresenter.DisplayDetailView = OnMapableSelected;
				}

				return m_innerMapPresenter;
			}
		}

		private int CountNumberOfComplexFilters ()
		{
			int numberOfComplexFilter = 0;
			if (Services.AppSession.CheckKey ("Filters")) {
				
				Dictionary<string, object> filters = Services.AppSession.GetDictionaryForKey ("Filters");
				if (filters.ContainsKey ("complexFilters")) {
					numberOfComplexFilter = ((Dictionary<int, FilterValues>)filters ["complexFilters"]).Count;
				}
			}

			return numberOfComplexFilter;
		}

		public bool ShowFilterButton {
			get {
                // True only when the list presenter reports at least one possible filter.
                return PossibleFilters != null && PossibleFilters.Count > 0;
			}
		}

		public IEnumerable<IMapable> GetPlacesMapables ()
		{
			// Creates the list presenter if needed; a null place list gives null, otherwise places
			// whose coordinate is empty are dropped.
			if (this.ListPresenter.GetFilteredPlaces () != null) {
				return this.ListPresenter.GetFilteredPlaces ().ToMapable ().Where (
					x => {
						var places = x.Coordinate.IsEmpty ();
						return (!places);
					});
			} else {
				return null;
			}
		}

		public virtual Dictionary<string, object> PossibleFilters {
			get {
				return ListPresenter.PossibleFilters;
			}
		}

		#endregion

		#region IStateRestorable implementation
		public void RestoreFromState(RestoreState state)
		{
			int menuEntryId = state.ReadInt(MenuEntryIdKey);
			this.m_menuEntry = Services.ModelQuery.Common.GetAllMenus().GetById(menuEntryId) as MenuEx;
            this.PlaceType = (PlaceTypeEnum)state.ReadInt(PlaceTypeKey);
			// An id of 0 means no region was saved, so RegionId keeps its current value.
			if (state.ReadInt (RegionIdKey) > 0) {
				this.RegionId = state.ReadInt (RegionIdKey);
			}

			// Initialize writes a new RestoreState from the restored fields and finds the parent
			// menu again.
			this.Initialize ();
		}

		public RestoreState RestoreState { get; private set; }

		public List<string> RestoreKeys {
			get {
				// A new list is built on each read.
				var keys = new List<string> () {
					MenuEntryIdKey, 
					PlaceTypeKey,
                    RegionIdKey
				};
				return keys;
			}
		}
		#endregion
	}
}
