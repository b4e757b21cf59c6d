// Stand-in for Android.Graphics drawing of Mono.Android: the stand-in screen has no pixels, so drawing does nothing.
namespace Android.Graphics
{
    public enum Format { Translucent = -3, Transparent = -2, Opaque = -1, Unknown = 0 }
    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Canvas : Java.Lang.Object
    {
        public Canvas() { }
        public Canvas(Bitmap bitmap) { }
        public virtual void DrawARGB(int a, int r, int g, int b) { }
        public virtual void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
        public virtual void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint) { }
        public virtual void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
        public virtual void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
    }

    public class Paint : Java.Lang.Object
    {
        public Paint() { }
        /// <summary>
        /// Color starts as the zero struct, transparent black, here; a new Android Paint starts
        /// opaque black.
        /// </summary>
        public Color Color { get; set; }
        public bool AntiAlias { get; set; }
        public float StrokeWidth { get; set; }
        public Xfermode Xfermode { get; private set; }
        public virtual Xfermode SetXfermode(Xfermode xfermode) => Xfermode = xfermode;
    }

    public class PointF : Java.Lang.Object
    {
        public PointF() { }
        public PointF(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class Xfermode : Java.Lang.Object { }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            Mode() { }
            public static Mode SrcIn { get; } = new Mode();
        }
    }

    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode) { Mode = mode; }
        public PorterDuff.Mode Mode { get; }
    }

    public sealed class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    public class RectF : Java.Lang.Object
    {
        public float Left, Top, Right, Bottom;
        public RectF(Rect r) : this(r.Left, r.Top, r.Right, r.Bottom) { }
        public RectF(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    /// <summary>A named font; font files are not needed.</summary>
    public class Typeface : Java.Lang.Object
    {
        Typeface(string name, TypefaceStyle style) { Name = name; Style = style; }
        public string Name { get; }
        public TypefaceStyle Style { get; }
        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);
        /// <summary>
        /// The asset is never opened, so a missing path still gives a typeface; Android fails with
        /// a RuntimeException when the font asset is not found.
        /// </summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface(path, TypefaceStyle.Normal);
    }
}
