/*
 * Event list cell exposing a place label and a canceled banner.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IEventListCell
	{
		ILabel Place { get; }
        IImage CanceledBanner { get; }
	}
}
