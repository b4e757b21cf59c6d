/*
 * Lays out one place row in a list: a thumbnail on the left, a single-line scrolling title with a
 * subtitle beneath it, a distance label under the subtitle, and a disclosure arrow on the right.
 * InitializeLayout sets sizes and text behaviour once and then calls AdjustLayout, which does only
 * the positioning and can be re-run through ForceFrameRelayout. Rating, price and filter text
 * properties just store values.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;
using Android.Views;
using NorleVel.Core.UIAdapter;

namespace ELSATIA.MDroid
{
	public class LRQPlaceCell : ELSATIAListCellBase, IPlaceListCell
	{
		private int md_sidePadding = 8;
		private int md_xStartingContentPoint = 100;
		private int md_topBottomPadding = 3;
		public const int DefaultHeight = 82;

		public LRQPlaceCell(Context ctx) : base(ctx)
		{
			// Rows are at least DefaultHeight tall, with 5 extra at the bottom as spacing.
			this.SetMinimumHeight (DefaultHeight.Dip ());
			this.SetPadding (0, 0, 0, 5.Dip());
			DisclosureImage.SetImageResource (Resource.Drawable.disclosure);	
		}
	
		public override string GetCellIdentifier()
		{
			return CellIdentifier;
		}

		protected bool LayoutCreated{ get; set; }
		protected override void InitializeLayout()
		{
			Thumbnail.LayoutParameters = (new RelativeLayout.LayoutParams( 80.Dip(), 60.Dip()));						
			// The text width is the screen width minus 80 (the thumbnail width), 20 and 30; the
			// subtitle gets 10 less than the title.
			int widthTextView = Context.GetScreenWidth() - 80.Dip() - 20.Dip() - 30.Dip();
		
			TextTitle.SetSingleLine (true);
			TextTitle.LayoutParameters = (new RelativeLayout.LayoutParams (widthTextView, ViewGroup.LayoutParams.WrapContent));
			
			// A marquee with horizontal scrolling and a fading edge lets long titles run past the
			// edge and fade out instead of wrapping.
			TextTitle.Ellipsize = Android.Text.TextUtils.TruncateAt.Marquee;
			TextTitle.HorizontalFadingEdgeEnabled = true;
			TextTitle.SetFadingEdgeLength (40.Dip());
			TextTitle.SetHorizontallyScrolling(true);
			
			TextSubTitle1.SetMaxWidth(widthTextView -10.Dip());
			
			DisclosureImage.LayoutParameters = (new RelativeLayout.LayoutParams(20.Dip(), 20.Dip()));
			DisclosureImage.SetScaleType (ImageView.ScaleType.CenterInside);
			DisclosureImage.SetImageResource (Resource.Drawable.disclosure);
			ViewStyle.SetLRQPlaceCell (this);
			
			AdjustLayout ();
		}
		
		public override void AdjustLayout()
		{
			this.CenterOnRight(DisclosureImage, 5);
			// Text starts at md_xStartingContentPoint (100), to the right of the thumbnail placed
			// at md_sidePadding (8).
			this.MoveToTopLeft (Thumbnail, 6, md_sidePadding);
			this.MoveToTopLeft (TextTitle, md_topBottomPadding, md_xStartingContentPoint);
			this.MoveUnder (TextSubTitle1, TextTitle, 0, md_xStartingContentPoint);
			// The distance label sits under the subtitle, 25 in from the right.
			this.MoveRightUnder (TextDistance, TextSubTitle1, 0, 25);
		}

		/// <summary>
		/// Re-runs positioning only; no view sizes change.
		/// </summary>
		public void ForceFrameRelayout(float newHeight)
		{
			AdjustLayout ();
		}

		public virtual int Rating{ get; set; }
		public virtual int PriceMin{ get; set; }
		public virtual int PriceMax{ get; set; }
		public virtual bool PriceRangeVisibility{ get; set; }
		public List<string> FilterTextList{ get; set; }
        public static String CellIdentifier = "LRQPlaceCell";

        public IImage ThumbnailImage
        {
            // The as cast yields null if Thumbnail does not implement IImage.
            get { return Thumbnail as IImage; }
        }
	}
}
