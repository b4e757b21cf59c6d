/*
 * Places a spinner-only LoadingView over an ImageView, both filling the layout, and hides the
 * spinner as soon as the image gets a drawable. The private ImageViewWatched reports each drawable
 * change through DrawableChanged. After ReleaseMemory, it disposes any drawable handed to it
 * instead of showing it.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
    public class ImageWithLoadingView : RelativeLayout, IDisposable
    {
        private LoadingView activity = null;
        private ImageViewWatched image = null;
        /// <summary>
        /// Kept because CreateUIControls, called from the constructor, applies it to the image.
        /// </summary>
        private ImageView.ScaleType ScaleType;

        public ImageWithLoadingView(Context ctx, ImageView.ScaleType scaleType) : base(ctx)
        {
            ScaleType = scaleType;
            CreateUIControls();
        }

        private void CreateUIControls()
        {
            this.SetBackgroundColor(Color.Transparent);

            image = new ImageViewWatched(this.Context);
            image.LayoutParameters = new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);
            image.SetScaleType(ScaleType);
            image.DrawableChanged = OnImageDrawableChanged;

            this.Center(image);

            activity = new LoadingView(this.Context, this);
            activity.SetBackgroundColor(Color.Transparent);
            activity.LayoutParameters = new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);
            activity.SetGravity(GravityFlags.Center);

            activity.ShowSpinnerOnly = true;
            // Started with an empty message because ShowSpinnerOnly is set.
            activity.Start("");

            this.Center(activity);
        }

        /// <summary>
        /// Stops the spinner and releases the image's drawable before the base dispose. Both fields
        /// become null, so a later SetScaleType throws NullReferenceException and ImageView returns
        /// null.
        /// </summary>
        public void Dispose()
        {
            activity.Stop();
            activity = null;
            image.ReleaseMemory();
            image = null;

            base.Dispose();
        }

        /// <summary>
        /// Also runs for the null set by ReleaseMemory during Dispose, after activity is already
        /// null, which is why the check is needed.
        /// </summary>
        private void OnImageDrawableChanged()
        {
            if (activity != null)
            {
                activity.Stop();
                activity.Visibility = ViewStates.Gone;
            }
        }

        public ImageView ImageView { get { return image; } }

        public void SetScaleType(ImageView.ScaleType scaleType)
        {
            image.SetScaleType(scaleType);
        }

        private class ImageViewWatched : ImageView
        {
            public Action DrawableChanged = null;
            public bool isMemoryReleased = false;

            public ImageViewWatched(Context ctx)
                : base(ctx)
            {

            }

            /// <summary>
            /// The drawable is cleared before the flag is set, so the null goes through the normal
            /// branch of SetImageDrawable and not through the dispose branch.
            /// </summary>
            public void ReleaseMemory()
            {
                if (this.Drawable != null)
                {
                    this.Drawable.Dispose();
                    this.SetImageDrawable(null);
                }
                isMemoryReleased = true;
            }

            /// <summary>
            /// Once memory is released, every incoming drawable is disposed without being shown,
            /// and DrawableChanged is not raised.
            /// </summary>
            public override void SetImageDrawable(Drawable drawable)
            {
                if (isMemoryReleased)
                    drawable.Dispose();
                else
                {
                    base.SetImageDrawable(drawable);

                    if (DrawableChanged != null)
                        DrawableChanged();
                }
            }
        }
    }
}
