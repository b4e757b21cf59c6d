using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TourismCore.Mobile;

namespace ELSATIA
{
	/// <summary>
	/// Has no behaviour; both the constructor and InitializeWithView are empty.
	/// </summary>
	public class PlaceDetailMapPresenter
	{

		public PlaceDetailMapPresenter ()
		{
		}

		public void InitializeWithView (IPlaceDetailMapView view)
		{

		}
	}
}
