/*
 * Implements a tab item with an image above its label, whose color and image follow the view's
 * Selected state through state lists. The constructor calls the virtual CreateControl, which
 * subclasses override to build a different layout; an override runs before the subclass's own
 * constructor body.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using Android.Graphics.Drawables;

namespace NorleVel.Core.MDroid
{
    public class CustomTabItemView : RelativeLayout
    {
        protected ImageView imageView;
        protected TextView textView;
        private CustomBadge badge;
        public CustomTabItemView(Context context) : base(context)
        {
            CreateControl();
        }

        /// <summary>
        /// Setting a badge places it at the top-right corner with margin 1.
        /// </summary>
        public CustomBadge Badge
        { 
            get
            {
                return badge;
            }
            set
            {
                badge = value;
                this.MoveToTopRight(badge, 1, 1);
            }
        }

        protected virtual void CreateControl()
        {
            imageView = new ImageView(Context);
            imageView.SetMaxHeight(25.Dip());
            imageView.SetAdjustViewBounds(true);
            this.CenterOnTop(imageView, 5);
            textView = new TextView(Context);
            textView.SetTextSize(ComplexUnitType.Dip, 12);
            this.CenterUnder(textView, imageView, 0);
        }

        public virtual void SetImageResource(int id)
        {
            // An id of 0 leaves the current image unchanged.
            if (id != 0)
            {
                imageView.SetImageResource(id);
                imageView.SetPadding(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Both state lists key on Selected, which CustomTabBar toggles on each selection, so the
        /// item restyles itself without further calls.
        /// </summary>
        public virtual void SetConfig(TabBarConfig config)
        {
            var textColorMap = new StateResourceMap();
            textColorMap.Enabled = config.TextColorNormal;
            textColorMap.Selected = config.TextColorSelected;
            textView.SetTextColor(textColorMap.ToColorStateList());

            var drawableMap = new StateResourceMap();
            drawableMap.Enabled = config.NormalImageId;
            drawableMap.Selected = config.SelectedImageId;
            imageView.SetImageDrawable(drawableMap.ToStateListDrawable());
        }

        /// <summary>
        /// Sets a fixed text color that replaces the state list; an image id of 0 keeps the current
        /// image.
        /// </summary>
        public void ChangeSelectedState(Color textColor, int image)
        {
            SetImageResource(image);
            textView.SetTextColor(textColor);
        }

        public void SetTextStyle(Typeface typeface, float size, int normalColor, int selectedColor)
        {
            textView.SetTextSize(ComplexUnitType.Dip, size);
            textView.SetTypeface(typeface, TypefaceStyle.Normal);
            var textColor = new StateResourceMap();
            textColor.Enabled = normalColor;
            // Uses Pressed rather than Selected; a later SetConfig replaces this list.
            textColor.Pressed = selectedColor;
            textView.SetTextColor(textColor.ToColorStateList());
        }

        public void SetText(string text)
        {
            textView.Text = text;
        }
    }
}
