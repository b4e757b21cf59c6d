/*
 * Portrait-only list screen driven by a DiaporamaSummaryListPresenter. CreateUIControls builds a
 * loading indicator, a top bar with search and favorite buttons, and a full-size list view, then
 * hands the list view to the presenter. UpdateLayout pins the bar to the top and places the list
 * under it.
 */
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Content.PM;
using NorleVel.Core;
using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
    [Activity (Label = "DiaporamaActivity", ScreenOrientation = ScreenOrientation.Portrait)]			
    public class DiaporamaActivity : ActivityBase
    {
        LoadingView loadView;

        ActivityBar topBar;
        DiaporamaListView listView;

        DiaporamaSummaryListPresenter presenter;

        public DiaporamaActivity()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        public override void CreateUIControls()
        {
            // The presenter is fetched first because the list view constructor and
            // InitializeWithView both need it.
            presenter = GetPresenter<DiaporamaSummaryListPresenter>();

            ViewStyle.SetDefaultBackground(BaseLayout);

            //********************************** LOADING INDICATOR *************************************
            loadView = new LoadingView(this, BaseLayout);

            // ********************************** TOP BAR ******************************************
            topBar = ViewStyle.NewActivityBar(this, "");
            ViewStyle.AddNavBarSearchButton(this, topBar);
            ViewStyle.AddNavBarFavoriteButton(this, topBar);

            // ********************************* LIST VIEW *********************************
            listView = new DiaporamaListView( this, presenter, loadView);
            // Fills the parent; UpdateLayout then places it below the bar.
            listView.LayoutParameters = new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);

            // Called last, once the list view and loading view exist, so the presenter binds to a
            // complete view.
            presenter.InitializeWithView (listView);
        }

        public override void UpdateLayout()
        {
            // The bar goes at the top and the list directly under it.
            BaseLayout.CenterOnTop(topBar);
            BaseLayout.CenterUnder(listView, topBar);
        }
    }
}
