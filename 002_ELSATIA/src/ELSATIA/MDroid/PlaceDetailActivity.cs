/*
 * Shows one place's details as a portrait activity with a top bar over a tab bar. The first tab is
 * an info view chosen by presenter.IsLRQ. A map tab follows only when the place has coordinates,
 * and a comments tab is added only when there is a map and DisplayComments is set. The activity
 * forwards its lifecycle callbacks to the map tab, and each forwarder returns early when no map
 * tab was made.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using NorleVel.Core.MDroid;
using Android.Widget;
using Org.Apmem.Tools.Layouts;

namespace ELSATIA.MDroid
{
	[Activity (Label = "PlaceDetailActivity", ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]			
	
	public class PlaceDetailActivity : MapActivityBase, IPlaceDetailView
	{
		ActivityBar topBar;
		PlaceDetailPresenter presenter;
		CustomTabBar tabBar;
		TabBarChildViewBase detailControllerToDisplay;
		PlaceTabMapView mapView;

		public PlaceDetailActivity () 
		{
		}

		/// <summary>
		/// The presenter must be fetched before AddTabBar, which reads its place and flags. It is
		/// given this view only after the tabs exist.
		/// </summary>
		override public void CreateUIControls ()
		{
			presenter = GetPresenter<PlaceDetailPresenter> ();
			topBar = ViewStyle.NewActivityBar (this, "");
			AddTabBar ();
			presenter.InitializeWithView (this);
		}

		private void AddTabBar()
		{
			tabBar = ViewStyle.NewTabBar (this);
			detailControllerToDisplay = null;
			if (presenter.IsLRQ) {
				detailControllerToDisplay = new LRQPlaceDetailInfoView (this, new LRQPlaceDetailInfoPresenter (presenter));
			} else {
				detailControllerToDisplay = new PlaceDetailInfoView (this, new PlaceDetailInfoPresenter (presenter));
			}

			// Without coordinates only the info tab is set and mapView stays null, which every
			// lifecycle forwarder checks.
			if (presenter.Place.Coordinate.IsEmpty ()) {
				tabBar.SetChilds (new TabBarChildViewBase[]{detailControllerToDisplay});
				return;
			} 

			mapView = new PlaceTabMapView (this, new ELSATIAPlaceMapPresenter (presenter.Place, presenter.AttributesMenuContext));
			if (presenter.DisplayComments) {
				tabBar.SetChilds (new TabBarChildViewBase[]{detailControllerToDisplay, mapView, new CommentListContainerView (this, presenter.CommentPresenter)});
			} else {
				tabBar.SetChilds (new TabBarChildViewBase[]{detailControllerToDisplay, mapView});
			}
		}

		override public void UpdateLayout ()
		{
			BaseLayout.CenterOnTop (topBar);
			BaseLayout.CenterUnder (tabBar, topBar);
		}

		override protected void OnDestroy ()
		{
			if (mapView != null) {
				mapView.OnDestroy ();
			}
			// The info view is cleaned before base.OnDestroy. PlaceDetailInfoView qualifies
			// through ELSATIABaseDetailInfoView, whose Clean passes on to its slideshow.
			if (detailControllerToDisplay is ICleanable) {
				(detailControllerToDisplay as ICleanable).Clean ();
			}
			base.OnDestroy ();
		}

		override protected void OnCreate(Bundle bundle)
		{
			base.OnCreate (bundle);
			// base.OnCreate runs first; the bundle reaches the map only if mapView exists at this
			// point.
			if (mapView == null) {
				return;
			}
			mapView.OnCreate (bundle);
		}

		public override void OnLowMemory ()
		{
			base.OnLowMemory ();
			if (mapView == null) {
				return;
			}
			mapView.OnLowMemory ();
		}

		override protected void OnPause()
		{
			base.OnPause ();
			if (mapView == null) {
				return;
			}
			mapView.OnPause ();
		}

		override protected void OnResume()
		{
			base.OnResume ();
			if (mapView == null) {
				return;
			}
			mapView.OnResume ();
		}

		override protected void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			if (mapView == null) {
				return;
			}
			mapView.OnSaveInstanceState (outState);
		}
	}
} 
