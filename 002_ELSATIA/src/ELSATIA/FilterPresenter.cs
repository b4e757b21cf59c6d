/*
 * Runs the filter screen for an IFiltrablePresenter. Filters being edited live in
 * m_filtersHolding, keyed by name and seeded from what the app session holds under SessionKey.
 * InitializeWithView creates only the subviews the filtrable presenter lists in PossibleFilters,
 * binds each integer filter adapter so that its changes update the holding dictionary, and then
 * restores saved values into the adapters. The category list and its per-group selections are
 * handled by FilterListPresenter. Apply writes the holding dictionary back to the session, calls
 * the filtrable presenter's callback and dismisses the view.
 */
using System.Collections.Generic;
using System.Linq;
using TourismCore;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;

namespace ELSATIA
{
	public class FilterPresenter
	{
		public static float DefaultDistanceValue = 40;


		public static string SessionKey = "Filters"; 

		IFiltrablePresenter m_filtrablePresenter;
		IFilterView m_view;
		FilterListPresenter m_innerListPresenter;
		/// <summary>
		/// Maps each filter name to its IFilterInts adapter; HandleFilterIntValueChange searches it
		/// by reference to learn which filter changed.
		/// </summary>
		Dictionary<string, object> m_viewAdapters;
		Dictionary<string, object> m_filtersHolding;

		public FilterPresenter(IFiltrablePresenter filtrablePresenter)
		{
			m_filtrablePresenter = filtrablePresenter;
			m_viewAdapters = new Dictionary<string, object>();
			m_filtersHolding = new Dictionary<string, object> ();
			if (Services.AppSession.CheckKey (SessionKey)) {
				m_filtersHolding = Services.AppSession.GetDictionaryForKey(SessionKey);
			}

			m_innerListPresenter = new FilterListPresenter(this);
		}

		public void InitializeWithView(IFilterView view)
		{
			m_view = view;
			m_view.ApplyFilterButton.Pressed += (sender) => OnApplyFilterButtonPressed(sender);
			
			if (m_filtrablePresenter.PossibleFilters.ContainsKey("cellsContent")) {
				m_view.CreateSubview("cellsContent");
			}
			
			BindFilterInt("price");
			BindFilterInt("rating");
			BindFilterInt("free");
			BindFilterInt("distance");

			m_view.UpdateLayout();
			// Runs last because RestoreFilterIntValue only restores keys already registered in
			// m_viewAdapters.
			RetrieveSavedFilters();
		}

		/// <summary>
		/// Call once per key, because Dictionary.Add throws on a duplicate key, so a second
		/// InitializeWithView on the same presenter fails here.
		/// </summary>
		void BindFilterInt(string key){
			if (m_filtrablePresenter.PossibleFilters.ContainsKey(key)) {
				BindFilterIntAndAddToDictionnary(key,
				     m_view.CreateSubview(key) as IFilterInts);
				m_view.UpdateSubview(key);
			}
		}

		public void OnFilterCategorySelected(int selectedRow)
		{
			// selectedRow indexes the cellsContent dictionary's values in enumeration order, and
			// that row is kept as ActiveTypeFilter.
			var dict = m_filtrablePresenter.PossibleFilters ["cellsContent"] as Dictionary<string, AttributeRootEnum>;
			var key = dict.Values.ToList()[selectedRow];
			m_innerListPresenter.UpdateContentBasedOnAttributeId(key);
			m_innerListPresenter.ActiveTypeFilter = selectedRow;
			m_innerListPresenter.View.ReloadData();
		}

		/// <summary>
		/// Replaces any existing entry; a null value removes the key without adding a new one.
		/// </summary>
		public void pushInFilterHolding(string key, object aValue){

			if (m_filtersHolding.ContainsKey (key)) {
				m_filtersHolding.Remove(key);
			}

			if (aValue != null) {
				m_filtersHolding.Add (key, aValue);
			}
		}

		/// <summary>
		/// Returns the localized none text unless the group has a selection entry, in which case it
		/// returns that entry's count as text, such as "3".
		/// </summary>
		public string countSelectedIndexInComplexFilter (int groupIndex) {

			var count = Services.GetText ("FilterNoneSelected");

			if (m_innerListPresenter.SelectedFilters != null && m_innerListPresenter.SelectedFilters.Count != 0) {
				if (m_innerListPresenter.SelectedFilters.ContainsKey(groupIndex)){

					count = m_innerListPresenter.SelectedFilters[groupIndex].Count.ToString();

				}
			}

			return count;
		}
		
		/// <summary>
		/// Adds only to a group that already has an entry; an unknown group index is ignored.
		/// </summary>
		public void alterLocalSelectedIndexInComplexFilter (int groupIndex, int rowIndex) {
			
			if (m_innerListPresenter.SelectedFilters != null){
				if (m_innerListPresenter.SelectedFilters.ContainsKey(groupIndex)){

					m_innerListPresenter.SelectedFilters[groupIndex].AddOnce(rowIndex);
					
				}
			}
		}




		public IFilterView View { get { return m_view; } }
		public Dictionary<string, object> SelectedFilters { get { return m_filtersHolding; } }
		public FilterListPresenter ListPresenter { get { return m_innerListPresenter; } }

		void BindFilterIntAndAddToDictionnary(string dictionnaryKey, IFilterInts filterAdapter)
		{
			m_viewAdapters.Add(dictionnaryKey, filterAdapter);
			filterAdapter.ValueChanged += HandleFilterIntValueChange;
		}

		void RetrieveSavedFilters()
		{
			if (Services.AppSession.CheckKey(SessionKey)) {
				var savedFilters = Services.AppSession.GetDictionaryForKey(SessionKey);

				if (savedFilters.ContainsKey("complexFilters")) {
					m_innerListPresenter.SelectedFilters = (Dictionary<int, FilterValues>)savedFilters["complexFilters"];
				}

				RestoreFilterIntValue(savedFilters, "price");
				RestoreFilterIntValue(savedFilters, "rating");					
				RestoreFilterIntValue(savedFilters, "free");
				RestoreFilterIntValue(savedFilters, "distance");
			}
		}

		void RestoreFilterIntValue(Dictionary<string, object> savedFilters, string key)
		{
			if (m_viewAdapters.ContainsKey(key) && savedFilters.ContainsKey(key)) {
				(m_viewAdapters[key] as IFilterInts).Value = (int[])savedFilters[key];
				m_view.UpdateSubview(key);
			}
		}

		void HandleFilterIntValueChange(IFilterInts sender)
		{
			foreach (KeyValuePair<string, object> kvp in m_viewAdapters) 
			{
				if(kvp.Value == sender){
					pushInFilterHolding(kvp.Key, sender.Value);

					// After storing, some values drop the key again: free when its first value is
					// 0, distance when its first value is at least 999999, price with exactly 4
					// values, rating with exactly 5. For example, rating [4,5] stays and
					// [1,2,3,4,5] is removed.
					if(kvp.Key == "free" && sender.Value[0] == 0){
						m_filtersHolding.Remove(kvp.Key);
					}
					else if(kvp.Key == "distance" && sender.Value[0] >= 999999){
						m_filtersHolding.Remove(kvp.Key);
					}
					else if(kvp.Key == "price" && sender.Value.ToList().Count == 4){
						m_filtersHolding.Remove(kvp.Key);
					}
					else if(kvp.Key == "rating" && sender.Value.ToList().Count == 5){
						m_filtersHolding.Remove(kvp.Key);
					}

				}
			}	
		}

		void OnApplyFilterButtonPressed (IButton sender)
		{
			Services.AppSession.AddObject (SessionKey, m_filtersHolding);


			// The statistic is tracked only when at least one filter remains.
			if (m_filtersHolding.Count > 0) {
					ELSATIAStatistic.TrackFilterApplied ();
				}

			// The session is written before this callback runs.
			m_filtrablePresenter.FilterApplyCallback ();
			m_view.Dismiss ();
		}
	}
}
