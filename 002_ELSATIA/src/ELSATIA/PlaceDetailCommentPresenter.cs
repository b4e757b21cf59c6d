/*
 * Provides a comment presenter whose view setup takes a view but keeps nothing.
 */
using NorleVel.Core.DeviceAdapter;
using TourismCore;

namespace ELSATIA
{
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
