/*
 * Builds the map tab around an OnlineMapView bound to the map presenter. If the device has no
 * internet and the map database file exists at construction, an offline tile provider reading that
 * database is attached. The presenter is bound on the tab's first appearance only. The public
 * lifecycle methods pass the hosting activity's callbacks on to the map view.
 */
using Android.Content;
using TourismCore;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using Android.Widget;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Support.V4.Widget;
using System.IO;
using Android.Support.V4.View;

namespace ELSATIA.MDroid
{
	public class PlaceTabMapView : TabBarChildViewBase
	{
		ELSATIAPlaceMapPresenter presenter;
		OnlineMapView onlineMapView;

		bool isInitialized;

		public PlaceTabMapView( Context ctx, ELSATIAPlaceMapPresenter presenter ) : base ( ctx ) {
			this.presenter = presenter;

			onlineMapView = new OnlineMapView(ctx, presenter);
			onlineMapView.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);

			// This check runs only here, so a later change in connectivity does not add or remove
			// the offline provider.
			if (MustShowOfflineMap ())
				onlineMapView.OfflineTileProvider = new OfflineOverlayTileProvider( Services.MapDatabasePath, null );

			this.AddView (onlineMapView);
		}

		public override void OnViewAppears ()
		{
			base.OnViewAppears ();

			// isInitialized limits InitializeWithView to a single call, made when the tab first
			// appears rather than at construction.
			if (isInitialized)
				return;
			isInitialized = true;

			presenter.InitializeWithView (CurrentMapView);

		}

		public override TabBarConfig GetTabConfig ()
		{
			TabBarConfig config = ViewStyle.NewTabBarConfig ();
			config.TabText = Services.GetText("TabMap");
			config.NormalImageId = Resource.Drawable.tab_map_icon;
			config.SelectedImageId = Resource.Drawable.tab_map_icon;

			return config;
		}

        bool MustShowOfflineMap()
        {
            // Both conditions must hold; being offline without a database file, or online with
            // one, gives false.
            return (!Services.Network.IsInternetAvailable) && File.Exists(Services.MapDatabasePath);
        }

		/// <summary>
		/// The presenter sees the map through IMapView, and this property returns the online map
		/// view in every case.
		/// </summary>
		IMapView CurrentMapView
		{
			get
			{
				return onlineMapView;
			}
		}

        /* HACK to assume that our TabMapView owns a MapView */

        // Workaround for : http://bugzilla.xamarin.com/show_bug.cgi?id=1547

        public void OnCreate(Bundle savedInstanceState)
        {
            // Each forwarder below skips the call when there is no map view.
            if (onlineMapView == null)
                return;
            onlineMapView.OnCreate(savedInstanceState);
        }

        public void OnDestroy()
        {
            if (onlineMapView == null)
                return;
            onlineMapView.OnDestroy();
        }

        public void OnEnterAmbient(Bundle ambientDetails)
        {
            if (onlineMapView == null)
                return;
            onlineMapView.OnEnterAmbient(ambientDetails);
        }

        public void OnExitAmbient()
        {
            if (onlineMapView == null)
                return;
            onlineMapView.OnExitAmbient();
        }

        public void OnLowMemory()
        {
            if (onlineMapView == null)
                return;
            onlineMapView.OnLowMemory();
        }

        public void OnPause()
        {
            if (onlineMapView == null)
                return;
            onlineMapView.OnPause();
        }

        public void OnResume()
        {
            if (onlineMapView == null)
                return;
            onlineMapView.OnResume();
        }

        public void OnSaveInstanceState(Bundle outState)
        {
            if (onlineMapView == null)
                return;
			onlineMapView.OnSaveInstanceState(outState);
        }

	}
}
