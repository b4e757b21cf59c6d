/*
 * Event row for a list, built on ELSATIALisCellBase's shared views. It shows a thumbnail at the
 * left with a canceled banner of the same size at the same spot, three single-line text rows in a
 * column to its right, distance text at the bottom right, and a disclosure arrow and delete button
 * on the right edge. InitializeLayout sizes and styles the views and then calls AdjustLayout,
 * which alone positions them. ForceFrameRelayout repeats that positioning. The IEventListCell
 * members hand the banner and first subtitle to presenters through adapters.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using NorleVel.Core.UIAdapter;
using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
    public class EventCell : ELSATIAListCellBase, IEventListCell
    {
        ImageView canceledBanner;

        public static string CellIdentifier = "EventCell";
        /// <summary>
        /// Height in dip, used as the minimum height here and as the row height by the list view.
        /// </summary>
        public const int DefaultHeight = 72;

        protected bool LayoutCreated { get; set; }

        int md_sidePadding = 8;
        /// <summary>
        /// Left edge of the text column, placed to the right of the 80-dip-wide thumbnail.
        /// </summary>
        int md_xStartingContentPoint = 100;
        int md_topBottomPadding = 3;

        public EventCell(Context ctx) : base(ctx) 
        {
            SetMinimumHeight(DefaultHeight.Dip());
            DisclosureImage.SetImageResource(Resource.Drawable.DesclosureIndicatorN);
        }

        public override string GetCellIdentifier()
        {
            return CellIdentifier;
        }

        protected override void InitializeLayout()
        {
            // Subtracts the thumbnail width (80), the disclosure width (20) and 30 dip of margins.
            // For example, on a 720 px screen at density 2: 720 − 160 − 40 − 60 = 460 px.
            int titleDefaultWidth = Context.GetScreenWidth() - 80.Dip() - 20.Dip() - 30.Dip();

            TextTitle.SetSingleLine(true);
            TextTitle.LayoutParameters = new RelativeLayout.LayoutParams(titleDefaultWidth, ScreenLayout.WRAP_CONTENT);
            // The title uses marquee truncation with horizontal scrolling, while the subtitles
            // below use an end ellipsis.
            TextTitle.Ellipsize = Android.Text.TextUtils.TruncateAt.Marquee;
            TextTitle.HorizontalFadingEdgeEnabled = true;
            TextTitle.SetFadingEdgeLength(40.Dip());
            TextTitle.SetHorizontallyScrolling(true);

            TextSubTitle1.SetSingleLine(true);
            TextSubTitle1.LayoutParameters = new RelativeLayout.LayoutParams(titleDefaultWidth, ScreenLayout.WRAP_CONTENT);
            TextSubTitle1.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            TextSubTitle1.HorizontalFadingEdgeEnabled = true;
            TextSubTitle1.SetFadingEdgeLength(40.Dip());
            TextSubTitle1.SetHorizontallyScrolling(true);

            TextSubTitle2.SetSingleLine(true);
            TextSubTitle2.LayoutParameters = new RelativeLayout.LayoutParams(titleDefaultWidth, ScreenLayout.WRAP_CONTENT);
            TextSubTitle2.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            TextSubTitle2.HorizontalFadingEdgeEnabled = true;
            TextSubTitle2.SetFadingEdgeLength(40.Dip());
            TextSubTitle2.SetHorizontallyScrolling(true);

            Thumbnail.LayoutParameters = new RelativeLayout.LayoutParams(80.Dip(), 60.Dip());

            canceledBanner = new Android.Widget.ImageView(Context);
            // Same size as Thumbnail, and AdjustLayout puts it at the same spot, so it overlays
            // the thumbnail.
            canceledBanner.LayoutParameters = new RelativeLayout.LayoutParams(80.Dip(), 60.Dip());

            DisclosureImage.LayoutParameters = new RelativeLayout.LayoutParams(20.Dip(), 20.Dip());
            DisclosureImage.SetScaleType(ImageView.ScaleType.CenterInside);
            DisclosureImage.SetImageResource(Resource.Drawable.DesclosureIndicatorN);

            // deleteButton comes from the base class; its clicks go to OnDeleteClick.
            deleteButton = ViewStyle.CreateListCellDeleteButton (Context, OnDeleteClick);

            // Styling is applied after every view is created so it can reach all of them.
            ViewStyle.SetEventCell(this);

            AdjustLayout();
        }

        public override void AdjustLayout()
        {
            //Update positions
            this.CenterOnRight(DisclosureImage, 5);
            this.MoveToTopLeft(Thumbnail, 6, md_sidePadding);
            this.MoveToTopLeft(canceledBanner, 6, md_sidePadding);
            // The text column starts at md_xStartingContentPoint, clear of the thumbnail.
            this.MoveToTopLeft(TextTitle, md_topBottomPadding, md_xStartingContentPoint);
            this.MoveUnder(TextSubTitle1, TextTitle, 0, md_xStartingContentPoint);
            // The negative offset pulls the second subtitle up toward the first.
            this.AlignUnder(TextSubTitle2, TextSubTitle1, -5);
            this.MoveToBottomRight(TextDistance, 1, 25);
            // The delete button is centered on the right edge, the same edge as the disclosure
            // arrow.
            this.CenterOnRight(deleteButton, 10);
        }

        public void ForceFrameRelayout(float newHeight)
        {
            AdjustLayout();
        }

        #region IEventListCell impl
        #pragma warning disable 1591
        /// <summary>
        /// Presenters get the banner as an IImage adapter rather than as the ImageView.
        /// </summary>
        public IImage CanceledBanner
        {
            get { return Adapters.GetImage(canceledBanner); }
        }

        public ILabel Place
        {
            // Place writes to TextSubTitle1, so the place text shows on the first subtitle line.
            get { return this.Adapters.GetLabel(TextSubTitle1); }
        }
        #pragma warning restore 1591
        #endregion
    }

}
