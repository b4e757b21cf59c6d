// Stand-in for Android.Views.View and ViewGroup of Mono.Android: a real view tree that stores what is set on it and fires its events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views.Animations;

namespace Android.Views
{
	public interface IViewParent : IJavaObject { }

	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1 << 30, AtMost = 2 << 30 }

	public class View : Java.Lang.Object
	{
		IViewParent parent;
		ViewGroup.LayoutParams layoutParameters;
		bool focused;

		public View (Context context) { Context = context; }
		public View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context { get; private set; }
		public Resources Resources => Context?.Resources;
		public IViewParent Parent => parent;
		internal void SetParent (IViewParent value) { parent = value; }

		public int Id { get; set; }
		public Java.Lang.Object Tag { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Clickable { get; set; }
		public bool Pressed { get; set; }
		public bool Selected { get; set; }
		public bool HorizontalFadingEdgeEnabled { get; set; }
		public bool VerticalFadingEdgeEnabled { get; set; }
		public bool HorizontalScrollBarEnabled { get; set; } = true;
		public bool VerticalScrollBarEnabled { get; set; } = true;
		public bool NestedScrollingEnabled { get; set; }
		/// <summary>
		/// Always null here, even for a view on screen, where Android gives the token of the window
		/// the view is attached to.
		/// </summary>
		public IBinder WindowToken => null;

		public ViewGroup.LayoutParams LayoutParameters {
			get { return layoutParameters; }
			set { layoutParameters = value; RequestLayout (); }
		}

		// Background: the last colour, drawable or resource id set.
		public Drawable Background { get; private set; }
		public Color BackgroundColor { get; private set; }
		public int BackgroundResource { get; private set; }
		/// <summary>
		/// Leaves Background null, unlike Android, which sets a ColorDrawable of this colour as the
		/// background.
		/// </summary>
		public virtual void SetBackgroundColor (Color color) { BackgroundColor = color; Background = null; BackgroundResource = 0; }
		public virtual void SetBackgroundDrawable (Drawable d) { Background = d; BackgroundResource = 0; }
		/// <summary>
		/// Loads nothing, so Background stays null, where Android sets the drawable from that
		/// resource as the background.
		/// </summary>
		public virtual void SetBackgroundResource (int resid) { BackgroundResource = resid; Background = null; }

		// Geometry.
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width => Right - Left;
		public int Height => Bottom - Top;
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public int MinimumWidth { get; private set; }
		public int MinimumHeight { get; private set; }
		public virtual void SetPadding (int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		public virtual void SetMinimumWidth (int minWidth) { MinimumWidth = minWidth; }
		public virtual void SetMinimumHeight (int minHeight) { MinimumHeight = minHeight; }
		/// <summary>
		/// The three setters below store nothing, unlike Android, where the fading edge length and
		/// the drawing flags are kept on the view.
		/// </summary>
		public virtual void SetFadingEdgeLength (int length) { }
		public virtual void SetWillNotDraw (bool willNotDraw) { }
		public virtual void SetWillNotCacheDrawing (bool willNotCacheDrawing) { }

		// Measure and layout run again only for a view that asked (RequestLayout, which goes up to its parents) or got other sizes.
		bool layoutRequested = true;
		int lastWidthSpec = -1, lastHeightSpec = -1;
		public void Measure (int widthMeasureSpec, int heightMeasureSpec)
		{
			if (!layoutRequested && widthMeasureSpec == lastWidthSpec && heightMeasureSpec == lastHeightSpec)
				return;
			lastWidthSpec = widthMeasureSpec; lastHeightSpec = heightMeasureSpec;
			OnMeasure (widthMeasureSpec, heightMeasureSpec);
		}
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			SetMeasuredDimension (DefaultSize (MinimumWidth, widthMeasureSpec), DefaultSize (MinimumHeight, heightMeasureSpec));
		}
		static int DefaultSize (int size, int spec) => MeasureSpec.GetMode (spec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize (spec);
		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }

		public void Layout (int l, int t, int r, int b)
		{
			bool changed = l != Left || t != Top || r != Right || b != Bottom;
			Left = l; Top = t; Right = r; Bottom = b;
			if (!changed && !layoutRequested)
				return;
			layoutRequested = false;
			OnLayout (changed, l, t, r, b);
		}
		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }

		public virtual void RequestLayout ()
		{
			for (View v = this; v != null; v = v.parent as View)
				v.layoutRequested = true;
			if (!inLayoutPass)
				RequestFrame ();
		}
		static bool inLayoutPass;
		public virtual void Invalidate () { RequestFrame (); }
		public virtual void PostInvalidate () { RequestFrame (); }
		protected virtual void OnDraw (Canvas canvas) { }
		public virtual void ComputeScroll () { }

		// A frame runs on the UI thread after the current work, like a device's draw pass: if the view
		// that asked is on screen (the current activity or a showing popup), each shown view of its
		// tree gets ComputeScroll (drawing itself does nothing), after a layout pass at the screen's size
		// when one of its views asked for it (again if the pass itself asked, as views added then need one).
		static readonly HashSet<View> frameRequests = new HashSet<View> ();
		void RequestFrame ()
		{
			lock (frameRequests) {
				if (frameRequests.Add (this) && frameRequests.Count == 1)
					ActivityHost.Post (RunFrame);
			}
		}
		static void RunFrame ()
		{
			View [] requested;
			lock (frameRequests) {
				requested = frameRequests.ToArray ();
				frameRequests.Clear ();
			}
			foreach (var root in requested.Select (v => v.RootView).Distinct ())
				if (root.Visibility == ViewStates.Visible && (root == ActivityHost.Current?.ContentView || Widget.PopupWindow.ShowingWindows.Any (w => w.ContentView == root)))
				{
					var screen = root.Resources.DisplayMetrics;
					inLayoutPass = true;
					for (int pass = 0; pass < 3 && root.layoutRequested; pass++) {
						root.Measure (MeasureSpec.MakeMeasureSpec (screen.WidthPixels, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec (screen.HeightPixels, MeasureSpecMode.Exactly));
						root.Layout (0, 0, screen.WidthPixels, screen.HeightPixels);
					}
					inLayoutPass = false;
					root.ComputeScrollTree ();
				}
		}
		internal virtual void ComputeScrollTree () { ComputeScroll (); }
		public View RootView {
			get {
				View root = this;
				while (root.parent is View p)
					root = p;
				return root;
			}
		}
		public virtual void BringToFront () { (parent as ViewGroup)?.BringChildToFront (this); }

		// Scrolling.
		public int ScrollX { get { return scrollX; } set { ScrollTo (value, scrollY); } }
		public int ScrollY { get { return scrollY; } set { ScrollTo (scrollX, value); } }
		int scrollX, scrollY;
		/// <summary>
		/// Requests no frame, unlike Android, which also invalidates the view after its scroll
		/// position changes.
		/// </summary>
		public virtual void ScrollTo (int x, int y)
		{
			if (x == scrollX && y == scrollY)
				return;
			int oldX = scrollX, oldY = scrollY;
			scrollX = x; scrollY = y;
			OnScrollChanged (x, y, oldX, oldY);
		}
		protected virtual void OnScrollChanged (int l, int t, int oldl, int oldt) { }

		// An animation ends at once: start, final frame, end.
		public virtual void StartAnimation (Animations.Animation animation) { animation.RunToEnd (); }

		// Clicks, touches, keys and focus.
		public event EventHandler Click;
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		IOnTouchListener touchListener;
		public virtual void SetOnTouchListener (IOnTouchListener l) { touchListener = l; }

		public bool HasOnClickListeners => Click != null;
		public virtual bool PerformClick ()
		{
			if (Click == null)
				return false;
			Click (this, EventArgs.Empty);
			return true;
		}

		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			if (Enabled && touchListener != null && touchListener.OnTouch (this, e))
				return true;
			if (Enabled && Touch != null) {
				var args = new TouchEventArgs (true, e);
				Touch (this, args);
				if (args.Handled)
					return true;
			}
			return OnTouchEvent (e);
		}

		public virtual bool OnTouchEvent (MotionEvent e)
		{
			// A view made by a Java class of its own (a library widget) takes its touches there.
			if (JNIEnv.OnTouchEvent (Handle, e) is bool taken)
				return taken;
			// A disabled view returns false here, where Android still consumes the touches of a
			// disabled clickable view; and an Up clicks even with no Down before it, where Android
			// clicks only a view that is pressed.
			if (!Enabled || !(Clickable || Click != null))
				return false;
			if (e.Action == MotionEventActions.Down)
				Pressed = true;
			else if (e.Action == MotionEventActions.Cancel)
				Pressed = false;
			else if (e.Action == MotionEventActions.Up) {
				Pressed = false;
				PerformClick ();
			}
			return true;
		}

		public virtual bool DispatchKeyEventPreIme (KeyEvent e) => false;

		public virtual bool RequestFocus ()
		{
			// Only the view's own visibility and Enabled are checked: Android also refuses a view
			// that is not focusable.
			if (Visibility != ViewStates.Visible || !Enabled)
				return false;
			var old = RootView.FindFocus ();
			if (old == this)
				return true;
			if (old != null) {
				old.focused = false;
				old.FocusChange?.Invoke (old, new FocusChangeEventArgs (true, false));
			}
			focused = true;
			FocusChange?.Invoke (this, new FocusChangeEventArgs (true, true));
			return true;
		}

		public virtual View FindFocus () => focused ? this : null;

		public T FindViewById<T> (int id) where T : View => FindViewTraversal (id) as T;
		internal virtual View FindViewTraversal (int id) => Id == id ? this : null;

		public virtual void OnRestoreInstanceState (IParcelable state) { }

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; private set; }
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs (bool handled, bool hasFocus) { Handled = handled; HasFocus = hasFocus; }
			public bool Handled { get; set; }
			public bool HasFocus { get; private set; }
		}

		public interface IOnTouchListener : IJavaObject
		{
			bool OnTouch (View v, MotionEvent e);
		}

		public static class MeasureSpec
		{
			const int ModeMask = 3 << 30;
			public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
			public static int GetSize (int measureSpec) => measureSpec & ~ModeMask;
			public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
		}
	}

	public abstract class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }

		public int ChildCount => children.Count;
		public virtual View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		public int IndexOfChild (View child) => children.IndexOf (child);

		public virtual void AddView (View child) { AddView (child, -1); }
		/// <summary>
		/// A child that already has a parent is moved out of it, and an index beyond the end or
		/// below -1 appends, where Android throws in both cases.
		/// </summary>
		public virtual void AddView (View child, int index)
		{
			(child.Parent as ViewGroup)?.RemoveView (child);
			if (index < 0 || index > children.Count)
				index = children.Count;
			children.Insert (index, child);
			child.SetParent (this);
			RequestLayout ();
		}

		public virtual void RemoveView (View view)
		{
			if (children.Remove (view))
				view.SetParent (null);
			RequestLayout ();
		}
		public virtual void RemoveViewAt (int index) { RemoveView (children [index]); }
		public virtual void RemoveAllViews ()
		{
			foreach (var c in children)
				c.SetParent (null);
			children.Clear ();
			RequestLayout ();
		}

		internal void BringChildToFront (View child)
		{
			if (children.Remove (child))
				children.Add (child);
		}

		public virtual void SetClipChildren (bool clipChildren) { }

		// Each shown child gets the parent's size, or its own fixed size, and sits at the parent's top left.
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			// Android's ViewGroup does not measure its children in OnMeasure; here each shown
			// child gets a spec from its LayoutParameters (WrapContent when they are null):
			// MatchParent (-1) gives the parent's measured size as Exactly, WrapContent (-2) gives
			// it as AtMost, and a fixed size of, say, 40 gives 40 as Exactly.
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
			int Spec (int size, int parentSize) => MeasureSpec.MakeMeasureSpec (size >= 0 ? size : parentSize, size == LayoutParams.WrapContent ? MeasureSpecMode.AtMost : MeasureSpecMode.Exactly);
			foreach (var c in children.Where (c => c.Visibility != ViewStates.Gone))
				c.Measure (Spec (c.LayoutParameters?.Width ?? LayoutParams.WrapContent, MeasuredWidth), Spec (c.LayoutParameters?.Height ?? LayoutParams.WrapContent, MeasuredHeight));
		}
		protected void LayoutChildren ()
		{
			foreach (var c in children.Where (c => c.Visibility != ViewStates.Gone))
				c.Layout (0, 0, c.MeasuredWidth, c.MeasuredHeight);
		}

		protected abstract override void OnLayout (bool changed, int l, int t, int r, int b);

		public override View FindFocus () => base.FindFocus () ?? children.Select (c => c.FindFocus ()).FirstOrDefault (f => f != null);
		internal override void ComputeScrollTree ()
		{
			base.ComputeScrollTree ();
			foreach (var c in children.ToArray ())
				if (c.Visibility == ViewStates.Visible)
					c.ComputeScrollTree ();
		}
		internal override View FindViewTraversal (int id) => base.FindViewTraversal (id) ?? children.Select (c => c.FindViewTraversal (id)).FirstOrDefault (v => v != null);

		public class LayoutParams : Java.Lang.Object
		{
			public const int FillParent = -1;
			public const int MatchParent = -1;
			public const int WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public LayoutParams (LayoutParams source) : this (source.Width, source.Height) { }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			public MarginLayoutParams (LayoutParams source) : base (source)
			{
				if (source is MarginLayoutParams m)
					SetMargins (m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
			}
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public virtual void SetMargins (int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}
}
