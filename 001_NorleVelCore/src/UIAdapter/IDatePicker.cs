/*
 * Date picker bounded by MinDate and MaxDate; DateChanged passes picker and date.
 */
using System;

namespace NorleVel.Core.UIAdapter
{
	public interface IDatePicker
	{
		DateTime Date { get; set; }

		DateTime MinDate {get;set;}
		DateTime MaxDate { get; set; }
		bool HideHour { get; set;}
		event Action<IDatePicker,DateTime> DateChanged;
	}
}
