/*
 * View that exposes only a value picker for choosing a date.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IDateListView
	{
		IValuePicker DatePicker { get; }
	}
}
