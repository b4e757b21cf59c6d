/*
 * A horizontal row of spin wheels for picking a date, or a date with a time, that keeps the
 * current date within optional min and max bounds. OnLayout builds the wheels lazily, once the
 * view has a measured width, using one of two nested layout strategies chosen by HideHour. Each
 * strategy creates its wheels through AddComponent, which records them in spinComponents by
 * Component, and then hooks their ItemSelected events. A wheel selection flows through the
 * strategy's OnDateChanged into ChangeCurrentDateTime, which raises DateChanged only for a new
 * value. Setting Date, MinDate or MaxDate flows the other way: the date is clamped and the wheels
 * are repositioned while a flag suppresses their events.
 */
namespace NorleVel.Core.MDroid
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Android.Content;
    using Android.Provider;
    using Android.Widget;
    using Android.Views;
    using NorleVel.Core.UIAdapter;

    public class DateTimePickerView : LinearLayout, IDatePicker
    {
        /// <summary>
        /// Keeps whatever kind it was given; the Date getter hands out a copy marked Local.
        /// </summary>
        private DateTime currentDate;
        /// <summary>
        /// DateTime.MinValue and DateTime.MaxValue mean "no bound" to EnsureCurrentDateIsValid.
        /// </summary>
        private DateTime minDate;
        private DateTime maxDate;

        /// <summary>
        /// Holds one wheel per Component of the active layout. It stays empty until the first
        /// layout with a known width and is cleared on rebuild.
        /// </summary>
        private Dictionary<Component, SpinWheel> spinComponents;
        /// <summary>
        /// Null until the first build; the kind of layout depends on HideHour.
        /// </summary>
        private IPickerLayout layout;

        private int backgroundId;
        private int selectorId;

        public DateTimePickerView (Context ctx, int backgroundId, int selectorId)
            : base(ctx)
        {
            Orientation = Android.Widget.Orientation.Horizontal;
            // Runs while spinComponents is still null, so the HideHour setter records the flag
            // without rebuilding.
            HideHour = true;

            currentDate = DateTime.Now;
            minDate = DateTime.MinValue;
            maxDate = DateTime.MaxValue;
            this.backgroundId = backgroundId;
            this.selectorId = selectorId;

            spinComponents = new Dictionary<Component, SpinWheel>();
            LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, SpinWheel.DefaultHeight.Dip());
        }

        protected override void OnLayout (bool changed, int l, int t, int r, int b)
        {
            // The wheels are built once, and only after measurement, because AddComponent sizes
            // each wheel as a fraction of MeasuredWidth.
            if (spinComponents.Count == 0 && MeasuredWidth > 0)
            {
                if (HideHour)
                    layout = new DateOnlyPickerLayout(this);
                else
                    layout = new DateWithTimePickerLayout(this);

                layout.BuildSpinComponents();
            }

            base.OnLayout(changed, l, t, r, b);
        }

        private void ChangeCurrentDateTime (DateTime date)
        {
            // Equal dates raise no event. The value is not clamped here; only
            // EnsureCurrentDateIsValid clamps.
            if (currentDate == date)
                return;

            currentDate = date;

            if (DateChanged != null)
                DateChanged(this, Date);
        }

        private SpinWheel AddComponent (Component component, List<SpinWheelItem> spinItems, float percentWidth)
        {
            var spinWheel = new SpinWheel(Context, backgroundId, selectorId);
            // Example: MeasuredWidth 400 with a fraction of 0.25 gives a 100-pixel wheel; the
            // height is SpinWheel.DefaultHeight.Dip().
            var spinWheelLayout = new LayoutParams((int)(MeasuredWidth * percentWidth), SpinWheel.DefaultHeight.Dip());
            spinWheel.LayoutParameters = spinWheelLayout;
            spinWheel.SetItems(spinItems);
            // Dictionary.Add throws on a second wheel for the same component, so each component is
            // added once per build.
            spinComponents.Add(component, spinWheel);
            AddView(spinWheel);

            return spinWheel;
        }

        private void EnsureCurrentDateIsValid()
        {
            // Only one bound is applied per call; if MinDate is later than MaxDate, a date below
            // MinDate still becomes MinDate.
            if (minDate != DateTime.MinValue && currentDate < minDate)
                currentDate = minDate;
            else if (maxDate != DateTime.MaxValue && currentDate > maxDate)
                currentDate = maxDate;
        }

        #region IDatePicker implementation

        public event Action<IDatePicker, DateTime> DateChanged;

        public DateTime Date 
        { 
            // The ticks are copied into a new value marked Local, whatever kind was stored.
            get { return new DateTime(currentDate.Ticks, DateTimeKind.Local); }
            set 
            {
                // Setting Date raises no DateChanged; it only clamps the date and repositions the
                // wheels.
                currentDate = value;
                UpdateComponentsWithCurrentDate ();
            }
        }

        public DateTime MinDate 
        { 
            get { return minDate; }
            set 
            {
                minDate = value;
                // Changing a bound re-clamps the current date and refreshes which wheel items are
                // enabled.
                UpdateComponentsWithCurrentDate();
            }
        }

        public DateTime MaxDate 
        { 
            get { return maxDate; }
            set 
            {
                maxDate = value;
                UpdateComponentsWithCurrentDate ();
            }
        }
        private bool hideHour;
        public bool HideHour 
        {
            get { return hideHour; }
            set
            {
                // Rebuilds only when the value really changes and once the dictionary exists.
                var mustRebuildComponent = value != hideHour;
                hideHour = value;
                if (spinComponents != null && mustRebuildComponent)
                    RebuildSpinComponents();
            }
        }
        #endregion

        private void RebuildSpinComponents()
        {
            foreach (var component in spinComponents.Values) 
            {
                RemoveView(component);
            }

            spinComponents.Clear();
            // Calls OnLayout directly with the current bounds, so the new layout is built at once
            // when the width is known.
            OnLayout(true, Left, Top, Right, Bottom);
        }

        private void UpdateComponentsWithCurrentDate()
        {
            // Clamping first keeps the wheels from showing a date outside the bounds. Before the
            // first build only the stored date is clamped, and BuildSpinComponents applies it
            // later.
            EnsureCurrentDateIsValid();

            if (layout != null)
            {
                layout.UpdateComponentsWithCurrentDate();
                Invalidate();
            }
        }

        /// <summary>
        /// Year, Month and Day belong to the date-only layout. FullDate, Hour, Minute and AM_PM
        /// belong to the date-with-time layout, with AM_PM only in 12-hour mode.
        /// </summary>
        internal enum Component
        {
            Year,
            Month,
            Day,
            FullDate,
            Hour,
            Minute,
            AM_PM
        }

        /// <summary>
        /// BuildSpinComponents creates and hooks the wheels and then syncs them;
        /// UpdateComponentsWithCurrentDate pushes currentDate into wheels that already exist.
        /// </summary>
        internal interface IPickerLayout
        {
            void BuildSpinComponents();
            void UpdateComponentsWithCurrentDate();
        }

        /// <summary>
        /// Date-only layout with year, month and day wheels; a change of year or month also
        /// recomputes which items are enabled.
        /// </summary>
        internal class DateOnlyPickerLayout : BaseDatePickerLayout 
        {
            private const int DefaultYearSpan = 6;

            // Work around to get rid of an event that is simulated with spin wheel that
            // are being internally updated because of date validation rules.
            private bool ignoredDateChangedEvent = false;

            internal DateOnlyPickerLayout (DateTimePickerView parent)
                : base(parent)
            {
            }

            public override void BuildSpinComponents ()
            {
                // The weights 0.25, 0.6 and 0.15 add up to the full width.
                AddYearComponent(0.25f);
                AddMonthComponent(0.6f);
                AddDayComponent(0.15f);
                UpdateComponentsWithCurrentDate();
            }

            public override void UpdateComponentsWithCurrentDate ()
            {
                // The flag stays set for the whole update, so OnDateChanged drops any ItemSelected
                // raised while the wheels move, instead of writing back a partial date.
                ignoredDateChangedEvent = true;

                // Enabled states are computed from the current date before the wheels move to it.
                UpdateDateEnabledState();
                SetComponentValue(Component.Year, CurrentDate.Year);
                SetComponentValue(Component.Month, CurrentDate.Month);
                SetComponentValue(Component.Day, CurrentDate.Day);

                ignoredDateChangedEvent = false;
            }

            private void UpdateDateEnabledState()
            {
                var validator = new DateTimeValidator(Parent.MinDate, Parent.MaxDate);
                foreach (var item in SpinComponents[Component.Year].Items)
                {
                    var isValid = validator.IsValidYear((int)item.DataValue);
                    SetState(isValid, item);
                }
                foreach (var item in SpinComponents[Component.Month].Items)
                {
                    // Months are judged against the current date's year and days against its year
                    // and month, so these states are only right after currentDate has been
                    // updated.
                    var isValid = validator.IsValidMonth(CurrentDate.Year, (int)item.DataValue);
                    SetState(isValid, item);
                }
                foreach (var item in SpinComponents[Component.Day].Items)
                {
                    var isValid = validator.IsValidDay(CurrentDate.Year, CurrentDate.Month, (int)item.DataValue);
                    SetState(isValid, item);
                }

                // Redraws each wheel so the changed states show.
                SpinComponents[Component.Year].UpdateItems();
                SpinComponents[Component.Month].UpdateItems();
                SpinComponents[Component.Day].UpdateItems();
            }

            private void AddYearComponent (float weight)
            {
                var spinItems = new List<SpinWheelItem>();

                // Seven years centred on the current year, Y-3 through Y+3.
                var yearStart = DateTime.Now.Year - 3;
                var yearEnd = DateTime.Now.Year + 3;
                for (var year = yearStart ; year <= yearEnd ; ++year)
                {
                    var spinItem = NewItem(year, year.ToString());
                    spinItems.Add(spinItem);
                }

                // NOTE: We must hook years because when the year change, we might
                // have to redisplay enabled/disabled item between months and days.
                var newWheel = Parent.AddComponent(Component.Year, spinItems, weight);
                HookOnDateChanged(newWheel, true);
            }

            private void AddMonthComponent (float weight)
            {
                var spinItems = new List<SpinWheelItem>();

                for (var month = 1 ; month <= 12 ; ++month)
                {
                    var spinItem = NewItem(month, DateTimeFormatInfo.CurrentInfo.GetMonthName(month));
                    spinItems.Add(spinItem);
                }

                // NOTE: We must hook months because when the month change, we might
                // have to redisplay enabled/disabled item between days.
                var newWheel = Parent.AddComponent(Component.Month, spinItems, weight);
                HookOnDateChanged(newWheel, true);
            }

            private void AddDayComponent (float weight)
            {
                var spinItems = new List<SpinWheelItem>();

                // All 31 days are always listed; IsValidDay disables the days past the month's
                // end.
                for (var day = 1; day <= 31; ++day)
                {
                    var spinItem = NewItem(day, day.ToString());
                    spinItems.Add(spinItem);
                }

                var newWheel = Parent.AddComponent(Component.Day, spinItems, weight);
                // A day change does not affect the other wheels' enabled states, so no refresh is
                // requested.
                HookOnDateChanged(newWheel, false);
            }

            private void HookOnDateChanged (SpinWheel wheel, bool mustUpdateEnableState)
            {
                wheel.ItemSelected += (arg1, arg2) => OnDateChanged(mustUpdateEnableState);
            }

            private void OnDateChanged (bool mustUpdateEnableState)
            {
                if (ignoredDateChangedEvent)
                    return;

                var year = GetComponentValue<int>(Component.Year);
                var month = GetComponentValue<int>(Component.Month);
                var day = GetComponentValue<int>(Component.Day);

                // NOTE: DateTime does not accept day == 31 on month with 30 days.
                // Same hide calendar can exhibit this issues on days == 30,
                // because February has always less than 30 days. That is Android !
                if (day > DateTime.DaysInMonth(year, month))
                    day = DateTime.DaysInMonth(year, month);
                // Example: month 2 with day 31 in a year whose February has 28 days gives day 28.
                // The new date has a midnight time and is not clamped to MinDate or MaxDate here.
                Parent.ChangeCurrentDateTime(new DateTime(year, month, day));

                // Runs after ChangeCurrentDateTime so that the month and day states use the new
                // year and month.
                if (mustUpdateEnableState)
                    UpdateDateEnabledState();
            }

            private void SetState(bool isEnabled, SpinWheelItem item)
            {
                if (isEnabled)
                    item.State = SpinWheelItem.StateEnum.Enabled;
                else
                    item.State = SpinWheelItem.StateEnum.Disabled;
            }
        }

        /// <summary>
        /// Date-and-time layout: a 90-day date wheel, hour and minute wheels, and an AM/PM wheel
        /// when the system uses the 12-hour clock.
        /// </summary>
        internal class DateWithTimePickerLayout : BaseDatePickerLayout 
        {
            private bool ignoredDateChangedEvent = false;

            public DateWithTimePickerLayout (DateTimePickerView parent)
                : base(parent)
            {
                // Set before BuildSpinComponents because both the minute wheel and the rounding
                // step rely on it.
                MinuteIncrement = 5;
            }

            public override void BuildSpinComponents ()
            {
                var is24HourFormat = Is24HourFormat();

                // Both sets of weights add up to 1.
                var weights = new float[] { 0.6f, 0.2f, 0.2f };
                if (is24HourFormat == false)
                    weights = new float[] { 0.55f, 0.15f, 0.15f, 0.15f };

                AddDateComponent(weights[0]);
                AddHourComponent(weights[1]);
                AddMinuteComponent(weights[2]);
                if (is24HourFormat == false)
                    AddAM_PMComponent(weights[3]);

                UpdateComponentsWithCurrentDate();
            }

            public override void UpdateComponentsWithCurrentDate ()
            {
                ignoredDateChangedEvent = true;

                // The date items hold midnight values, so the date part of the current date is
                // what gets matched.
                SetComponentValue(Component.FullDate, CurrentDate.Date);
                SetComponentValue(Component.Hour, ToDisplayHourValue(CurrentDate.Hour));

                // Rounds to the nearest minute step; for example 37 / 5 = 7.4 rounds to 7, giving
                // 35.
                var minute = (int)Math.Round(CurrentDate.Minute / (double)MinuteIncrement) * MinuteIncrement;
                SetComponentValue(Component.Minute, minute);

                if (Is24HourFormat() == false)
                {
                    // The AM/PM choice comes from the 24-hour value; for example hour 15 selects
                    // PM and the hour wheel shows 3.
                    var amPM = (CurrentDate.Hour >= 12 ? "PM" : "AM");
                    SetComponentValue(Component.AM_PM, amPM);
                }

                ignoredDateChangedEvent = false;
            }

            private int MinuteIncrement { get; set; }

            private void AddDateComponent (float weight)
            {
                // The window runs from 30 days before the current date to 59 days after, since the
                // end is exclusive. That gives 90 items, fixed when the wheels are built.
                var spanBegin = CurrentDate.Date.Subtract(TimeSpan.FromDays(30));
                var spanEnd = CurrentDate.Date.AddDays(60);
                var spinItems = new List<SpinWheelItem>();

                for (var date = spanBegin; date < spanEnd; date = date.AddDays(1))
                {
                    // The labels use the current culture's day and month abbreviations.
                    var spinItem = NewItem(date, date.ToString("ddd dd MMM"));
                    spinItems.Add(spinItem);
                }

                var newWheel = Parent.AddComponent(Component.FullDate, spinItems, weight);
                newWheel.RightAlign();
                HookOnDateChanged(newWheel);
            }

            private void AddHourComponent (float weight)
            {
                var maxHours = Is24HourFormat() ? 23 : 12;

                var spinItems = new List<SpinWheelItem>();
                // The loop includes maxHours, so the wheel shows 0..23, or 0..12 in 12-hour mode.
                for (var hour = 0; hour <= maxHours; ++hour)
                {
                    var spinItem = NewItem(hour, hour.ToString());
                    spinItems.Add(spinItem);
                }

                var newWheel = Parent.AddComponent(Component.Hour, spinItems, weight);
                HookOnDateChanged(newWheel);
            }

            private void AddMinuteComponent (float weight)
            {
                var spinItems = new List<SpinWheelItem>();
                for (var minute = 0; minute <= 55; minute += MinuteIncrement)
                {
                    // With an increment of 5 this gives 12 items, labelled 00 through 55.
                    var spinItem = NewItem(minute, minute.ToString("00"));
                    spinItems.Add(spinItem);
                }

                var newWheel = Parent.AddComponent(Component.Minute, spinItems, weight);
                HookOnDateChanged(newWheel);
            }

            private void AddAM_PMComponent (float weight)
            {
                var spinItems = new List<SpinWheelItem>();
                // The data values are the strings "AM" and "PM", which ToInternalHourValue and
                // SetComponentValue match.
                spinItems.Add(NewItem("AM", "AM"));
                spinItems.Add(NewItem("PM", "PM"));

                var newWheel = Parent.AddComponent(Component.AM_PM, spinItems, weight);
                HookOnDateChanged(newWheel);
            }

            private void HookOnDateChanged (SpinWheel wheel)
            {
                wheel.ItemSelected += (arg1, arg2) => OnDateChanged();
            }

            private void OnDateChanged ()
            {
                if (ignoredDateChangedEvent)
                    return;

                var date = GetComponentValue<DateTime>(Component.FullDate);
                var hours = ToInternalHourValue(GetComponentValue<int>(Component.Hour));
                var minutes = GetComponentValue<int>(Component.Minute);

                // Example: a date item at midnight, hour 3 with PM (15) and minute 35 give 15:35;
                // the seconds are always zero.
                var displayTimeSpan = new TimeSpan(hours, minutes, 0);
                date = date.Add(displayTimeSpan);

                Parent.ChangeCurrentDateTime(date);  
            }

            private int ToInternalHourValue (int displayValue)
            {
                if (Is24HourFormat() == false)
                {
                    // In 12-hour mode PM adds 12, except that 12 PM is noon and 12 AM is midnight.
                    var isPM = GetComponentValue<string>(Component.AM_PM) == "PM";
                    if (displayValue == 12)
                        return isPM ? 12 : 0;
                    if (isPM)
                        return displayValue + 12;
                }

                return displayValue;
            }

            private int ToDisplayHourValue (int internalValue)
            {
                if (Is24HourFormat() == false)
                {
                    // Example: 0 shows as 12, 13 shows as 1 and 12 shows as 12.
                    var hour = internalValue % 12;
                    return hour == 0 ? 12 : hour;
                }

                return internalValue;
            }
        }

        /// <summary>
        /// Helpers shared by both layouts; through nested-class access they read the parent's
        /// private fields and call its private methods directly.
        /// </summary>
        internal abstract class BaseDatePickerLayout : IPickerLayout
        {
            public BaseDatePickerLayout (DateTimePickerView parent)
            {
                Parent = parent;
            }

            public abstract void BuildSpinComponents ();
            public abstract void UpdateComponentsWithCurrentDate ();

            protected DateTimePickerView Parent { get; private set; }
            protected DateTime CurrentDate { get { return Parent.currentDate; } }
            protected Dictionary<Component, SpinWheel> SpinComponents { get { return Parent.spinComponents; } }

            protected bool Is24HourFormat ()
            {
                // Any value other than "24", including an unset setting, means 12-hour mode; the
                // setting is read again on every call.
                var sysFormat = Settings.System.GetString(Parent.Context.ContentResolver, "time_12_24");
                return sysFormat == "24";
            }

            protected T GetComponentValue<T> (Component component)
            {
                // The cast unboxes DataValue, so T must match the stored type exactly: int for
                // year, month, day, hour and minute, DateTime for FullDate, and string for AM_PM.
                return (T)SpinComponents[component].CurrentItem.DataValue;
            }

            protected void SetComponentValue (Component component, object newValue)
            {
                var wheel = SpinComponents[component];
                foreach (var item in wheel.Items)
                {
                    // Equals on the boxed value selects the first matching item; when nothing
                    // matches, the wheel keeps its current position.
                    if (item.DataValue.Equals(newValue))
                    {
                        var index = wheel.Items.IndexOf(item);
                        wheel.ChangeCurrentItemIndex(index);
                        break;
                    }
                }
            }

            protected SpinWheelItem NewItem (object data, string text)
            {
                return new SpinWheelItem() { DataValue = data, Text = text };
            }
        }
    }
}
