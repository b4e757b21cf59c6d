/*
 * Adapts an ImageView to IImage, loading pictures from the shared name-to-resource map or from raw
 * bytes and raising ImageChanged with the view after each change. The file and byte paths dispose
 * the drawable currently shown before replacing it, and Clean does the same.
 */
using System;
using Android.Webkit;
using Android.Graphics;
using Android.Widget;
using System.IO;
using Android.Graphics.Drawables;

namespace NorleVel.Core.MDroid
{
    public class DroidImage : UIAdapter.IImage, ICleanable
    {
        public DroidImage(object imageView)
        {
            Control = imageView as ImageView;
        }

        public ImageView Control { get; private set; }

        #region IImage Members

        public event Action<ImageView> ImageChanged;

        public bool Visible
        {
            set
            {
                Control.Visibility = UIAdapterHelper.ToVisibleState(value);
            }
        }

        /// <summary>
        /// ImageChanged is raised both when an image is set and when an empty name clears the view.
        /// </summary>
        public void SetFileImage(string filename)
        {
            DisposeCurrentImage();

            if (!String.IsNullOrEmpty(filename))
            {
                int id = DroidAdapterCollection.GetImageIdFromName(filename);
                Control.SetImageResource(id);
            }
            else
            {
                Control.SetImageDrawable(null);
            }

            if (ImageChanged != null)
                ImageChanged(Control);
        }

        public void SetBackgroundColor(string hexString)
        {
            throw new NotImplementedException("No needed so far ...");
        }

        /// <summary>
        /// Unlike the other setters, this one does not dispose the current drawable first. A null
        /// or empty colour string leaves the background as it is; otherwise Color.ParseColor
        /// accepts forms such as #RRGGBB.
        /// </summary>
        public void SetColoredImage(string filename, string hexString)
        {
            Control.SetImageResource(DroidAdapterCollection.GetImageIdFromName(filename));

            Control.SetAlpha(25);

            if (!String.IsNullOrEmpty(hexString))
            {
                Color aColor = Color.ParseColor(hexString);
                Control.SetBackgroundColor(aColor);
            }

            if (ImageChanged != null)
                ImageChanged(Control);
        }

        /// <summary>
        /// Returns false for null or empty data without raising ImageChanged; by then the current
        /// drawable has already been disposed.
        /// </summary>
        public bool SetDataImage(Byte[] imageData)
        {
            DisposeCurrentImage();

            if (imageData != null && imageData.Length > 0)
            {
                // BitmapDrawable decodes the stream in its constructor, so the stream can be
                // closed once the drawable is set.
                using (MemoryStream stream = new MemoryStream(imageData))
                {
                    BitmapDrawable d = new BitmapDrawable(stream);
                    Control.SetImageDrawable(d);
                }

                if (ImageChanged != null)
                    ImageChanged(Control);

                return true;
            }
            else
            {
                return false;
            }
        }

        private void DisposeCurrentImage()
        {
            if (Control.Drawable != null)
                Control.Drawable.Dispose();
        }
        #endregion

        #region ICLEANABLE

        public void Clean()
        {
            DisposeCurrentImage();
        }

        #endregion
    }

}
