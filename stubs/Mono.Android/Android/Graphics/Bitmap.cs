// Stand-in for Android.Graphics bitmaps of Mono.Android: sized pixel-less bitmaps; decoding reads the image header only.
namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        Bitmap(int width, int height) { Width = width; Height = height; }

        public int Width { get; }
        public int Height { get; }
        public void Recycle() { }

        /// <summary>
        /// Config is ignored and sizes are not checked; Android throws IllegalArgumentException for
        /// a width or height of zero or less.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        /// <summary>A rotation by a multiple of 90 degrees swaps the sides.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
            => m != null && m.SwapsSides ? new Bitmap(height, width) : new Bitmap(width, height);

        internal static Bitmap Sized(int width, int height) => new Bitmap(width, height);

        public sealed class Config : Java.Lang.Object
        {
            Config() { }
            public static Config Argb8888 { get; } = new Config();
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>PNG, GIF and JPEG data give a bitmap of the image's size; anything else null.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            int w = 0, h = 0;
            int B(int i) => offset + i < offset + length ? data[offset + i] : -1;
            if (length > 24 && B(0) == 0x89 && B(1) == 'P' && B(2) == 'N' && B(3) == 'G')
            { w = (B(18) << 8) | B(19); h = (B(22) << 8) | B(23); }
            else if (length > 10 && B(0) == 'G' && B(1) == 'I' && B(2) == 'F')
            { w = B(6) | (B(7) << 8); h = B(8) | (B(9) << 8); }
            else if (length > 4 && B(0) == 0xFF && B(1) == 0xD8)
            {
                for (int i = 2; i + 9 < length && B(i) == 0xFF; i += 2 + ((B(i + 2) << 8) | B(i + 3)))
                    if (B(i + 1) >= 0xC0 && B(i + 1) <= 0xC3) { h = (B(i + 5) << 8) | B(i + 6); w = (B(i + 7) << 8) | B(i + 8); break; }
            }
            return w > 0 && h > 0 ? Bitmap.Sized(w, h) : null;
        }

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => ((Drawables.BitmapDrawable)res.GetDrawable(id)).Bitmap;
    }

    public class Matrix : Java.Lang.Object
    {
        float rotation;
        public Matrix() { }
        internal bool SwapsSides => ((int)System.Math.Round(rotation / 90) & 1) == 1;
        public virtual bool PostRotate(float degrees) { rotation += degrees; return true; }
        public virtual bool PostConcat(Matrix other) { rotation += other.rotation; return true; }
        /// <summary>
        /// The array is ignored and only the rotation is reset to 0; Android copies all nine values
        /// into the matrix.
        /// </summary>
        public virtual void SetValues(float[] values) { rotation = 0; }
    }
}
