/*
 * Hosts the place summary screen: a top bar above a tab bar that switches between a list tab and a
 * map tab. CreateUIControls fetches the summary presenter and builds every control, handing the
 * list and map sub-presenters to the two tabs. The activity then binds itself to the presenter as
 * the summary view, passes filter requests to the filter handler, and forwards its lifecycle
 * callbacks to the map tab.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Util;
using Android.Views;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;

using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;

using MediaManager;
using TourismCore;

namespace ELSATIA.MDroid
{
    [Activity(Label = "PlaceActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PlaceActivity : MapActivityBase, ISummaryView
    {
        ActivityBar topBar;
        CustomTabBar tabBar;

        FilterButtonHandler filterHandler;

        PlaceSummaryPresenter summaryPresenter;
        PlaceTabMapView tabMapView;

        public PlaceActivity() : base()
        {
        }

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
            // summaryPresenter is assigned only in CreateUIControls, so that must have run by this
            // point or this call throws.
            summaryPresenter.InitializeWithView (this);
            if (tabMapView == null) return;
            tabMapView.OnCreate(bundle);
        }

        public override void OnBackPressed()
        {
            // The filter handler gets the back key first; when it reports the key handled, the
            // activity stays open. Without a handler, back behaves normally.
            if (filterHandler != null && filterHandler.HandleBackKey())
                return;
            
            base.OnBackPressed();
        }

        public override void CreateUIControls()
        {
            summaryPresenter = GetPresenter<PlaceSummaryPresenter>();

            topBar = ViewStyle.NewActivityBar(this, "");
            Android.Views.View searchButton = ViewStyle.AddNavBarSearchButton(this, topBar);
            // Must-see content gets no filter button, so filterHandler stays null there.
            if (!summaryPresenter.IsMustSee)
            {
                filterHandler = new FilterButtonHandler(this, summaryPresenter, BaseLayout);
                filterHandler.AddFilterButton(topBar);
            }
            ViewStyle.AddNavBarFavoriteButton(this, topBar);
            // Raises the search button above the filter and favorite buttons that were added after
            // it.
            searchButton.BringToFront();

            tabBar = ViewStyle.NewTabBar(this);
            tabMapView = new PlaceTabMapView(this, summaryPresenter.MapPresenter);

            tabBar.SetChilds(new PlaceTabListView(this, summaryPresenter.ListPresenter), tabMapView);
        }

        public override void UpdateLayout()
        {
            BaseLayout.CenterOnTop(topBar, 0);
            BaseLayout.CenterUnder(tabBar, topBar, 0);
        }

        protected override void OnPause()
        {
            // The map view is paused before the base activity, the reverse of OnResume, which
            // resumes the base first.
            tabMapView.OnPause();
            base.OnPause ();
        }

        protected override void OnResume()
        {
            base.OnResume ();

            if (tabMapView == null)
                return;
            tabMapView.OnResume();

        }

        /// <summary>
        /// Relies on the filter handler, which exists only when the presenter is not must-see;
        /// ApplyVisualFeedbackForFilters below has the same requirement.
        /// </summary>
        public void PresentModalBoxFilter(FilterPresenter filterPresenter)
        {
            filterHandler.PresentModalBoxFilter(filterPresenter);
        }

        public void ApplyVisualFeedbackForFilters(int filtersActiveCount)
        {
            filterHandler.ApplyVisualFeedbackForFilters(filtersActiveCount);
        }

        protected override void OnDestroy()
        {
            if (tabMapView != null)
                tabMapView.OnDestroy();
            base.OnDestroy();
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            if (tabMapView == null)
                return;
            tabMapView.OnLowMemory();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (tabMapView == null)
                return;
            tabMapView.OnSaveInstanceState(outState);
        }
    }
}
