/*
 * Map tab for favorites that wraps an OnlineMapView driven by an ELSATIAPlaceMapPresenter. At
 * construction it adds an offline tile provider when there is no internet connection and the map
 * database file exists, and that choice is not revisited later. The presenter is bound to the map
 * the first time the tab appears. The host activity forwards its lifecycle calls to the wrapped
 * map through the On methods.
 */
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using Android.Gms.Maps.Model;
using Android.Widget;
using Android.OS;
using System.IO;
using TourismCore;

namespace ELSATIA.MDroid
{
		public class FavoriteMapView : TabBarChildViewBase
		{
				private ELSATIAPlaceMapPresenter presenter;
				private OnlineMapView onlineMapView;
				/// <summary>
				/// Set on first appearance so the presenter is bound to the map exactly once.
				/// </summary>
				private bool isInitialized;


				public FavoriteMapView (Android.Content.Context ctx, ELSATIAPlaceMapPresenter presenter) : base (ctx)
				{
						this.presenter = presenter;
			onlineMapView = new OnlineMapView(ctx, presenter);
						onlineMapView.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.FillParent, LayoutParams.FillParent);

						// Decided once here, so gaining or losing connectivity later does not add
						// or remove the offline tiles.
						if (MustShowOfflineMap ()) {
								onlineMapView.OfflineTileProvider = new OfflineOverlayTileProvider (Services.MapDatabasePath, null);
						}

						this.AddView  (onlineMapView);
				}
		
		public override void OnViewAppears ()
		{
						base.OnViewAppears ();

						if (!isInitialized) {
								isInitialized = true;
								// Binding waits until the tab appears rather than happening in the
								// constructor.
								presenter.InitializeWithView (this.CurrentMapView);
						}
				}

				public override TabBarConfig GetTabConfig ()
				{
						var config = ViewStyle.NewTabBarConfig ();
								config.TabText = Services.GetText ("TabMap");
								config.NormalImageId = Resource.Drawable.action_button_map;
								config.SelectedImageId = Resource.Drawable.action_button_map;
						return config;	
				}

				private bool MustShowOfflineMap ()
				{
						// Both conditions must hold: offline tiles are used only without internet
						// and only if the database file is present.
						return !Services.Network.IsInternetAvailable && File.Exists (Services.MapDatabasePath);
				}

				private IMapView CurrentMapView {
						get {
								return onlineMapView;
						}
				}

				public void OnCreate (Bundle savedInstanceState)
				{
						if (onlineMapView == null)
								return;
						onlineMapView.OnCreate (savedInstanceState);
				}

				public void OnDestroy ()
				{
						if (onlineMapView == null)
								return;
						onlineMapView.OnDestroy ();
				}

				public void OnEnterAmbient (Bundle ambientDetails)
				{
						if (onlineMapView == null)
								return;
						onlineMapView.OnEnterAmbient (ambientDetails);
				}

				public void OnExitAmbient ()
				{
						if (onlineMapView == null)
								return;
						onlineMapView.OnExitAmbient ();
				}

				public void OnLowMemory ()
				{
						if (onlineMapView == null)
								return;
						onlineMapView.OnLowMemory ();
				}

				public void OnPause ()
				{
						if (onlineMapView == null)
								return;
						onlineMapView.OnPause ();
				}

				public void OnResume ()
				{
						if (onlineMapView == null)
								return;
						onlineMapView.OnResume ();
				}

				public void OnSaveInstanceState (Bundle outState)
				{
						if (onlineMapView == null)
								return;
						onlineMapView.OnSaveInstanceState (outState);
				}

				/// <summary>
				/// Left empty, so the activity's start and stop forwarding does not reach the map.
				/// </summary>
				public void OnStart ()
				{
				}

				public void OnStop ()
				{
				}
		}
}
