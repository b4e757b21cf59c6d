/*
 * Provides a base for filters that pick a contiguous range over a row of indicator images with a
 * two-thumb slider. Subclasses supply the indicator, the slider and the text. While the user
 * drags, the slider's min and max become zero-based active indexes that light up the images and
 * refresh the text, and ValueChanged is raised only when dragging ends. Outside callers see
 * one-based values through Value.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using NorleVel.Core.MDroid;
using Com.Gardanex.Thirdpartycomponent;
using System.Linq;
using System.Collections.Generic;

namespace ELSATIA.MDroid
{
    public abstract class RangeFilterView : RelativeLayout, IFilterInts
    {
        TextView title;
        TextView selectedValues;
        ImageIndicator imageIndicator;
        RangeSeekBar rangeSlider;

        /// <summary>
        /// CreateControls runs from this constructor, so subclass overrides of the factory methods
        /// execute before the subclass constructor body and cannot rely on state it sets.
        /// </summary>
        public RangeFilterView (Context ctx) : base(ctx) {
            CreateControls ();
            UpdateLayout ();
        }

        private void CreateControls() {
            title = new TextView (Context) { Text = TourismCore.Services.GetText ("FilterByPrice")};
            ViewStyle.SetFilterTitle (title);

            selectedValues = new TextView (Context);
            ViewStyle.NewTextStyle (16, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Regular.otf", TypefaceStyle.Normal).ApplyTo (selectedValues);

            imageIndicator = CreateImageIndicator ();
            rangeSlider = CreateRangeSeekBar ();
            rangeSlider.NotifyWhileDragging = true;
            rangeSlider.RangeSeekBarValuesChanged += OnSliderValuesChanged;
            rangeSlider.RangeSeekBarValuesChangedDone += OnSlideValuesChangedDone;
            UpdatePriceIndicator ();
        }

        void OnSlideValuesChangedDone (object sender, RangeSeekBar.RangeSeekBarValuesChangedDoneEventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged (this);
        }

        void OnSliderValuesChanged (object sender, RangeSeekBar.RangeSeekBarValuesChangedEventArgs args)
        {
            imageIndicator.ActiveIndexes = GetActiveIndexes(args.MinValue, args.MaxValue).ToArray();
            UpdatePriceIndicator ();
        }

        private void UpdatePriceIndicator() {
            // The text uses the first and last active index shifted to one-based; First and Last
            // throw on an empty sequence, so at least one index must be active.
            var values = Increment(imageIndicator.ActiveIndexes);
            selectedValues.Text = GetIndicatorText (values.First (), values.Last ());
        }

        private IEnumerable<int> GetActiveIndexes(int selectedMin, int selectedMax) {
            // Min is inclusive and max exclusive, so thumbs at 1 and 4 yield indexes 1, 2 and 3.
            for (var i = selectedMin; i < selectedMax; i++)
                yield return i;
        }

        protected abstract ImageIndicator CreateImageIndicator ();
        protected abstract RangeSeekBar CreateRangeSeekBar ();
        protected abstract String GetIndicatorText(int selectedMin, int selectedMax);

        private void UpdateLayout() {
            // Negative offsets of 15 place the slider and the value text closer to the element
            // above them.
            this.CenterOnTop (title, 0);
            this.CenterUnder (imageIndicator, title, 15);
            this.CenterUnder (rangeSlider, imageIndicator, -15);
            this.CenterUnder (selectedValues, rangeSlider, -15);
        }

        public event Action<IFilterInts> ValueChanged;

        public int[] Value
        {
            // Zero-based active indexes 1, 2 and 3 are reported as 2, 3 and 4.
            get { return Increment(imageIndicator.ActiveIndexes).ToArray(); }
            // Incoming values are shifted back to zero-based indexes, and the thumbs and text follow
            // them: indexes 1 to 2 put the thumbs on 1 and 3.
            set {
                imageIndicator.ActiveIndexes = Decrement (value).ToArray ();
                rangeSlider.SelectedMinValue = imageIndicator.ActiveIndexes.First ();
                rangeSlider.SelectedMaxValue = imageIndicator.ActiveIndexes.Last () + 1;
                UpdatePriceIndicator ();
            }
        }

        IEnumerable<int> Decrement(int[] values) {
            for (var i = 0; i < values.Length; i++)
                yield return values [i] - 1;
        }

        IEnumerable<int> Increment(int[] values) {
            for (var i = 0; i < values.Length; i++) {
                yield return values [i] + 1;
            }
        }
    }
}
