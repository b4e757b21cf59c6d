/*
 * Lays out one search result row: a 34-square thumbnail on the left, a one-line title with a
 * one-line subtitle beneath it, and a disclosure arrow. InitializeLayout sizes and styles the
 * views that come from ELSATIAListCellBase, and then places them relative to the thumbnail.
 * SearchListView uses CellIdentifier and DefaultHeight for every row.
 */
namespace ELSATIA.MDroid
{
	using Android.Content;
	using Android.Graphics;
	using Android.Views;

	using NorleVel.Core.MDroid;

	public class SearchResultCell : ELSATIAListCellBase
	{
		public const string CellIdentifier = "SearchResultCell";
		public const int DefaultHeight = 45;

		public SearchResultCell(Context ctx) : base(ctx)
		{
			// ViewGroups skip their own drawing by default, and this turns it back on for the
			// cell.
			this.SetWillNotDraw (false);
		}

		protected override void InitializeLayout ()
		{
			// Disclosure arrow
			this.DisclosureImage.SetImageResource (Resource.Drawable.quicklinksarrow);
			this.DisclosureImage.LayoutParameters = new ViewGroup.LayoutParams (10.Dip (), 19.Dip ());

			// Main title
			var textWidth = this.Context.GetScreenWidth() - 60.Dip() - 10.Dip();
			this.Thumbnail.LayoutParameters = new ViewGroup.LayoutParams (34.Dip (), 34.Dip ());

			var separatorColor = ViewStyle.CustomColor.LightGray;
			// 0x33 is 51 of 255 for alpha, so the light gray shows at about 20% opacity as the row
			// background.
			separatorColor.A = 0x33;
			this.SetBackgroundColor (separatorColor);
			this.TextTitle.LayoutParameters = new ViewGroup.LayoutParams(textWidth, ViewGroup.LayoutParams.WrapContent);
			this.TextTitle.SetSingleLine(true);
			ViewStyle.NewTextStyle(size: 16, color: ViewStyle.CustomColor.DarkBlue, font: "fonts/ProximaNova-Regular.otf", style: TypefaceStyle.Normal).ApplyTo(this.TextTitle);
			this.TextSubTitle1.LayoutParameters = new ViewGroup.LayoutParams(textWidth, ViewGroup.LayoutParams.WrapContent);
			this.TextSubTitle1.SetSingleLine(true);
			ViewStyle.NewTextStyle(size: 12, color: ViewStyle.CustomColor.DarkGray, font: "fonts/ProximaNova-Regular.otf", style: TypefaceStyle.Normal).ApplyTo(this.TextSubTitle1);

			// Layout
			this.CenterOnLeft(this.Thumbnail, 5);
			// The title sits to the right of the thumbnail, and the subtitle sits 5 up into the
			// title's bottom edge.
			this.AlignRight(this.TextTitle, this.Thumbnail, -7, 10);
			this.AlignUnder(this.TextSubTitle1, this.TextTitle, -5);
		}
	}
}
