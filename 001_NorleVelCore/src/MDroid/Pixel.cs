/*
 * Converts density-independent pixels to pixels by multiplying by the display density and
 * truncating; for example density 1.5 and 15 dp give 22.
 */
using Android.Content;

namespace NorleVel.Core.MDroid
{
    public static class Pixel
    {
        public static int FromDp (Context ctx, float dp)
        {
            var metrics = ctx.Resources.DisplayMetrics;
            float fpixels = metrics.Density * dp;
            return (int)(fpixels);
        }
    }
}
