// Stand-in for the layouts and containers of Android.Widget in Mono.Android: they keep their children and the layout parameters set on them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Views.Animations;

namespace Android.Widget
{
	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public enum LayoutRules
	{
		LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8,
		AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { LayoutChildren (); }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
		public Orientation Orientation { get; set; }
		public GravityFlags Gravity { get; private set; }
		public virtual void SetGravity (GravityFlags gravity) { Gravity = gravity; }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { LayoutChildren (); }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, float weight) : base (width, height) { Weight = weight; }
			public float Weight { get; set; }
		}
	}

	public class TableLayout : LinearLayout
	{
		public TableLayout (Context context) : base (context) { Orientation = Orientation.Vertical; }
	}

	public class TableRow : LinearLayout
	{
		public TableRow (Context context) : base (context) { }
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
		public GravityFlags Gravity { get; private set; }
		public virtual void SetGravity (GravityFlags gravity) { Gravity = gravity; }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { LayoutChildren (); }

		public new class LayoutParams : MarginLayoutParams
		{
			// Per rule: 0 unset, -1 (true) for parent rules, else the anchor view's id.
			readonly int [] rules = new int [16];
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public virtual void AddRule (LayoutRules verb) { rules [(int)verb] = -1; }
			public virtual void AddRule (LayoutRules verb, int anchor) { rules [(int)verb] = anchor; }
			public int [] GetRules () => rules;
		}
	}

	public class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout (Context context) : base (context) { }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { LayoutChildren (); }

		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int width, int height, int x, int y) : base (width, height) { X = x; Y = y; }
			public int X { get; set; }
			public int Y { get; set; }
		}
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView (Context context) : base (context) { }
		public bool FillViewport { get; set; }
	}

	// Shows one child at a time: the others are Gone.
	public class ViewAnimator : FrameLayout
	{
		int whichChild;
		public ViewAnimator (Context context) : base (context) { }

		/// <summary>
		/// The animations are loaded and kept, but DisplayedChild switches children at once without
		/// playing them, and SetAnimateFirstView is ignored.
		/// </summary>
		public Views.Animations.Animation InAnimation { get; private set; }
		public Views.Animations.Animation OutAnimation { get; private set; }
		public virtual void SetAnimateFirstView (bool animate) { }
		public virtual void SetInAnimation (Context context, int resourceID) { InAnimation = AnimationUtils.LoadAnimation (context, resourceID); }
		public virtual void SetOutAnimation (Context context, int resourceID) { OutAnimation = AnimationUtils.LoadAnimation (context, resourceID); }

		public int DisplayedChild {
			get { return whichChild; }
			set {
				whichChild = value >= ChildCount ? 0 : value < 0 ? Math.Max (0, ChildCount - 1) : value;
				for (int i = 0; i < ChildCount; i++)
					GetChildAt (i).Visibility = i == whichChild ? ViewStates.Visible : ViewStates.Gone;
			}
		}
		public virtual void ShowNext () { DisplayedChild = whichChild + 1; }
		public virtual void ShowPrevious () { DisplayedChild = whichChild - 1; }

		public override void AddView (View child, int index)
		{
			base.AddView (child, index);
			child.Visibility = ChildCount == 1 ? ViewStates.Visible : ViewStates.Gone;
			if (index >= 0 && whichChild >= index)
				DisplayedChild = whichChild + 1;
		}
		public override void RemoveView (View view)
		{
			int index = IndexOfChild (view);
			base.RemoveView (view);
			if (index >= 0 && ChildCount > 0 && (index < whichChild || whichChild >= ChildCount))
				DisplayedChild = Math.Max (0, whichChild - 1);
			else if (ChildCount == 0)
				whichChild = 0;
		}
		public override void RemoveAllViews () { base.RemoveAllViews (); whichChild = 0; }
	}

	public class ViewFlipper : ViewAnimator
	{
		public ViewFlipper (Context context) : base (context) { }
		public bool AutoStart { get; set; }
		public int FlipInterval { get; private set; } = 3000;
		public bool IsFlipping { get; private set; }
		public virtual void SetFlipInterval (int milliseconds) { FlipInterval = milliseconds; }
		/// <summary>
		/// StartFlipping only sets IsFlipping: no timer advances the children every FlipInterval as
		/// on Android, and AutoStart starts nothing.
		/// </summary>
		public virtual void StartFlipping () { IsFlipping = true; }
		public virtual void StopFlipping () { IsFlipping = false; }
	}

	// A window above the activity; the ones showing are listed in ShowingWindows, the top one last.
	public class PopupWindow : Java.Lang.Object
	{
		static readonly List<PopupWindow> showing = new List<PopupWindow> ();
		public static IList<PopupWindow> ShowingWindows => showing.AsReadOnly ();

		public PopupWindow (View contentView) : this (contentView, 0, 0) { }
		public PopupWindow (View contentView, int width, int height) { ContentView = contentView; Width = width; Height = height; }

		public View ContentView { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public bool Focusable { get; set; }
		public int AnimationStyle { get; set; } = -1;
		public bool IsShowing => showing.Contains (this);

		/// <summary>
		/// The parent, gravity and offsets are ignored here; Android places the window at that
		/// spot.
		/// </summary>
		public virtual void ShowAtLocation (View parent, GravityFlags gravity, int x, int y)
		{
			if (!IsShowing)
				showing.Add (this);
		}
		public virtual void Dismiss () { showing.Remove (this); }
	}

	// Scrolls jump to their end: the next ComputeScrollOffset reports the final position once.
	public class Scroller : Java.Lang.Object
	{
		const float Deceleration = 2000f;
		public Scroller (Context context) { }
		public Scroller (Context context, IInterpolator interpolator) { }

		public bool IsFinished { get; private set; } = true;
		public int CurrX { get; private set; }
		public int CurrY { get; private set; }
		public int FinalX { get; private set; }
		public int FinalY { get; private set; }

		/// <summary>
		/// The duration is ignored, since the scroll ends on the next ComputeScrollOffset.
		/// </summary>
		public void StartScroll (int startX, int startY, int dx, int dy, int duration)
		{
			CurrX = startX; CurrY = startY; FinalX = startX + dx; FinalY = startY + dy;
			IsFinished = false;
		}

		public void Fling (int startX, int startY, int velocityX, int velocityY, int minX, int maxX, int minY, int maxY)
		{
			// Fling distance here is v squared over twice 2000, with v's sign, so 2000 px/s
			// travels 1000 px before clamping to the bounds; Android's Scroller follows its own
			// friction curve instead.
			int Distance (int v) => (int)(Math.Sign (v) * (float)v * v / (2 * Deceleration));
			StartScroll (startX, startY, 0, 0, 0);
			FinalX = Math.Max (minX, Math.Min (maxX, startX + Distance (velocityX)));
			FinalY = Math.Max (minY, Math.Min (maxY, startY + Distance (velocityY)));
		}

		public bool ComputeScrollOffset ()
		{
			if (IsFinished)
				return false;
			AbortAnimation ();
			return true;
		}

		public void AbortAnimation () { CurrX = FinalX; CurrY = FinalY; IsFinished = true; }
	}
}
