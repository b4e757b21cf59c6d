/*
 * Builds the header shown above a comment list. It holds an average-score label, a review-count
 * label kept hidden, a link button and a rating image, and it creates a five-star indicator only
 * when first needed. Shown only on request are a top strip with an add button and a centered
 * no-comments message at the bottom. The constructor adds the optional strip first, then the
 * labels, then the message, sets its own height and calls UpdateLayout, which places everything
 * relative to the title. Outside code drives the header through the wrapped ILabel, IImage and
 * IButton properties, RatingValue and SetNoCommentStyle.
 */
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace ELSATIA.MDroid
{
	public class CommentListHeader : RelativeLayout, ICommentListHeader
	{
        protected TextView m_titleLabel;
        protected TextView m_subtitleLabel;
        protected ImageView ratingImage;
        protected bool m_showLine;
        
        protected TextView noCommentLabel;
        protected RelativeLayout buttonContainer;
        protected Button buttonAdd;
        private int buttonContainerHeight = 50;
        protected Button urlButton;

        protected DroidAdapterCollection Adapters;
        private Paint paint = new Paint();

        public CommentListHeader(Context context, bool showAddButton) : this(context, showAddButton, true)
        {
            
        }

        public CommentListHeader(Context context, bool showAddButton, bool showLine) : base(context)
        {
            Adapters = new DroidAdapterCollection();
            m_showLine = showLine;
            // A layout's OnDraw runs only after SetWillNotDraw(false), and OnDraw is what paints
            // the two separator lines.
            SetWillNotDraw(false);
            SetPadding(0, 0, 0, 3.Dip());

            // The height is 60 dip plus the 50-dip strip when the add button is shown, and 60 dip
            // otherwise. The strip must exist before UpdateLayout, which checks buttonContainer
            // for null.
            if (showAddButton)
            {
                AddAddButton();
                LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, 
                    60.Dip() + buttonContainerHeight.Dip());
            }
            else
            {
                LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, 60.Dip());
            }

            CreateUIControls();
            AddViewNoComment();
            
            UpdateLayout();
        }

        /// <summary>
        /// Creates the star indicator on first read, so a header that never gets a RatingValue
        /// never adds it as a child.
        /// </summary>
        ImageIndicator Rating
        {
            get
            {
                if (rating == null)
                {
                    AddRatingIndicator();
                }
                return rating;
            }
        }

        void CreateUIControls()
        {
            m_titleLabel = new TextView(Context);
            ViewStyle.NewTextStyle(16, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Regular.otf").ApplyTo(m_titleLabel);
            m_titleLabel.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            m_subtitleLabel = new TextView(Context);
            ViewStyle.NewTextStyle(16, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Regular.otf").ApplyTo(m_subtitleLabel);
            m_subtitleLabel.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            urlButton = new Button(Context);
            ViewStyle.NewTextStyle(16, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Regular.otf").ApplyTo(urlButton);
            urlButton.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            urlButton.SetBackgroundColor(Color.Transparent);
            urlButton.SetPadding(0,0,0,0);


            ratingImage = new ImageView(Context);
            ratingImage.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            AddView(m_titleLabel);
            AddView(m_subtitleLabel);
            AddView(urlButton);
            AddView(ratingImage);            
        }

        ImageIndicator rating;
        void AddRatingIndicator()
        {
            rating = new ImageIndicator(Context)
            {
                SelectedImage = Resource.Drawable.AverageRatingStarYellow,
                UnselectedImage = Resource.Drawable.AverageRatingStarGray,
                ImageWidth = 20,
                ImageHeight = 20,
                ShowUnselected = true,
                Margin = 0
            };

            rating.BuildLayout(5);
            // By this point rating is already assigned, so the getter returns the new indicator
            // without building a second one.
            Rating.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            AddView(rating);
        }

        void AddAddButton()
        {
            buttonContainer = new RelativeLayout(Context);
            buttonContainer.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, buttonContainerHeight.Dip());
            buttonContainer.SetBackgroundColor(ViewStyle.CustomColor.DarkGray);

            buttonAdd = ViewStyle.NewPopupButtonStyle(Context);
            buttonAdd.LayoutParameters = new ViewGroup.LayoutParams(260.Dip(), 30.Dip());

            buttonContainer.AddView(buttonAdd);
            AddView(buttonContainer);
        }

        void AddViewNoComment()
        {
            noCommentLabel = new TextView(Context);
            noCommentLabel.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, buttonContainerHeight.Dip());
            noCommentLabel.Text = TourismCore.Services.GetText("NoComments");
            ViewStyle.NewTextStyle(17, Color.DarkBlue, "fonts/ProximaNova-Bold.otf").ApplyTo(noCommentLabel);
            noCommentLabel.Gravity = GravityFlags.Center;

            // The label starts hidden and only SetNoCommentStyle makes it visible.
            noCommentLabel.Visibility = ViewStates.Gone;
            AddView(noCommentLabel);
        }

        public virtual void UpdateLayout()
        {
            int topOffset = 0;
            // buttonContainer is non-null only when the constructor was given showAddButton.
            if(buttonContainer != null)
            {
                this.CenterOnTop(buttonContainer);
                buttonContainer.Center(buttonAdd);
                // The title then starts below the strip. The 50 is used here as a raw number and
                // is not passed through Dip().
                topOffset = buttonContainerHeight;
            }

            this.CenterOnBottom(noCommentLabel);

            this.MoveToTopLeft(m_titleLabel, topOffset + 10, 15);
            // The subtitle and the link button share the same slot under the title. The subtitle
            // is hidden on every layout pass, which leaves the button showing there.
            this.AlignUnder(m_subtitleLabel, m_titleLabel, -4);
            this.AlignUnder(urlButton, m_titleLabel, -4);

            m_subtitleLabel.Visibility = ViewStates.Gone;

            // The image is resized before it is aligned so that it is placed at its final width.
            AdjustImageSize();
            this.AlignRight(ratingImage, m_titleLabel, 5);

            // Checks the field rather than the property so that a layout pass never creates the
            // indicator.
            if (rating != null)
            {
                this.AlignRight(Rating, m_titleLabel, 5);
            }
        }

        void AdjustImageSize()
        {
            // Until a drawable is set, the image keeps its wrap-content size. A later UpdateLayout
            // call picks up the drawable's ratio.
            if (ratingImage.Drawable != null)
            {
                // For example, a 100 by 20 drawable gives a ratio of 5, so the image becomes 20
                // dip high and five times that wide.
                float aspectRatio = ratingImage.Drawable.IntrinsicWidth / (float)ratingImage.Drawable.IntrinsicHeight;

                int h = 20.Dip();
                ratingImage.LayoutParameters = new ViewGroup.LayoutParams((int)(h * aspectRatio), h);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            paint.Color = Color.White;
            // Draws a white line across the top pixel row and a dark gray line across the last row
            // (MeasuredHeight - 1) as separators.
            canvas.DrawLine(0, 0, MeasuredWidth, 0, paint);

            paint.Color = Color.DarkGray;
            canvas.DrawLine(0, MeasuredHeight - 1, MeasuredWidth, MeasuredHeight - 1, paint);
        }

        public void SetNoCommentStyle(bool noComment, string text)
        {
            // Brings the label to the front so the message draws over the other children when it
            // is shown.
            noCommentLabel.BringToFront();

            if (noComment)
            {
                noCommentLabel.Visibility = ViewStates.Visible;
            }
            else
            {
                noCommentLabel.Visibility = ViewStates.Gone;
            }
            // The text is set for either value of the flag, even while the label is hidden.
            noCommentLabel.Text = text;
        }

        /// <summary>
        /// The value goes into ActiveIndex unchanged. The first write creates the indicator through
        /// the lazy getter.
        /// </summary>
        public int RatingValue{set{Rating.ActiveIndex = value;}}

        public ILabel ReviewCountLabel { get { return Adapters.GetLabel(m_subtitleLabel); } }
        public ILabel AverageLabel { get { return Adapters.GetLabel(m_titleLabel); } }
        public IImage RatingImage { get { return Adapters.GetImage(ratingImage); } }
        public IButton UrlButton { get { return Adapters.GetButton(urlButton); } }
        public IButton AddButton { get { return Adapters.GetButton(buttonAdd); } }        
    }
}
