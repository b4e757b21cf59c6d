/*
 * Slide-down-to-hide and slide-up-to-show translations for a view, each over its own measured
 * height for a given duration. FillAfter keeps the view at the end position after the animation.
 * Only HideDown reports completion, through the nested listener that invokes a callback when the
 * animation ends.
 */
using System;
using Android.Views;
using Android.Views.Animations;

namespace NorleVel.Core.MDroid
{
	public static class ViewAnimations
	{
		#region Hide And Show

		public static void HideDown(View aView, int durationMs, Action onEnded)
		{
			// Moves from 0 to the measured height in pixels, downward. A view not yet measured has
			// height 0 and does not move.
			var anim =new TranslateAnimation(0f,0f,0f,aView.MeasuredHeight);
			anim.Duration = durationMs;
			anim.FillAfter = true;
			anim.SetAnimationListener(new AnimationListener(onEnded));
			aView.StartAnimation (anim);

		}

		public static void ShowUp(View aView, int durationMs)
		{
			var anim =new TranslateAnimation(0f,0f,aView.MeasuredHeight,0f);
			anim.Duration = durationMs;
			anim.FillAfter = true;
			aView.StartAnimation (anim);
		}

		#endregion

		#region Nested Classes

		/// <summary>
		/// Invokes the callback when the animation ends, and does nothing when it is null.
		/// </summary>
		public class AnimationListener: Java.Lang.Object, Animation.IAnimationListener {
			Action onEnded;
			public AnimationListener (Action onEnded)
			{
				this.onEnded = onEnded;
			}
			public void OnAnimationEnd (Animation animation)
			{
				if (onEnded !=null)
					onEnded();

			}

			public void OnAnimationRepeat (Animation animation)
			{

			}

			public void OnAnimationStart (Animation animation)
			{

			}
		}

		#endregion
	}
}
