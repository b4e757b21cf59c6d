/*
 * Contract for device calendar entries; add and update return a string, and removal and existence
 * checks take a string id.
 */
using NorleVel.Core.Mobile;

namespace NorleVel.Core.DeviceAdapter
{
    public interface ICalendar
    {
        string AddOrUpdateEntry(CalendarEntry entry, bool forceAlarmUpdate);

        string UpdateEntry(CalendarEntry entry, bool forceAlarmUpdate);

        void RemoveEntry(string eventIdentifier);

        bool IsEntryExists(string calendarEntryId);
    }
}
