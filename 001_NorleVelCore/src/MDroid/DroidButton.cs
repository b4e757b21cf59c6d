/*
 * Adapts an Android Button to IButton: the property setters write straight to the widget, and its
 * Click event is forwarded as Touched or Pressed until Clean detaches it.
 */
using System;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Droid button for button and can be set per text
    /// </summary>
    public class DroidButton : UIAdapter.IButton, ICleanable
    {
        /// <summary>
        /// The argument must be a Button; any other object leaves Control null and the subscription
        /// below throws.
        /// </summary>
        public DroidButton(object button)
        {
            Control = button as Button;
            Control.Click += OnButtonClick;
        }

        public Button Control { get; private set; }

        /// <summary>
        /// Only one event fires per click: Touched when it has handlers, otherwise Pressed, so a
        /// Pressed handler never runs while a Touched handler is attached.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            if (Touched != null)
                Touched(this);
            else if (Pressed != null)
                Pressed(this);
        }

        #region IButton Members

        public string Text
        {
            set { Control.Text = value; }
        }

        public bool Enabled
        {
            set { Control.Enabled = value; }
        }

        public bool Selected
        {
            set { Control.Selected = value; }
        }

        public bool Visible
        {
            set { Control.Visibility = UIAdapterHelper.ToVisibleState(value); }
        }

        /// <summary>
        /// A null or empty name clears the background; an unmapped name passes resource id 0.
        /// </summary>
        public void SetFileImage(string imageFile)
        {
            if (String.IsNullOrEmpty(imageFile))
                Control.SetBackgroundDrawable(null);
            else
                Control.SetBackgroundResource(DroidAdapterCollection.GetImageIdFromName(imageFile));
        }

        public event Action<UIAdapter.IButton> Pressed;
        public event Action<UIAdapter.IButton> Touched;

        #endregion

        #region ICLEANABLE

        public void Clean()
        {
            Control.Click -= OnButtonClick;
            this.Pressed = null;
            this.Touched = null;
        }

        #endregion
    }
}
