/*
 * An ImageView that redraws every bitmap it is given onto a new transparent bitmap clipped to
 * rounded corners. The radius is given in pixels and defaults to 10 dip.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Graphics.Drawables;

namespace NorleVel.Core.MDroid
{
	public class RoundedImageView : ImageView
	{
		private int radius = 10.Dip();

		public RoundedImageView (Context ctx) : base (ctx)
		{
		}

		public RoundedImageView (Context ctx, int radius) :
		base (ctx)
		{
			this.radius = radius;
		}

		public override void SetImageBitmap (Bitmap bm)
		{
			base.SetImageBitmap (bm == null ? null : SetRoundedCorner (bm));
		}

		public override void SetImageDrawable (Drawable drawable)
		{
			if (drawable == null) {
				base.SetImageDrawable (null);
				return;
			}

			// Only a BitmapDrawable can be handled here. Any other drawable type throws
			// InvalidCastException at this cast.
			Bitmap bitmap = ((BitmapDrawable)drawable).Bitmap;

			bitmap = SetRoundedCorner (bitmap);

			base.SetImageDrawable (new BitmapDrawable (bitmap));
		}

		Bitmap SetRoundedCorner (Bitmap bitmap)
		{
			Bitmap output = Bitmap.CreateBitmap (bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas (output);

			Paint paint = new Paint ();

			Rect rect = new Rect (0, 0, bitmap.Width, bitmap.Height);
			RectF rectF = new RectF (rect);
			float roundPx = this.radius;

			paint.AntiAlias = true;
			canvas.DrawARGB (0, 0, 0, 0);
			paint.Color = Color.Rgb (66, 66, 66);
			// The opaque rounded rectangle acts as a mask. SrcIn then keeps source pixels only
			// where the mask was painted, so the corners stay transparent.
			canvas.DrawRoundRect (rectF, roundPx, roundPx, paint);

			paint.SetXfermode (new PorterDuffXfermode (PorterDuff.Mode.SrcIn));
			canvas.DrawBitmap (bitmap, rect, rect, paint);

			return output;
		}
	}
}
