// Stand-in for the Android Support v4 library (Xamarin.Android.Support.v4): FragmentActivity and ContextCompat.
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Android.App.Activity
    {
        public FragmentActivity() { }
    }
}

namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
    }
}

namespace Android.Support.V4.View
{
    /// <summary>Marks the namespace the app imports; nothing of it is called.</summary>
    static class NamespaceAnchor { }
}

namespace Android.Support.V4.Widget
{
    /// <summary>Marks the namespace the app imports; nothing of it is called.</summary>
    static class NamespaceAnchor { }
}
