/*
 * Extension methods that show an image in an ImageView, from a resource id or a Drawable, and cap
 * its width or height. Both paths go through a private helper that puts in the image, clears the
 * background to transparent and zeroes the padding, so the view hugs the image. The size cap is
 * applied after that.
 */
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace Android.Widget
{
	public static class WidgetExtension
	{
		public static void SetImageResourceWithMaxWidth(this ImageView imageView,int resourceId,int maxWidth)
		{

			SetImageResource (imageView, resourceId);
			imageView.SetMaxWidth (maxWidth);

		}

		public static void SetImageResourceWithMaxHeight(this ImageView imageView,int resourceId,int maxHeight)
		{
			
			SetImageResource (imageView, resourceId);
			imageView.SetMaxHeight (maxHeight);

		}

		public static void SetImageDrawableWithMaxWidth(this ImageView imageView,Drawable drawable,int maxWidth)
		{
			SetImageDrawable (imageView, drawable);
			imageView.SetMaxWidth (maxWidth);

		}

		/// <summary>
		/// Adjust-view-bounds must be on for ImageView's max width or height to take effect, and it
		/// keeps the image's aspect ratio while shrinking the view.
		/// </summary>
		static void SetImageResource (ImageView imageView, int resourceId)
		{
			imageView.SetImageResource (resourceId);
			imageView.SetAdjustViewBounds (true);
			imageView.SetBackgroundColor (Color.Transparent);
			imageView.SetPadding (0, 0, 0, 0);
		}

		static void SetImageDrawable (ImageView imageView, Drawable drawable)
		{
			imageView.SetImageDrawable (drawable);
			imageView.SetAdjustViewBounds (true);
			imageView.SetBackgroundColor (Color.Transparent);
			imageView.SetPadding (0, 0, 0, 0);
		}

	}
}
