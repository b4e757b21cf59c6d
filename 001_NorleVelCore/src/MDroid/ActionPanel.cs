/*
 * Shows a list of actions as full-width buttons stacked in a see-through panel that pops up at the
 * bottom-left of the screen. SetActions builds one button per ActionInfo and records the pair in
 * actionMap. OnButtonClick later uses that map to find the action to run. Show must come after the
 * actions are set, because it measures the panel so that OnMeasure can give the popup its height.
 * A click runs the action's callback unless it is the cancel action, then dismisses the popup.
 */
using System;
using Android.Widget;
using NorleVel.Core.UIAdapter;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using System.Linq;
using Android.Graphics;

namespace NorleVel.Core.MDroid
{
	public class ActionPanel : LinearLayout,IActionBar
	{
		private PopupWindow popWindow;
		/// <summary>
		/// Maps each created button back to its action. Buttons are always new objects, so keys
		/// never clash, and GetActions reads the actions from here.
		/// </summary>
		private Dictionary<Button, ActionInfo> actionMap = new Dictionary<Button, ActionInfo> ();

		public ActionPanel (Context ctx) : base(ctx)
		{
			Orientation = Orientation.Vertical;
			// Alpha 160 of 255 gives a semi-transparent black backdrop.
			this.SetBackgroundColor (Color.Argb (160, 0, 0, 0));
			// The popup spans the full screen width; its height is only set later, by OnMeasure.
			popWindow = new PopupWindow (this);
			popWindow.Width = Context.GetScreenWidth ();
			popWindow.ContentView = this;
			this.SetPadding (20, 15, 20, 15);
		}

		public void Show(View parentView){
			// Measuring with the exact popup width and an unspecified height lets the layout
			// report the full height of its buttons, padding and margins. OnMeasure then copies
			// that height into popWindow.Height before the popup appears.
			OnMeasure (View.MeasureSpec.MakeMeasureSpec (popWindow.Width, MeasureSpecMode.Exactly),
			           View.MeasureSpec.MakeMeasureSpec (0, MeasureSpecMode.Unspecified));
			popWindow.ShowAtLocation (parentView, GravityFlags.Bottom | GravityFlags.Left, 0, 0);
		}

		public void Close(){
			if(popWindow.IsShowing){
				popWindow.Dismiss ();
			}
		}

		private Button AddButton(ActionInfo action){
			Button button = new Button (Context);
			LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			layoutParams.BottomMargin = 10;
			button.LayoutParameters = layoutParams;
			button.Text = action.Text;
			button.SetTypeface (Typeface.Default, TypefaceStyle.Bold);
			button.SetTextSize (Android.Util.ComplexUnitType.Dip, 18);
			button.Click += OnButtonClick;
			this.AddView (button);
			actionMap.Add (button, action);
			SetButtonStyle (button, action);
			return button;
		}

		private void SetButtonStyle(Button button, ActionInfo action){
			if (action.IsCancel) {
				button.SetTextColor (Color.White);
				SetButtonBackground (button, 
				                     (int)Color.Rgb (100, 100, 100),
				                     (int)Color.Rgb (0, 0, 0),
				                     (int)Color.Rgb (200, 200, 200),
				                     (int)Color.Rgb (100, 100, 100));
			} else if (action.IsDelete) {
				button.SetTextColor (Color.White);
				SetButtonBackground (button, 
				                     (int)Color.Rgb (255, 100, 100),
				                     (int)Color.Rgb (255, 0, 0),
				                     (int)Color.Rgb (255, 150, 150),
				                     (int)Color.Rgb (255, 100, 100));
			} else {
				button.SetTextColor (Color.Black);
				SetButtonBackground (button, 
				                     (int)Color.Rgb (200, 200, 200),
				                     (int)Color.Rgb (100, 100, 100),
				                     (int)Color.Rgb (255, 255, 255),
				                     (int)Color.Rgb (200, 200, 200));
			}
		}

		private void OnButtonClick(object sender, EventArgs e){
			Button button = sender as Button;
			ActionInfo action = actionMap [button];
			// Cancel actions only close the panel; their callback is never invoked.
			if (!action.IsCancel) {
				action.Callback ();
			}
			this.Close ();
		}

		#region IActionBar implementation

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
			popWindow.Height = this.MeasuredHeight;
		}

		public List<ActionInfo> GetActions ()
		{
			return actionMap.Values.ToList ();
		}

		/// <summary>
		/// Takes the top and bottom colours of a gradient for the normal state and for the pressed
		/// state, and turns them into a state list drawable with a corner radius of 4.
		/// </summary>
		private void SetButtonBackground (Button button, int enabledTop, int enabledBottom, int pressedTop, int pressedBottom)
		{
			GradiantStateResourceMap gradiantMap = new GradiantStateResourceMap ();
			gradiantMap.CornerRadius = 4;
			gradiantMap.SetEnabledGradiant (enabledTop, enabledBottom);
			gradiantMap.SetPressedGradiant (pressedTop, pressedBottom);
			button.SetBackgroundDrawable (gradiantMap.ToStateListDrawable ());
		}

		public void SetActions (List<ActionInfo> actions)
		{
			// Appends buttons in list order. Calling it again adds to the existing buttons rather
			// than replacing them.
			foreach (var actionItem in actions) {
				AddButton (actionItem);
			}
		}
		#endregion
	}
}
