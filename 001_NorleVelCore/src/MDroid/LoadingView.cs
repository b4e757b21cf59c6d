/*
 * Covers a parent layout with a loading indicator: a message line above an indeterminate spinner,
 * centered on a dimmed backdrop. Start saves and zeroes the parent's padding, then places the
 * overlay in the parent so it can cover that area. Stop removes the overlay and puts the padding
 * back. ShowSpinnerOnly switches between two forms: a dimmed, tappable one with text, and a
 * transparent, spinner-only one that does not take taps.
 */
using System;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.Mobile;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Util;

namespace NorleVel.Core.MDroid
{
	public class LoadingView : RelativeLayout, IActivityView
	{
		private TextView messageText;
		private ProgressBar progress;
		private RelativeLayout parentLayout;
		private RelativeLayout messageLayout;
		private bool showSpinnerOnly;
		private LayoutPadding savedPadding;

		public LoadingView (Context ctx,RelativeLayout parentLayout) : base(ctx)
		{
			this.parentLayout = parentLayout;

			messageLayout = new RelativeLayout (ctx);
			messageLayout.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
			this.Center (messageLayout);
			this.Click += HandleClick;

			messageText = new TextView (ctx);
			messageText.SetTextColor (Color.White);
			messageText.SetTextSize (ComplexUnitType.Dip, 20);
			messageText.Gravity = GravityFlags.Center;
			messageText.SetPadding (10.Dip(), 0, 10.Dip(), 0);
			messageLayout.CenterOnTop (messageText,0);

			progress = new ProgressBar (ctx);
			progress.Indeterminate = true;
			messageLayout.CenterUnder (progress, messageText, 5);

			// Applies the default full form, so the text visibility, backdrop and clickability are
			// set before first use.
			ShowSpinnerOnly = false;

			this.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
		}


		private void HandleClick (object sender, EventArgs e)
		{
			if (OnTap != null) {
				OnTap ();
			}
		}

		#region IActivityView implementation

		public bool ShowSpinnerOnly {
			get {
				return this.showSpinnerOnly;
			}
			set {
				this.showSpinnerOnly = value;
				messageText.Visibility = showSpinnerOnly ? ViewStates.Gone : ViewStates.Visible;
				// When the overlay is not clickable, HandleClick is not called and taps reach the
				// views beneath.
				this.Clickable = !showSpinnerOnly;
				if (showSpinnerOnly) {
					this.SetBackgroundColor (Color.Transparent);
				} else {
					this.SetBackgroundColor (Color.Argb (160, 0, 0, 0));
					this.SetMinimumHeight (this.Context.GetScreenHeight ());
				}
			}
		}

		public Action OnTap {
			get;
			set;
		}

		public void StartLoadProcessing (Action processing)
		{
			// The work is handed to DelayedTask with DroidMainThread and the value 50 rather than
			// run directly.
			DelayedTask delay = new DelayedTask (DroidMainThread.SharedInstance,x => processing ());
			delay.Invoke (null,50);
		}

		public void Start (string title, string message)
		{
			this.messageText.Text = message;
			// In spinner-only mode the overlay takes the parent's measured size. Before the parent
			// is measured, the full-parent layout params from the constructor stay in place.
			if (ShowSpinnerOnly && parentLayout.MeasuredWidth > 0 && parentLayout.MeasuredHeight > 0) {
				this.LayoutParameters = new RelativeLayout.LayoutParams (parentLayout.MeasuredWidth, parentLayout.MeasuredHeight);
			}
			this.savedPadding = new LayoutPadding ();
			this.savedPadding.ResetAndSaveFrom (parentLayout);
			this.parentLayout.CenterOnTop (this,0);
		}

		public void Start (string message)
		{
			Start (string.Empty, message);
		}

		public void Stop ()
		{
			this.parentLayout.RemoveView (this);
			// This is null when Start was never called, so no padding is restored.
			if (this.savedPadding != null) {
				this.savedPadding.RestoreTo (this.parentLayout);
			}
		}
		#endregion

		class LayoutPadding
		{
			int left = 0;
			int top = 0;
			int right = 0;
			int bottom = 0;

			/// <summary>
			/// Records the four paddings, then sets them all to 0. For example, paddings of 10, 20,
			/// 10, 20 are saved here and given back later by RestoreTo.
			/// </summary>
			public void ResetAndSaveFrom (View aView)
			{
				left = aView.PaddingLeft;
				top = aView.PaddingTop;
				right = aView.PaddingRight;
				bottom = aView.PaddingBottom;
				aView.SetPadding (0, 0, 0, 0);
			}

			public void RestoreTo (View aView)
			{
				aView.SetPadding (left, top, right, bottom);
			}
		}
	}
}
