// Stand-in for Android.Locations of Mono.Android: a location service without a fix until one is reported to it.
using System.Collections.Generic;
using Android.OS;

namespace Android.Locations
{
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public float Accuracy { get; set; }
    }

    public interface ILocationListener : Android.Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        readonly Dictionary<string, Location> last = new Dictionary<string, Location>();
        readonly List<KeyValuePair<string, ILocationListener>> listeners = new List<KeyValuePair<string, ILocationListener>>();

        internal LocationManager() { }

        public virtual Location GetLastKnownLocation(string provider) { lock (last) return last.TryGetValue(provider, out var l) ? l : null; }
        /// <summary>
        /// minTime and minDistance are ignored, so every ReportLocation for the provider reaches
        /// the listener; Android uses both to space out updates.
        /// </summary>
        public virtual void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            lock (listeners) listeners.Add(new KeyValuePair<string, ILocationListener>(provider, listener));
        }
        public virtual void RemoveUpdates(ILocationListener listener) { lock (listeners) listeners.RemoveAll(l => l.Value == listener); }

        /// <summary>A new fix from its provider: kept as the last known location and passed to that provider's listeners on the UI thread.</summary>
        public void ReportLocation(Location location)
        {
            lock (last) last[location.Provider] = location;
            List<ILocationListener> targets;
            lock (listeners) targets = listeners.FindAll(l => l.Key == location.Provider).ConvertAll(l => l.Value);
            Android.App.ActivityHost.Post(() => targets.ForEach(t => t.OnLocationChanged(location)));
        }
    }
}
