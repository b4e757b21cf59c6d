/*
 * Picker over ValuePickerItem entries, selectable by index or item; ValueSelected passes picker
 * and item.
 */
using System;
using System.Collections.Generic;


namespace NorleVel.Core.UIAdapter
{
	public interface IValuePicker
	{
		List<ValuePickerItem> ValueItems { get; set; }
		int SelectedIndex { get; set; }
		ValuePickerItem SelectedItem { get; set; }
		event Action<IValuePicker,ValuePickerItem> ValueSelected;
	}
}
