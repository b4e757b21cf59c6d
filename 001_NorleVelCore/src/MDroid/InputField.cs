/*
 * A form row that pairs a one-line caption with an editable text box inside a RelativeLayout.
 * Their widths come from a caption/value ratio applied to the measured width, and they are
 * recomputed on every layout pass. Whenever editability or caption visibility changes, the
 * children are removed and added again. A tap on the row raises Pressed, which moves focus into
 * the text box. The background switches between the style's normal and selected resources
 * according to the enabled and highlighted state.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Runtime;
using Android.Util;
using Java.Lang;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Graphics.Drawables;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	public class InputField : RelativeLayout, IChoiceField, IInputBox
	{
		TextView caption;
		InputBox value;
		ChoiceField.Style style;
		double captionSizeRatio;
		double valueSizeRatio;
		
		
		/// <summary>
		/// The style is stored before CreateUIControls runs, because the AllowEdition setter reads
		/// its background ids.
		/// </summary>
		public InputField (Context ctx,ChoiceField.Style style) : base (ctx)
		{
			this.style = style;
			
			CreateUIControls (style);
			
			this.Click += HandleClick;
			
			// This sets the starting split to 0.3 caption and 0.7 value and performs the first
			// layout of both children.
			HideCaption (false);
		}

		/// <summary>
		/// Only a sum above 1 is rejected, so 0.3 and 0.6 is accepted. The new widths take effect
		/// through CompteMaxSize at once and again on each OnLayout.
		/// </summary>
		public void SetSizeRatio (double captionRatio, double valueRatio)
		{
			if (captionRatio + valueRatio > 1)
				throw new ArgumentException ("The sum of the ratio must equal 1");
			
			this.captionSizeRatio = captionRatio;
			this.valueSizeRatio = valueRatio;
			
			CompteMaxSize ();
		    this.Invalidate();
		}
		
		public void HideCaption (bool hide)
		{
			if(hide){
				caption.Visibility = ViewStates.Gone;
				SetSizeRatio (0, 1);
			}else{
				caption.Visibility = ViewStates.Visible;
				SetSizeRatio (0.3, 0.7);
			}
			UpdateLayout ();
		}
		
		private void CreateUIControls (ChoiceField.Style style)
		{
			caption = CreateTextView (style.CaptionStyle);
			caption.SetMaxLines (1);
		
			value = CreateInputBox (style.ValueStyle);
		
			value.Gravity = GravityFlags.CenterVertical |  GravityFlags.Left;
			
			// This is set only after both views exist, because its setter calls UpdateLayout, and
			// UpdateLayout adds caption and value as children.
			AllowEdition = true;
			
			this.Pressed += HandlePressed;
		}

		void HandlePressed (IChoiceField obj)
		{
			value.RequestFocus();
		}
		
		private TextView CreateTextView (TextStyle textStyle)
		{
			TextView v = new TextView (this.Context);
			v.SetTextSize (ComplexUnitType.Sp, 15);
			v.SetPadding ( 0, 0, 0, 0 );
			v.Gravity = GravityFlags.CenterVertical;
			v.LayoutParameters = new LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			if (textStyle != null)
				textStyle.ApplyTo(v);
			return v;
		}
		
		InputBox CreateInputBox (TextStyle textStyle)
		{
			InputBox v = new InputBox (this.Context);
			v.SetTextSize (ComplexUnitType.Sp, 15);
			v.SetPadding (0, 0, 0, 0);
			v.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
			v.LayoutParameters = new LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			
			v.SetSingleLine (true);
			v.ImeOptions = ImeAction.Next;
			v.SetBackgroundColor (Color.Transparent);
			v.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
		    v.FocusChange += HandleViewFocusChange;
			if (textStyle != null)
				textStyle.ApplyTo(v);
			return v;
		}

	    /// <summary>
	    /// When the box gains focus the caret moves to the end of the text. When it loses focus the
	    /// selection returns to the start, so an ellipsized value shows its beginning.
	    /// </summary>
	    void HandleViewFocusChange (object sender, FocusChangeEventArgs e)
	    {
	        if (e.HasFocus)
	        {
                value.SetSelection(value.Text.Length);
	        }
	        else
	        {
                value.SetSelection(0);
	        }
	    }

	    private void UpdateLayout ()
		{
			// Clearing all children first lets HideCaption and AllowEdition call this repeatedly
			// without adding the same child twice.
			this.RemoveAllViews ();
            
			this.CenterOnLeft(caption, 5);

			ApplyLayoutNormal ();
		}

		private void ApplyLayoutNormal ()
		{
			// Editable values stay on one line. Read-only values may wrap to two lines.
			if (AllowEdition) {
				this.value.SetMaxLines (1);
				this.value.SetSingleLine (true);
			} else {
				this.value.SetMaxLines (2);
				this.value.SetSingleLine (false);
			}
            
			if (this.caption.Visibility == ViewStates.Gone)
				this.CenterOnLeft (value, 5);
			else
				this.CenterOnRight (value, 5);
		}	
		
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			CompteMaxSize ();
			base.OnLayout (changed, l, t, r, b);
		}
		
		/// <summary>
		/// Example: a measured width of 520 px at a density where 20 dip is 20 px gives maxSize
		/// 500. With ratios 0.3 and 0.7, the caption is capped at 150 px and the value is set to
		/// 350 px.
		/// </summary>
		private void CompteMaxSize ()
		{	
			int borderMargin = 20.Dip ();
			int maxSize = 0;
			
			// Before the first measure MeasuredWidth is 0, so the result is negative. OnLayout
			// recomputes it once a real size is known.
			maxSize = MeasuredWidth - borderMargin;
			
			this.caption.SetMaxWidth ((int)(maxSize * captionSizeRatio));
			this.value.SetWidth ((int)(maxSize * valueSizeRatio));
		}
		
		/// <summary>
		/// Pressed is subscribed to HandlePressed in CreateUIControls, so a tap on the row focuses
		/// the text box.
		/// </summary>
		void HandleClick (object sender, EventArgs e)
		{
			if (Pressed != null)
				Pressed (this);
		}
		
		public override void SetBackgroundResource (int normalId)
		{
			SetBackgroundResource (normalId, null);
		}
		
		/// <summary>
		/// The normal id covers both the enabled and disabled states. A pressed state is added only
		/// when an id is given.
		/// </summary>
		public void SetBackgroundResource (int normalId, int? pressedId)
		{
			StateResourceMap resMap = new StateResourceMap () { EnabledOrDisabled = normalId };
			if (pressedId != null)
				resMap.Pressed = pressedId.Value;
			this.SetBackgroundDrawable (resMap.ToStateListDrawable ());
			// Padding is reset after the drawable is set, since a background drawable may bring
			// its own padding.
			this.SetPadding (0, 0, 0, 0);
		}
		
		public event Action<IChoiceField> Pressed;
	    public string Caption {
	        get { return caption.Text; }
	        set { caption.Text = value; }
	    }
	    public string Value { get {
            return value.Text;
        } set {
            this.value.Text = value;
        }
	    }

	    /// <summary>
	    /// Editability is stored as the view's Enabled flag and pushed to the InputBox. Only
	    /// enabled rows get a pressed background.
	    /// </summary>
	    public bool AllowEdition {
			get {
				return Enabled;
			}
			set {
			    Enabled = value;
                this.value.AllowEdition = value;
				if (Enabled)
					SetBackgroundResource (style.BackgroundId, style.SelectedBackgroundId);
				else
					SetBackgroundResource (style.BackgroundId);
				
				UpdateLayout ();
			}
		}

		public bool AllowMultipleLines {
			get {
				return false;
			}
			set {
				
			}
		}

	    private bool highlighted;
		/// <summary>
		/// When highlighted, the selected resource is used even for the normal state, so the row
		/// looks selected without being touched.
		/// </summary>
		public bool Highlighted {
			get { return highlighted; }
			set
			{
			    highlighted = value;
				if(highlighted)
					SetBackgroundResource(style.SelectedBackgroundId, style.SelectedBackgroundId);
				else
					SetBackgroundResource(style.BackgroundId, style.SelectedBackgroundId);
			}
		}
	    
		public event Action<IInputBox> ValueEditDone;
		public event Action<IInputBox> ValueChanged;
	    public string Text
	    {
	        get { return value.Text; }
	        set { this.value.Text = value; }
	    }
	    /// <summary>
	    /// This shares the caption's text with Caption, so setting either one changes both.
	    /// </summary>
	    public string PlaceHolder {
	        get { return caption.Text; }
	        set { caption.Text = value;}
	    }
	}
}
