// Stand-in for Android.Views.Animations of Mono.Android: animations that end at once and tell their listeners.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views.Animations
{
	public interface IInterpolator : IJavaObject
	{
		float GetInterpolation (float input);
	}

	public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		readonly float factor;
		public DecelerateInterpolator (float factor) { this.factor = factor; }
		public float GetInterpolation (float input) => factor == 1f ? 1f - (1f - input) * (1f - input) : (float)(1.0 - Math.Pow (1.0 - input, 2 * factor));
	}

	public class Transformation : Java.Lang.Object { }

	public abstract class Animation : Java.Lang.Object
	{
		IAnimationListener listener;

		public long Duration { get; set; }
		public bool FillAfter { get; set; }
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		public virtual void SetAnimationListener (IAnimationListener listener) { this.listener = listener; }
		public virtual bool WillChangeBounds () => true;
		protected virtual void ApplyTransformation (float interpolatedTime, Transformation t) { }

		// Runs the whole animation in one go: start, the final frame, end.
		internal void RunToEnd ()
		{
			listener?.OnAnimationStart (this);
			ApplyTransformation (1f, new Transformation ());
			listener?.OnAnimationEnd (this);
			AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
		}

		public class AnimationEndEventArgs : EventArgs
		{
			public AnimationEndEventArgs (Animation animation) { Animation = animation; }
			public Animation Animation { get; private set; }
		}

		public interface IAnimationListener : IJavaObject
		{
			void OnAnimationEnd (Animation animation);
			void OnAnimationRepeat (Animation animation);
			void OnAnimationStart (Animation animation);
		}
	}

	public class TranslateAnimation : Animation
	{
		public TranslateAnimation (float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
		{
			FromXDelta = fromXDelta; ToXDelta = toXDelta; FromYDelta = fromYDelta; ToYDelta = toYDelta;
		}
		public float FromXDelta { get; private set; }
		public float ToXDelta { get; private set; }
		public float FromYDelta { get; private set; }
		public float ToYDelta { get; private set; }
	}

	// An animation resource: nothing to show, it only ends.
	public class AnimationUtils : Java.Lang.Object
	{
		/// <summary>
		/// Reads no resource: the id is only kept, and the animation it gives changes nothing,
		/// where Android inflates the animation defined in that resource.
		/// </summary>
		public static Animation LoadAnimation (Context context, int id) => new ResourceAnimation (id);

		class ResourceAnimation : Animation
		{
			public ResourceAnimation (int id) { Id = id; }
			public int Id { get; private set; }
		}
	}
}
