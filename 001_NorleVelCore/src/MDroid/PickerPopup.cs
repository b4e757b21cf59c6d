/*
 * Shows a date or value picker with optional OK and Cancel buttons in a full-screen PopupWindow
 * anchored to the bottom left of a parent view. Show dims the parent with a translucent overlay
 * when the parent is a RelativeLayout, rebuilds the content and opens the window. Close removes
 * the overlay and dismisses the window. The buttons passed to AddButtons close the popup before
 * raising OkSelected or CancelSelected.
 */
using System;
using NorleVel.Core.UIAdapter;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace NorleVel.Core.MDroid
{
	public class PickerPopup : RelativeLayout, IPickerPopup
	{
		PopupWindow popWindow;
		Button okButton;
		Button cancelButton;
		LinearLayout layout;

		ImageView shade;
		View parentView;

		public IValuePicker ValuePicker { get; private set; }

		public IDatePicker DatePicker { get; private set; }

		/// <summary>
		/// Each constructor sets just one picker. Initialize runs first so the popup window exists
		/// before any other member uses it.
		/// </summary>
		public PickerPopup(Context ctx, DateTimePickerView datePicker) : base(ctx) {
			Initialize ();
			DatePicker = datePicker;
		}

		public PickerPopup (Context ctx, ValuePicker valuePicker) : base(ctx) {
			Initialize ();
			ValuePicker = valuePicker;
		}

		/// <summary>
		/// A second Show while the popup is open is ignored, so the shade is not added twice.
		/// </summary>
		public void Show(View parentView) {
			if (IsShowing)
				return;
			this.parentView = parentView;
			ShowShade ();
			UpdateLayout ();
			popWindow.ShowAtLocation (parentView, GravityFlags.Bottom | GravityFlags.Left, 0, 0);
		}

		public void Close() {
			if (popWindow.IsShowing) {
				if (shade != null && parentView is RelativeLayout) {
					((RelativeLayout)parentView).RemoveView (shade);
				}
				popWindow.Dismiss ();
			}
		}

		public bool IsShowing { get { return popWindow.IsShowing; } }

		public int AnimationResource { 
			get {
				return popWindow.AnimationStyle;
			}
			set {
				popWindow.AnimationStyle = value;
			}
		}

		public void AddButtons(Button okButton, Button cancelButton) {
			this.okButton = okButton;
			this.okButton.Click += (object sender, EventArgs e) => {
				OnOkSelected ();
			};
			this.cancelButton = cancelButton;
			this.cancelButton.Click += (object sender, EventArgs e) => {
				OnCancelSelected ();
			};
		}

		public event Action OkSelected;
		public event Action CancelSelected;

		/// <summary>
		/// The popup window hosts this layout at full size, and the content goes into a vertical
		/// LinearLayout.
		/// </summary>
		private void Initialize() {
			LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			layout = new LinearLayout (Context);
			layout.Orientation = Orientation.Vertical;
			layout.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			AddView (layout);

			popWindow = new PopupWindow (this, ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
		}

		/// <summary>
		/// The overlay is created once and reused. It is only added when the parent is a
		/// RelativeLayout, the same check Close uses before removing it.
		/// </summary>
		private void ShowShade() {
			if (shade == null) {
				shade = new ImageView (Context);
				shade.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
				shade.SetBackgroundColor (Color.Argb (120, 0, 0, 0));
			}
				
			if (parentView is RelativeLayout) {
				((RelativeLayout)parentView).AddView (shade);
			}
		}

		private void UpdateLayout() {
			// Content is rebuilt on each Show. A weight-1 spacer fills the space above, pushing
			// the picker and buttons to the bottom, and a DatePicker takes precedence over a
			// ValuePicker.
			layout.RemoveAllViews ();

			View transparentView = new View (Context);
			LinearLayout.LayoutParams lParams = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
			lParams.Weight = 1;
			transparentView.LayoutParameters = lParams;
			layout.AddView (transparentView);
			if (DatePicker != null) {
				layout.AddView (DatePicker as DateTimePickerView);
			} else if (ValuePicker != null) {
				layout.AddView (ValuePicker as ValuePicker);
			}
			if (okButton != null) {
				layout.AddView (okButton);
			}
			if (cancelButton != null) {
				layout.AddView (cancelButton);
			}
		}

		/// <summary>
		/// Closing first means the handlers run with the popup already dismissed.
		/// </summary>
		private void OnOkSelected() {
			Close ();
			if (OkSelected != null)
				OkSelected ();
		}

		private void OnCancelSelected() {
			Close ();
			if (CancelSelected != null)
				CancelSelected ();			
		}
	}
}
