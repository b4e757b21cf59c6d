// Stand-in for Android.Views.InputMethods of Mono.Android: IME actions and a soft keyboard that is only a shown/hidden flag.
using Android.OS;

namespace Android.Views.InputMethods
{
	public enum ImeAction { ImeNull = 0, Unspecified = 0, Next = 5, Done = 6 }

	public enum ShowFlags { Forced = 2 }
	public enum HideSoftInputFlags { None = 0 }

	public sealed class InputMethodManager : Java.Lang.Object
	{
		public bool IsSoftInputShown { get; private set; }

		public bool ShowSoftInput (View view, ShowFlags flags)
		{
			if (view == null)
				return false;
			IsSoftInputShown = true;
			return true;
		}

		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags)
		{
			bool wasShown = IsSoftInputShown;
			IsSoftInputShown = false;
			return wasShown;
		}
	}
}
