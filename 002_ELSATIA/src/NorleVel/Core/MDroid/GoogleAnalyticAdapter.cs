/*
 * Sends events and screen views to Google Analytics through the Android SDK. The constructor sets
 * up the process-wide GoogleAnalytics instance and a tracker for the given account number. Both
 * are kept in static fields, so every adapter instance reports through the tracker of the most
 * recently built one. All the TrackEvent overloads end in the four-argument version.
 */
using NorleVel.Core.DeviceAdapter;

using System;

using Android.Gms.Analytics;
using Android.Gms.Analytics.HitBuilders;
using Android.App;

namespace NorleVel.Core.MDroid
{
    public class GoogleAnalyticAdapter : IGoogleAnalyticAdapter
    {
        string accountNumber;
        static GoogleAnalytics GAInstance;
        static Tracker GATracker;

        public GoogleAnalyticAdapter(string accountNumber)
        {
            this.accountNumber = accountNumber;

            GAInstance = GoogleAnalytics.GetInstance(Android.App.Application.Context);
            // Hits are queued on the device and sent every 10 seconds.
            GAInstance.SetLocalDispatchPeriod(10);

            GATracker = GAInstance.NewTracker(accountNumber);
            GATracker.EnableExceptionReporting(true);
            GATracker.EnableAdvertisingIdCollection(true);
            GATracker.EnableAutoActivityTracking(true);
            // A session ends after 300 seconds with no hits.
            GATracker.SetSessionTimeout(300);
        }

        public void StartSession()
        {
           
        }

        public void StopSession()
        {
          
        }

        public void TrackEvent(String category, String action, long value)
        {
            // An event with only a number gets an empty label.
            TrackEvent(category, action, string.Empty, value);
        }

        public void TrackEvent(String category, String action, string stringValue)
        {
            // An event with only text gets a value of 0.
            TrackEvent(category, action, stringValue, 0);
        }

        public void TrackEvent(String category, String action, string stringValue, long numberValue)
        {
            EventBuilder eventBuilder = new EventBuilder();

            eventBuilder.SetCategory(category);
            eventBuilder.SetAction(action);
            eventBuilder.SetLabel(stringValue);
            eventBuilder.SetValue(numberValue);

            GATracker.Send(eventBuilder.Build());
        }

        public void TrackPageView(string pageName)
        {
            // The screen name stays set on the tracker, so later hits carry it too until the next
            // page view.
            GATracker.SetScreenName(pageName);
            GATracker.Send(new ScreenViewBuilder().Build());
        }

    }
}
