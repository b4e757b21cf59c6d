/*
 * Configures the base ImageIndicator with either the small or the large point images, their sizes
 * and spacing, and the drawing direction, then builds its layout.
 */
namespace ELSATIA.MDroid
{
    using Android.Content;
    using Android.Widget;

    using NorleVel.Core.MDroid;
    using NorleVel.Core.UIAdapter;

    public class DollarsIndicator : ImageIndicator
    {
        public DollarsIndicator(Context ctx, bool large, bool rightToLeft)
            : base(ctx)
        {
            this.RightToLeft = rightToLeft;

            // Small set: 6 by 9 with no margin; large set: 24 by 39 with a margin of 12.
            if (!large)
            {
                this.ImageWidth = (6); 
                this.ImageHeight = (9);
                this.Margin = (0);

                this.SelectedImage = Resource.Drawable.points_selected;
                this.UnselectedImage = Resource.Drawable.points;
            }
            else
            {
                this.ImageWidth = (24);
                this.ImageHeight = (39);
                this.Margin = (12);

                this.SelectedImage = Resource.Drawable.points_selected_large;
                this.UnselectedImage = Resource.Drawable.points_large;
            }

            // Called last, after the direction, sizes and images are set.
            this.BuildLayout(4);
        }
    }
}
