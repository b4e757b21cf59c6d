/*
 * Builds a scrollable form for submitting a comment: a five-star rating picker, an instruction
 * label, four single-line input boxes, a multi-line comment box, and cancel and send buttons.
 * CreateUIControls creates every control and adds it to one RelativeLayout inside a ScrollView,
 * then hands the activity to CommentInputPresenter. UpdateLayout positions the controls as a
 * vertical stack down the centre. The ICommentInputView properties wrap the stored controls in
 * adapters from Adapters, so the presenter only works with the interfaces and never with Android
 * widgets.
 */
namespace ELSATIA.MDroid
{
	using Android.Graphics;
	using Android.OS;
	using Android.Views;
	using Android.Widget;
	using Android.Views.InputMethods;
	using Android.App;
	using Android.Content.PM;
	using Android.Content.Res;
	using NorleVel.Core.MDroid;
	using NorleVel.Core.UIAdapter;

	[Activity (Label = "CommentInputActivity", ScreenOrientation = ScreenOrientation.Portrait)]
	public class CommentInputActivity : ActivityBase, ICommentInputView
	{
		/// <summary>
		/// Height of each single-line input box and of both buttons, in the units passed to Dip().
		/// </summary>
		int inputBoxHeight = 30;
		/// <summary>
		/// Height of one text line in the comment box, which is five of these tall (5 × 22 = 110).
		/// </summary>
		int inputBoxLineHeight = 22;

		RelativeLayout containerView;

		Button cancelButton;
		Button sendButton;
		TextView instructionsLabel;
		EditText nameInput;
		EditText emailInput;
		EditText cityInput;
		EditText titleInput;
		EditText commentInput;
		ScrollView scrollView;

		CommentInputPresenter presenter;
		ImageIndicator starPicker;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
		}

		public override void CreateUIControls ()
		{
			this.presenter = GetPresenter<CommentInputPresenter>();
			// Every view created below goes into the scroll view's container, so this colour shows
			// around and behind the whole form.
			BaseLayout.SetBackgroundColor(ViewStyle.CustomColor.White); // View background color

			// Container scroll view
			this.scrollView = new ScrollView(this);
			this.scrollView.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			this.scrollView.VerticalFadingEdgeEnabled = false;
			BaseLayout.AddView(this.scrollView);

			// Relative layout containing all the item
			this.containerView = new RelativeLayout(this);
			this.containerView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			// The bottom padding leaves space below the buttons when the form is scrolled to its
			// end.
			this.containerView.SetPadding(0, 0, 0, 30.Dip());
			this.scrollView.AddView(containerView);

			starPicker = new ImageIndicator (this) {
				Selectable = true,
				SelectedImage = Resource.Drawable.filledstar,
				UnselectedImage = Resource.Drawable.unfilledstar,
				ImageWidth = 40,
				ImageHeight = 40,
				ShowUnselected = true,
				Margin = 0
			};
			// Builds five star images; each one has the selected or unselected drawable depending
			// on the rating.
			starPicker.BuildLayout (5);
			starPicker.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			this.containerView.AddView (starPicker);

			// Uses the same 280 width as the input boxes, so the label text lines up with them.
			this.instructionsLabel = this.AddText ("fonts/ProximaNova-Regular.otf", 11);

			this.nameInput = AddInputBox (inputBoxHeight);
			this.emailInput = AddInputBox (inputBoxHeight);
			this.cityInput = AddInputBox (inputBoxHeight);
			this.titleInput = AddInputBox (inputBoxHeight);
			this.commentInput = AddInputBox (5 * inputBoxLineHeight);
			// AddInputBox makes every box single-line, so this has to come after that call to let
			// the comment box wrap across its 110-unit height.
			this.commentInput.SetSingleLine (false);

			// Cancel and Send
			this.cancelButton = this.AddButton ();
			this.sendButton = this.AddButton ();

			// This must come last: the interface getters pass the fields to Adapters, and any
			// field not yet assigned would still be null when the presenter reads it.
			this.presenter.InitializeWithView (this);
		}

		/// <summary>
		/// Creates a popup-styled button 120 wide and as tall as an input box, adds it to the
		/// container, and leaves positioning to UpdateLayout.
		/// </summary>
		Button AddButton()
		{
			var button = ViewStyle.NewPopupButtonStyle(this);
			button.LayoutParameters = new ViewGroup.LayoutParams(120.Dip(), this.inputBoxHeight.Dip());
			this.containerView.AddView(button);
			return button;
		}

		/// <summary>
		/// Creates a centred, blue, 280-wide label in the given font and size and adds it to the
		/// container.
		/// </summary>
		TextView AddText(string font, int size)
		{
			var textView = new TextView(this);
			textView.LayoutParameters = new ViewGroup.LayoutParams(280.Dip(), ViewGroup.LayoutParams.WrapContent);
			ViewStyle.NewTextStyle (size: size, color: Color.Blue, font: font, style: TypefaceStyle.Normal).ApplyTo (textView);
			textView.Gravity = GravityFlags.Center;
			this.containerView.AddView (textView);
			return textView;
		}

		/// <summary>
		/// Creates a styled, single-line EditText of the given height at a fixed 280 width and adds
		/// it to the container.
		/// </summary>
		EditText AddInputBox(int height)
		{
			var input = new EditText(this);
			ViewStyle.InputBox(input, true);
			input.SetSingleLine();
			input.LayoutParameters = new ViewGroup.LayoutParams(280.Dip(), height.Dip());
			this.containerView.AddView(input);
			return input;
		}

		public override void UpdateLayout ()
		{
			// The scroll view fills the screen from the top-left corner, and all further
			// positioning happens inside its container.
			BaseLayout.MoveToTopLeft (this.scrollView, 0, 0);
			this.containerView.CenterOnTop (this.starPicker, 25);
			
			this.containerView.CenterUnder (this.instructionsLabel, this.starPicker, 4);
			// Each control is centred below the one placed before it, so the order of these calls
			// sets the stacking order. The name box sits 20 below the label, and the later boxes
			// are 8 apart.
			this.containerView.CenterUnder (this.nameInput, this.instructionsLabel, 20);
			this.containerView.CenterUnder (this.emailInput, this.nameInput, 8);
			this.containerView.CenterUnder (this.cityInput, this.emailInput, 8);
			this.containerView.CenterUnder (this.titleInput, this.cityInput, 8);
			this.containerView.CenterUnder (this.commentInput, this.titleInput, 8);

			// The cancel button uses MoveUnder and the send button MoveRightUnder, both with the
			// same offsets (50, 30) below the comment box.
			this.containerView.MoveUnder (this.cancelButton, this.commentInput, 50, 30);
			this.containerView.MoveRightUnder (this.sendButton, this.commentInput, 50, 30);
		}

		#region ICommentInputView implementation

		public IButton ButtonCancel {
			get { return this.Adapters.GetButton (this.cancelButton); }
		}

		public IButton ButtonSend {
			get { return this.Adapters.GetButton (this.sendButton); }
		}

		public ILabel Instructions {
			get { return this.Adapters.GetLabel(this.instructionsLabel); }
		}

		public IInputBox InputName {
			get { return this.Adapters.GetInput(this.nameInput); }
		}

		public IInputBox InputEmail {
			get { return this.Adapters.GetInput(this.emailInput); }
		}

		public IInputBox InputCity {
			get { return this.Adapters.GetInput(this.cityInput); }
		}

		public IInputBox InputTitle {
			get { return this.Adapters.GetInput(this.titleInput); }
		}

		/// <summary>
		/// The comment box is exposed as an ITextBox through GetTextBox, unlike the single-line
		/// boxes, which use GetInput.
		/// </summary>
		public ITextBox InputText {
			get { return this.Adapters.GetTextBox(this.commentInput); }
		}

		/// <summary>
		/// The picker is returned directly and not through Adapters, because ImageIndicator itself
		/// implements IImageIndicatorPicker.
		/// </summary>
		public IImageIndicatorPicker RatingPicker {
			get { return this.starPicker; }
		}

		#endregion
	}
}
