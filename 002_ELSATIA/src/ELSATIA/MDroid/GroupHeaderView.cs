/*
 * Styles the group header rows of the place list with a dark red-wine background and a white,
 * bold, 14-size group name kept to one line and cut with an ellipsis.
 */
using Android.Widget;
using Android.Content;
using NorleVel.Core.MDroid;
namespace ELSATIA.MDroid
{
	public class GroupHeaderView : ListGroupHeaderBase
	{
		public GroupHeaderView (Context context)
			: base (context)
		{
			Initialize ();
		}

		private void Initialize() {
			this.SetBackgroundColor(ViewStyle.CustomColor.DarkRedWine);
			ViewStyle.NewTextStyle (14, Android.Graphics.Color.White, "fonts/ProximaNova-Bold.otf", Android.Graphics.TypefaceStyle.Normal).ApplyTo (this.TextGroupName);
			this.TextGroupName.SetSingleLine (true);
			this.TextGroupName.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
		}
	}
}
