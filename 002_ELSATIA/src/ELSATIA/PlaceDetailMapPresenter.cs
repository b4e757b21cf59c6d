
/*
 * Holds an empty constructor and a view setup that does nothing.
 */
namespace ELSATIA
{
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
