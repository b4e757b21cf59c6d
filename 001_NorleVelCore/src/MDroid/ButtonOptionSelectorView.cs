/*
 * Shows a horizontal row of buttons, one per option, and keeps a single one of them selected.
 * Assigning Options rebuilds the row from scratch. Each button's Tag carries its option's Id,
 * which is how clicks, lookups and SelectedOption map buttons back to options. A click selects the
 * button, restyles it and the previously selected one, then raises OptionSelected. Both background
 * images must be set before Options is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;

using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    public class ButtonOptionSelectorView : LinearLayout, ICleanable, IOptionSelector
    {
        /// <summary>
        /// Read only while buttons are built, so changing it after Options is assigned leaves
        /// existing buttons unchanged. The colours and backgrounds below are read on every restyle,
        /// so they apply from the next selection change.
        /// </summary>
        public int FontSize { get; set; }
        public Color NormalTextColor { get; set; }
        public Color SelectedTextColor { get; set; }
        public Drawable NormalBackgroundImage { get; set; }
        public Drawable SelectedBackgroundImage { get; set; }
        public float ButtonMargin { get; set; }
        public float ButtonHeight { get; set; }

        
        /// <summary>
        /// Kept in the same order as options. Each entry's Tag holds the boxed int Id of its
        /// option.
        /// </summary>
        private List<Button> optionButtons;
        
        List<UIOption> options;
        
        /// <summary>
        /// Null means nothing is selected, which is also the state right after a rebuild.
        /// </summary>
        Button selectedButton;

        public ButtonOptionSelectorView (Context ctx) : base(ctx)
        {
            LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            SetClipChildren(false);
            
            Orientation = Orientation.Horizontal;
            NormalTextColor = Color.Black;
            SelectedTextColor = Color.Black;
            FontSize = 13;
            
            optionButtons = new List<Button>();
        }

        /// <summary>
        /// Only detaches click handlers. The buttons stay in the layout; RebuildView removes them
        /// separately.
        /// </summary>
        public void Clean ()
        {
            foreach(var button in optionButtons)
            {
                button.Click -= HandleButtonTouchDown;
            }
        }

        /// <summary>
        /// Returns null when no button has the id, and throws if two options share an Id because of
        /// SingleOrDefault.
        /// </summary>
        public Button FindOptionButon(int optionId)
        {
            return optionButtons.SingleOrDefault(x => (int)x.Tag == optionId);
        }

        void RebuildView ()
        {
            // Both checks run before any existing button is touched, so a missing image leaves the
            // old row intact and throws ApplicationException.
            ValidateNotNull("NormalBackgroundImage", NormalBackgroundImage);
            ValidateNotNull("SelectedBackgroundImage", SelectedBackgroundImage);

            // Buttons from an earlier build are detached and removed before the new set is added.
            Clean();
            foreach(var oldButton in optionButtons)
                RemoveView(oldButton);
            // Resetting here makes SelectedOption return null until the user or the setter picks a
            // button again.
            selectedButton = null;
            optionButtons = new List<Button>();
            foreach(var option in options)
                AddButton(option);
            
            UpdateLayout();
        }
        
        void ValidateNotNull(string propertyName, object value)
        {
            if(value == null)
                throw new ApplicationException(String.Format("{0}.{1} must not be null", GetType().Name, propertyName));
        }
        
        void AddButton(UIOption option)
        {
            var button = new Button(Context);
            button.Gravity = GravityFlags.Center;
            button.Click += HandleButtonTouchDown;
            button.Text = option.Text;
            button.TextSize = FontSize;
            button.Tag = option.Id;
            
            // No button is selected at this point.
            UpdateButtonSelectionStyle(button);
            
            AddView(button);
            optionButtons.Add(button);
        }
        
        /// <summary>
        /// Only user clicks raise OptionSelected. Assigning SelectedOption selects silently.
        /// </summary>
        void HandleButtonTouchDown (object sender, EventArgs e)
        {
            SelectButton((Button)sender);
            if(OptionSelected != null)
                OptionSelected(SelectedOption);
        }
        
        void SelectButton (Button button)
        {
            // The old selection is captured before overwriting so both buttons are restyled
            // against the new state. Example: with A selected, clicking B gives A the normal style
            // and B the selected style. Clicking A again restyles A twice, ending selected.
            var previousSelectedButton = selectedButton;
            selectedButton = button;
            UpdateButtonSelectionStyle(previousSelectedButton);
            UpdateButtonSelectionStyle(selectedButton);
        }
        
        void UpdateButtonSelectionStyle (Button button)
        {
            if(button == null)
                return;
            
            if(selectedButton == button)
            {
                button.SetBackgroundDrawable(SelectedBackgroundImage);
                button.SetTextColor(SelectedTextColor);
            }
            else
            {
                button.SetBackgroundDrawable(NormalBackgroundImage);
                button.SetTextColor(NormalTextColor);
            }
        }
        
        void UpdateLayout ()
        {
        }

        #region IOptionSelector implementation
        
        public event Action<UIOption> OptionSelected;
        
        public List<UIOption> Options {
            get {
                return options;
            }
            set {
                options = value;
                RebuildView();
            }
        }

        public UIOption SelectedOption {
            get {
                // Returns null if nothing has been selected yet.
                if(selectedButton == null)
                    return null;
                // The button is mapped back to its option by matching the Id stored in its Tag.
                return options.FirstOrDefault(x => x.Id == (int)selectedButton.Tag);
            }
            set {
                // If no button has value.Id, button is null, so the current selection is cleared
                // and restyled as normal without any event.
                var button = optionButtons.FirstOrDefault(x => (int)x.Tag == value.Id);
                SelectButton(button);
            }
        }

        public UIOption DefaultOption { get; set; }
        #endregion
    }
}
