/*
 * Declares the app's navigation map by registering presenter and activity type pairs in the
 * constructor, and supplies shared handlers that open the favorites and search screens. Each
 * handler builds a new presenter and routes it through TourismCore.Services.ViewFlow rather than
 * through this instance. IfConnectedProceed puts work behind a network check: it runs the action
 * immediately when online and otherwise only shows an alert.
 */
using System;

using Android.App;
using Android.Content;


using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
	public class ELSATIAViewFlow : ViewFlow
    {
	    public ELSATIAViewFlow(Context context) : base(context)
        {
            // Twenty-one pairs, one per line, with the presenter as the first type argument and
            // the activity as the second.
            SetFlow<HomePresenter, HomeActivity>();
            SetFlow<UsefullInfoListPresenter, UsefullInfoActivity>();
            SetFlow<UsefullInfoDetailPresenter, UsefullInfoDetailActivity>();
            SetFlow<PlaceSummaryPresenter, PlaceActivity>();
            SetFlow<PlaceDetailPresenter, PlaceDetailActivity>();
            SetFlow<LRQShowcaseListPresenter, LRQPlaceActivity>();
            SetFlow<EventSummaryPresenter, EventActivity>();
            SetFlow<EventDetailPresenter, EventDetailActivity>();
            SetFlow<WebViewPresenter, CustomWebViewActivity>();
            SetFlow<FavoriteSummaryPresenter, FavoriteActivity>();
			SetFlow<FavoriteImportPresenter, FavoriteImportActivity>();
			SetFlow<CommentInputPresenter, CommentInputActivity>();
			SetFlow<DiaporamaSummaryListPresenter, DiaporamaActivity>();
			SetFlow<DiaporamaPresenter, DiaporamaDetailActivity>();
            SetFlow<RegionShowcasePresenter, RegionShowcaseActivity>();
            SetFlow<SettingListPresenter, SettingActivity>();
            SetFlow<InnerSettingListPresenter, InnerSettingListActivity>();
            SetFlow<AboutPresenter, AboutActivity>();
            SetFlow<SearchPresenter, SearchActivity>();
            SetFlow<MapDownloadPresenter, DatabaseDownloadActivity>();
            SetFlow<MobileApplicationsPresenter, MobileAppsWebActivity>();
		}
	    
        /// <summary>
        /// Static, with the (object, EventArgs) signature, so it can be attached directly to a
        /// click event from any screen.
        /// </summary>
        public static void OnFavoritePressed(Object sender, EventArgs e)
        {
            var favoriteSummaryListPresenter = new FavoriteSummaryPresenter();
            TourismCore.Services.ViewFlow.NavigateTo(favoriteSummaryListPresenter);
        }
        
        public static void OnSearchPressed(Object sender, EventArgs e)
        {
            var searchPresenter = new SearchPresenter();
            TourismCore.Services.ViewFlow.NavigateTo(searchPresenter);
        }

        public override void IfConnectedProceed(Action action)
        {
            if (TourismCore.Services.Network.IsInternetAvailable)
            {
                action();
            }
            else
            {
                IAlertView alert = TourismCore.Services.Device.NewAlert();
                alert.Show(TourismCore.Services.GetText("SysNoConnectionBody"));
            }
        }

        
    }
}
