/*
 * Builds the map pin drawable for one mapped item. It chooses a POI or camera marker image when
 * the item is a picture, and sets the drawable's bounds so its bottom centre lies on the map
 * point.
 */
using NorleVel.Core.MDroid;
using NorleVel.Core.Mobile;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace ELSATIA.MDroid
{
	public class DiaporamaPinView : IDiaporamaPinView
	{
		private Drawable pin;
		private Android.Content.Context context;
		/// <summary>
		/// Stays 0 when no image was set or the name had no matching resource.
		/// </summary>
		private int pinResourceId = 0;
		private IMapable Mapable;
		
		public DiaporamaPinView (Android.Content.Context context, IMapable mapable)
		{
			Mapable = mapable;
			this.context = context;
			if (mapable != null && mapable is IPictureMapable) {
				IPictureMapable item = (IPictureMapable)mapable;
				if (item.CoordinateType == PictureCoordinateEnum.POI) {
					SetImage ("Resource/UI2014/map_marker_poi.png");
				}
				else if (item.CoordinateType == PictureCoordinateEnum.Camera) {
					SetImage ("Resource/UI2014/map_marker_camera.png");
				}
			}
		}
		
		public int Id {
				get {
						return Mapable.Id;	
				}
		}
		
		public void SetImage (string imageName)
		{
			pinResourceId = DroidAdapterCollection.GetImageIdFromName (imageName);
			if (pinResourceId != 0) {
				pin = Android.Support.V4.Content.ContextCompat.GetDrawable (context, pinResourceId);
				// These bounds put the pin's tip at the origin. A 40 by 60 drawable, for example,
				// gets left -20, top -60, right 20 and bottom 0.
				pin.SetBounds (-pin.IntrinsicWidth / 2, -pin.IntrinsicHeight, pin.IntrinsicWidth / 2, 0);
			}
		}
		
		public Android.Graphics.Drawables.Drawable GetDrawable ()
		{
			// Null when no image was applied, for example for non-picture items or other
			// coordinate types.
			return pin;
		}
	}
}
