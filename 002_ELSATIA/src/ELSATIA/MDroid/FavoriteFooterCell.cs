/*
 * Android list footer cell showing a centered bold title over a lighter subtitle. InitializeLayout
 * styles both texts; callers set or clear the text, then AdjustLayout hides both when the title is
 * empty and positions the subtitle relative to the title, so the title must be placed first.
 */
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using NorleVel.Core.DataProvider;
using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA.MDroid
{
	public class FavoriteFooterCell : ELSATIAListCellBase
	{
		#region Constructors
		public FavoriteFooterCell (Context ctx) : base(ctx)
		{
		}
		#endregion

		public const int DefaultHeight = 172;

		#region Private Methods
		protected override void InitializeLayout ()
		{
			// Android padding order is left, top, right, bottom, so the cell has no top padding.
			this.SetPadding (10,0,10,10);

			TextTitle.LayoutParameters = new ViewGroup.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			ViewStyle.NewTextStyle (18, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Bold.otf", TypefaceStyle.Normal).ApplyTo(TextTitle);
			TextTitle.Gravity = GravityFlags.Center;

			TextSubTitle1.LayoutParameters = new ViewGroup.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			ViewStyle.NewTextStyle (14, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal).ApplyTo(TextSubTitle1);
			TextSubTitle1.Gravity = GravityFlags.Center;
		}
		#endregion
		public void ClearText()
		{
			TextTitle.Text = string.Empty;
			TextSubTitle1.Text = string.Empty;
		}

		public override void AdjustLayout()
		{
			// Only the title decides: a subtitle with text is still hidden when the title is
			// empty. Invisible keeps the cell's space, unlike Gone.
			if (string.IsNullOrEmpty (TextTitle.Text)) {
				TextTitle.Visibility = ViewStates.Invisible;
				TextSubTitle1.Visibility = ViewStates.Invisible;
			} else {
				TextTitle.Visibility = ViewStates.Visible;
				TextSubTitle1.Visibility = ViewStates.Visible;
			}

			this.CenterOnTop (this.TextTitle, 15);
			this.CenterUnder (this.TextSubTitle1, this.TextTitle, 10);
		}

		public static string CellIdentifier = "FavoriteFooterCell";
	}
}
