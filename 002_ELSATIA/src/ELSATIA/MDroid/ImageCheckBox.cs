/*
 * Acts as a switch drawn as an image, showing one drawable resource when unchecked and another
 * when checked, and starting unchecked.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Content;
using NorleVel.Core.UIAdapter;

namespace ELSATIA.MDroid
{
    public class ImageCheckBox : ImageView, ISwitch
    {
        int uncheckId, checkId;
        bool state = false;
        public ImageCheckBox (Context ctx, int uncheckId, int checkId) : base(ctx) {
            this.uncheckId = uncheckId;
            this.checkId = checkId;

            // Padding is zeroed so no space is left around the image.
            this.SetPadding (0, 0, 0, 0);
            this.SetImageResource (uncheckId);

        }

        public bool Value {
            get {
                return state;
            }

            set {
                // Setting Value only records the state and swaps the drawable; it does not raise
                // ValueChanged.
                state = value;
                if (state)
                    this.SetImageResource (checkId);
                else
                    this.SetImageResource (uncheckId);
            }
        }

        public event Action<ISwitch> ValueChanged;

        public void SetStateAnimated (bool newState)
        {
            
        }
    }
}
