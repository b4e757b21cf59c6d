using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorleVel.Core.DeviceAdapter;
using TourismCore.Mobile;
using TourismCore;
using TourismCore.UIAdapter;

namespace ELSATIA
{
	/// <summary>
	/// Has no behaviour; InitializeWithView ignores the view it is given.
	/// </summary>
	public class PlaceDetailCommentPresenter
	{

		public PlaceDetailCommentPresenter ()
		{
		}

		public void InitializeWithView (IPlaceDetailCommentView view)
		{

		}
	}
}
