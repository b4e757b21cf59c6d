/*
 * Captioned value field whose Pressed event passes the field, so one handler can serve several
 * fields.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
	public interface IChoiceField
	{
		string Caption { get; set; }
		string Value { get; set; }
		bool AllowEdition { get; set; }
		bool AllowMultipleLines { get; set; }
		bool Highlighted { get; set; }
		event Action<IChoiceField> Pressed;
	}
}
