/*
 * Shows a portrait screen for importing favorites by email. The screen is a scrolling column
 * holding an icon, two centered text lines, an email box, and cancel and import buttons.
 * CreateUIControls builds every control, gets the FavoriteImportPresenter, and hands the activity
 * to it only at the end, once all views exist. UpdateLayout places the column, and the presenter
 * then reads and drives the views through the wrapped properties and the loading view.
 */
using NorleVel.Core.UIAdapter;
using NorleVel.Core.MDroid;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Views.InputMethods;

namespace ELSATIA.MDroid
{
    /// <summary>
    /// The attribute registers the activity with Android and locks it to portrait orientation.
    /// </summary>
    [Activity(Label = "FavoriteImportActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class FavoriteImportActivity : ActivityBase, IFavoriteImportView
    {
        private RelativeLayout containerView;
        private ImageView icon;
        private TextView titleText;
        private TextView subtitleText;
        private Button cancelButton;
        private Button importButton;
        private InputBox emailInput;
        private ScrollView scrollView;
        private LoadingView loadingView;

        private FavoriteImportPresenter presenter;

        public FavoriteImportActivity()
            : base()
        {

        }

        //=====================================
        // View Cycle
        //=====================================

        protected override void OnCreate(Bundle bundle)
        {
            // Only forwards to the base class; the controls are built in CreateUIControls.
            base.OnCreate(bundle);
        }

        //=====================================
        // View Initialization
        //=====================================

        public override void CreateUIControls()
        {
            // Fetched first so it is ready for InitializeWithView at the end of this method.
            presenter = GetPresenter<FavoriteImportPresenter>();

            BaseLayout.SetBackgroundColor(ViewStyle.CustomColor.DarkGray);
            // This resource background replaces the plain color set on the line above.
            BaseLayout.SetBackgroundResource(Resource.Drawable.login_background);

            scrollView = new ScrollView(this);
            scrollView.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            scrollView.VerticalFadingEdgeEnabled = false;
            BaseLayout.AddView(scrollView);

            // A ScrollView takes only one direct child, so every control goes into this container.
            // Its 30-dip bottom padding leaves space below the buttons when the page is scrolled
            // to the end.
            containerView = new RelativeLayout(this);
            containerView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            containerView.SetPadding(0, 0, 0, 30.Dip());
            scrollView.AddView(containerView);

            icon = new ImageView(this);
            icon.SetBackgroundResource(Resource.Drawable.mail_Icon);
            containerView.AddView(icon);

            titleText = AddText("fonts/ProximaNova-Regular.otf", 14);
            subtitleText = AddText("fonts/ProximaNova-Bold.otf", 14);

            emailInput = AddInputBox(40);

            cancelButton = AddButton();
            importButton = AddButton();

            // Attached to BaseLayout rather than to the scrolling container, so it does not scroll
            // with the content.
            loadingView = new LoadingView(this, BaseLayout);

            // Called last because the presenter works through the properties below, which wrap the
            // controls built above.
            presenter.InitializeWithView(this);
        }

        Button AddButton()
        {
            // Both buttons get this same style and a 120 by 30 dip size; which field receives each
            // one is the only thing that sets its role.
            Button button = ViewStyle.NewPopupButtonStyle(this);
            button.LayoutParameters = new ViewGroup.LayoutParams(120.Dip(), 30.Dip());
            containerView.AddView(button);

            return button;
        }

        TextView AddText(string font, int size)
        {
            TextView label = new TextView(this);
            label.LayoutParameters = new ViewGroup.LayoutParams(280.Dip(), ViewGroup.LayoutParams.WrapContent);
            ViewStyle.NewTextStyle(size, Color.White, font).ApplyTo(label);
            label.Gravity = GravityFlags.Center;
            containerView.AddView(label);

            return label;
        }

        InputBox AddInputBox(int height)
        {
            InputBox i = new InputBox(this);
            ViewStyle.InputBox(i, false);
            i.SetSingleLine();
            i.LayoutParameters = new ViewGroup.LayoutParams(280.Dip(), height.Dip());
            // Gives a single-line email keyboard whose action key shows Done.
            i.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;
            i.ImeOptions = ImeAction.Done;
            containerView.AddView(i);
            return i;
        }

        //=====================================
        // Parent Overriden
        //=====================================

        public override void UpdateLayout()
        {
            this.BaseLayout.MoveToTopLeft(scrollView);
            containerView.CenterOnTop(icon, 40);
            containerView.CenterUnder(titleText, icon, 15);
            containerView.CenterUnder(subtitleText, titleText, 5);
            containerView.CenterUnder(emailInput, subtitleText, 15);
            // Cancel goes on the left and import on the right, both under the email box with the
            // same offsets.
            containerView.MoveUnder(cancelButton,emailInput,50,30);
            containerView.MoveRightUnder(importButton,emailInput,50,30);
        }

        //=====================================
        // Properties
        //=====================================

        public IButton CancelButton
        {
            get
            {
                return Adapters.GetButton(cancelButton);
            }
        }

        public IButton ImportButton
        {
            get
            {
                return Adapters.GetButton(importButton);
            }
        }

        public ILabel TitleText
        {
            get
            {
                return Adapters.GetLabel(titleText);
            }
        }

        public ILabel SubtitleText
        {
            get
            {
                return Adapters.GetLabel(subtitleText);
            }
        }

        public IInputBox MailInput
        {
            get
            {
                // The InputBox is returned directly with no adapter, so it implements IInputBox
                // itself.
                return emailInput;
            }
        }

        public IActivityView LoadingView
        {
            get
            {
                return loadingView;
            }
        }
    }
}
