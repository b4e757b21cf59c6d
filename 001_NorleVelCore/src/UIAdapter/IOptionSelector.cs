/*
 * Selector over UIOption items with selected and default options and a selection event.
 */
using System;
using System.Collections.Generic;


namespace NorleVel.Core.UIAdapter
{
	public interface IOptionSelector
	{
		List<UIOption> Options { get; set; }

		UIOption SelectedOption { get; set; }

		UIOption DefaultOption { get; set; }

		event Action<UIOption> OptionSelected;
	}
}
