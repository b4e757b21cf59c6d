/*
 * Checks a year, a year and month, or a full day against inclusive bounds taken from two dates,
 * ignoring the time of day. Each value is packed into an integer whose order matches the calendar.
 */
namespace NorleVel.Core.MDroid
{
    using System;

    public class DateTimeValidator
    {
        private DateTime minDate;
        private DateTime maxDate;

        public DateTimeValidator(DateTime minDate, DateTime maxDate)
        {
            this.minDate = minDate;
            this.maxDate = maxDate;
        }

        public bool IsValidYear(int year)
        {
            if (year < minDate.Year)
                return false;
            if (year > maxDate.Year)
                return false;

            return true; 
        }

        public bool IsValidMonth(int year, int month)
        {
            var minDate = ToMonthIndex(this.minDate.Year, this.minDate.Month);
            var maxDate = ToMonthIndex(this.maxDate.Year, this.maxDate.Month);
            var date = ToMonthIndex(year, month);

            if (date < minDate)
                return false;
            if (date > maxDate)
                return false;

            return true;
        }

        public bool IsValidDay(int year, int month, int day)
        {
            var maxDayCount = DateTime.DaysInMonth(year, month);
            // A day number past the month's length is rejected before the range check, for example
            // day 31 in April or day 30 in February.
            if (day > maxDayCount) // This is a Xamarin.Android special case !
                return false;

            var minDate = ToDayIndex(this.minDate.Year, this.minDate.Month, this.minDate.Day);
            var maxDate = ToDayIndex(this.maxDate.Year, this.maxDate.Month, this.maxDate.Day);

            var date = ToDayIndex(year, month, day);

            if (date < minDate)
                return false;
            if (date > maxDate)
                return false;

            return true;
        }

        /// <summary>
        /// The month is always below 100, so the order follows the calendar; year 12, month 3 gives
        /// 1203.
        /// </summary>
        private int ToMonthIndex(int year, int month)
        {
            return (year * 100) + month;
        }

        /// <summary>
        /// Year 12, month 3, day 7 gives 120307; year 9999 gives at most 99,991,231, which fits in
        /// an int.
        /// </summary>
        private int ToDayIndex(int year, int month, int day)
        {
            return (year * 10000) + (month * 100) + day;
        }
    }
}
