using System;
using Android.Views;

namespace NorleVel.Core.MDroid
{
    public static class UIAdapterHelper
    {
        /// <summary>
        /// Bools to a visible state (visible or gone).
        /// </summary>
        /// <returns>The visible state.</returns>
        /// <param name="isVisible">If set to <c>true</c> is visible.</param>
        public static ViewStates ToVisibleState(bool isVisible)
        {
            // false maps to Gone rather than Invisible, so the hidden view also gives up its
            // layout space.
            return isVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Determine whether this instance is to bool. and state
        /// </summary>
        /// <returns><c>true</c> if this instance is to bool the specified state; otherwise, <c>false</c>.</returns>
        /// <param name="state">State.</param>
        public static bool ToBool(ViewStates state)
        {
            return (state == ViewStates.Visible) ? true : false;
        }

        /// <summary>
        /// Gets the droid tick.
        /// </summary>
        /// <returns>The droid tick.</returns>
        /// <param name="dotNetTick">Dot net tick.</param>
        public static long ToDroidTick(long dotNetTick)
        {
            // Both dates are taken as UTC before subtracting, giving milliseconds since
            // 1970-01-01. Example: the ticks of 1970-01-01 00:00:01 give 1000.
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime converted = new DateTime(dotNetTick, DateTimeKind.Utc);

            return (long)converted.Subtract(origin).TotalMilliseconds;
        }
    }
}
