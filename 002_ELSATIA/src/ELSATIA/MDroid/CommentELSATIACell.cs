/*
 * Builds one row of a comment list on top of the shared list-cell base. InitializeLayout gives the
 * inherited title, two subtitles and distance text their fonts, sizes and padding, and adds a
 * five-star indicator. It then calls AdjustLayout, which stacks the views from top to bottom.
 * Outside code sets the star count through SetRating and reaches the thumbnail and distance label
 * through the two properties.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using Android.Graphics;

namespace ELSATIA.MDroid
{
	public class CommentELSATIACell : ELSATIAListCellBase, IRatingListCell, IExpandableCell, IListCell
	{
		protected ImageIndicator Rating;
        protected int md_sidePadding = 8;
        protected int sidePadding = 8.Dip();
        protected int md_topBottomPadding = 4;

        public static string CellIdentifier = "CommentELSATIACell"; 
        public static int DefaultHeight = 55;
        

		public CommentELSATIACell (Context ctx) : base(ctx) 
		{
            // SetWillNotDraw(false) lets this layout run its own OnDraw, which Android otherwise
            // skips for view groups.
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

			Rating = new ImageIndicator(Context)
			{
				SelectedImage = Resource.Drawable.AverageRatingStarYellow,
				UnselectedImage = Resource.Drawable.AverageRatingStarGray,
				ImageWidth = 20,
				ImageHeight = 20,
				ShowUnselected = true,
                Margin = 0
			};
			// Builds five star images; the active index decides how many show yellow instead of
			// gray.
			Rating.BuildLayout(5);
			Rating.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, 25.Dip());
			Rating.SetPadding(sidePadding, 0, sidePadding, 0);

			AddView(Rating);

            ViewStyle.NewTextStyle(12, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Regular.otf", TypefaceStyle.Italic).ApplyTo(TextDistance);
			TextDistance.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			TextDistance.Gravity = GravityFlags.Right;
			TextDistance.SetPadding(sidePadding, 0, sidePadding, 0);

			AdjustLayout ();
		}

		public override void AdjustLayout()
		{
            // The vertical order is title, stars, first subtitle and second subtitle, with the
            // distance text aligned to the right below them.
            this.MoveToTopLeft(TextTitle, md_topBottomPadding);

            this.AlignUnder(Rating, TextTitle, 2);
            this.AlignUnder(TextSubTitle1, Rating, 3);
            this.AlignUnder(TextSubTitle2, TextSubTitle1, 1);

            this.MoveRightUnder(TextDistance, TextSubTitle2,1,2);
          
		}


		public void SetRating(int value)
		{
			// Turns a 1-based star count into the indicator's 0-based index: a rating of 4 becomes
			// ActiveIndex 3, and a rating of 0 becomes -1.
			Rating.ActiveIndex = value - 1;
		}

        /// <summary>
        /// The as-cast gives null instead of throwing when Thumbnail does not implement IImage.
        /// </summary>
        public IImage ThumbnailImage { get { return Thumbnail as IImage; } }
		public ILabel ExpandLabel { get { return Adapters.GetLabel(TextDistance); } }
        
	}
}
