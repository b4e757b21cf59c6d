/*
 * Implements IButton with no view behind it. Pressed and Touched fire only when TriggerPressed or
 * TriggerTouched is called, and the image, text, enabled, selected and visibility members accept
 * values and discard them.
 */
using System;
using NorleVel.Core.UIAdapter;
using Android.Widget;
using Android.Views;

namespace NorleVel.Core.MDroid
{
    public class DroidButtonEmulator : IButton
    {
        public DroidButtonEmulator()
        {

        }

        public void TriggerPressed()
        {
            // Passes this instance as the sender; with no subscribers nothing happens.
            if (this.Pressed != null)
            {
                this.Pressed(this);
            }
        }

        public void TriggerTouched()
        {
            if (this.Touched != null)
            {
                this.Touched(this);
            }
        }
            
        public event Action<IButton> Pressed;

        public event Action<IButton> Touched;
            
        public void SetFileImage(string imageFile)
        {

        }

        public string Text
        {
            set
            {
                
            }
        }

        public bool Enabled
        {
            set
            {
                
            }
        }

        public bool Selected
        {
            set
            {
                
            }
        }

        public bool Visible
        {
            set
            {
                
            }
        }
    }
}
