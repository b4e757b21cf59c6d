/*
 * List cell for one filter entry: a check box image followed by a title, with a one-pixel
 * separator pinned to the bottom. InitializeLayout creates the check box and the separator. After
 * that, the owner picks SetMainStyle for top-level rows or SetIndentedStyle for nested rows. Each
 * style recolors the title and places the check box and title. The shared layer sees the check box
 * only as an ISwitch.
 */
using NorleVel.Core.MDroid;
using Android.Widget;
using Android.Views;
using Com.Gardanex.Thirdpartycomponent;
using NorleVel.Core.UIAdapter;

namespace ELSATIA.MDroid
{
    public class FilterCell : ListCellBase, IFilterCell
    {
        ImageCheckBox checkBox;
        LineSeparatorView separator;

        public FilterCell(Android.Content.Context ctx) : base(ctx)
        {
            this.SetMinimumHeight (44.Dip ());
        }

        protected override void InitializeLayout ()
        {
            checkBox = new ImageCheckBox (Context, Resource.Drawable.CheckBoxUnchecked, Resource.Drawable.CheckBoxChecked);
            separator = new LineSeparatorView (Context, ViewStyle.CustomColor.RedWine);
            // The separator spans the full width and is 1 raw pixel tall, not 1 dp.
            separator.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, 1);
            this.CenterOnBottom (separator);
        }

        public void SetMainStyle (bool hasChild)
        {
            Android.Graphics.Color textColor = ViewStyle.CustomColor.DarkGray;
            Android.Graphics.Color backColor = Android.Graphics.Color.White;
            ViewStates separatorVisibility = ViewStates.Visible;

            // A row that has children is drawn as a header: white text on a red-wine background.
            // Its separator is hidden because the colored background already sets it apart.
            if (hasChild) {
                backColor = ViewStyle.CustomColor.RedWine;
                textColor = Android.Graphics.Color.White;
                separatorVisibility = ViewStates.Gone;
            }

            this.SetBackgroundColor (backColor);

            ViewStyle.NewTextStyle (15, textColor, "fonts/ProximaNova-Regular.otf").ApplyTo (TextTitle);

            this.CenterOnLeft (checkBox, 10);
            this.CenterRightOf (TextTitle, checkBox, 10);

            separator.Visibility = separatorVisibility;
        }

        public void SetIndentedStyle (bool mustHaveGraphicalArrow)
        {
            this.SetBackgroundColor (Android.Graphics.Color.White);

            ViewStyle.NewTextStyle (15, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Regular.otf").ApplyTo (TextTitle);

            // A 40 dp left inset, instead of the 10 dp used by main rows, shows the row as nested
            // under its header.
            this.CenterOnLeft (checkBox, 40);
            this.CenterRightOf (TextTitle, checkBox, 10);

            separator.Visibility = ViewStates.Visible;
        }

        #region IFilterCell implementation

        /// <summary>
        /// The check box is returned so that presenters can read and set the checked state without
        /// Android types.
        /// </summary>
        public ISwitch Switch {
            get {
                return checkBox;
            }
        }

        #endregion
    }
}
