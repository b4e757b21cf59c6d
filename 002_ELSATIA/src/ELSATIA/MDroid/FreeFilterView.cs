/*
 * Presents a single on/off filter as a checkbox with a title beside it, and exposes its state
 * through the integer-array filter interface. Each change on the checkbox is forwarded as this
 * view's own ValueChanged event.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
    public class FreeFilterView : RelativeLayout, IFilterInts
    {
        TextView title;
        StyledCheckBox checkBox;

        public FreeFilterView (Context ctx)
            : base (ctx)
        {
            Initialize (); 
        }

        void Initialize ()
        {
            title = new TextView (Context) { Text = TourismCore.Services.GetText ("FilterFree") };
            title.Gravity = GravityFlags.Center;
            ViewStyle.SetFilterTitle (title);

            checkBox = new StyledCheckBox (Context, Resource.Drawable.filter_check_unselected, Resource.Drawable.filter_check_selected){ 
                LayoutParameters = new ViewGroup.LayoutParams (28.Dip (), 28.Dip ())
            };
            checkBox.ValueChanged += HandleValueChanged;

            // The checkbox sits 10 in from the top-left corner, and the title is centred to its
            // right with a gap of 5.
            this.MoveToTopLeft (checkBox, 10, 10);
            this.CenterRightOf (title, checkBox, 5);
        }


        void HandleValueChanged (NorleVel.Core.UIAdapter.ISwitch obj)
        {
            if (ValueChanged != null)
                ValueChanged (this);
        }

        public event Action<IFilterInts> ValueChanged;

        public int[] Value
        {
            // Checked becomes { 1 } and unchecked becomes { 0 }.
            get { return new[]{ Convert.ToInt32 (checkBox.Value) }; }
            // Null or empty input clears the box; otherwise any nonzero first element checks it,
            // so { 2 } reads back as { 1 }.
            set { checkBox.Value = value != null && value.Length > 0 && Convert.ToBoolean (value [0]); }
        }

    }
}
