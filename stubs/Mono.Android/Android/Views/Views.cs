// Stand-in for the rest of Android.Views of Mono.Android: events, gestures, window, display, surface and layout inflation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	[Flags]
	public enum GravityFlags { Left = 3, Right = 5, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17 }

	public enum KeyEventActions { Down = 0, Up = 1 }
	public enum Keycode { Back = 4 }
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }
	public enum MetaKeyStates { None = 0 }
	public enum SurfaceType { PushBuffers = 3 }
	public enum WindowFeatures { NoTitle = 1 }
	[Flags]
	public enum WindowManagerFlags { Fullscreen = 1024 }

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent (KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
		public KeyEventActions Action { get; private set; }
		public Keycode KeyCode { get; private set; }
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		/// <summary>
		/// Obtain drops downTime and metaState here, and RawX and RawY just equal X and Y, while
		/// Android keeps both and gives raw screen coordinates apart from the view-relative ones.
		/// </summary>
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
			=> new MotionEvent { EventTime = eventTime, Action = action, X = x, Y = y };
		public long EventTime { get; private set; }
		public MotionEventActions Action { get; private set; }
		public float X { get; private set; }
		public float Y { get; private set; }
		public float RawX => X;
		public float RawY => Y;
		public float GetX () => X;
	}

	// Turns down/move/up sequences into the listener's tap, scroll and fling callbacks.
	public class GestureDetector : Java.Lang.Object
	{
		/// <summary>
		/// Slop and fling velocity are fixed pixel values here, while Android takes them from
		/// ViewConfiguration for the display; velocity here is the average over the whole gesture
		/// rather than a VelocityTracker estimate.
		/// </summary>
		const float TouchSlop = 8, MinFlingVelocity = 50;
		readonly IOnGestureListener listener;
		MotionEvent down, last;
		bool moved;

		public GestureDetector (Context context, IOnGestureListener listener) { this.listener = listener; }

		public virtual bool OnTouchEvent (MotionEvent e)
		{
			switch (e.Action) {
			case MotionEventActions.Down:
				down = last = e; moved = false;
				bool handled = listener.OnDown (e);
				// OnShowPress fires at once on Down here, whereas Android waits a short tap
				// timeout and skips it if the finger moves first.
				listener.OnShowPress (e);
				return handled;
			case MotionEventActions.Move:
				if (down == null)
					return false;
				moved |= OutOfSlop (e);
				if (!moved)
					return false;
				float dx = last.X - e.X, dy = last.Y - e.Y;
				last = e;
				return listener.OnScroll (down, e, dx, dy);
			case MotionEventActions.Up:
				if (down == null)
					return false;
				var start = down;
				moved |= OutOfSlop (e);
				down = null;
				if (!moved)
					return listener.OnSingleTapUp (e);
				float seconds = Math.Max (1, e.EventTime - start.EventTime) / 1000f;
				float vx = (e.X - start.X) / seconds, vy = (e.Y - start.Y) / seconds;
				// A finger that rests before it lifts does not fling.
				return (Math.Abs (vx) > MinFlingVelocity || Math.Abs (vy) > MinFlingVelocity) && e.EventTime - last.EventTime < 100 && listener.OnFling (start, e, vx, vy);
			default:
				down = null;
				return false;
			}
		}

		bool OutOfSlop (MotionEvent e) => Math.Abs (e.X - down.X) > TouchSlop || Math.Abs (e.Y - down.Y) > TouchSlop;

		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown (MotionEvent e);
			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress (MotionEvent e);
			bool OnSingleTapUp (MotionEvent e);
		}

		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown (MotionEvent e) => false;
			public virtual bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual void OnShowPress (MotionEvent e) { }
			public virtual bool OnSingleTapUp (MotionEvent e) => false;
		}
	}

	public class Display : Java.Lang.Object
	{
		public Display (int width, int height) { Width = width; Height = height; }
		public int Width { get; private set; }
		public int Height { get; private set; }
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent) { }
		public WindowManagerFlags Flags { get; set; }
	}

	public class Window : Java.Lang.Object
	{
		public Window (Context context) { }
		public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams ();
		public virtual void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask) { Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask); }
		public bool RequestFeature (WindowFeatures featureId) => true;
	}

	public interface ISurfaceHolderCallback : IJavaObject
	{
		void SurfaceChanged (ISurfaceHolder holder, Format format, int width, int height);
		void SurfaceCreated (ISurfaceHolder holder);
		void SurfaceDestroyed (ISurfaceHolder holder);
	}

	public interface ISurfaceHolder : IJavaObject
	{
		void AddCallback (ISurfaceHolderCallback callback);
		void SetType (SurfaceType type);
	}

	public class SurfaceView : View
	{
		public SurfaceView (Context context) : base (context) { Holder = new SurfaceHolder (); }
		public ISurfaceHolder Holder { get; private set; }

		/// <summary>
		/// Nothing calls the callbacks added here, so SurfaceCreated, SurfaceChanged and
		/// SurfaceDestroyed never fire, unlike Android, which calls them as the surface comes and
		/// goes.
		/// </summary>
		class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
		{
			internal readonly List<ISurfaceHolderCallback> Callbacks = new List<ISurfaceHolderCallback> ();
			internal SurfaceType Type;
			public void AddCallback (ISurfaceHolderCallback callback) { Callbacks.Add (callback); }
			public void SetType (SurfaceType type) { Type = type; }
		}
	}

	// Builds views from Resources/layout/<name>.xml beside the app assembly (the context's): the element
	// name gives the view class, android:id the id (through the app's Resource class), layout_width/height the size.
	public class LayoutInflater : Java.Lang.Object
	{
		const string AndroidNs = "http://schemas.android.com/apk/res/android";
		readonly Context context;

		LayoutInflater (Context context) { this.context = context; }

		public static LayoutInflater FromContext (Context context) => new LayoutInflater (context);

		public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var resourceClass = context.GetType ().Assembly.GetTypes ().First (t => t.Name == "Resource" && t.GetNestedType ("Layout") != null);
			var name = resourceClass.GetNestedType ("Layout").GetFields ().First (f => f.IsLiteral && (int)f.GetRawConstantValue () == resource).Name;
			var file = System.IO.Path.Combine (System.IO.Path.GetDirectoryName (resourceClass.Assembly.Location), "Resources", "layout", name + ".xml");
			var view = Create (XDocument.Load (file).Root, root, resourceClass.GetNestedType ("Id"));
			if (root == null || !attachToRoot)
				return view;
			root.AddView (view);
			return root;
		}

		View Create (XElement element, ViewGroup parent, Type ids)
		{
			var type = typeof (View).Assembly.GetType ("Android.Widget." + element.Name.LocalName) ?? typeof (View).Assembly.GetType ("Android.Views." + element.Name.LocalName);
			var view = (View)Activator.CreateInstance (type, context);
			string Attr (string n) => (string)element.Attribute (XName.Get (n, AndroidNs));
			var id = Attr ("id");
			if (id != null)
				view.Id = (int)ids.GetField (id.Substring (id.IndexOf ('/') + 1)).GetRawConstantValue ();
			int w = Size (Attr ("layout_width")), h = Size (Attr ("layout_height"));
			view.LayoutParameters = parent is Android.Widget.RelativeLayout ? new Android.Widget.RelativeLayout.LayoutParams (w, h)
				: parent is Android.Widget.LinearLayout ? new Android.Widget.LinearLayout.LayoutParams (w, h) : new ViewGroup.LayoutParams (w, h);
			foreach (var child in element.Elements ())
				((ViewGroup)view).AddView (Create (child, (ViewGroup)view, ids));
			return view;
		}

		/// <summary>
		/// Any value but match_parent or fill_parent, such as 100dp, becomes WrapContent here,
		/// while Android keeps fixed dimensions.
		/// </summary>
		static int Size (string value) => value == "match_parent" || value == "fill_parent" ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent;
	}
}
