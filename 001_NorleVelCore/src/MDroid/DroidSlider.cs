/*
 * Adapts a SeekBar to ISlider, shifting its zero-based progress by a stored minimum; it extends
 * Java.Lang.Object so it can register itself as the SeekBar's listener.
 */
using System;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Droid slider. Android Seekbar
    /// </summary>
    public class DroidSlider : Java.Lang.Object, UIAdapter.ISlider, SeekBar.IOnSeekBarChangeListener
    {
        public DroidSlider(object slider)
        {
            Control = slider as SeekBar;
            Control.SetOnSeekBarChangeListener(this);
        }

        public SeekBar Control { get; private set; }

        public event Action<UIAdapter.ISlider> ValueChanged;

        #region ISlider Members

        private int minOffset = 0;

        /// <summary>
        /// SeekBar progress starts at 0, so the minimum is kept as an offset. Example: SetRange(10,
        /// 50) sets Max to 40; setting Value to 25 stores progress 15, and reading gives 15 + 10 =
        /// 25. The int casts truncate fractions.
        /// </summary>
        public void SetRange(double min, double max)
        {
            minOffset = (int)min;
            Control.Max = ((int)max - minOffset);
        }

        public double Value
        {
            get { return Control.Progress + minOffset; }
            set { Control.Progress = ((int)value - minOffset); }
        }

        #endregion

        #region ISeekBarChangeListener

        /// <summary>
        /// Fires for user drags and for programmatic changes alike, including setting Value.
        /// </summary>
        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {
            if (ValueChanged != null)
                ValueChanged(this);
        }

        public void OnStartTrackingTouch(SeekBar seekBar)
        {
        }

        public void OnStopTrackingTouch(SeekBar seekBar)
        {
        }

        #endregion
    }
}
