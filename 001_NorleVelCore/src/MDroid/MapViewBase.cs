/*
 * Base Google Maps view that shows app objects as markers, keeps a requested region in view and
 * can overlay tiles from an offline provider. The map arrives asynchronously in OnMapReady, and
 * googleMap is null until then, so annotations added earlier are dropped and a region is only
 * stored. Each marker is mapped to its object so info windows and clicks can find it. Subclasses
 * supply the callout view and may supply pin images.
 */
using System;
using Android.Content;
using Android.Gms.Maps;
using Android.Views;
using System.Linq;
using Android.Graphics.Drawables;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.Mobile;
using Android.Gms.Maps.Model;
using System.Collections.Generic;
using Android.OS;

namespace NorleVel.Core.MDroid
{
	public abstract class MapViewBase : MapView, IMapView, IOnMapReadyCallback, GoogleMap.IInfoWindowAdapter, ITileProvider
	{
		protected GoogleMap googleMap;
		CoordinateRegion currentRegion;
		/// <summary>
		/// Links each added marker to its object; it is cleared together with the map's markers.
		/// </summary>
		Dictionary<Marker, IMapable> markerMap = new Dictionary<Marker, IMapable> ();
		/// <summary>
		/// Set on the first camera change; region updates wait for it.
		/// </summary>
		bool measured = false;

		public IMapTileProvider OfflineTileProvider { get; set; }

		public MapViewBase (Context context) : base (context)
		{
			Clickable = true;
			// Requests the map; OnMapReady is called back once it is available.
			GetMapAsync (this);
		}

		public event Action<int> AnnotationSelected;

		public void SetVisibleRegion (CoordinateRegion region)
		{
			currentRegion = region;
			UpdateMapRegion ();
		}

		static int ToIntCoordinate (double coordinatePart)
		{
			// Scales degrees to millionths and truncates: 45.5 gives 45500000.
			return (int)(coordinatePart * 1000000);
		}

		public void AddAnnotation (IMapable mapable)
		{
			if (googleMap != null) {
				MarkerOptions marker = new MarkerOptions ();
				marker.SetPosition (new LatLng (mapable.Coordinate.Latitude, mapable.Coordinate.Longitude));
				marker.SetTitle (mapable.MapTitle);

				var drawable = GetPinDrawable (mapable);
				if (drawable != null) {
					// The pin drawable must be a BitmapDrawable, because its bitmap becomes the
					// marker icon.
					marker.SetIcon (BitmapDescriptorFactory.FromBitmap ((drawable as BitmapDrawable).Bitmap));
				}

				var m = googleMap.AddMarker (marker);
				markerMap.Add (m, mapable);
			}
		}

		public void AddAnnotations (IEnumerable<IMapable> mapables)
		{
			foreach (var mapable in mapables) {
				AddAnnotation (mapable);
			}
		}

		public void RemoveAllAnnotations ()
		{
			// Requires the map to be ready. Clearing the map also removes tile overlays, so the
			// offline overlay is added again afterwards.
			googleMap.Clear ();
			markerMap.Clear ();
			SetOfflineTileProvider ();
		}

		public void SetCopyrightPosition ()
		{
		}

		public void SetUserLocation (Coordinate coordinate)
		{
		}

		public string OfflineSourceDbPath{ get; set; }

		public void ShowUserLocation (bool show)
		{
			// Requires OnMapReady to have run.
			googleMap.MyLocationEnabled = show;
		}

		public void SaveState (Bundle bundle)
		{
			// Forwards to the view's own instance-state save and restore.
			OnSaveInstanceState (bundle);
		}

		public void RestoreState (Bundle bundle)
		{
			OnRestoreInstanceState (bundle);
		}

		public event Action<IMapAnnotationView> AnnotationViewDisplayed;

		public virtual void OnCalloutViewShown (MapAnnotationCalloutView calloutView)
		{
			if (AnnotationViewDisplayed == null) {
				return;
			}

			AnnotationViewDisplayed (calloutView);
		}

		public void OnCalloutDisclosureClick (MapAnnotationCalloutView calloutView)
		{
			if (AnnotationSelected == null) {
				return;
			}

			// Raises the callout view's Android view id, whereas the info-window click handlers
			// raise the object's Id.
			AnnotationSelected (calloutView.GetId ());
		}

		public virtual Drawable GetPinDrawable (IMapable mapable)
		{
			return null;
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
			UpdateMapRegion ();
		}

		public void OnMapReady (GoogleMap googleMap)
		{
			this.googleMap = googleMap;
			googleMap.SetInfoWindowAdapter (this);
			SetOfflineTileProvider ();
			// The first camera change sets measured and applies any stored region.
			googleMap.CameraChange += (object sender, GoogleMap.CameraChangeEventArgs e) => {
				if(!measured)
				{
					measured = true;
					UpdateMapRegion();
				}
			};
            googleMap.MyLocationEnabled = true;
			UpdateMapRegion ();

			googleMap.InfoWindowLongClick+= (object sender, GoogleMap.InfoWindowLongClickEventArgs e) => {
				// Finds the clicked marker's object by comparing marker Ids, then raises
				// AnnotationSelected with that object's Id if anyone subscribes.
				var m = markerMap.FirstOrDefault(x => x.Key.Id.Equals(e.Marker.Id)).Value;

				if (AnnotationSelected == null) {
					return;
				}
				
				AnnotationSelected (m.Id);
			};

			// A short tap on the info window is handled the same way as a long press.
			googleMap.InfoWindowClick+= (object sender, GoogleMap.InfoWindowClickEventArgs e) => {
				var m = markerMap.FirstOrDefault(x => x.Key.Id.Equals(e.Marker.Id)).Value;

				if (AnnotationSelected == null) {
					return;
				}
				
				AnnotationSelected (m.Id);
			};



		}

		void SetOfflineTileProvider ()
		{
			if (googleMap != null && OfflineTileProvider != null) {
				// The view itself is the tile provider, so tile requests reach GetTile, which
				// delegates to OfflineTileProvider.
				TileOverlayOptions tileOption = new TileOverlayOptions ().InvokeTileProvider (this);
				googleMap.AddTileOverlay (tileOption);
			}
		}

		void UpdateMapRegion ()
		{
			// Does nothing until the map is ready, a region has been set and the first camera
			// change has happened.
			if (googleMap != null && currentRegion != null && measured) {
				LatLng center = new LatLng (currentRegion.CenterLatitude, currentRegion.CenterLongitude);
				var f = CameraUpdateFactory.NewLatLng (new LatLng (currentRegion.CenterLatitude, currentRegion.CenterLongitude));
				// Animates toward the center, but the MoveCamera call below then moves the camera
				// directly to the bounds.
				googleMap.AnimateCamera (f);

				// The bounds include the region's center and its four corner points.
				LatLngBounds.Builder builder = new LatLngBounds.Builder();
				builder.Include(new LatLng(currentRegion.CenterLatitude, currentRegion.CenterLongitude));
				builder.Include(new LatLng(currentRegion.MinLatitude, currentRegion.MinLongitude));
				builder.Include(new LatLng(currentRegion.MinLatitude, currentRegion.MaxLongitude));
				builder.Include(new LatLng(currentRegion.MaxLatitude, currentRegion.MinLongitude));
				builder.Include(new LatLng(currentRegion.MaxLatitude, currentRegion.MaxLongitude));
				

				CameraPosition.Builder camBuilder = CameraPosition.InvokeBuilder();
				camBuilder.Target(center);                          //Setting the center/Target for the camera.

				CameraPosition camPosition = camBuilder.Build();
				CameraUpdate cameraPosition = CameraUpdateFactory.NewCameraPosition(camPosition);
				// Fits those bounds with 10 pixels of padding.
				CameraUpdate cameraUpadte = CameraUpdateFactory.NewLatLngBounds(builder.Build(), 10);
				googleMap.MoveCamera(cameraUpadte);
				//Aligning the google maps to show the area defined by the bounds.
			}
		}

		public abstract MapAnnotationCalloutView CreateCalloutView (int markerHeight);

		public Android.Views.View GetInfoContents (Marker marker)
		{
			// Never reached while GetInfoWindow returns a view.
			return null;
		}

		/// <summary>
		/// Builds a new callout, with 40 as the marker height, each time an info window is shown.
		/// It binds the callout to the marker's object and wires its disclosure click before
		/// notifying AnnotationViewDisplayed.
		/// </summary>
		public Android.Views.View GetInfoWindow (Marker marker)
		{
			var cv = CreateCalloutView (40);
			var mapable = markerMap.FirstOrDefault(x => x.Key.Id.Equals(marker.Id)).Value;
			cv.CurrentMapable = mapable;
			cv.DisclosureClick += () => OnCalloutDisclosureClick (cv);
			OnCalloutViewShown (cv);
			return cv;
		}

		public Tile GetTile(int xValue, int yValue, int zoom)
		{
			var tileData = OfflineTileProvider.GetTileData (xValue, yValue, zoom);

			// Missing or empty tile data yields null; otherwise the data becomes a 256 by 256
			// tile.
			if (tileData != null && tileData.Length > 0) {
				var tile = new Tile (256, 256, tileData);
				return tile;
			}

			return null;
		}
	}
}
