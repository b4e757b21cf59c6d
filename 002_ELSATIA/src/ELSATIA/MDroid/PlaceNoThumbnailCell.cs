/*
 * A place list cell with no thumbnail. It fixes the title and subtitle to a width derived from the
 * screen and stacks title, subtitle and filter labels down the left, with the distance and buttons
 * on the right.
 */
using Android.Content;
using Android.Widget;
using Android.Views;


using TourismCore;


namespace ELSATIA.MDroid
{
	public class PlaceNoThumbnailCell : PlaceCell
	{
		public PlaceNoThumbnailCell (Context ctx) : base (ctx)
		{
		}

		public static string CellIdentifier = "PlaceNoThumbnailCell";

		public override string GetCellIdentifier ()
		{
			return CellIdentifier;
		}

		protected override void CreateCustomControls ()
		{
			base.CreateCustomControls ();
			// Subtracts 20 and 30 dip from the screen width, so the title and subtitle get the
			// same fixed width whatever their text.
			var screenWidth = Context.GetScreenWidth () - 20.Dip () - 30.Dip ();
			TextTitle.LayoutParameters = new RelativeLayout.LayoutParams (screenWidth, RelativeLayout.LayoutParams.WrapContent);
			TextSubTitle1.LayoutParameters = new RelativeLayout.LayoutParams (screenWidth, RelativeLayout.LayoutParams.WrapContent);
			TextSubTitle1.SetMaxLines (2);
		}

		/// <summary>
		/// Replaces the base layout without calling it, and hides the thumbnail here.
		/// </summary>
		public override void AdjustLayout ()
		{
			RelativeLayoutExtension.CenterOnRight (this, base.DisclosureImage, 5);

			int topOffset = 7;
			int leftOffset = 3;

			RelativeLayoutExtension.MoveToTopLeft (this, TextTitle, leftOffset, topOffset);
			RelativeLayoutExtension.MoveUnder (this, TextSubTitle1, TextTitle, 0, topOffset);
			RelativeLayoutExtension.MoveUnder (this, FilterLabelList, TextSubTitle1, 0, topOffset);

			RelativeLayoutExtension.MoveToBottomRight (this, TextDistance, 3, 25);
			RelativeLayoutExtension.CenterOnRight (this, deleteButton, 10);

			Thumbnail.Visibility = ViewStates.Gone;
		}
	}
}
