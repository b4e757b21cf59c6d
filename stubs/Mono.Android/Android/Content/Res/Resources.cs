// Stand-in for Android.Content.Res of Mono.Android: resources (screen metrics, blank drawables) and assets read from Assets/ beside the app.
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Shared = new AssetManager();
        AssetManager() { }

        /// <summary>Opens Assets/fileName in the folder of the app's assembly.</summary>
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Android.App.ActivityHost.AppDirectory, "Assets", fileName));
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors) { States = states; Colors = colors; }
        public int[][] States { get; }
        public int[] Colors { get; }
        public int DefaultColor => Colors.Length > 0 ? Colors[Colors.Length - 1] : 0;
    }

    [System.Flags]
    public enum ScreenLayout { SizeUndefined = 0, SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15 }

    public sealed class Configuration : Java.Lang.Object
    {
        public ScreenLayout ScreenLayout { get; set; }
    }

    /// <summary>A 480x800 screen at density 1.5, normal size.</summary>
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();

        public Configuration Configuration { get; } = new Configuration { ScreenLayout = ScreenLayout.SizeNormal };
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { Density = 1.5f, WidthPixels = 480, HeightPixels = 800 };

        /// <summary>Art is not bundled: every drawable id gives a blank bitmap drawable.</summary>
        public virtual Drawable GetDrawable(int id) => new BitmapDrawable(Bitmap.CreateBitmap(24, 24, Bitmap.Config.Argb8888)) { ResourceId = id };
    }
}
