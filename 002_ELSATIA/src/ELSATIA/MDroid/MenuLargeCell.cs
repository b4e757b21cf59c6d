/*
 * Draws a top-level menu row with a minimum height of 50 dip: a 30 dip thumbnail, a one-line title
 * cut with an ellipsis, and an arrow at the right. As an IRotativeAccessoryView, the row turns its
 * arrow clockwise or back with a fill-after animation. IsRotated records which way the arrow
 * currently points, so a request for the state it already has does nothing.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;
using Android.Views.Animations;
using Android.Graphics;
using System.Diagnostics;
using Android.Graphics.Drawables;
using Android.Text;


namespace ELSATIA.MDroid
{
	public class MenuLargeCell  : ELSATIAListCellBase, IRotativeAccessoryView
	{		
		public const int DefaultHeight = 50;
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		private bool m_isRotated;
		private bool m_accessoryAlreadyAnimated = false;

		public MenuLargeCell (Context ctx) : base(ctx)
		{
			SetMinimumHeight  (DefaultHeight.Dip());
		}

		protected override void InitializeLayout ()
		{
			Thumbnail.SetMaxWidth (27.Dip());
			Thumbnail.LayoutParameters = new RelativeLayout.LayoutParams(30.Dip(), 30.Dip());
			Thumbnail.SetScaleType (ImageView.ScaleType.FitCenter);

			// Title width is capped at the screen width less 70 dip, for example 1080 - 210 = 870
			// px at 3 px per dip.
			var maxWidth = this.Context.GetScreenWidth () - 60.Dip ()- 10.Dip();



			
			

			TextTitle.SetSingleLine(true);
			TextTitle.SetMaxWidth(maxWidth);
			TextTitle.Ellipsize = TextUtils.TruncateAt.End;
			TextTitle.SetHorizontallyScrolling (true);
			var titleWlp = new RelativeLayout.LayoutParams (ScreenLayout.MATCH_PARENT, ScreenLayout.WRAP_CONTENT);
			titleWlp.RightMargin = 40.Dip ();
			TextTitle.LayoutParameters = titleWlp;
			DisclosureImage.LayoutParameters = new RelativeLayout.LayoutParams (20.Dip(), 20.Dip ());
			DisclosureImage.SetScaleType (ImageView.ScaleType.CenterInside);

			DisclosureImage.SetImageResource (Resource.Drawable.black_arrow_drawable);

			

			this.CenterOnLeft (Thumbnail, 12);
			this.CenterOnLeft (TextTitle, 53);
			this.CenterOnRight (DisclosureImage, 5);
		    ViewStyle.NewTextStyle(18f, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Regular.otf", TypefaceStyle.Normal).ApplyTo(TextTitle);

			this.SetWillNotCacheDrawing(true);
			// Uses the shared selection colour map as the row background.
			this.SetBackgroundDrawable(ViewStyle.DefaultCellSelectionColorMap());

		}

		#region IRotativeAccessoryView implementation
		public bool AccessoryAlreadyAnimated 
		{ 
			get { return  m_accessoryAlreadyAnimated; }
			set { m_accessoryAlreadyAnimated = value ; }
		}

		public bool IsRotated {
			get { return m_isRotated;}
			set { m_isRotated= value;}
		}
	

		/// <summary>
		/// Works as a two-state toggle. When the arrow is rotated and the caller asks to bring it
		/// back, it turns counter-clockwise. When it is not rotated and the caller does not ask to
		/// bring it back, it turns clockwise. Any other combination means the arrow is already in
		/// the requested state, and the method returns without animating.
		/// </summary>
		public void RotateAccessoryView (bool bringBackToOriginalRotation)
		{
			Animation rotation =	AnimationUtils.LoadAnimation (this.Context, Resource.Animation.rotate_clockwise);
			
			if (IsRotated && bringBackToOriginalRotation) {
				rotation =	AnimationUtils.LoadAnimation (this.Context, Resource.Animation.rotate_counter_clockwise);
				
			} else if (!IsRotated && !bringBackToOriginalRotation) {
				rotation =	AnimationUtils.LoadAnimation (this.Context, Resource.Animation.rotate_clockwise);								
			}
			else
				return;    
					
			// FillAfter keeps the arrow at its final angle once the animation ends.
			rotation.FillAfter = true;
			DisclosureImage.StartAnimation (rotation);
			// Records the new state, so a repeated call with the same argument is a no-op.
			IsRotated = !bringBackToOriginalRotation;
		}
		#endregion
	}
}
