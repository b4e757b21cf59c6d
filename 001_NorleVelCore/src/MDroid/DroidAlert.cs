/*
 * Shows Android alert dialogs over the running activity and reports the pressed button through the
 * Dismissed event. Each button gets a ButtonClickListener carrying an index: 0 for the negative
 * (cancel) button, 1 for the positive button and higher numbers for further choices. ButtonClicked
 * turns that index into an AlertChoice, so the positive button becomes choice 0. Nothing is shown
 * when the application has no running activity.
 */
using System;
using NorleVel.Core.DeviceAdapter;
using Android.App;
using Android.Content;

namespace NorleVel.Core.MDroid
{
	public class DroidAlert : IAlertView
	{
		public DroidAlert ()
		{
		}

		/// <summary>
		/// The Java.Lang.Object base lets this C# listener be handed to the Android dialog builder.
		/// It only forwards its fixed index to the owning alert.
		/// </summary>
		private class ButtonClickListener : Java.Lang.Object, IDialogInterfaceOnClickListener
		{
			private int index;
			private DroidAlert parent;

			public ButtonClickListener (int index, DroidAlert parent)
			{
				this.index = index;
				this.parent = parent;
			}

			public void OnClick (IDialogInterface dialog, int which)
			{
				parent.ButtonClicked (index);
			}
		}

		#region IAlertView implementation with events
		public event Action<IAlertView, AlertChoice> Dismissed;

		public void Show (string title, string message)
		{
			Activity currentActivity = ((IApplication)Application.Context).RunningActivity;
			if (currentActivity != null) {
				AlertDialog.Builder alert = new AlertDialog.Builder (currentActivity);
				alert.SetTitle (title);
				alert.SetMessage (message);
				// The OK button uses index 1, so it is reported as AlertChoice(false, 0).
				alert.SetPositiveButton ("OK", new ButtonClickListener (1, this));
				AlertDialog dialog = alert.Create ();
				dialog.Show ();
			}
		}

		public void Show (string message)
		{
			// The single OK button is passed as the positive button, with no title and no cancel
			// button.
			ShowWithChoices (string.Empty, message, "OK", null, null);
		}

		public void ShowWithChoices (string message, string cancel, string accept)
		{
			// The accept text becomes the positive button and the cancel text the negative one.
			ShowWithChoices (string.Empty, message, accept, cancel, null);
		}

		public void ShowWithChoices (string title, string message, string cancel, string[] otherChoices)
		{
			ShowWithChoices (title, message, null, cancel, otherChoices);
		}

		private void ShowWithChoices (string title, string message, string positive, string negative, string[] otherChoices)
		{
			Activity currentActivity = ((IApplication)Application.Context).RunningActivity;
			if (currentActivity != null) {
				AlertDialog.Builder alert = new AlertDialog.Builder (currentActivity);
				if(!string.IsNullOrEmpty(title)){
					alert.SetTitle (title);
				}
				alert.SetMessage (message);
				if(!string.IsNullOrEmpty(negative)){
					alert.SetNegativeButton (negative, new ButtonClickListener (0, this));
				}
				// Indices from 1 upward number the positive button first, if there is one, then
				// each extra choice.
				int buttonIndex = 1;
				if (!string.IsNullOrEmpty(positive)) {
					alert.SetPositiveButton (positive, new ButtonClickListener (buttonIndex, this));
					buttonIndex++;
				}
				if (otherChoices != null && otherChoices.Length > 0) {
					for (int i = 0; i < otherChoices.Length; i++) {
						alert.SetNeutralButton (otherChoices[i], new ButtonClickListener (buttonIndex, this));
						buttonIndex++;
					}
				}
				AlertDialog dialog = alert.Create ();
				dialog.Show ();
			}
		}
		#endregion

		public void ButtonClicked (int index)
		{
			if(Dismissed != null){
				bool isCancel = (index == 0);
				// Index 0 gives AlertChoice(true, -1). Index 2, the first extra choice after a
				// positive button, gives AlertChoice(false, 1). Without subscribers the click is
				// dropped.
				Dismissed (this, new AlertChoice (isCancel, index-1));
			}
		}
	}
}
