// Stand-in for Google Play services Maps model types (Android.Gms.Maps.Model): positions, markers, camera and tiles.
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Stored as given; the real LatLng clamps latitude to -90..90 and wraps longitude into
        /// -180..180.
        /// </summary>
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        public override string ToString() => FormattableString.Invariant($"lat/lng: ({Latitude},{Longitude})");
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
        /// <summary>
        /// A plain average here, so bounds crossing the 180th meridian get a centre on the far
        /// side, unlike the real class.
        /// </summary>
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        public sealed class Builder : Java.Lang.Object
        {
            double south = double.MaxValue, west = double.MaxValue, north = double.MinValue, east = double.MinValue;
            public Builder() { }
            public Builder Include(LatLng point)
            {
                // Longitudes are compared plainly here; the real builder extends the bounds the
                // shorter way around the 180th meridian.
                south = Math.Min(south, point.Latitude); north = Math.Max(north, point.Latitude);
                west = Math.Min(west, point.Longitude); east = Math.Max(east, point.Longitude);
                return this;
            }
            public LatLngBounds Build()
            {
                if (south > north) throw new InvalidOperationException("no included points");
                return new LatLngBounds(new LatLng(south, west), new LatLng(north, east));
            }
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        public LatLng Target { get; }
        public float Zoom { get; }
        public static Builder InvokeBuilder() => new Builder();

        public sealed class Builder : Java.Lang.Object
        {
            LatLng target;
            float zoom;
            public Builder Target(LatLng location) { target = location; return this; }
            public Builder Zoom(float value) { zoom = value; return this; }
            public CameraPosition Build() => new CameraPosition(target, zoom);
        }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(Bitmap bitmap) { Bitmap = bitmap; }
        internal Bitmap Bitmap { get; }
    }

    public sealed class BitmapDescriptorFactory : Java.Lang.Object
    {
        public static BitmapDescriptor FromBitmap(Bitmap image) => new BitmapDescriptor(image);
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public MarkerOptions() { }
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        readonly GoogleMap map;
        /// <summary>
        /// The icon is not kept here; the real marker draws it instead of the default pin.
        /// </summary>
        internal Marker(GoogleMap map, string id, MarkerOptions options) { this.map = map; Id = id; Position = options.Position; Title = options.Title; }
        public string Id { get; }
        public LatLng Position { get; }
        public string Title { get; }
        /// <summary>Shows the marker's info window (the map's info-window adapter builds it), as a tap on the marker does.</summary>
        public void ShowInfoWindow() { map.ShowInfoWindow(this); }
        public void HideInfoWindow() { map.ShowInfoWindow(null); }
    }

    public sealed class Tile : Java.Lang.Object
    {
        public Tile(int width, int height, byte[] data) { Width = width; Height = height; Data = data; }
        public int Width { get; }
        public int Height { get; }
        public byte[] Data { get; }
    }

    public interface ITileProvider : Android.Runtime.IJavaObject
    {
        Tile GetTile(int x, int y, int zoom);
    }

    public sealed class TileOverlayOptions : Java.Lang.Object
    {
        public TileOverlayOptions() { }
        public ITileProvider TileProvider { get; private set; }
        public TileOverlayOptions InvokeTileProvider(ITileProvider tileProvider) { TileProvider = tileProvider; return this; }
    }

    /// <summary>Keeps its provider and the tiles fetched from it for the camera's position.</summary>
    public sealed class TileOverlay : Java.Lang.Object
    {
        internal TileOverlay(ITileProvider provider) { Provider = provider; }
        public ITileProvider Provider { get; }
        public IList<Tile> Tiles { get; } = new List<Tile>();
    }
}
