// Stand-in for Google Play services Analytics (Android.Gms.Analytics): trackers accept hits and drop them.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics
{
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        static readonly GoogleAnalytics instance = new GoogleAnalytics();
        GoogleAnalytics() { }

        public static GoogleAnalytics GetInstance(Context context) => instance;
        /// <summary>
        /// Ignored here; the real setting changes how often queued hits are dispatched.
        /// </summary>
        public void SetLocalDispatchPeriod(int dispatchPeriodInSeconds) { }
        public Tracker NewTracker(string trackingId) => new Tracker();
    }

    public class Tracker : Java.Lang.Object
    {
        internal Tracker() { }
        public void EnableAdvertisingIdCollection(bool enabled) { }
        public void EnableAutoActivityTracking(bool enabled) { }
        public void EnableExceptionReporting(bool enable) { }
        public void SetSessionTimeout(long sessionTimeout) { }
        public void SetScreenName(string screenName) { }
        /// <summary>
        /// The hit is dropped in this stub, whereas the real tracker queues it for sending to
        /// Google Analytics.
        /// </summary>
        public void Send(IDictionary<string, string> parameters) { }
    }
}

namespace Android.Gms.Analytics.HitBuilders
{
    public class EventBuilder : Java.Lang.Object
    {
        readonly Dictionary<string, string> hit = new Dictionary<string, string> { ["&t"] = "event" };
        public EventBuilder() { }
        public EventBuilder SetCategory(string category) { hit["&ec"] = category; return this; }
        public EventBuilder SetAction(string action) { hit["&ea"] = action; return this; }
        public EventBuilder SetLabel(string label) { hit["&el"] = label; return this; }
        public EventBuilder SetValue(long value) { hit["&ev"] = value.ToString(); return this; }
        public IDictionary<string, string> Build() => new Dictionary<string, string>(hit);
    }

    public class ScreenViewBuilder : Java.Lang.Object
    {
        public ScreenViewBuilder() { }
        public IDictionary<string, string> Build() => new Dictionary<string, string> { ["&t"] = "screenview" };
    }
}

namespace Android.Gms.Common
{
    /// <summary>Marks the namespace the app imports; nothing of it is called.</summary>
    static class NamespaceAnchor { }
}
