/*
 * Adapts an Android ImageButton to IButton. Clicks are forwarded as Touched or Pressed, and Clean
 * detaches everything when the button is discarded.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    public class DroidImageButton : IButton, ICleanable
    {
        public ImageButton Control { get; private set; }
        
        public DroidImageButton (object button)
        {
            Control = button as ImageButton;
            Control.Click += OnButtonClick;
        }
        
        void OnButtonClick (object sender, EventArgs e)
        {
            // Only one event fires per click. Touched wins whenever it has subscribers, and
            // Pressed fires only when Touched has none.
            if (Touched != null)
                Touched(this);
            else if (Pressed != null)
                Pressed(this);
        }
        
        #region IButton implementation
        public event Action<IButton> Pressed;

        public event Action<IButton> Touched;
        
        public string Text { set {/* Does nothing */ }}
        
        public bool Enabled { set { Control.Enabled = value; } }
        public bool Selected { set { Control.Selected = value; } }
        
        public bool Visible { 
            set { 
                Control.Visibility = UIAdapterHelper.ToVisibleState(value);
            }
        }
        
        public void SetFileImage (string imageFile)
        {
            // The image name is resolved to a resource id and set as the background, not as the
            // button's image.
            Control.SetBackgroundResource(DroidAdapterCollection.GetImageIdFromName(imageFile));
        }
        #endregion

        /// <summary>
        /// Detaches the click handler and drops every subscriber to both events.
        /// </summary>
        public void Clean ()
        {
            Control.Click -= OnButtonClick;
            Pressed = null;
            Touched = null;
        }
    }
}
