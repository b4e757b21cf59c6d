/*
 * Renders a tappable row with a column of caption labels on the left, a column of value labels on
 * the right and an optional disclosure image centred on the right edge. Assigning Captions or
 * Values replaces that column's TextViews and stacks them 5 units apart. Every layout pass then
 * recomputes the column widths from the measured width. A click anywhere on the row raises
 * Pressed. AllowEdition switches the enabled state, the disclosure and the pressed background
 * together.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace NorleVel.Core.MDroid
{
    public class ChoiceFieldList : RelativeLayout, IChoiceFieldList
    {
        //- Public -//
        
        public class Style
        {
            public int BackgroundId { get; set; }
            public int SelectedBackgroundId { get; set; }
            public int DisclosureId { get; set; }
            public TextStyle CaptionStyle { get; set; }
            public TextStyle ValueStyle { get; set; }
        }
        
        /// <summary>
        /// Raised on every click of the row, always with a null argument.
        /// </summary>
        public event Action<IChoiceField> Pressed;
        
        public List<string> Captions
        {
            get { return captions; }
            set { captions = value; UpdateCaptions(); }
        }
        public List<string> Values
        {
            get { return values; }
            set { values = value; UpdateValues(); }
        }
        
        /// <summary>
        /// Disabling also hides the disclosure and rebuilds the background without a pressed state,
        /// so the row no longer shows touch feedback.
        /// </summary>
        public bool AllowEdition
        {
            get { return Enabled; }
            set 
            { 
                Enabled = value;
                SetDisclosureVisibility();
                SetBackgroundResource(Enabled);
            }
        }
        
        public bool AllowMultipleLines { get; set; } 
        public bool Highlighted { get; set; }
        
        
        //- Private -//
        private ImageView disclosure;
        private Style style;
        
        private List<string> captions = new List<string>();
        private List<View> captionViews = new List<View>();
        private List<string> values = new List<string>();
        private List<View> valueViews = new List<View>();
        
        /// <summary>
        /// The two ratios add up to 1. They split whatever width is left after the disclosure and
        /// its margin.
        /// </summary>
        private double captionSizeRatio = 0.3;
        private double valueSizeRatio = 0.7;
        
        
        public ChoiceFieldList(Context ctx, Style style) : base(ctx)
        {
            this.style = style;
            // The row starts editable-looking, with the pressed background active.
            SetBackgroundResource(true);
            
            AddDisclosure();
            
            Click += HandleClick;
        }

        private void AddDisclosure ()
        {
            disclosure = new ImageView(Context);
            disclosure.SetMaxWidth(20);
            disclosure.SetAdjustViewBounds(true);

            // A DisclosureId of 0 means no image, and the view is removed from layout with Gone.
            if (style.DisclosureId != 0)
                disclosure.SetImageResource(style.DisclosureId);
            else
                disclosure.Visibility = ViewStates.Gone;
            
            this.CenterOnRight(disclosure, 0);
        }
        
        private void HandleClick(object sender, EventArgs e)
        {
           if(Pressed != null)
                Pressed(null);
        }
        
        private void SetTextViewDefaults(TextView textView)
        {
            textView.SetBackgroundColor(Color.Transparent);
            textView.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        }

        private void SetDisclosureVisibility ()
        {
            if(AllowEdition)
                disclosure.Visibility = ViewStates.Visible;
            else
                disclosure.Visibility = ViewStates.Gone;
        }
        
        /// <summary>
        /// BackgroundId covers both enabled and disabled. SelectedBackgroundId is added for the
        /// pressed state only when requested. Padding is reset afterwards because setting a
        /// background drawable can apply that drawable's padding.
        /// </summary>
        public void SetBackgroundResource (bool hasNormalAndPressed)
        {
            var map = new StateResourceMap();
            map.EnabledOrDisabled = style.BackgroundId;
            
            if(hasNormalAndPressed)
                map.Pressed = style.SelectedBackgroundId;
            
            this.SetBackgroundDrawable(map.ToStateListDrawable());
            this.SetPadding(0, 0, 0, 0);
        }

        #region Layout management
        /// <summary>
        /// Runs after the base layout so MeasuredWidth is current. The widths are recomputed on
        /// every pass, not only when the content changes.
        /// </summary>
        protected override void OnLayout (bool changed, int l, int t, int r, int b)
        {
            base.OnLayout (changed, l, t, r, b);
            UpdateLayout();
        }
        private void UpdateLayout()
        {
            // Example: on a 400 px row where 20.Dip() gives 40 px and the disclosure is visible,
            // available is 400 - 80 = 320, so captions get 96 px and values 224 px.
            var disclosureWidth = 20.Dip();
            var disclosureMargins = disclosure.Visibility == ViewStates.Gone ? 0 : 20.Dip();
            var availableWidth = MeasuredWidth - (disclosureMargins + disclosureWidth);
            var captionWidth = (int)(availableWidth * captionSizeRatio);
            var valueWidth = (int)(availableWidth * valueSizeRatio);
            
            UpdateCaptionWidth(captionWidth);
            UpdateValueWidth(valueWidth);
        }
        private void UpdateCaptionWidth(int width)
        {
            // The first label is pinned 5 from the top-left and each later one sits 5 below its
            // predecessor, mirroring the placement done in UpdateCaptions.
            TextView previous = null;
            foreach(TextView item in captionViews)
            {
                item.SetMinWidth(width);
                if(previous == null)
                    this.MoveToTopLeft(item, 5, 5);
                else
                    this.AlignUnder(item, previous, 5);
                previous = item;
            }
        }
        private void UpdateValueWidth(int width)
        {
            TextView previous = null;
            foreach(TextView item in valueViews)
            {
                item.SetMinWidth(width);
                if(previous == null)
                    MoveFirstValue(item);
                else
                    this.AlignRightUnder(item, previous, 5);
                previous = item;
            }
        }
        private void UpdateCaptions()
        {
            // The old labels are removed first so repeated assignments don't stack views. Widths
            // are left for the next layout pass.
            ClearViews(captionViews);
            
            TextView previous = null;
            foreach(var item in captions)
            {
                var text = new TextView(Context);
                captionViews.Add(text);
                
                text.Text = item;
                
                // Style.CaptionStyle must be set; it is dereferenced for every caption.
                style.CaptionStyle.ApplyTo(text);
                
                if(previous == null)
                    this.MoveToTopLeft(text, 5, 5);
                else
                    this.AlignUnder(text, previous, 5);
                previous = text;
            }
        }
        private void UpdateValues()
        {
            ClearViews(valueViews);
            
            TextView previous = null;
            foreach(var item in values)
            {
                var text = new TextView(Context);
                valueViews.Add(text);
                
                // Values are right-aligned and vertically centred so they line up against the
                // right edge or the disclosure.
                style.ValueStyle.ApplyTo(text);
                
                text.Text = item;
                text.Gravity = GravityFlags.Right|GravityFlags.CenterVertical;
                
                if(previous == null)
                    MoveFirstValue(text);
                else
                    this.AlignRightUnder(text, previous, 5);
                previous = text;
            }
        }
        private void MoveFirstValue(TextView view)
        {
            // The offset of 25 keeps the first value clear of the visible disclosure. Otherwise it
            // uses the same 5 margin as the captions.
            if(disclosure.Visibility == ViewStates.Visible)
                this.MoveToTopRight(view, 5, 25);
            else
                this.MoveToTopRight(view, 5, 5);
        }
        /// <summary>
        /// Views leave both the layout and the tracking list, so the next rebuild starts from an
        /// empty column.
        /// </summary>
        private void ClearViews(List<View> views)
        {
            foreach(var view in views)
                this.RemoveView(view);
            views.Clear();
        }
        #endregion
    }

}
