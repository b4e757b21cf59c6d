/*
 * Place list cell that can toggle a sun indicator.
 */
namespace ELSATIA
{
	public interface ILodgingListCell : IPlaceListCell
	{
		void UseSunIndicator (bool useSun);
	}
}
