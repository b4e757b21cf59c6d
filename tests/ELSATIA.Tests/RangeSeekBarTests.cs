using System.Collections.Generic;
using Android.Views;
using Com.Gardanex.Thirdpartycomponent;
using Xunit;

namespace ELSATIA.Tests
{
    public class RangeSeekBarTests
    {
        [Fact]
        public void DraggingThePriceSliderReportsTheRangeWhileMovingAndWhenDone()
        {
            // Built as PriceFilterView and RangeFilterView build it: 0 to 4, 30 of touch padding over a 200 wide view.
            var seek = new RangeSeekBar(0, 4, 0, 0, new Android.App.Activity());
            seek.LayoutParameters = new ViewGroup.LayoutParams(200 + seek.SensibilityPadding, ViewGroup.LayoutParams.WrapContent);
            seek.SensibilityPadding = 30;
            seek.MustSnapOnIntegerStep = true;
            seek.CanMinAndMaxBeEqual = false;
            seek.NotifyWhileDragging = true;
            var changed = new List<string>();
            var done = new List<string>();
            seek.RangeSeekBarValuesChanged += (sender, e) => changed.Add(e.MinValue + "-" + e.MaxValue);
            seek.RangeSeekBarValuesChangedDone += (sender, e) => done.Add(e.MinValue + "-" + e.MaxValue);

            // The track runs from 15 to 185: the min thumb is taken at its left end, dragged to the middle,
            // then past the max thumb, where it stops one step below it.
            Touch(seek, MotionEventActions.Down, 15);
            Touch(seek, MotionEventActions.Move, 100);
            Touch(seek, MotionEventActions.Up, 199);

            Assert.Equal(new[] { "0-4", "2-4", "3-4" }, changed);
            Assert.Equal(new[] { "3-4" }, done);
            Assert.Equal(3, seek.SelectedMinValue);
        }

        static void Touch(View view, MotionEventActions action, float x)
        {
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, action, x, 10, MetaKeyStates.None));
        }
    }
}
