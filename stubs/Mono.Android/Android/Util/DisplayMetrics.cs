// Stand-in for Android.Util of Mono.Android: screen metrics, unit types, attribute sets and the month grid helper.
using System;

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject { }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public int HeightPixels { get; set; }
        public int WidthPixels { get; set; }
    }

    /// <summary>A 6x7 grid of a month, weeks starting on Sunday.</summary>
    public class MonthDisplayHelper : Java.Lang.Object
    {
        readonly DateTime first;
        readonly int offset;

        public MonthDisplayHelper(int year, int month)
        {
            first = new DateTime(year, month + 1, 1);
            offset = (int)first.DayOfWeek;
        }

        public virtual int GetDayAt(int row, int column)
        {
            int index = row * 7 + column - offset;
            if (index < 0) return DateTime.DaysInMonth(first.AddMonths(-1).Year, first.AddMonths(-1).Month) + index + 1;
            int days = DateTime.DaysInMonth(first.Year, first.Month);
            return index < days ? index + 1 : index - days + 1;
        }

        public virtual bool IsWithinCurrentMonth(int row, int column)
        {
            int index = row * 7 + column - offset;
            return index >= 0 && index < DateTime.DaysInMonth(first.Year, first.Month);
        }
    }
}
