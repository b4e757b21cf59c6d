/*
 * Region menu list with light gray separators whose rows are RegionMenuRoundedCell instances.
 */
using Android.Views;
using Android.Content;
using Android.Widget;
using NorleVel.Core.MDroid;
using Android.Graphics;


namespace ELSATIA.MDroid
{
	public class RegionMenuRoundedList : RoundedList
	{
        public RegionMenuRoundedList(Context ctx)
			: base (ctx)
		{
			SeparatorColor = ViewStyle.CustomColor.LightGray;
        }


        /// <summary>
        /// Builds a new cell 50 dip high for every index; the index does not change the result.
        /// </summary>
        protected override RoundedListCell CreateCellAt (int index)
		{
            var cell = new RegionMenuRoundedCell (Context) {
				LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, 50.Dip())
			};

			return cell;
		}
	}
}
