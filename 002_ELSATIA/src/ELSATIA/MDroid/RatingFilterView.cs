/*
 * Specialises the range filter for star ratings: five star images of 41 units each, a slider from
 * 0 to 5 that snaps to whole steps, and text built from the selected one-based bounds.
 */
using System;
using Android.Content;
using Android.Views;
using Com.Gardanex.Thirdpartycomponent;
using NorleVel.Core.MDroid;
using Android.Widget;

namespace ELSATIA.MDroid
{
    public class RatingFilterView : RangeFilterView, IFilterInts
    {
        public RatingFilterView (Context ctx):base(ctx){

        }

        protected override ImageIndicator CreateImageIndicator ()
        {
            var indicator = new ImageIndicator (Context) {
                SelectedImage = Resource.Drawable.filter_star_selected,
                UnselectedImage = Resource.Drawable.filter_star_unselected,
				ImageWidth = 41,
				ImageHeight=41,
                Margin = 0
            };
            indicator.BuildLayout (5);
            // All five stars start active, so the initial text covers ratings 1 to 5.
            indicator.ActiveIndexes = new[] { 0, 1, 2, 3, 4 };
            return indicator;
        }

        protected override RangeSeekBar CreateRangeSeekBar ()
        {
            var rangeSlider = new RangeSeekBar (0, 5, Resource.Drawable.filter_range_slider_dot, Resource.Drawable.filter_range_slider_dot, Context);
            rangeSlider.LayoutParameters = new ViewGroup.LayoutParams(220.Dip() + rangeSlider.SensibilityPadding, WindowManagerLayoutParams.WrapContent);

            ViewStyle.SetDoubleRangeSeekBar(rangeSlider);
            // Whole-step snapping keeps each thumb on a star boundary, and keeping min and max
            // apart means at least one star stays active.
            rangeSlider.MustSnapOnIntegerStep = true;
            rangeSlider.CanMinAndMaxBeEqual = false;
            return rangeSlider;
        }

        protected override String GetIndicatorText(int selectedMin, int selectedMax)
        {
            return FilterFormat.GetRatingTextIndicator(selectedMin, selectedMax);
        }
    }
}
