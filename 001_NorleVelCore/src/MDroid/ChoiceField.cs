/*
 * A tappable row that shows a caption on the left and a chosen value on the right, with an
 * optional disclosure image, and raises Pressed when clicked. Every layout change goes through
 * UpdateLayout. It clears the children and places them again according to the current visibility
 * of the caption and the disclosure, and whether a right-side view is set. CompteMaxSize caps the
 * caption and value widths as fractions of the measured width, and OnLayout recomputes them each
 * time. AllowEdition ties together the enabled state, the disclosure visibility and the background
 * drawables.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Util;
using Android.Text;
using Android.Widget;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    public class ChoiceField : RelativeLayout, IChoiceField
    {
        private TextView caption;
        private TextView choiceValue;
        private ImageView disclosure;
        private View rightSideView;
        /// <summary>
        /// Holds the background and disclosure resource ids; AllowEdition and Highlighted read it
        /// again each time they swap the background.
        /// </summary>
        private Style style;
        /// <summary>
        /// Fractions of the width that remains after the margin and the disclosure; SetSizeRatio
        /// rejects any pair whose sum exceeds 1.
        /// </summary>
        private double captionSizeRatio;
        private double valueSizeRatio;
        private bool highlighted;

        public ChoiceField(Context ctx, Style style) 
            : base(ctx)
        {
            // Must be assigned before CreateUIControls, because that sets AllowEdition, which
            // reads the background ids from style.
            this.style = style;

            CreateUIControls(style);
            Click += OnClick;
            // Shows the caption with the default 30/70 split and performs the first full layout.
            HideCaption(false);
        }

        public void SetSizeRatio(double captionRatio, double valueRatio)
        {
            // A sum below 1 is accepted and leaves part of the width unused; for example 0.3 with
            // 0.8 (sum 1.1) throws.
            if ((captionRatio + valueRatio) > 1)
                throw new ArgumentException("The sum of the ratio must equal 1");

            captionSizeRatio = captionRatio;
            valueSizeRatio = valueRatio;
            CompteMaxSize();
            Invalidate();
        }

        public void HideCaption(bool hide)
        {
            if (hide)
            {
                caption.Visibility = ViewStates.Gone;
                // With the caption gone, the value may take the whole available width.
                SetSizeRatio(0, 1);
            }
            else
            {
                caption.Visibility = ViewStates.Visible;
                SetSizeRatio(0.3, 0.7);
            }

            UpdateLayout();
        }

        public void HideDisclosure(bool hide)
        {
            disclosure.Visibility = UIAdapterHelper.ToVisibleState(!hide);
        }

        private void CreateUIControls(Style style)
        {
            caption = CreateTextView(style.CaptionStyle);
            caption.SetMaxLines(1);

            choiceValue = CreateTextView(style.ValueStyle);
            choiceValue.Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
            choiceValue.Ellipsize = TextUtils.TruncateAt.End;

            AddDisclosure();

            AllowEdition = true;
        }

        private void AddDisclosure()
        {
            disclosure = new ImageView(Context);
            disclosure.SetMaxWidth(20.Dip());
            disclosure.SetAdjustViewBounds(true);
            // A DisclosureId of 0 means there is no image, so the disclosure starts hidden.
            if (style.DisclosureId != 0)
                disclosure.SetImageResource(style.DisclosureId);
            else
                disclosure.Visibility = ViewStates.Gone;
            // Shows the disclosure only while the field is enabled.
            HideDisclosure(!Enabled);
            this.CenterOnRight(disclosure, 0);
        }

        private TextView CreateTextView(TextStyle textStyle)
        {
            var result = new TextView(Context);
            result.SetTextSize(ComplexUnitType.Dip, 15);
            result.SetPadding(0, 0, 0, 0);
            result.Gravity = GravityFlags.CenterVertical;
            result.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            // The style is applied after the defaults, so it can override the 15 dip size, the
            // gravity and the padding; a null style keeps the defaults.
            if (textStyle != null)
                textStyle.ApplyTo(result);

            return result;
        }

        private void UpdateLayout()
        {
            // Clearing first lets this run any number of times without leaving stale children
            // behind.
            this.RemoveAllViews();
            this.CenterOnLeft(caption, 5);
            if (rightSideView != null)
                ApplyLayoutWithRightSideView();
            else
                ApplyLayoutNormal();
        }

        private void ApplyLayoutWithRightSideView()
        {
            // The right-side view takes the place of both the value and the disclosure, so both
            // are hidden.
            this.CenterOnRight(rightSideView, 10);
            choiceValue.Visibility = ViewStates.Gone;
            disclosure.Visibility = ViewStates.Gone;
        }

        private void ApplyLayoutNormal()
        {
            choiceValue.Visibility = ViewStates.Visible;
            // With no caption the value sits on the left, with no disclosure it sits on the right,
            // and otherwise it sits just left of the disclosure. The disclosure visibility is left
            // as it is; only HideDisclosure and AllowEdition change it.
            if (caption.Visibility == ViewStates.Gone)
                this.CenterOnLeft(choiceValue, 5);
            else if (disclosure.Visibility == ViewStates.Gone)
                this.CenterOnRight(choiceValue, 5);
            else
            {
                this.CenterLeftOf(choiceValue, disclosure, 5);
            }

            this.CenterOnRight(disclosure, 0);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // The max widths depend on MeasuredWidth, so they are refreshed here, after
            // measurement and before the children are positioned.
            CompteMaxSize();
            base.OnLayout(changed, l, t, r, b);
        }

        private void CompteMaxSize()
        {
            var marginSize = 20.Dip();
            var disclosureSize = disclosure.Visibility == ViewStates.Gone ? 0 : 20.Dip();

            // Example: with MeasuredWidth 300, 20.Dip() equal to 20 and the disclosure shown,
            // totalSize is 260. With ratios 0.3 and 0.7 the caption is capped at 78 and the value
            // at 182.
            int totalSize = MeasuredWidth - (disclosureSize + marginSize);

            caption.SetMaxWidth((int)(totalSize * captionSizeRatio));
            choiceValue.SetMaxWidth((int)(totalSize * valueSizeRatio));
        }

        public void SetRightSideView(View aView)
        {
            rightSideView = aView;
            UpdateLayout();
        }

        private void OnClick(object sender, EventArgs e)
        {
            // Nothing happens when no handler is attached.
            if (Pressed != null)
                Pressed(this);
        }

        public override void SetBackgroundResource (int normalId)
        {
            // Routes the single-id overload through the state-map version with no pressed image.
            SetBackgroundResource(normalId, null);               
        }

        public void SetBackgroundResource (int normalId, int? pressedId)
        {
            var background = new StateResourceMap
            {
                EnabledOrDisabled = normalId
            };

            // Without a pressed id, the background looks the same when pressed.
            if (pressedId.HasValue)
                background.Pressed = pressedId.Value;

            this.SetBackgroundDrawable(background.ToStateListDrawable());
            // Padding is set back to zero after the drawable is applied, so the placement margins
            // remain the only spacing.
            SetPadding(0,0,0,0);
        }

        public event Action<IChoiceField> Pressed;

        public string Caption
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        public string Value
        {
            get { return choiceValue.Text; }
            set { choiceValue.Text = value; }
        }

        public bool AllowEdition
        {
            get { return Enabled; }
            set {
                Enabled = value;
                // An enabled field shows the disclosure and gets a pressed background; a disabled
                // one hides it and keeps only the normal background.
                if (Enabled)
                {
                    disclosure.Visibility = ViewStates.Visible;
                    SetBackgroundResource (style.BackgroundId, style.SelectedBackgroundId);
                }
                else
                { 
                    disclosure.Visibility = ViewStates.Gone;
                    SetBackgroundResource (style.BackgroundId);
                }                

                UpdateLayout();
            }
        }

        public bool AllowMultipleLines
        {
            get { return true; }
            set { }
        }

        public bool Highlighted
        {
            get { return highlighted; }
            set {
                highlighted = value;

                // While highlighted, the selected background is used in both states; clearing the
                // flag restores the normal background, with the selected one shown on press.
                if (highlighted)
                    SetBackgroundResource (style.SelectedBackgroundId, style.SelectedBackgroundId);
                else
                    SetBackgroundResource (style.BackgroundId, style.SelectedBackgroundId);
            }
        }

        //choice field styles
        public class Style
        {
            public int BackgroundId { get; set; }
            public int SelectedBackgroundId { get; set; }
            public int DisclosureId { get; set; }

            public TextStyle CaptionStyle { get; set; }
            public TextStyle ValueStyle { get; set; }
        }
    }
}
