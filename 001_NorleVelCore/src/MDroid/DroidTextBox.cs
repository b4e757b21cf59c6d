/*
 * Adapts a TextView to ITextBox, mapping the placeholder to the view's hint and edit permission to
 * its Enabled flag.
 */
using System;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
    public class DroidTextBox : Java.Lang.Object, UIAdapter.ITextBox
    {
        public DroidTextBox(object textView)
        {
            Control = textView as TextView;
        }

        public TextView Control { get; private set; }

        #region ITextBox

        public string PlaceHolder
        {
            get { return Control.Hint; }
            set { Control.Hint = value; }
        }

        public string Text
        {
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        /// <summary>
        /// Maps to Enabled, so turning edition off disables the whole view, not only text entry.
        /// </summary>
        public bool AllowEdition
        {
            get { return Control.Enabled; }
            set { Control.Enabled = value; }
        }

        #endregion                
    }
}
