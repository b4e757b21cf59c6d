/*
 * A stepper made of a minus button, a number label and a plus button, laid out left to right. A
 * click moves the value by Increment through ChangeCurrentValue, which clamps it to
 * MinValue..MaxValue and raises ValueChanged only when the value really changes. The MinValue and
 * MaxValue setters clamp the current value directly through UpdateCurrentValue, so they raise no
 * event. Each value update enables a button only if one more step in its direction stays in range.
 */
using System;

using Android.Content;
using Android.Views;

using Android.Widget;

namespace NorleVel.Core.MDroid
{
    public class NumberPickerView : RelativeLayout, UIAdapter.INumberPicker
    {
        public event Action<int> ValueChanged;
        private int min;
        private int max;
        private int currentValue;

        private TextView numberText;
        private ImageButton plusButton;
        private ImageButton minusButton;

        public NumberPickerView (Context ctx, Style style)
            : base (ctx)
        {
            LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            // The default step is 1 and the range is 0 to int.MaxValue, starting at a value of 0.
            Increment = 1;

            min = 0;
            max = int.MaxValue;

            numberText = new TextView(ctx);
            numberText.SetPadding(5.Dip(), 0, 5.Dip(), 0);
            numberText.Text = currentValue.ToString();
            style.NumberStyle.ApplyTo(numberText);

            // Each button is built from the style's normal and pressed image ids.
            plusButton = NewImageButton(style.IncrementButtonId, style.IncrementButtonPressedId);
            plusButton.Click += HandlePlusButtonClick;
            minusButton = NewImageButton(style.DecrementButtonId, style.DecrementButtonPressedId);
            minusButton.Click += HandleMinusButtonClick;


            // The order matters: the label is placed against the minus button, and the plus button
            // against the label.
            this.CenterOnLeft(minusButton, 0);
            this.CenterRightOf(numberText, minusButton, 0);
            this.CenterRightOf(plusButton, numberText, 0);
        }

        private ImageButton NewImageButton(int resource, int pressedId)
        {
            var background = new StateResourceMap
            {
                Enabled = resource,
                Pressed = pressedId
            };

            var button = new ImageButton(Context);
            // The drawable switches between the normal and pressed images and is capped at
            // 34.Dip() wide.
            button.SetImageDrawableWithMaxWidth(background.ToStateListDrawable(), 34.Dip());
            return button;
        }

        private void HandleMinusButtonClick (object sender, EventArgs e)
        {
            ChangeCurrentValue(currentValue - Increment);
        }

        private void HandlePlusButtonClick (object sender, EventArgs e)
        {
            ChangeCurrentValue(currentValue + Increment);
        }

        private void ChangeCurrentValue (int newValue)
        {
            // Example: with min 0, max 10, a value of 9 and Increment 5, plus gives 14, which is
            // clamped to 10, and ValueChanged receives 10.
            if (newValue < min)
                newValue = min;
            else if (newValue > max)
                newValue = max;

            if (currentValue != newValue)
            {
                UpdateCurrentValue(newValue);
                // Copying the handler before the null check stops an unsubscribe between the check
                // and the call from causing a null call.
                var hdlr = ValueChanged;
                if (hdlr != null)
                    hdlr(currentValue);
            }
        }

        private void UpdateCurrentValue (int newValue)
        {
            currentValue = newValue;
            numberText.Text = currentValue.ToString();

            AdjustEnableButtonState();
        }

        private void AdjustEnableButtonState()
        {
            // Following the example above at value 10: 10 + 5 > 10 disables plus, while 10 - 5 >=
            // 0 keeps minus enabled.
            plusButton.Enabled = (CurrentValue + Increment) <= MaxValue;
            minusButton.Enabled = (CurrentValue - Increment) >= MinValue;
        }

        public int CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                // Setting CurrentValue goes through the clamping and raises ValueChanged when the
                // value changes.
                ChangeCurrentValue(value);
            }
        }

        public int MinValue
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
                // Lowering the bound below the current value leaves the value unchanged; only
                // raising it above the value clamps.
                if (currentValue < min)
                    UpdateCurrentValue(min);
            }
        }

        public int MaxValue
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
                if (currentValue > max)
                    UpdateCurrentValue(max);
            }
        }

        public int Increment { get; set; }

        public class Style
        {
            public int DecrementButtonId { get; set; }
            public int DecrementButtonPressedId { get; set; }
            public int IncrementButtonId { get; set; }
            public int IncrementButtonPressedId { get; set; }
            public TextStyle NumberStyle { get; set; }
        }
    }
}
