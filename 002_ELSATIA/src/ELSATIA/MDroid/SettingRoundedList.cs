/*
 * Settings list with a loading_box border and dark gray separators; each row is a 50-dip
 * SettingRoundedCell.
 */
using Android.Views;
using Android.Content;
using Android.Widget;
using NorleVel.Core.MDroid;
using Android.Graphics;


namespace ELSATIA.MDroid
{
	public class SettingRoundedList : RoundedList
	{
		public SettingRoundedList (Context ctx)
			: base (ctx)
		{
			// Uses the same loading_box drawable that SettingRoundedCell gives to a cell standing
			// alone.
			this.SetBorderResource (Resource.Drawable.loading_box, 1);
			SeparatorColor = Color.DarkGray;
        }

		protected override RoundedListCell CreateCellAt (int index)
		{
			var cell = new SettingRoundedCell (Context) {
				LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, 50.Dip())
			};
			return cell;
		}
	}
}
