/*
 * EditText that implements IInputBox. It listens to its own editor actions and raises
 * ValueEditDone when the user finishes with a Done-type IME action or the Enter key. The
 * interface's placeholder, edit permission and text map directly onto Hint, Enabled and Text.
 * HideKeyboardOnDone subscribes a handler that hides the soft keyboard on that same event.
 */
using System;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Content;
using Android.Widget;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{	
	public class InputBox : EditText,TextView.IOnEditorActionListener, IInputBox
	{
		#region Initialization

		public InputBox (Context context) : base(context)
		{
			// The box is its own editor-action listener, so every IME action and Enter press comes
			// through OnEditorAction.
			SetOnEditorActionListener(this);
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
		}

		#endregion

		#region Public members
		/// <summary>
		/// Each call adds another subscription, so calling it twice hides the keyboard twice per
		/// Done.
		/// </summary>
		public void HideKeyboardOnDone()
		{
			ValueEditDone += HandleValueEditDone;
		}
		#endregion

		#region Private members

		void HandleValueEditDone (IInputBox obj)
		{
			Context.HideSoftKeyboard();
		}

		/// <summary>
		/// Returns true only when a Done/Enter action was passed to subscribers. With no subscriber
		/// it returns false, so Android's default handling of the action still runs.
		/// </summary>
		public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
		{
			if (IsDoneOrEnter(actionId, e) && ValueEditDone != null) {

				ValueEditDone ((IInputBox)this);
				return true;

			}
			return false;
		}

		bool IsDoneOrEnter(Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
		{
			if (actionId != Android.Views.InputMethods.ImeAction.ImeNull &&
				actionId != Android.Views.InputMethods.ImeAction.Unspecified)
				return true;
			// Unspecified comes from a hardware Enter key, so only its key-down counts, and one
			// press fires once; without a key event it is a soft keyboard action and counts as done.
			if (actionId == Android.Views.InputMethods.ImeAction.Unspecified &&
				(e == null || e.Action == Android.Views.KeyEventActions.Down))
				return true;
			return false;

		}
		#endregion

		#region IInputBox implementation

		public event Action<IInputBox> ValueEditDone;
		public event Action<IInputBox> ValueChanged;

		public string PlaceHolder {
			get { return Hint; } 
			set { Hint = value; }
		}

		public bool AllowEdition {
			get { return Enabled; }
			set { Enabled = value; }
		}

		string IInputBox.Text {
			get { return Text; }
			set { Text = value; }
		}
		#endregion
	}
}
