// Stand-in for Android.Content.Intent of Mono.Android: action, data, target activity type, flags and extras.
using System;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000, NewTask = 0x10000000, ClearTop = 0x04000000, SingleTop = 0x20000000
    }

    public class ActivityNotFoundException : Exception { }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        Bundle extras;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ComponentName Component { get; private set; }
        public ActivityFlags Flags { get; set; }
        /// <summary>Null until an extra is put, as on Android.</summary>
        public Bundle Extras => extras == null ? null : new Bundle(extras);

        public virtual Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        /// <summary>
        /// SetData leaves Type as it is and SetType leaves Data, unlike Android, where each one
        /// clears the other.
        /// </summary>
        public virtual Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public virtual Intent SetType(string type) { Type = type; return this; }
        public virtual Intent PutExtra(string name, string value) { Bag.PutString(name, value); return this; }
        public virtual Intent PutExtra(string name, string[] value) { Bag.PutStringArray(name, value); return this; }
        public virtual Intent PutExtras(Bundle extras) { Bag.PutAll(extras); return this; }

        Bundle Bag => extras ?? (extras = new Bundle());
    }
}
