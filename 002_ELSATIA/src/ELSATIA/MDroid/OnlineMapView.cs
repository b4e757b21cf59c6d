/*
 * A map view that uses the same pin drawable for every item and creates custom callouts. When a
 * callout is shown, the presenter updates it before the base view handles it.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;

using NorleVel.Core.MDroid;
using NorleVel.Core.Mobile;

using TourismCore;


namespace ELSATIA.MDroid
{
	public class OnlineMapView: MapViewBase
	{
		public OnlineMapView (Context context, MapPresenter presenter)
			: base (context)
		{
			this.presenter = presenter;

			this.SetBackgroundColor(Color.AliceBlue);
		}

		public override Drawable GetPinDrawable (IMapable mapable)
		{
			return ContextCompat.GetDrawable (Context, Resource.Drawable.img_pin);
		}

		public override MapAnnotationCalloutView CreateCalloutView (int markerHeight)
		{
			// The callout receives the marker height reduced by 7 dip as its bottom offset.
			markerHeight -= 7.Dip ();
			MapAnnotationCalloutView view = new CustomMapCallout (Context, markerHeight);
			return view;
		}

		public override void OnCalloutViewShown (MapAnnotationCalloutView calloutView)
		{
			presenter.UpdateAnnotationView (calloutView);

			base.OnCalloutViewShown (calloutView);
		}

		MapPresenter presenter;
	}
}
