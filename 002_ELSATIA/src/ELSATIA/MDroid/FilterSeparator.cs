/*
 * Draws a horizontal two-tone divider across its middle: a light gray line one pixel above a white
 * one, both inset by the left and right padding, reusing the same Paint on each draw.
 */
using Android.Widget;
using Android.Views;
using Android.Graphics;

namespace ELSATIA.MDroid
{
    public class FilterSeparator : View
    {
        Paint paint = new Paint ();

        public FilterSeparator (Android.Content.Context ctx):base(ctx){
        }

        protected override void OnDraw (Canvas canvas)
        {
            var middle = this.MeasuredHeight / 2;
            paint.Color = Color.LightGray;
            canvas.DrawLine (PaddingLeft, middle - 1, MeasuredWidth - PaddingRight, middle, paint);
            paint.Color = Color.White;
            canvas.DrawLine (PaddingLeft, middle, MeasuredWidth - PaddingRight, middle + 1, paint);
        }
    }
}
