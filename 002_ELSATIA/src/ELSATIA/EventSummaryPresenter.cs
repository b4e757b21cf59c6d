/*
 * Presents a summary screen for one menu entry and post type, handing the list to a lazily created
 * EventListPresenter and filtering to a FilterPresenter. Both the menu constructor and
 * RestoreFromState end in Initialize. Initialize records the menu id and post type in a fresh
 * RestoreState, clears the filter session object and looks up the parent menu. The parent menu
 * supplies the subtitle and takes priority for the icon. Filter results come back through
 * FilterApplyCallback, which refreshes the inner list and then reports the session filter count to
 * the view, so InitializeWithView must run first.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
	public class EventSummaryPresenter : IFiltrablePresenter, IStateRestorable
	{

		#region Fields
		/// <summary>
		/// Keys used both when saving into RestoreState and when listing RestoreKeys.
		/// </summary>
		public static readonly string MenuEntryIdKey = "MenuEntryIdKey";
		public static readonly string PostTypeKey = "PostTypeKey";

		ISummaryView m_view;
		EventListPresenter m_innerListPresenter;
		MenuEx m_menuEntry;
		Menu m_parentEntry = null;
		#endregion

		/// <summary>
		/// The post type is set before Initialize so that the value saved in the state is the one
		/// just passed in.
		/// </summary>
		public EventSummaryPresenter (MenuEx menu, PostTypeEnum postType)
		{
			this.m_menuEntry = menu;
			this.PostType = postType;

			Initialize ();
		}

		/// <summary>
		/// Leaves RestoreState, the menu and the post type unset until RestoreFromState calls
		/// Initialize.
		/// </summary>
		public EventSummaryPresenter ()
		{
		}

		public PostTypeEnum PostType {
			get;
			set;
		}
		
		private void Initialize ()
		{
			// Each call builds a new RestoreState, so after a restore the saved keys reflect the
			// restored menu and post type.
			this.RestoreState = new RestoreState ();
			// The menu id is only stored when a menu is present.
			if (this.m_menuEntry != null) {
				this.RestoreState.SetState (MenuEntryIdKey, this.m_menuEntry.Id);
			}
			// Stored as an int; RestoreFromState casts it back to PostTypeEnum.
			this.RestoreState.SetState (PostTypeKey, (int)this.PostType);
			
			//Remove filters 
			TourismCore.Services.AppSession.RemoveObject (FilterPresenter.SessionKey);
			
			
			if (m_menuEntry != null) {

				if (m_menuEntry.ParentId.HasValue) {
					// Reading GetValueOrDefault is only reached after HasValue, so a default id is
					// never looked up.
					m_parentEntry = TourismCore.Services.ModelQuery.Common.GetAllMenus ().GetById (m_menuEntry.ParentId.GetValueOrDefault ());
				}
			}
		}

		#region ISummaryPresenter implementation

		public void InitializeWithView (ISummaryView view)
		{
			this.m_view = view;
		}

		/// <summary>
		/// Each touch creates a new FilterPresenter that gets this presenter, and the view shows it
		/// modally.
		/// </summary>
		public void OnFilterTouchUp (object sender, EventArgs e)
		{
			//Instance of the FilterPresenter
			var filter = new FilterPresenter (this);
			//Call the view for the filter
			m_view.PresentModalBoxFilter (filter);
		}

		//Apply filters for the Simple filter
		public void FilterApplyCallback ()
		{
			// Uses the field, not ListPresenter, so ListPresenter must have been read once to
			// create the list before a filter is applied.
			this.m_innerListPresenter.ApplyFilters ();
			
			CheckFilterSession ();
		}

		// Check if data has been set for filtering
		public bool IsComplexFiltred ()
		{
			bool isComplexUsed = false;
			
			// Returns true when any value in the "Filters" session dictionary has the exact
			// runtime type Dictionary<string, List<int>>; a subclass of it does not match.
			var filetrData = TourismCore.Services.AppSession.GetDictionaryForKey ("Filters");
			
			foreach (var filter in filetrData) {
				
				if (typeof(Dictionary<string, List<int>>) == filter.Value.GetType ()) {
					
					isComplexUsed = true;
					continue;
					
				}
			}
			
			return isComplexUsed;
		}

		public int[] Attributes {
			get {
				// With no menu entry the result is an empty array rather than null.
				if (this.m_menuEntry != null) {
					return this.m_menuEntry.GetAllAssociatedAttributeIds ();
				}
				return new int[]{ };
			}
		}
		
//		Check Session value to display the filter is used.
		private void CheckFilterSession ()
		{
			// When the "Filters" key is absent the view is not called, so the previous feedback
			// stays; with two entries it passes 2.
			if (TourismCore.Services.AppSession.CheckKey ("Filters")) {
				
				var filters = TourismCore.Services.AppSession.GetDictionaryForKey ("Filters");
				
				int nbFilters = filters.Count;
				
				m_view.ApplyVisualFeedbackForFilters (nbFilters);
			}
		}

		public Menu Menu {
			get {
				return this.m_menuEntry;
			}
		}

		public string SectionTitle {
			get {
				if (m_menuEntry != null) {
					return m_menuEntry.Title;
				}
				return null;
			}
		}

		public string SectionSubtitle {
			get {
				string parentTitle = null;
				if (m_parentEntry != null) {
					parentTitle = m_parentEntry.Title;
				}
				return parentTitle;
			}
		}

		public byte[] SectionIcon {
			get {
				byte[] parentIcon = null;
				// The parent's icon wins; the menu's own icon is used only when no parent was
				// found.
				if (this.m_parentEntry != null) {
					parentIcon = m_parentEntry.Icon;
				} else {
					parentIcon = m_menuEntry.Icon;
				}
				return parentIcon;
			}
		}


		public EventListPresenter ListPresenter {
			get {
				// Created on first read with header cells enabled, then reused; PossibleFilters
				// reads through here and so also creates it.
				if (this.m_innerListPresenter == null) {

					m_innerListPresenter = new EventListPresenter (this);
					m_innerListPresenter.HasCellHeader = true;
				}

				return this.m_innerListPresenter;
			}
		}


		public virtual Dictionary<string, object> PossibleFilters {
			get {
				return this.ListPresenter.PossibleFilters;
			}
		}

		#endregion

		#region IStateRestorable implementation

		public void RestoreFromState (RestoreState state)
		{
			int menuId = state.ReadInt (MenuEntryIdKey);
			// A menu id that is not found or is not a MenuEx leaves m_menuEntry null.
			this.m_menuEntry = TourismCore.Services.ModelQuery.Common.GetAllMenus ().GetById (menuId) as MenuEx;

			this.PostType = (PostTypeEnum)state.ReadInt (PostTypeKey);

			Initialize ();
		}

		public RestoreState RestoreState {
			get;
			private set;
		}

		/// <summary>
		/// Returns a new list on each read.
		/// </summary>
		public List<string> RestoreKeys {
			get {
				return new List<string> (){ MenuEntryIdKey, PostTypeKey };
			}
		}

		#endregion

	}
}
