/*
 * Adapts an Android TextView to the text-box interfaces. Text, PlaceHolder and AllowEdition
 * forward to the view's Text, Hint and Enabled, and every text change raises ValueChanged.
 */
using System;
using Android.Widget;
using NorleVel.Core.UIAdapter;
using Android.Text;
using Java.Lang;
using NorleVel.Core.Utility;

namespace NorleVel.Core.MDroid
{
    public class DroidInputText : Java.Lang.Object, ITextBox, IInputBox, ICleanable
    {

        public DroidInputText (object textView)
        {
            // The argument must be a TextView; any other object leaves Control null, and the
            // subscription below throws NullReferenceException.
            Control = textView as TextView;
            Control.TextChanged += HandleTextChanged;
        }

        public TextView Control { get; private set; }
        public event System.Action<IInputBox> ValueEditDone;
        public event System.Action<IInputBox> ValueChanged;

        private void HandleTextChanged (object sender, TextChangedEventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged (this);
        }

        #region IInputBox Members

        public string PlaceHolder {
            get { return Control.Hint; }
            set { Control.Hint = value; }
        }

        public string Text { 
            get { return Control.Text; } 
            set { Control.Text = value; }
        }

        public bool AllowEdition {
            get { return Control.Enabled; }
            set { Control.Enabled = value; }
        }

        /// <summary>
        /// Unsubscribes from the view so it no longer raises ValueChanged; the view itself is left
        /// as is.
        /// </summary>
        public void Clean ()
        {
            Control.TextChanged -= HandleTextChanged;
        }
        #endregion
    }
}
