/*
 * Settings list cell with separate top, middle, bottom and single-cell box drawables. The title
 * sits on the left and the subtitle sits against the accessory image on the right. ChangeAccessory
 * switches that image between none, arrow and checkmark.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using NorleVel.Core.MDroid;
using Android.Graphics;

namespace ELSATIA.MDroid
{
    public class SettingRoundedCell : RoundedListCell, ISettingListCell
    {
		/// <summary>
		/// Spacing used both for the title's left offset and for the subtitle's gap from the
		/// disclosure image.
		/// </summary>
		private int md_sidePadding = 8;

        public SettingRoundedCell(Context ctx) : base(ctx)
        {
            TopBackgroundId = Resource.Drawable.setting_box_top;
            TopSelectedBackgroundId = Resource.Drawable.setting_box_top_click;
            MiddleBackgroundId = Resource.Drawable.setting_box_middle;
            MiddleSelectedBackgroundId = Resource.Drawable.setting_box_middle_click;
            BottomBackgroundId = Resource.Drawable.setting_box_bottom;
            BottomSelectedBackgroundId = Resource.Drawable.setting_box_bottom_click;
            AloneBackgroundId = Resource.Drawable.loading_box;
            AloneSelectedBackgroundId = Resource.Drawable.loading_box_click;
        }

        protected override void InitializeLayout()
        {
			this.CenterOnRight (DisclosureImage, 5);
			this.CenterOnLeft (TextTitle, md_sidePadding);
			// Positioned relative to DisclosureImage, which is placed first.
			this.CenterLeftOf (TextSubTitle1, DisclosureImage, md_sidePadding);
			ViewStyle.SetFilterCategoryCell (this);
        }

        /// <summary>
        /// Any value other than the three cases leaves the image as it was.
        /// </summary>
        public void ChangeAccessory(CustomSettingAccessoryCellEnum newAccessory)
        {
            switch (newAccessory)
            {
                case CustomSettingAccessoryCellEnum.None:
                    // Gone, unlike Invisible, so the image takes no space in the layout.
                    DisclosureImage.Visibility = ViewStates.Gone;
                    break;
                case CustomSettingAccessoryCellEnum.Arrow:
                    DisclosureImage.Visibility = ViewStates.Visible;
                    DisclosureImage.SetImageResource(Resource.Drawable.cell_disclosure);
                    break;
                case CustomSettingAccessoryCellEnum.Check:
                    DisclosureImage.Visibility = ViewStates.Visible;
					DisclosureImage.SetImageResource(Resource.Drawable.checkmark);
                    break;
                default:
                    break;
            }
        }
    }
}
