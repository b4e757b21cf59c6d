/*
 * Contract for sending analytics events with either a text or a numeric value, and for page views.
 */
namespace NorleVel.Core.DeviceAdapter
{
    public interface IGoogleAnalyticAdapter
    {
        void TrackEvent(string category, string action, string textValue);

        void TrackEvent(string category, string action, long numberValue);

        void TrackPageView(string pageName);
    }
}
