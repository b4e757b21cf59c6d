/*
 * List cell for a settings row: a single-line title on the left, and a right-aligned subtitle
 * followed by a disclosure image on the right. The constructor sets a 44 dp minimum height and the
 * arrow image. InitializeLayout sizes and styles the parts, then positions them through
 * AdjustLayout. ChangeAccessory switches the right-hand image between an arrow, a check mark, or
 * nothing.
 */
using NorleVel.Core.MDroid;
using Android.Widget;
using Android.Views;

namespace ELSATIA.MDroid
{
	public class SettingCell : ListCellBase, ISettingListCell
	{
		public const string CellIdentifier = "SettingCell";
        public const int DefaultHeight = 44;

		/// <summary>
		/// This horizontal gap, in raw units, is applied to both the title's left inset and the
		/// space between the subtitle and the disclosure image.
		/// </summary>
		private int md_sidePadding = 8;

		protected bool LayoutCreated { get; set; }

		public SettingCell(Android.Content.Context ctx) : base (ctx)
		{
            this.SetMinimumHeight (DefaultHeight.Dip());
            DisclosureImage.SetImageResource (Resource.Drawable.ListViewArrow);
		}

        protected override void InitializeLayout ()
        {
            // The thumbnail gets a fixed 80x60 dp size.
            Thumbnail.LayoutParameters = new RelativeLayout.LayoutParams (80.Dip(), 60.Dip()); 

			// The title is capped at 200 dp and kept on one line, so a long title is cut off with
			// a trailing ellipsis instead of wrapping.
			int titlePaddingRight = 200.Dip ();
			TextTitle.SetSingleLine (true);
			TextTitle.SetMaxWidth (titlePaddingRight);
			TextTitle.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
			TextTitle.SetHorizontallyScrolling (true);

            DisclosureImage.LayoutParameters = new RelativeLayout.LayoutParams(20.Dip(), 20.Dip());
            DisclosureImage.SetScaleType (ImageView.ScaleType.CenterInside);
            DisclosureImage.SetImageResource (Resource.Drawable.ListViewArrow);

			TextSubTitle1.SetSingleLine (true);
			// The subtitle is right-aligned so its text ends next to the disclosure image.
			TextSubTitle1.Gravity = GravityFlags.Right;
			TextSubTitle1.Ellipsize = Android.Text.TextUtils.TruncateAt.End;

			ViewStyle.SetSettingCell (this);
            AdjustLayout ();
        }

        public override void AdjustLayout()
        {
			this.CenterOnRight (DisclosureImage, 5);
			this.CenterOnLeft (TextTitle, md_sidePadding);
			// The subtitle is anchored to the left of the disclosure image, so its position
			// depends on where that image is placed.
			this.CenterLeftOf (TextSubTitle1, DisclosureImage, md_sidePadding);
        }

		public void ChangeAccessory(CustomSettingAccessoryCellEnum newAccessory)
		{
			// Any value other than the three handled cases leaves the image as it already is.
			switch(newAccessory)
			{
			case CustomSettingAccessoryCellEnum.None:
				// Gone rather than Invisible, so the hidden image takes no layout space.
				DisclosureImage.Visibility = ViewStates.Gone;
				break;
			case CustomSettingAccessoryCellEnum.Arrow:
				DisclosureImage.Visibility = ViewStates.Visible;
				DisclosureImage.SetImageResource (Resource.Drawable.ListViewArrow);
				break;
			case CustomSettingAccessoryCellEnum.Check:
				DisclosureImage.Visibility = ViewStates.Visible;
				DisclosureImage.SetImageResource (Resource.Drawable.ListViewCheck);
				break;
			}
		}
	}
}
