// Stand-in for Google Play services Maps (Android.Gms.Maps): a map view whose map keeps markers, camera, tile overlays and the info-window adapter; markers show as tappable views, camera and tiles as text.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback : Android.Runtime.IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(Func<CameraPosition, int, CameraPosition> apply) { Apply = apply; }
        internal Func<CameraPosition, int, CameraPosition> Apply { get; }
    }

    public sealed class CameraUpdateFactory : Java.Lang.Object
    {
        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate((c, w) => cameraPosition);
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate((c, w) => new CameraPosition(latLng, c.Zoom));

        /// <summary>Centres the bounds and takes the largest whole zoom at which they fit the map's width less the padding.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate((c, width) =>
        {
            double span = Math.Max(bounds.Northeast.Longitude - bounds.Southwest.Longitude, 1e-6);
            // The zoom comes from the map's width alone, with a 256-pixel tile spanning 360
            // degrees; the bounds' height is ignored, while the real factory fits both width and
            // height.
            double zoom = Math.Log(360.0 * Math.Max(width - 2 * padding, 1) / (256 * span), 2);
            return new CameraPosition(bounds.Center, (float)Math.Max(0, Math.Min(21, Math.Floor(zoom))));
        });
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        readonly MapView view;
        readonly TextView state;
        readonly List<TileOverlay> overlays = new List<TileOverlay>();
        readonly Dictionary<Marker, View> markerViews = new Dictionary<Marker, View>();
        IInfoWindowAdapter adapter;
        View infoWindow;
        int nextMarker;

        /// <summary>The map shows its state as text: camera target and zoom, and how many tiles its overlays returned there.</summary>
        internal GoogleMap(MapView view) { this.view = view; view.AddView(state = new TextView(view.Context)); }

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);
        /// <summary>
        /// Only stored here; the real map then shows the my-location layer.
        /// </summary>
        public bool MyLocationEnabled { get; set; }
        public IList<TileOverlay> TileOverlays => overlays.AsReadOnly();

        public event EventHandler<CameraChangeEventArgs> CameraChange;
        public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;
        /// <summary>
        /// This stub never raises InfoWindowLongClick.
        /// </summary>
        public event EventHandler<InfoWindowLongClickEventArgs> InfoWindowLongClick;

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) { this.adapter = adapter; }

        /// <summary>Ids are "m0", "m1", ... in the order of adding, never reused.</summary>
        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, "m" + nextMarker++, options);
            var pin = new TextView(view.Context) { Text = options.Title, Clickable = true };
            pin.Click += (s, e) => marker.ShowInfoWindow();
            markerViews[marker] = pin;
            view.AddView(pin);
            return marker;
        }

        public TileOverlay AddTileOverlay(TileOverlayOptions options)
        {
            var overlay = new TileOverlay(options.TileProvider);
            overlays.Add(overlay);
            FetchTiles();
            return overlay;
        }

        /// <summary>Removes markers, overlays and the info window.</summary>
        public void Clear()
        {
            ShowInfoWindow(null);
            foreach (var v in markerViews.Values) view.RemoveView(v);
            markerViews.Clear();
            overlays.Clear();
        }

        /// <summary>
        /// An unmeasured view counts as 480 pixels wide here, whereas the real map throws for a
        /// NewLatLngBounds update made before layout.
        /// </summary>
        public void MoveCamera(CameraUpdate update) { CameraPosition = update.Apply(CameraPosition, view.Width > 0 ? view.Width : 480); CameraMoved(); }
        /// <summary>
        /// Jumps at once here; the real map animates the move.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) { MoveCamera(update); }

        void CameraMoved()
        {
            FetchTiles();
            ShowState();
            ActivityHost.Post(() => CameraChange?.Invoke(this, new CameraChangeEventArgs(CameraPosition)));
        }

        internal void Loaded() { CameraMoved(); }

        /// <summary>Off the UI thread, as the map does, each overlay's provider is asked for the tile under the camera.</summary>
        void FetchTiles()
        {
            var c = CameraPosition;
            int z = (int)c.Zoom, n = 1 << z;
            int x = (int)((c.Target.Longitude + 180) / 360 * n);
            double lat = c.Target.Latitude * Math.PI / 180;
            int y = (int)((1 - Math.Log(Math.Tan(lat) + 1 / Math.Cos(lat)) / Math.PI) / 2 * n);
            foreach (var overlay in overlays.ToArray())
            {
                lock (overlay.Tiles) overlay.Tiles.Clear();
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    // Only the one tile under the camera target is requested; the real map asks
                    // for every tile that covers the view.
                    var tile = overlay.Provider?.GetTile(Math.Max(0, Math.Min(n - 1, x)), Math.Max(0, Math.Min(n - 1, y)), z);
                    if (tile != null && c == CameraPosition) lock (overlay.Tiles) overlay.Tiles.Add(tile);
                    ActivityHost.Post(ShowState);
                });
            }
        }

        void ShowState()
        {
            var c = CameraPosition;
            int tiles = 0;
            foreach (var overlay in overlays) lock (overlay.Tiles) tiles += overlay.Tiles.Count;
            state.Text = FormattableString.Invariant($"camera {c.Target.Latitude:0.0000},{c.Target.Longitude:0.0000} zoom {c.Zoom:0}, tiles {tiles}");
        }

        /// <summary>The adapter's window (else its contents) shows over the map; tapping it raises InfoWindowClick.</summary>
        internal void ShowInfoWindow(Marker marker)
        {
            if (infoWindow != null) view.RemoveView(infoWindow);
            infoWindow = null;
            if (marker == null) return;
            var content = adapter?.GetInfoWindow(marker) ?? adapter?.GetInfoContents(marker) ?? new TextView(view.Context) { Text = marker.Title };
            var frame = new FrameLayout(view.Context) { Clickable = true };
            frame.AddView(content);
            frame.Click += (s, e) => InfoWindowClick?.Invoke(this, new InfoWindowClickEventArgs(marker));
            view.AddView(infoWindow = frame);
        }

        public interface IInfoWindowAdapter : Android.Runtime.IJavaObject
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }

        public class CameraChangeEventArgs : EventArgs
        {
            public CameraChangeEventArgs(CameraPosition position) { Position = position; }
            public CameraPosition Position { get; }
        }

        public class InfoWindowClickEventArgs : EventArgs
        {
            public InfoWindowClickEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public class InfoWindowLongClickEventArgs : EventArgs
        {
            public InfoWindowLongClickEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }
    }

    /// <summary>A map view: GetMapAsync hands its map to the callback on the UI thread, then the map reports its first camera position.</summary>
    public class MapView : FrameLayout
    {
        GoogleMap map;

        public MapView(Context context) : base(context) { }

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            ActivityHost.Post(() =>
            {
                bool first = map == null;
                if (first) map = new GoogleMap(this);
                callback.OnMapReady(map);
                if (first) map.Loaded();
            });
        }

        /// <summary>
        /// These lifecycle calls do nothing in this stub; the real MapView needs each one forwarded
        /// from its host.
        /// </summary>
        public void OnCreate(Bundle savedInstanceState) { }
        public void OnResume() { }
        public void OnPause() { }
        public void OnDestroy() { }
        public void OnLowMemory() { }
        public void OnSaveInstanceState(Bundle outState) { }
        public void OnEnterAmbient(Bundle ambientDetails) { }
        public void OnExitAmbient() { }
    }
}
