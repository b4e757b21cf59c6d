/*
 * Base view contract with appear and disappear events and layout update.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
	public interface IViewBase
	{
		event Action ViewAppears;
		event Action ViewDisappears;
		void UpdateLayout();
	}
}
