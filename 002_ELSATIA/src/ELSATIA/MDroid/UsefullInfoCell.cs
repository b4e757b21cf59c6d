/*
 * Defines the list row for these entries: a title of up to two lines on the left and a 20 dp arrow
 * image on the right, over a background that greys when pressed or selected. The constructor sets
 * the minimum height from DefaultHeight. InitializeLayout sizes the thumbnail, lets the title
 * wrap, places both views and applies the text style. GetCellIdentifier returns the shared
 * CellIdentifier string.
 */
using System;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.MDroid;
using Android.Content;
using Android.Widget;
using Android.Gms.Common;
using Android.Gms.Maps.Model;
using Android.Gms.Maps;
using Android.OS;
using Android.Views;
using Android.Graphics;
using NorleVel.Core.Mobile;

namespace ELSATIA.MDroid
{
	public class UsefullInfoCell : ELSATIAListCellBase, NorleVel.Core.UIAdapter.IListCell, IUsefullInfoCell
	{
		/* Constructor */
		public UsefullInfoCell (Context ctx) : base (ctx)
		{
			SetWillNotCacheDrawing ( true );
			// The minimum height comes from DefaultHeight, so changing that constant resizes every
			// row built by this class.
			SetMinimumHeight ( DefaultHeight.Dip () );
		}
		/* End */

		/* Public attributes */
		public static String CellIdentifier = "UsefullInfoCell";
		public float LeftMargin = 0f;
		public const int DefaultHeight = 44;
		/* End */

		/* Public getters */
		public override string GetCellIdentifier ()
		{
			return CellIdentifier;
		}
		/* End */

		/* Public methods */
		protected override void InitializeLayout ()
		{
			Thumbnail.SetMaxWidth ( 27.Dip () );

			Thumbnail.LayoutParameters = new RelativeLayout.LayoutParams(27.Dip (), 24.Dip ());

			// The title is capped at the screen width less 20 and 30 in Dip units, which leaves
			// room for the left margin and the arrow.
			int width = Context.GetScreenWidth () -20.Dip () - 30.Dip ();

			TextTitle.SetSingleLine(false);
			TextTitle.SetMaxLines(2);
			TextTitle.SetMaxWidth(width);

			DisclosureImage.LayoutParameters = new RelativeLayout.LayoutParams(20.Dip (), 20.Dip ());
			DisclosureImage.SetScaleType(ImageView.ScaleType.CenterInside);
			DisclosureImage.SetImageResource (Resource.Drawable.arrowAccessory);

			// initialisation du layout
			this.CenterOnLeft(TextTitle, 12);
			this.CenterOnRight(DisclosureImage, 5);


			// style des rendus graphiques
			ViewStyle.NewTextStyle ( 15, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf", Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( TextTitle );

			// Transparent in the normal state, LightGray when pressed and Gray when selected, as
			// built by DefaultCellSelectionColorMap.
			SetBackgroundDrawable ( ViewStyle.DefaultCellSelectionColorMap () );
		}

		public void SetMainStyle(bool hasChild) {
			
		}

		public void SetIndentedStyle(bool mustHaveGraphicalArrow) {
		}
		/* End */
	}
}
