/*
 * Action bar contract that receives its actions as an ActionInfo list.
 */
using System.Collections.Generic;

namespace NorleVel.Core.UIAdapter
{
	public interface IActionBar
	{
		void SetActions(List<ActionInfo> actions);
	}
}
