/*
 * Builds a comment list row like the star-rated cell, but with a thumbnail image under the title
 * in place of the stars. InitializeLayout styles the inherited title, subtitles, thumbnail and
 * distance text, then calls AdjustLayout. AdjustLayout sizes the thumbnail from its drawable and
 * stacks the views from top to bottom. Outside code reaches the thumbnail and distance label
 * through the two properties at the end.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using Android.Graphics;

namespace ELSATIA.MDroid
{
	public class CommentTripAdvisorCell : ELSATIAListCellBase,  IExpandableCell, IListCell
	{
		protected ImageView ratingImage;
        protected ImageIndicator Rating;
        protected int md_sidePadding = 8;
        protected int sidePadding = 8.Dip();
        protected int md_topBottomPadding = 4;

        public static string CellIdentifier = "CommentTripAdvisorCell"; 
        public static int DefaultHeight = 55;
        

		public CommentTripAdvisorCell (Context ctx) : base(ctx) 
		{
            // Lets this layout run its own OnDraw, which Android skips for view groups by default.
            SetWillNotDraw(false);
		}

		public override string GetCellIdentifier()
		{
			return CellIdentifier;
		}

		protected override void InitializeLayout()
		{	
            TextTitle.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            TextTitle.SetPadding(sidePadding, 0, sidePadding, 0);
            ViewStyle.NewTextStyle(16, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Regular.otf").ApplyTo(TextTitle);

            TextSubTitle1.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            TextSubTitle1.SetPadding(sidePadding, 0, sidePadding, 0); 
            ViewStyle.NewTextStyle(14, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Regular.otf", TypefaceStyle.Italic).ApplyTo(TextSubTitle1);

            TextSubTitle2.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            TextSubTitle2.SetPadding(sidePadding, 0, sidePadding, 0); 
            ViewStyle.NewTextStyle(14, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Regular.otf").ApplyTo(TextSubTitle2);

            Thumbnail.SetPadding(sidePadding, 0, sidePadding, 0);
            // The minimum height keeps the thumbnail slot at least 20 dip tall before any image is
            // set.
            Thumbnail.SetMinimumHeight(20.Dip());
            Thumbnail.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            ViewStyle.NewTextStyle(12, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Regular.otf", TypefaceStyle.Italic).ApplyTo(TextDistance);
			TextDistance.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			TextDistance.Gravity = GravityFlags.Right;
			TextDistance.SetPadding(sidePadding, 0, sidePadding, 0);

			AdjustLayout ();
		}

		public override void AdjustLayout()
		{
            this.MoveToTopLeft(TextTitle, md_topBottomPadding);

            // The sizing runs on every AdjustLayout call, so calling it again after an image is
            // set re-fits the thumbnail to that image.
            if(Thumbnail.Drawable != null)
            {
                Rect r = Thumbnail.Drawable.Bounds;
                // Uses the drawable's current bounds rather than its intrinsic size. Bounds of 120
                // by 24 give a ratio of 5, so the thumbnail becomes 20 dip high and five times as
                // wide.
                float aspectRatio = r.Width() / (float)r.Height();

                int h = 20.Dip();
                Thumbnail.LayoutParameters = new ViewGroup.LayoutParams((int)(h * aspectRatio), h);
            }

            // The order is title, thumbnail, then the two subtitles, each placed under the one
            // before.
            this.AlignUnder(Thumbnail, TextTitle, 2);
            this.AlignUnder(TextSubTitle1, Thumbnail, 1);
            this.AlignUnder(TextSubTitle2, TextSubTitle1,1);

            // The distance text goes on the right, under the second subtitle, as the last row.
            this.MoveRightUnder(TextDistance, TextSubTitle2,1,2);
          
		}


		/// <summary>
		/// Rating is never created in this cell, so the assignment is skipped while the field
		/// is unassigned.
		/// </summary>
		public void SetRating(int value)
		{
			if (Rating != null)
				Rating.ActiveIndex = value - 1;
		}

        /// <summary>
        /// Gives null when Thumbnail does not implement IImage.
        /// </summary>
        public IImage ThumbnailImage { get { return Thumbnail as IImage; } }
		public ILabel ExpandLabel { get { return Adapters.GetLabel(TextDistance); } }
        
	}
}
