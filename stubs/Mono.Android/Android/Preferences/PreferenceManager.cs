// Stand-in for Android.Preferences.PreferenceManager of Mono.Android: the app's default settings file.
using Android.Content;

namespace Android.Preferences
{
    public class PreferenceManager : Java.Lang.Object
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
            => SharedPreferences.Open((context?.PackageName ?? "app") + "_preferences");
    }
}
