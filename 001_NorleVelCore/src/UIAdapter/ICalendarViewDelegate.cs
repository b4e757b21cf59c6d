/*
 * Callbacks a calendar view uses to report selections and query marked dates.
 */
using System;

namespace NorleVel.Core.UIAdapter
{
    public interface ICalendarViewDelegate
    {
        void OnDateSelected (DateTime date);
        void OnMonthSelected(DateTime date);
        bool IsDateMarked (DateTime date);
    }
}
