/*
 * Draws a single line in a fixed color, either between two given points or along the view's top
 * edge, with a stroke as thick as the view is tall.
 */
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views.Animations;
using Android.Runtime;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	public class LineSeparatorView: View
	{
		PointF start;
		PointF end;

		Paint paint = new Paint ();

		public LineSeparatorView (Context ctx, Color color, PointF startPoint, PointF endPoint):base(ctx)
		{
			this.start = startPoint;
			this.end = endPoint;

			paint.Color = color;
		}

		public LineSeparatorView (Context ctx, Color color):base(ctx)
		{
			paint.Color = color;
		}

		protected override void OnDraw (Android.Graphics.Canvas canvas)
		{
			paint.StrokeWidth = (float)MeasuredHeight;
			// The two-argument constructor leaves both points null, which selects a full-width
			// line at y = 0.
			if (start == null && end == null) {
				canvas.DrawLine (0f, 0f, (float)MeasuredWidth, 0f, paint);
			} else {
				canvas.DrawLine (start.X, start.Y, end.X, end.Y, paint);
			}
		}
	}
}
