// Stand-in for Android.Provider.Settings of Mono.Android: system settings of the stand-in device.
using Android.Content;

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public class System : Java.Lang.Object
        {
            /// <summary>"time_12_24" follows the process culture's time pattern.</summary>
            public static string GetString(ContentResolver resolver, string name)
                => name == "time_12_24" ? (global::System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("H") ? "24" : "12") : null;
        }
    }
}
