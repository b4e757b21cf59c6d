/*
 * List form of a choice field holding parallel caption and value lists.
 */
using System;
using System.Collections.Generic;

namespace NorleVel.Core.UIAdapter
{
	public interface IChoiceFieldList
	{
		List<string> Captions { get; set; }
		List<string> Values { get; set; }
		bool AllowEdition { get; set; }
		bool AllowMultipleLines { get; set; }
		bool Highlighted { get; set; }
		/// <summary>
		/// Handlers receive an IChoiceField, not this list.
		/// </summary>
		event Action<IChoiceField> Pressed;
	}
}
