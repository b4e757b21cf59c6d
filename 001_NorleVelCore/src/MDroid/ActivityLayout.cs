/*
 * Root RelativeLayout that fills its parent. While PreProcessBackKey is set, it turns a full
 * back-key press into a call to that action.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Graphics;

namespace NorleVel.Core.MDroid
{
	public class ActivityLayout : RelativeLayout 
	{
		bool backDownReceived = false;
		public ActivityLayout(Context ctx) : base(ctx)	
		{
			this.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
		}

		public Action PreProcessBackKey { get; set; }



		/// <summary>
		/// The action runs only on a Back key-up that follows a Back key-down seen here. A stray
		/// key-up, or any other key in between, resets the flag and fires nothing.
		/// </summary>
		public override bool DispatchKeyEventPreIme (KeyEvent e)
		{

			// While the action is set, pre-IME back keys are consumed; other keys pass through.
			if (PreProcessBackKey != null) {
				if (e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Down) {
					backDownReceived = true;
					return true;
				}
				if (e.KeyCode == Keycode.Back) {
					if (backDownReceived && e.Action == KeyEventActions.Up) {
						PreProcessBackKey ();
					}
					backDownReceived = false;
					return true;
				}
			}
			backDownReceived = false;
			return base.DispatchKeyEventPreIme (e);
		}



	}
}
