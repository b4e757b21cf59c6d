/*
 * Converts dp to pixels, rounding half up; for example, 33 at density 1.5 gives 50.
 */
using Android.App;
namespace System
{
    public static class DipExtension
    {
        public static int Dip(this int value)
        {
            return (int)(value * Application.Context.Resources.DisplayMetrics.Density + 0.5f);
        }
    }
}
