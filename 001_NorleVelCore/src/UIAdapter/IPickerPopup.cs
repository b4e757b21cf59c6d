/*
 * Popup with OK and cancel events, hosting value and date pickers.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
	public interface IPickerPopup
	{
		event Action OkSelected;
		event Action CancelSelected;

		IValuePicker ValuePicker { get; }
		IDatePicker DatePicker { get; }
	}
}
