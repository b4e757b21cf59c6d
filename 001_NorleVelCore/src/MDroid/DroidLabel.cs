/*
 * Thin read-write adapter that exposes a TextView's text and visibility as an ILabel.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Webkit;
using Android.Graphics.Drawables;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
    #region Text

    public class DroidLabel : UIAdapter.ILabel
    {
        public DroidLabel(object label)
        {
            this.Control = label as TextView;
        }

        public TextView Control { get; private set; }

        #region ILabel Members

        public string Text
        {
            get { return this.Control.Text; }
            set { this.Control.Text = value; }
        }

        /// <summary>
        /// Hiding sets Gone; the getter reports true only for Visible, so both Invisible and Gone
        /// read back as false.
        /// </summary>
        public bool Visible
        {
            get { return UIAdapterHelper.ToBool(this.Control.Visibility); }
            set { this.Control.Visibility = UIAdapterHelper.ToVisibleState(value); }
        }

        #endregion
    }

    #endregion
}
