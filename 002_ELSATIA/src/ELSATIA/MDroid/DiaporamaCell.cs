/*
 * Lays out one row of the diaporama list: a large thumbnail centered at the top, a single-line
 * title centered under it and a disclosure arrow centered on the right, then applies the shared
 * diaporama cell style.
 */
namespace ELSATIA.MDroid
{
    using Android.Content;
    using Android.Graphics;
    using Android.Text;
    using Android.Util;
    using Android.Widget;

    using NorleVel.Core.MDroid;
    using NorleVel.Core.UIAdapter;

    public class DiaporamaCell : ELSATIAListCellBase, IUsefullInfoCell, IListCell
    {
        /// <summary>
        /// Minimum row height in dip; the constructor converts it with Dip().
        /// </summary>
        public const int DefaultHeight = 245;
        public float LeftMargin = 0;

        public DiaporamaCell(Context ctx)
            : base(ctx)
        {
            this.SetWillNotCacheDrawing(true);
            this.SetMinimumHeight(DefaultHeight.Dip());
        }

        protected override void InitializeLayout()
        {
            //icon resizing
            this.Thumbnail.SetMaxWidth(27.Dip());
            this.Thumbnail.LayoutParameters = new RelativeLayout.LayoutParams(289.Dip(), 181.Dip());
            this.Thumbnail.SetBackgroundColor(Color.Transparent);

            // Title width is capped at the screen width less 80, 20 and 30 dip, 130 dip in all.
            int textMaxWidth = this.Context.GetScreenWidth() - (80.Dip()) - (20.Dip()) - (30.Dip());
            
            this.TextTitle.SetTextSize(ComplexUnitType.Dip, 19);
            // Together with one max line and end ellipsizing, a long title is cut to one line
            // ending in an ellipsis.
            this.TextTitle.SetSingleLine(false);
            this.TextTitle.SetMaxLines(1);
            this.TextTitle.SetMaxWidth(textMaxWidth);
            this.TextTitle.Ellipsize = TextUtils.TruncateAt.End;

            this.DisclosureImage.LayoutParameters = new RelativeLayout.LayoutParams(20.Dip(), 38.Dip());
            this.DisclosureImage.SetScaleType(ImageView.ScaleType.CenterInside);
            this.DisclosureImage.SetImageResource(Resource.Drawable.right_arrow);

            this.CenterOnRight(this.DisclosureImage, 5);

            // The title is placed relative to the thumbnail, so the thumbnail is positioned first.
            this.CenterOnTop(this.Thumbnail, 15);
            this.CenterUnder(this.TextTitle, this.Thumbnail, 7);

            ViewStyle.SetDiaporamaCell(this);
        }

        // METHODS

        public void SetMainStyle(bool hasChild)
        {
        }

        /// <summary>
        /// Like SetMainStyle, this interface member does nothing for this cell; the layout does not
        /// change with the style requested.
        /// </summary>
        public void SetIndentedStyle(bool mustHaveGraphicalArrow)
        {
        }
    }
}
