/*
 * Portrait-only event detail screen on a map-capable activity base. It gets an
 * EventDetailPresenter, builds a top bar and a tab bar, and then initializes the presenter with
 * this activity. The tab bar always holds an info tab, and holds a map tab as well only when the
 * presenter reports at least one place.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using NorleVel.Core;
using NorleVel.Core.MDroid;
using Android.Graphics;


namespace ELSATIA.MDroid
{
    [Activity (Label = "EventDetailActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EventDetailActivity : MapActivityBase, IPostDetailView
    {
        ActivityBar topBar;
        CustomTabBar tabBar;

        EventDetailPresenter presenter;

        public EventDetailActivity()
        {
        }

        public override void CreateUIControls()
        {
            // Fetched first because AddTabBar reads Post, PlacesCount and MapPresenter from it.
            presenter = GetPresenter<EventDetailPresenter>();
            topBar = ViewStyle.NewActivityBar(this, "");
            AddTabBar();

            presenter.InitializeWithView(this);
        }

        void AddTabBar()
        {
            tabBar = ViewStyle.NewTabBar(this);

            EventDetailInfoView infoView = new EventDetailInfoView(this, new EventDetailInfoPresenter(presenter.Post));

            // With zero places there is no map tab, only the info view.
            if(presenter.PlacesCount == 0){
                tabBar.SetChilds(infoView);
            }else{
                tabBar.SetChilds(infoView, new PlaceTabMapView(this, presenter.MapPresenter));
            }
        }

        public override void UpdateLayout()
        {
            BaseLayout.CenterOnTop(topBar);
            // The tab bar sits directly under the top bar.
            BaseLayout.CenterUnder(tabBar, topBar);
        }
    }
}
