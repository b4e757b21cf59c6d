/*
 * Lets an object expose saved state and rebuild itself from it.
 */
using System.Collections.Generic;

namespace NorleVel.Core.Mobile
{
	public interface IStateRestorable
	{
		RestoreState RestoreState { get; }
		List<string> RestoreKeys { get;}
		void RestoreFromState (RestoreState state);
	}
}
