/*
 * Immutable result of an alert: whether it was cancelled, and the chosen index.
 */
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.DeviceAdapter
{
	public class AlertChoice
	{
		public AlertChoice(bool isCancel, int choiceIndex)
		{
			IsCancel = isCancel;
			ChoiceIndex = choiceIndex;
		}

		public bool IsCancel { get; private set; }

		public int ChoiceIndex { get; private set; }
	}
}
