/*
 * Filter control that lets the user pick one distance with a slider and reports it in meters. The
 * constructor builds a title, a value label and a range seek bar whose max thumb is hidden, so
 * only the selected minimum is used. It then stacks them vertically. While the thumb is dragged,
 * only the label is refreshed. ValueChanged is raised when the drag ends. Value converts between
 * slider steps and meters through FilterFormat, measured against the presenter's default distance.
 */
using System;
using Android.Widget;
using NorleVel.Core.MDroid;
using Com.Gardanex.Thirdpartycomponent;

namespace ELSATIA.MDroid
{
    public class DistanceFilterView : RelativeLayout, IFilterInts
    {
        TextView title;
        TextView value;
        RangeSeekBar rangeSlider;

        public DistanceFilterView (Android.Content.Context ctx) : base (ctx)
        {
            CreateControls ();
            UpdateLayout ();
        }

        private void CreateControls()
        {
            title = new TextView (Context);
            title.Text = TourismCore.Services.GetText ("FilterByDistance");
            ViewStyle.SetFilterTitle (title);

            value = new TextView (Context);
            ViewStyle.NewTextStyle (24, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Bold.otf").ApplyTo (value);

            // The slider runs over steps 1 to 40, and FilterFormat turns each step into meters.
            // Changing this range changes which distances can be reached.
            rangeSlider = new RangeSeekBar (1, 40, Resource.Drawable.RangeSliderBack, Resource.Drawable.RangeSliderBack, Context);
            //Add SensibilityPadding because SeekBar have a hidden padding to increase thumb finger sensibility.
            rangeSlider.LayoutParameters = new Android.Views.ViewGroup.LayoutParams (260.Dip () + rangeSlider.SensibilityPadding, Android.Views.ViewGroup.LayoutParams.WrapContent);
            ViewStyle.SetSingleRangeSeekBar (rangeSlider);
            rangeSlider.HideMaxSlider = true;
            rangeSlider.NotifyWhileDragging = true;
            rangeSlider.RangeSeekBarValuesChanged += OnSliderValuesChanged;
            rangeSlider.RangeSeekBarValuesChangedDone += OnSliderValuesChangedDone;
            // The slider starts at the default distance and is set before the label is first
            // filled. This keeps the first label text and Value consistent with the presenter
            // default.
            rangeSlider.SelectedMinValue = (int)FilterPresenter.DefaultDistanceValue;

            UpdateDistanceText ();
        }

        private void OnSliderValuesChangedDone(object sender, RangeSeekBar.RangeSeekBarValuesChangedDoneEventArgs e)
        {
            // Listeners are notified once per drag, when it ends, not on every intermediate step.
            if (ValueChanged != null)
                ValueChanged (this);
        }

        private void OnSliderValuesChanged(object sender, RangeSeekBar.RangeSeekBarValuesChangedEventArgs args)
        {
            UpdateDistanceText ();
        }

        private void UpdateDistanceText()
        {
            value.Text = FilterFormat.GetDistanceText (rangeSlider.SelectedMinValue, (int)FilterPresenter.DefaultDistanceValue);
        }

        private void UpdateLayout()
        {
            this.CenterOnTop (title);
            this.CenterUnder (value, title, 15);
            // The negative spacing pulls the slider 15 units up, so it overlaps the bottom of the
            // value label.
            this.CenterUnder (rangeSlider, value, -15);
        }

        public event Action<IFilterInts> ValueChanged;

        #region IFilterInts implementation

        public int[] Value {
            get {
                // The meter value is wrapped in a one-element array to fit IFilterInts, which
                // carries int arrays.
                return new int[]{ FilterFormat.ConvertDistanceValueToMeter (rangeSlider.SelectedMinValue, (int)FilterPresenter.DefaultDistanceValue) };
            }

            set {
                // Only the first element is read, so an empty array throws
                // IndexOutOfRangeException.
                rangeSlider.SelectedMinValue =  (int)FilterFormat.GetDistanceValueFromMeter (value [0], (int)FilterPresenter.DefaultDistanceValue);
            }
        }

        #endregion
    }
}
