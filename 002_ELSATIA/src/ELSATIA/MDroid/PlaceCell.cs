/*
 * Builds the standard place row: a thumbnail on the left, then a one-line title, a subtitle of up
 * to two lines and a filter-label strip stacked at x 100. A disclosure arrow and a delete button
 * sit on the right, and a distance label sits at the bottom right. InitializeLayout sizes the
 * controls, runs the CreateCustomControls hook for subclasses and then calls AdjustLayout, which
 * positions everything relative to the cell. GetProjectedHeight lets the list size each row from
 * the height of the filter labels.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using TourismCore;
using NorleVel.Core.MDroid;
using Android.Text;
using Android.Graphics;
using Android.OS;
using NorleVel.Core.UIAdapter;
using MediaManager;

namespace ELSATIA.MDroid
{
    public class PlaceCell : ELSATIAListCellBase, IPlaceListCell
    {

        public static string CellIdentifier = "PlaceCell";
        public const int DefaultHeight = 72;

		int md_sidePadding = 8;
		int md_xStartingContentPoint = 100;
		int md_topBottomPadding = 3;

		public PlaceCell(Context ctx) : base(ctx)
        {
            SetMinimumHeight(DefaultHeight.Dip());

			DisclosureImage.SetImageResource( Resource.Drawable.arrow_right );
        }

        protected bool LayoutCreated { get; set; }

        public override string GetCellIdentifier()
        {
            return CellIdentifier;
        }

        protected FilterLabel FilterLabelList { get; set; }

        public List<string> FilterTextList
        {
            get
            {
                return FilterLabelList.TextList;
            }
            set
            {
                FilterLabelList.TextList = value;
            }
        }

		public virtual int Rating { get; set; }
		public virtual int PriceMin { get; set; }
		public virtual int PriceMax { get; set; }
		public virtual bool PriceRangeVisibility { get; set; }

		protected override void InitializeLayout()
		{
			Thumbnail.LayoutParameters = new RelativeLayout.LayoutParams(80.Dip(), 60.Dip());

			// The text width is the screen width minus the 80 thumbnail, the 20 arrow and 30 more,
			// each passed through Dip(). Every text control below shares this width.
			int availableTextWidth = Context.GetScreenWidth () - 80.Dip () - 20.Dip () - 30.Dip();

			TextTitle.SetSingleLine(true);
			TextTitle.LayoutParameters = new LayoutParams( availableTextWidth, LayoutParams.WrapContent);
			// Marquee ellipsizing only scrolls while the view is selected; otherwise a long title
			// is clipped under the 40 faded edge.
			TextTitle.Ellipsize = Android.Text.TextUtils.TruncateAt.Marquee;
			TextTitle.HorizontalFadingEdgeEnabled = true;
			TextTitle.SetFadingEdgeLength (40.Dip ());
			TextTitle.SetHorizontallyScrolling(true);

            TextSubTitle1.LayoutParameters = new LayoutParams(availableTextWidth,LayoutParams.WrapContent);
            TextSubTitle1.SetMaxLines(2);

			FilterLabelList = new FilterLabel(Context);
			FilterLabelList.LayoutParameters = new LayoutParams(availableTextWidth,LayoutParams.WrapContent);

			DisclosureImage.LayoutParameters = new RelativeLayout.LayoutParams ( 20.Dip (), 20.Dip ());
			DisclosureImage.SetScaleType ( ImageView.ScaleType.CenterInside );
			DisclosureImage.SetImageResource( Resource.Drawable.arrow_right );

			ViewStyle.SetPlaceCell (this);

			deleteButton = ViewStyle.CreateListCellDeleteButton (Context, base.OnDeleteClick);

			// The hook runs before AdjustLayout, so any controls a subclass adds already exist
			// when they are positioned.
			CreateCustomControls ();
			AdjustLayout ();

        }

        public int GetProjectedHeight()
		{
			// The result is in unscaled units, and the caller passes it through Dip(). For
			// example, 72 plus a label height of 20 gives 92. FilterLabelList exists only after
			// InitializeLayout has run.
			return DefaultHeight + FilterLabelList.ProjectedHeight;
		}

		/// <summary>
		/// Everything is placed relative to this cell, with the title, subtitle and filter labels
		/// all starting at md_xStartingContentPoint. deleteButton must already exist, which
		/// InitializeLayout ensures by creating it first.
		/// </summary>
		public override void AdjustLayout()
		{
			// right center arrow
			DisclosureImage.CenterOnRight (this, 5);

			// top left image
			Thumbnail.MoveToTopLeft(this, 5, md_sidePadding);

			// top label
			TextTitle.MoveToTopLeft(this, md_topBottomPadding, md_xStartingContentPoint);

			// subtitle under the title
			TextSubTitle1.MoveUnder(this, TextTitle, 0, md_xStartingContentPoint);

			// bottom right label
			TextDistance.MoveToBottomRight(this, 1, 25);

			deleteButton.CenterOnRight (this, 10);

			FilterLabelList.MoveUnder (this, TextSubTitle1, 0, md_xStartingContentPoint);
		}

		/// <summary>
		/// newHeight is not read; the call only reruns AdjustLayout.
		/// </summary>
		public void ForceFrameRelayout(float newHeight)
		{
			AdjustLayout ();

		}

		protected virtual void CreateCustomControls ()
		{
			
		}

		/// <summary>
		/// The as-cast yields null when Thumbnail does not implement IImage.
		/// </summary>
		public IImage ThumbnailImage
		{
			get
			{
				return Thumbnail as IImage;
			}
		}

    }
}
