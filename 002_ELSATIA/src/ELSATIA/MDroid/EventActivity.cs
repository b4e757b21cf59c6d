/*
 * Builds the event screen: a top bar with search, filter and favorite buttons above a tab bar
 * holding a single event list tab, all driven by an EventSummaryPresenter obtained from the base
 * activity. CreateUIControls must build every control before the presenter receives this activity,
 * and UpdateLayout then stacks the tab bar under the top bar. Back presses go first to the filter
 * handler, then to the event list, and reach the base activity only when neither consumed them.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace ELSATIA.MDroid
{
	[Activity(Label = "EventActivity", ScreenOrientation = ScreenOrientation.Portrait)]			
	public class EventActivity: MapActivityBase, ISummaryView
	{
		ActivityBar topBar;
		CustomTabBar tabBar;
		FilterButtonHandler filterHandler;
		EventTabListView eventTabList;

		public EventActivity():base()
		{
		}
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
		}

	

		public override void OnBackPressed ()
		{
			// First let filter (popup box, list, map) handle the back key
			if (filterHandler.HandleBackKey()) // returns true if it handled it
			{
				return;
			}

			// The list tab gets the key next, so its date picker is closed before the screen is
			// left.
			if (eventTabList.HandleBackKey())
			{
				return;
			}

			base.OnBackPressed ();
		}

		public override void CreateUIControls ()
		{
			EventSummaryPresenter summaryPresenter = GetPresenter<EventSummaryPresenter>();

			
			topBar = ViewStyle.NewActivityBar (this, "");
			var searchBtn =ViewStyle.AddNavBarSearchButton (this, topBar);

			filterHandler = new FilterButtonHandler (this, summaryPresenter, BaseLayout);
			filterHandler.AddFilterButton (topBar);

			ViewStyle.AddNavBarFavoriteButton (this, topBar);
			searchBtn.BringToFront(); // Bring it over the filter popup box
			
			eventTabList = new EventTabListView (this, summaryPresenter.ListPresenter);
			
			
			tabBar = ViewStyle.NewTabBar (this);

			tabBar.SetChilds(new TabBarChildViewBase[]{eventTabList});

			// Done last, after filterHandler exists, because the presenter's filter calls on this
			// ISummaryView are forwarded to that handler.
			summaryPresenter.InitializeWithView(this);
		}
		

		
		public override void UpdateLayout()
		{
			BaseLayout.CenterOnTop(topBar);
			BaseLayout.CenterUnder(tabBar, topBar);
		}

		public void PresentModalBoxFilter(FilterPresenter filterPresenter)
		{
			filterHandler.PresentModalBoxFilter(filterPresenter);
		}

		public void ApplyVisualFeedbackForFilters(int filtersActiveCount)
		{
			filterHandler.ApplyVisualFeedbackForFilters(filtersActiveCount);
		}
	}
}
