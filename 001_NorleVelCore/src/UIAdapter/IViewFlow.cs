/*
 * Navigation contract that navigates to presenters or shows them modally, dismisses modals with
 * optional animation and completion callback, and runs an action when connected.
 */
using System;

namespace NorleVel.Core.UIAdapter
{
	public interface IViewFlow
	{
		void NavigateTo(object presenter);

		void IfConnectedProceed(Action action);

		void DismissModal();

		void DismissModal(bool animated);

		void DismissModal(bool animated, Action onCompletion);

		void DisplayModal(object presenter);

		void DisplayModal(object presenter, bool animated);
	}
}
