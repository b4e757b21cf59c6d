/*
 * Price range filter built on RangeFilterView. It supplies a four-level dollar indicator, a
 * two-thumb seek bar over 0 to 4 that snaps to whole steps, and indicator text formatted by
 * FilterFormat from the selected min and max.
 */
using Android.Widget;
using Android.Views;
using Android.Graphics;
using NorleVel.Core.MDroid;

using Com.Gardanex.Thirdpartycomponent;

namespace ELSATIA.MDroid
{
    public class PriceFilterView : RangeFilterView, IFilterInts
    {
        public PriceFilterView (Android.Content.Context ctx) : base (ctx)
        {
        }

        protected override ImageIndicator CreateImageIndicator ()
        {
            DollarsIndicator indicator = new DollarsIndicator (Context, true, false);
            // Builds four symbols to match the four price levels. All four start highlighted.
            indicator.BuildLayout (4);
            indicator.ActiveIndexes = new int[]{ 0, 1, 2, 3 };
            return indicator;
        }

        protected override RangeSeekBar CreateRangeSeekBar ()
        {
            // The seek bar covers 0 to 4, which gives four whole-step intervals, one for each
            // symbol.
            var seek = new RangeSeekBar (0, 4, Resource.Drawable.RangeSliderBack,Resource.Drawable.RangeSliderBack, Context);
            //Add SensibilityPadding because SeekBar have a hidden padding to increase thumb finger sensibility.
            seek.LayoutParameters = new Android.Views.ViewGroup.LayoutParams (176.Dip () + seek.SensibilityPadding, Android.Views.ViewGroup.LayoutParams.WrapContent);
            ViewStyle.SetDoubleRangeSeekBar (seek);
            seek.MustSnapOnIntegerStep = true;
            // With snapping on and equal values forbidden, a selection always spans at least one
            // step. For example, 0 to 1 is allowed, but 2 to 2 is not.
            seek.CanMinAndMaxBeEqual = false;

            return seek;
        }

        protected override string GetIndicatorText (int selectedMin, int selectedMax)
        {
            return FilterFormat.GetPriceTextIndicator (selectedMin, selectedMax);
        }
    }
}
