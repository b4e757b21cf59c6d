/*
 * A button that acts as an ISwitch by swapping between an unchecked and a checked background
 * resource. Taps toggle Value and raise ValueChanged, while code can set the state directly
 * without raising the event.
 */
using System;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    public class StyledCheckBox : global::Android.Widget.Button, NorleVel.Core.UIAdapter.ISwitch
    {
        private int uncheckId;
        private int checkId;

        public StyledCheckBox(global::Android.Content.Context ctx, int uncheckId, int checkId)
            : base(ctx)
        {
            this.uncheckId = uncheckId;
            this.checkId = checkId;
            // Padding is cleared so the background image fills the button.
            this.SetPadding(0, 0, 0, 0);
            this.SetBackgroundResource(uncheckId);

            this.Click += HandleClick;
        }

        void HandleClick(object sender, System.EventArgs e)
        {
            // The state changes and the background swaps before subscribers are told, so handlers
            // read the new Value.
            this.Value = !Value;

            if (ValueChanged != null)
            {
                this.ValueChanged(this);
            }
        }

        #region ISwitch Members
        public event Action<ISwitch> ValueChanged;

        /// <summary>
        /// No animation runs, and ValueChanged is not raised.
        /// </summary>
        public void SetStateAnimated(bool newState)
        {
            this.Value = newState;
        }

        private bool isChecked = false;

        public bool Value
        {
            get
            {
                return isChecked;
            }
            set
            {
                // The background is set again on every assignment, even when the value does not
                // change.
                isChecked = value;

                if (isChecked)
                {
                    this.SetBackgroundResource(this.checkId);
                }
                else
                {
                    this.SetBackgroundResource(this.uncheckId);
                }
            }
        }
        #endregion
    }
}
