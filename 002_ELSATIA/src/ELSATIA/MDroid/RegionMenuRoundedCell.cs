/*
 * Region menu cell laid out in one row: a thumbnail and a title on the left, a disclosure arrow on
 * the right.
 */
using Android.Content;
using Android.Widget;
using Android.Graphics.Drawables;
using NorleVel.Core.MDroid;
using Android.Graphics;

namespace ELSATIA.MDroid
{
	public class RegionMenuRoundedCell : RoundedListCell {

		public RegionMenuRoundedCell (Context ctx) : base (ctx)
		{
            // Top, middle and bottom rows all use the middle box drawable, so only a cell standing
            // alone gets the loading_box look.
            TopBackgroundId = Resource.Drawable.setting_box_middle;
            TopSelectedBackgroundId = Resource.Drawable.setting_box_middle_click;
            MiddleBackgroundId = Resource.Drawable.setting_box_middle;
            MiddleSelectedBackgroundId = Resource.Drawable.setting_box_middle_click;
            BottomBackgroundId = Resource.Drawable.setting_box_middle;
            BottomSelectedBackgroundId = Resource.Drawable.setting_box_middle_click;
            AloneBackgroundId = Resource.Drawable.loading_box;
            AloneSelectedBackgroundId = Resource.Drawable.loading_box_click;
		}
	

		protected override void InitializeLayout ()
		{
            DisclosureImage.SetImageResource(Resource.Drawable.cell_disclosure);
            // The thumbnail is 27 by 24 dip. The title offset of 53 is the thumbnail's offset of
            // 12 plus 41, which places the title beyond the thumbnail's width.
            Thumbnail.LayoutParameters = new AbsListView.LayoutParams(27.Dip(), 24.Dip());

            this.CenterOnLeft(Thumbnail, 12);
            this.CenterOnLeft(TextTitle, 12 + 41);
			this.CenterOnRight(DisclosureImage, 5);
			
			ViewStyle.NewTextStyle(
				18,
				Color.Black,
				"fonts/ProximaNova-Regular.otf"
				).ApplyTo((TextView)TextTitle);



			this.SetBackgroundDrawable(ViewStyle.DefaultCellSelectionColorMap());
		}
	}
}
