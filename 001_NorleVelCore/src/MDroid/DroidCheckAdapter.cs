/*
 * Wraps an Android CheckBox behind the ISwitch interface. User toggles are forwarded as
 * ValueChanged; assigning Value in code changes the box without raising it.
 */
using System;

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
    public class DroidCheckAdapter : ISwitch
    {
        public CheckBox Control { get; private set; }
        
        public DroidCheckAdapter (object button)
        {
            // The argument must be a CheckBox. Anything else leaves Control null and the next line
            // throws.
            Control = button as CheckBox;
            Control.CheckedChange += HandleControlCheckedChange;
        }

        void HandleControlCheckedChange (object sender, CheckBox.CheckedChangeEventArgs e)
        {
            if(ValueChanged != null)
                ValueChanged(this);
        }
        
        #region ISwitch implementation
        public event Action<ISwitch> ValueChanged;
        
        public bool Enabled { set { Control.Enabled = value; } }
        public bool Value { 
            get { return Control.Checked; }
            set { 
                // The handler is detached around the assignment so a programmatic change doesn't
                // report itself as a user change.
                Control.CheckedChange -= HandleControlCheckedChange;
                Control.Checked = value; 
                Control.CheckedChange += HandleControlCheckedChange;
            }
        }
        
        public void SetStateAnimated (bool newState)
        {
        }
        #endregion
    }

}
