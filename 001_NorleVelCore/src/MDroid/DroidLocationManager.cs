/*
 * Adapts Android's LocationManager to ILocationManager. It listens for GPS fixes and raises
 * LocationChanged with each one as a Coordinate. The Java.Lang.Object base lets the instance be
 * registered as a Java location listener.
 */
using System;
using NorleVel.Core.DeviceAdapter;
using Android.App;
using Android.Content;
using Android.Locations;
using NorleVel.Core.Mobile;
using Android.OS;
using Android.Runtime;

namespace NorleVel.Core.MDroid
{
	public class DroidLocationManager : Java.Lang.Object,
	ILocationManager,ILocationListener
	{
		private LocationManager locationMgr;
		public DroidLocationManager (long minUpdateTime, float minDistanceUpdate)
		{
			this.locationMgr = (LocationManager)Application.Context.GetSystemService (Context.LocationService);
		}

		private Coordinate ToCoordinate (Location location)
		{
			// Accuracy is Android's estimate in meters.
			return new Coordinate(location.Latitude,location.Longitude,location.Accuracy);
		}

		#region ILocationManager implementation with events
		public event Action<Coordinate> LocationChanged;

		public void StartUpdatingLocation ()
		{
			// A minimum time and distance of 0 ask for every GPS update.
			this.locationMgr.RequestLocationUpdates (LocationManager.GpsProvider, 0, 0, this);
			if (this.LocationChanged != null) {
				// Subscribers get a cached fix at once, from GPS or else the network provider,
				// before live updates arrive. With no cached fix, nothing is raised until the
				// first update.
				Location cachedLocation = this.locationMgr.GetLastKnownLocation (LocationManager.GpsProvider);
				if (cachedLocation == null) {
					cachedLocation = this.locationMgr.GetLastKnownLocation (LocationManager.NetworkProvider);
				}
				if (cachedLocation != null) {
					this.LocationChanged (ToCoordinate (cachedLocation));
				}
			}
		}

		public void StopUpdatingLocation ()
		{
			this.locationMgr.RemoveUpdates (this);
		}
		#endregion
		public void OnLocationChanged (Location location)
		{
			if(this.LocationChanged != null) {
				this.LocationChanged (ToCoordinate (location));
			}
		}

		public void OnProviderDisabled (string provider)
		{
		}

		public void OnProviderEnabled (string provider)
		{
		}

		public void OnStatusChanged (string provider, Availability status, Bundle extras)
		{
		}
	}
}
