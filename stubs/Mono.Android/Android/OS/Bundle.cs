// Stand-in for Android.OS of Mono.Android: Bundle (a key/value store), Build facts of the stand-in device.
using System.Collections.Generic;

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject { }
    public interface IBinder : Android.Runtime.IJavaObject { }

    public sealed class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle() { }
        public Bundle(Bundle b) { PutAll(b); }

        /// <summary>
        /// A copy is returned here, so changing it leaves the bundle alone; Android's keySet is
        /// backed by the bundle's map.
        /// </summary>
        public ICollection<string> KeySet() => new List<string>(values.Keys);
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public string[] GetStringArray(string key) => values.TryGetValue(key, out var v) ? v as string[] : null;
        public void PutString(string key, string value) { values[key] = value; }
        public void PutStringArray(string key, string[] value) { values[key] = value; }
        public void PutAll(Bundle b) { if (b != null) foreach (var e in b.values) values[e.Key] = e.Value; }
    }

    public enum BuildVersionCodes
    {
        Base = 1, Eclair = 5, EclairMr1 = 7, Froyo = 8, Gingerbread = 9, IceCreamSandwich = 14,
        JellyBean = 16, Kitkat = 19, Lollipop = 21
    }

    public class Build : Java.Lang.Object
    {
        public static string Device => "standin";
        public static string Model => "Stand-in";
        public static string Manufacturer => "ELSATIA";

        public class VERSION : Java.Lang.Object
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Lollipop;
            public static string Release => "5.0";
        }
    }
}
