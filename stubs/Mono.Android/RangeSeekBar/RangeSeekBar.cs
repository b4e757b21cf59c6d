// Stand-in for the Java class com.gardanex.thirdpartycomponent.RangeSeekBar that 003_Com binds: a two-thumb slider
// over [absolute min, absolute max] that turns touches into selected values and tells its listener.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Com.Gardanex.Thirdpartycomponent
{
    [Register("com/gardanex/thirdpartycomponent/RangeSeekBar")]
    internal sealed class RangeSeekBar
    {
        const string ListenerClass = "com/gardanex/thirdpartycomponent/RangeSeekBar$OnRangeSeekBarChangeListener";
        const string ListenerSignature = "(Lcom/gardanex/thirdpartycomponent/RangeSeekBar;II)V";

        [Register("com/gardanex/thirdpartycomponent/RangeSeekBar$Thumb")]
        public sealed class Thumb
        {
            public static Thumb Min = new Thumb(), Max = new Thumb();
        }

        readonly double absoluteMin, absoluteMax;
        double normalizedMin, normalizedMax = 1;
        bool notifyWhileDragging, canMinAndMaxBeEqual = true, mustSnapOnIntegerStep, hideMaxSlider;
        int sensibilityPadding, fillColor, rangeBackgroundColor;
        Thumb pressedThumb;
        IntPtr listener;

        // The two drawables are the thumb images, normal and pressed; drawing does nothing here.
        public RangeSeekBar(int absoluteMin, int absoluteMax, int thumbImage, int thumbPressedImage, Context context)
        {
            this.absoluteMin = absoluteMin;
            this.absoluteMax = absoluteMax;
        }

        public double GetAbsoluteMinValue() => absoluteMin;
        public double GetAbsoluteMaxValue() => absoluteMax;
        public int GetSelectedMinValue() => (int)Math.Round(absoluteMin + normalizedMin * (absoluteMax - absoluteMin));
        public int GetSelectedMaxValue() => (int)Math.Round(absoluteMin + normalizedMax * (absoluteMax - absoluteMin));
        public void SetSelectedMinValue(int value) => SetNormalizedMinValue((value - absoluteMin) / (absoluteMax - absoluteMin));
        public void SetSelectedMaxValue(int value) => SetNormalizedMaxValue((value - absoluteMin) / (absoluteMax - absoluteMin));

        // The thumbs stay in order, one value apart unless they may be equal, on whole values when snapping.
        public void SetNormalizedMinValue(double value) => normalizedMin = Math.Max(0, Math.Min(Snap(value), normalizedMax - MinimumGap));
        public void SetNormalizedMaxValue(double value) => normalizedMax = Math.Min(1, Math.Max(Snap(value), normalizedMin + MinimumGap));
        double MinimumGap => canMinAndMaxBeEqual ? 0 : 1 / (absoluteMax - absoluteMin);
        double Snap(double value) => mustSnapOnIntegerStep ? Math.Round(value * (absoluteMax - absoluteMin)) / (absoluteMax - absoluteMin) : value;

        public void SetNotifyWhileDragging(bool value) => notifyWhileDragging = value;
        public void SetCanMinAndMaxBeEqual(bool value) => canMinAndMaxBeEqual = value;
        public void SetMustSnapOnIntegerStep(bool value) => mustSnapOnIntegerStep = value;
        public void SetHideMaxSlider(bool value) => hideMaxSlider = value;
        public int GetSensibilityPadding() => sensibilityPadding;
        public void SetSensibilityPadding(int value) => sensibilityPadding = value;
        public void SetFillColor(int value) => fillColor = value;
        public void SetRangeBackgroundColor(int value) => rangeBackgroundColor = value;
        public void SetOnRangeSeekBarChangeListener(IntPtr listener) => this.listener = listener;

        // A touch takes the nearer thumb (the min one when the max one is hidden) and drags it; lifting the
        // finger reports the values, then the end of the drag.
        public bool OnTouchEvent(MotionEvent ev)
        {
            double position = Position(ev.GetX());
            if (ev.Action == MotionEventActions.Down)
                pressedThumb = hideMaxSlider || position < normalizedMin || (position <= normalizedMax && position - normalizedMin < normalizedMax - position) ? Thumb.Min : Thumb.Max;
            if (pressedThumb == null)
                return false;
            if (pressedThumb == Thumb.Min)
                SetNormalizedMinValue(position);
            else
                SetNormalizedMaxValue(position);
            if (ev.Action == MotionEventActions.Up)
            {
                pressedThumb = null;
                Notify("onRangeSeekBarValuesChanged");
                Notify("onRangeSeekBarValuesChangedDone");
            }
            else if (notifyWhileDragging)
                Notify("onRangeSeekBarValuesChanged");
            return true;
        }

        // The track runs over the view's width less the touch padding, half of it on each side.
        double Position(float x)
        {
            var view = (View)JNIEnv.GetPeer(JNIEnv.HandleOf(this), typeof(View));
            int width = Math.Max(view.Width, view.LayoutParameters?.Width ?? 0);
            return Math.Max(0, Math.Min(1, (x - sensibilityPadding / 2.0) / (width - sensibilityPadding)));
        }

        void Notify(string method)
        {
            if (listener != IntPtr.Zero)
                JNIEnv.CallVoidMethod(listener, JNIEnv.GetMethodID(JNIEnv.FindClass(ListenerClass), method, ListenerSignature),
                    new JValue(JNIEnv.HandleOf(this)), new JValue(GetSelectedMinValue()), new JValue(GetSelectedMaxValue()));
        }
    }
}
