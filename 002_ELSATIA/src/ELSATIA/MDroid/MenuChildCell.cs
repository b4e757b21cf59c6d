/*
 * Draws a single menu sub-entry row with a minimum height of 40 dip. Its one-line title scrolls as
 * a marquee with faded edges, and a 20 dip arrow sits at the right. OnDraw draws a lighter grey
 * line along the top edge and a darker one along the bottom edge.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;
using Android.Graphics;
using Android.Text;


namespace ELSATIA.MDroid
{
	public class MenuChildCell : ELSATIAListCellBase
	{
		public const int DefaultHeight = 40;
		private Paint paint = new Paint();

		public MenuChildCell (Context ctx) : base(ctx)
		{
			SetMinimumHeight  (DefaultHeight.Dip());
		}




		protected override void InitializeLayout ()
		{
			int defaulteWidth = 240.Dip ();
			TextTitle.SetSingleLine(true);
			var titleWlp = new RelativeLayout.LayoutParams (ScreenLayout.MATCH_PARENT, ScreenLayout.WRAP_CONTENT);
			// The 40 dip right margin keeps the title clear of the arrow at the right edge.
			titleWlp.RightMargin = DefaultHeight.Dip ();
			TextTitle.LayoutParameters = titleWlp;
			TextTitle.Ellipsize = TextUtils.TruncateAt.Marquee;
			TextTitle.HorizontalFadingEdgeEnabled = true;
			// Faded edges and horizontal scrolling let a long title marquee instead of wrapping.
			TextTitle.SetFadingEdgeLength (DefaultHeight.Dip ());
			TextTitle.SetHorizontallyScrolling (true);
			DisclosureImage.LayoutParameters = new RelativeLayout.LayoutParams (20.Dip(), 20.Dip ());
			DisclosureImage.SetScaleType (ImageView.ScaleType.CenterInside);

			DisclosureImage.SetImageResource (Resource.Drawable.black_arrow_drawable);

			

			this.CenterOnLeft (TextTitle, 53);
			this.CenterOnRight (DisclosureImage, 5);
			ViewStyle.SetMenuChildCell (this);
		}

		protected override void OnDraw (Canvas canvas)
		{
			paint.Color = Color.Rgb (97, 97, 97);


			canvas.DrawLine (0, 0, this.MeasuredWidth, 0, paint);

			paint.Color = Color.Rgb (46, 46, 46);

			// The bottom line is drawn at MeasuredHeight - 1 so it stays inside the row's bounds.
			canvas.DrawLine (0, this.MeasuredHeight - 1, this.MeasuredWidth, this.MeasuredHeight - 1, paint);
		}


	}
}
