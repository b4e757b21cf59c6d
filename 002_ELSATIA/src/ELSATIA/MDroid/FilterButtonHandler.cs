/*
 * Wires a filter button into an activity bar and opens a filter view over a parent layout, either
 * when the button is tapped or when the view is presented directly. The handler owns one button
 * and, once first presented, one filter view that it reuses for every later presentation. The host
 * activity can route the back key here to close that view, and can push the active filter count to
 * the button.
 */
using System;
using NorleVel.Core.MDroid;
using Android.Widget;
using Android.Content;
using Android.Views;

namespace ELSATIA.MDroid
{
    public class FilterButtonHandler
    {
        Context ctx;
        FilterButton filterButton;
        FilterView filterView;
        IFiltrablePresenter filtrablePresenter;
        RelativeLayout parentLayout;

        public FilterButtonHandler (Context ctx, IFiltrablePresenter filtrablePresenter, RelativeLayout parentLayout)
        {
            this.ctx = ctx;
            this.filtrablePresenter = filtrablePresenter;
            this.parentLayout = parentLayout;
            filterButton = new FilterButton (ctx); 
            filterButton.Click += OnFilterClick;
            filterButton.LayoutParameters = new ViewGroup.LayoutParams (80.Dip (), 40.Dip ());
        }

        public void AddFilterButton (ActivityBar bar)
        {
            bar.AddRightButton (filterButton);
        }

        public bool HandleBackKey ()
        {
            // Returns true only when an open filter view was closed, so the caller knows the back
            // press was consumed.
            if (filterView != null && filterView.IsShowing) {
                filterView.Close ();
                return true;
            }
            return false;
        }

        public void PresentModalBoxFilter (FilterPresenter filterPresenter)
        {
            // Only the presenter passed on the first call is used; later calls reuse the existing
            // view and ignore the new presenter.
            if (filterView == null)
                filterView = new FilterView (ctx, filterPresenter, filtrablePresenter);
            filterView.Show (parentLayout);
        }

        public void ApplyVisualFeedbackForFilters (int filtersActiveCount)
        {
            filterButton.SetFilterCount (filtersActiveCount);
        }

        void OnFilterClick (object sender, EventArgs e)
        {
            PresentModalBoxFilter (new FilterPresenter (filtrablePresenter));
        }
    }
}
