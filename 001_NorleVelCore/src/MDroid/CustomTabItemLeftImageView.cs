/*
 * A tab item variant that draws its icon to the left of the label as a compound drawable of the
 * TextView, instead of using a separate ImageView. Its CreateControl replaces the base one, so
 * imageView is never created here.
 */
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Util;
using Android.Graphics;

namespace NorleVel.Core.MDroid
{
    public class CustomTabItemLeftImageView : CustomTabItemView
    {
        public CustomTabItemLeftImageView(Context context) : base(context)
        {
        }

        protected override void CreateControl()
        {
            textView = new TextView(Context);
            textView.SetTextSize(ComplexUnitType.Dip, 13);
            textView.Gravity = GravityFlags.CenterVertical;
            this.Center(textView);
        }

        public override void SetImageResource(int id)
        {
            if (id != 0)
            {
                textView.SetCompoundDrawablesWithIntrinsicBounds(id, 0, 0, 0);
            }
        }

        public override void SetConfig(TabBarConfig config)
        {
            var textColorMap = new StateResourceMap();
            textColorMap.Enabled = config.TextColorNormal;
            textColorMap.Selected = config.TextColorSelected;
            textView.SetTextColor(textColorMap.ToColorStateList());
            // Only the normal image is attached, so the icon does not switch on selection, while
            // the text color does.
            textView.SetCompoundDrawablesWithIntrinsicBounds(config.NormalImageId, 0, 0, 0);
        }
    }
}
