// Stand-in for the text, button, image and progress widgets of Android.Widget in Mono.Android: they store what is set and fire their events.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public class TextView : View
	{
		string text = "";
		IOnEditorActionListener editorActionListener;

		public TextView (Context context) : base (context) { }

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public string Text {
			get { return text; }
			set {
				int before = text.Length;
				text = value ?? "";
				TextChanged?.Invoke (this, new TextChangedEventArgs (text, 0, before, text.Length));
			}
		}
		public string Hint { get; set; }
		public GravityFlags Gravity { get; set; }
		public ImeAction ImeOptions { get; set; }
		public InputTypes InputType { get; set; }
		public TextUtils.TruncateAt Ellipsize { get; set; }
		public Typeface Typeface { get; set; }
		public TypefaceStyle TypefaceStyle { get; private set; }
		public float TextSize { get; set; }
		public Color TextColor { get; private set; }
		public ColorStateList TextColors { get; private set; }
		public int MaxLines { get; private set; } = int.MaxValue;

		/// <summary>
		/// The unit is ignored and the size stored as given, while Android converts sp, dip and the
		/// other units to pixels.
		/// </summary>
		public virtual void SetTextSize (ComplexUnitType unit, float size) { TextSize = size; }
		public virtual void SetTextColor (Color color) { TextColor = color; TextColors = null; }
		public virtual void SetTextColor (ColorStateList colors) { TextColors = colors; TextColor = new Color (colors.DefaultColor); }
		public virtual void SetHintTextColor (Color color) { }
		public virtual void SetTypeface (Typeface tf, TypefaceStyle style) { Typeface = tf; TypefaceStyle = style; }
		public virtual void SetSingleLine () { SetSingleLine (true); }
		public virtual void SetSingleLine (bool singleLine) { MaxLines = singleLine ? 1 : int.MaxValue; }
		public virtual void SetLines (int lines) { MaxLines = lines; }
		public virtual void SetMaxLines (int maxlines) { MaxLines = maxlines; }
		/// <summary>
		/// SetHorizontallyScrolling through SetMaxWidth, like SetHintTextColor and the compound
		/// drawable setters, store nothing here, whereas Android applies them to how the text is
		/// drawn and sized.
		/// </summary>
		public virtual void SetHorizontallyScrolling (bool whether) { }
		public virtual void SetIncludeFontPadding (bool includepad) { }
		public virtual void SetLineSpacing (float add, float mult) { }
		public virtual void SetMaxHeight (int maxHeight) { }
		public virtual void SetMaxWidth (int maxpixels) { }
		public virtual void SetMinHeight (int minHeight) { SetMinimumHeight (minHeight); }
		public virtual void SetMinWidth (int minpixels) { SetMinimumWidth (minpixels); }
		/// <summary>
		/// SetWidth only raises the minimum width here; Android fixes the width by setting both the
		/// minimum and the maximum.
		/// </summary>
		public virtual void SetWidth (int pixels) { SetMinimumWidth (pixels); }
		public virtual void SetCompoundDrawablesWithIntrinsicBounds (Drawable left, Drawable top, Drawable right, Drawable bottom) { }
		public virtual void SetCompoundDrawablesWithIntrinsicBounds (int left, int top, int right, int bottom) { }

		public virtual void SetOnEditorActionListener (IOnEditorActionListener l) { editorActionListener = l; }
		// What the keyboard's action key does: the listener first, else nothing.
		public virtual void OnEditorAction (ImeAction actionCode) { editorActionListener?.OnEditorAction (this, actionCode, null); }

		public interface IOnEditorActionListener : IJavaObject
		{
			bool OnEditorAction (TextView v, ImeAction actionId, KeyEvent e);
		}
	}

	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
		// A touch takes the focus, so the keyboard types into this field.
		public override bool OnTouchEvent (MotionEvent e)
		{
			if (Enabled && e.Action == MotionEventActions.Up)
				RequestFocus ();
			return base.OnTouchEvent (e) || Enabled;
		}
		public int SelectionStart { get; private set; }
		/// <summary>
		/// Any index is stored here, while Android throws when it lies outside the text.
		/// </summary>
		public virtual void SetSelection (int index) { SelectionStart = index; }
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context) { Clickable = true; }
	}

	public abstract class CompoundButton : Button
	{
		bool isChecked;
		public CompoundButton (Context context) : base (context) { }

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public bool Checked {
			get { return isChecked; }
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
			}
		}
		public virtual void Toggle () { Checked = !Checked; }
		public override bool PerformClick ()
		{
			Toggle ();
			base.PerformClick ();
			return true;
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; private set; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context) : base (context) { }
	}

	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }
		public ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		ScaleType scaleType = ScaleType.FitCenter;
		public Drawable Drawable { get; private set; }
		public int ImageResource { get; private set; }
		public int ImageAlpha { get; private set; } = 255;

		public virtual void SetImageResource (int resId) { ImageResource = resId; Drawable = Resources?.GetDrawable (resId); }
		public virtual void SetImageDrawable (Drawable drawable) { Drawable = drawable; ImageResource = 0; }
		public virtual void SetImageBitmap (Bitmap bm) { SetImageDrawable (bm == null ? null : new BitmapDrawable (bm)); }
		public virtual void SetScaleType (ScaleType scaleType) { this.scaleType = scaleType; }
		public ScaleType GetScaleType () => scaleType;
		public virtual void SetAlpha (int alpha) { ImageAlpha = alpha; }
		public virtual void SetAdjustViewBounds (bool adjustViewBounds) { }
		public virtual void SetMaxHeight (int maxHeight) { }
		public virtual void SetMaxWidth (int maxWidth) { }

		public sealed class ScaleType : Java.Lang.Object
		{
			ScaleType (string name) { this.name = name; }
			readonly string name;
			public static ScaleType CenterCrop { get; } = new ScaleType ("CENTER_CROP");
			public static ScaleType CenterInside { get; } = new ScaleType ("CENTER_INSIDE");
			public static ScaleType FitCenter { get; } = new ScaleType ("FIT_CENTER");
			public static ScaleType FitXy { get; } = new ScaleType ("FIT_XY");
			public override string ToString () => name;
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context) { Clickable = true; }
	}

	public class ProgressBar : View
	{
		int progress;
		public ProgressBar (Context context) : base (context) { }
		public ProgressBar (Context context, IAttributeSet attrs, int defStyle) : base (context) { }

		public bool Indeterminate { get; set; }
		/// <summary>
		/// Changing Max does not clamp the current progress here, and Progress still changes while
		/// Indeterminate, unlike Android.
		/// </summary>
		public int Max { get; set; } = 100;
		public int Progress {
			get { return progress; }
			set {
				int p = Math.Max (0, Math.Min (Max, value));
				if (p == progress)
					return;
				progress = p;
				OnProgressChanged (p, false);
			}
		}
		internal virtual void OnProgressChanged (int p, bool fromUser) { }
	}

	public abstract class AbsSeekBar : ProgressBar
	{
		public AbsSeekBar (Context context) : base (context) { }
	}

	public class SeekBar : AbsSeekBar
	{
		IOnSeekBarChangeListener listener;
		public SeekBar (Context context) : base (context) { }

		public virtual void SetOnSeekBarChangeListener (IOnSeekBarChangeListener l) { listener = l; }
		/// <summary>
		/// Progress changes only in code here, so fromUser is always false and the tracking
		/// callbacks never fire, unlike Android when a user drags the thumb.
		/// </summary>
		internal override void OnProgressChanged (int p, bool fromUser) { listener?.OnProgressChanged (this, p, fromUser); }

		public interface IOnSeekBarChangeListener : IJavaObject
		{
			void OnProgressChanged (SeekBar seekBar, int progress, bool fromUser);
			void OnStartTrackingTouch (SeekBar seekBar);
			void OnStopTrackingTouch (SeekBar seekBar);
		}
	}
}
