/*
 * Page indicator with 4 by 4 images at margin 3, a light circle for the selected page and gray
 * circles for the others, centered.
 */
using Android.Content;
using NorleVel.Core.MDroid;
using Android.Graphics;
using Android.Widget;
using Android.Views;


namespace ELSATIA.MDroid {
    public class PageControl : ImageIndicator
    {
        public PageControl(Context ctx) : base(ctx)
        {
            this.ImageHeight = 4;
            this.ImageWidth = 4;
            this.Margin = 3;
			this.SelectedImage = Resource.Drawable.circle_light;
            this.UnselectedImage = Resource.Drawable.circle_gray;
            // Highlights only the selected page's image.
            this.HighlightOnlyOneImage = true;
            this.SetGravity(GravityFlags.Center);
        }
    }
}
