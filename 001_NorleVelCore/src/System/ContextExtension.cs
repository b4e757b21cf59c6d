/*
 * Gives any Context helpers for screen size, the soft keyboard and screen diagnostics. Helpers
 * that need the window, the input method service or the focused view go through Get<T>. Get<T>
 * accepts only a Context that is an Activity and throws ApplicationException for any other.
 */
using System;
using Android.Content;
using Android.Views.InputMethods;
using Android.Views;
using Android.App;
using Android.OS;

namespace System
{
    public static class ContextExtension
    {
        /// <summary>
        /// Width in pixels of the default display.
        /// </summary>
        public static int GetScreenWidth(this Context context)
        {
            return context.GetDefaultDisplay().Width;
        }

        public static int GetScreenHeight(this Context context)
        {
            return context.GetDefaultDisplay().Height;
        }

        public static void ShowSoftKeyboard(this Context context,View focusedView)
        {
            var imm = context.GetInputMethodManager();
            // Forced marks the keyboard as opened on purpose, so it stays open until it is
            // explicitly hidden.
            imm.ShowSoftInput(focusedView, ShowFlags.Forced);
        }

        public static void HideSoftKeyboard(this Context context)
        {
            var imm = context.GetInputMethodManager();
            // Needs a focused view in the activity, since CurrentFocus is read for its window
            // token.
            imm.HideSoftInputFromWindow(context.GetFocusViewWindowToken(), 0);
        }

        public static void OutputDeviceScreenInfo(this Context context)
        {
            Console.WriteLine("ScreenType: {0}", context.GetDeviceScreenSize());
            Console.WriteLine("ScreenDensity = {0}", context.Resources.DisplayMetrics.Density);
            Console.WriteLine("ScreenSize (pixels): width = {0} height {1}", context.Resources.DisplayMetrics.WidthPixels, context.Resources.DisplayMetrics.HeightPixels);
        }

        public static string GetDeviceScreenSize(this Context context)
        {
            // Masks the size bits of ScreenLayout and compares them with each size bucket; any
            // other value, such as extra-large, ends as "Unknown".
            bool small = ((context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeSmall);
            bool normal = ((context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeNormal);
            bool large = ((context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeLarge);

            if (small)
                return "Small";

            if (normal)
                return "Normal";

            if (large)
                return "Large";
            
            return "Unknown";
        }

        private static Display GetDefaultDisplay(this Context context)
        {
            return context.Get<Display>(x => x.WindowManager.DefaultDisplay);
        }

        private static InputMethodManager GetInputMethodManager(this Context context)
        {
            return context.Get<InputMethodManager>(x => (InputMethodManager)x.GetSystemService(Context.InputMethodService));
        }

        private static IBinder GetFocusViewWindowToken(this Context context)
        {
            return context.Get<IBinder>(x => x.CurrentFocus.WindowToken);
        }

        /// <summary>
        /// The getter runs only after the cast succeeds, so a non-Activity context fails here with
        /// a clear message rather than inside the getter.
        /// </summary>
        private static T Get<T>(this Context context, Func<Activity, T> Getter)
        {
            var activity = context as Activity;

            if (activity == null)
            {
                throw new ApplicationException("ContextExtension: Try to get a value from a context that is not an activity");
            }

            return Getter(activity);
        }
    }    
}
