// Stand-in for Android.Content.Context of Mono.Android: the app's context, services and the launch of activities.
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string SensorService = "sensor";

        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        static readonly ContentResolver contentResolver = new ContentResolver();

        protected Context() { }
        protected Context(System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }

        public virtual AssetManager Assets => AssetManager.Shared;
        public virtual ContentResolver ContentResolver => contentResolver;
        public virtual Context ApplicationContext => Application.Context ?? this;
        public virtual PackageManager PackageManager => PackageManager.Shared;
        /// <summary>
        /// Every context gives the one shared Resources.System object, unlike Android, where
        /// Resources.System holds only system resources and a context's Resources holds the app's.
        /// </summary>
        public virtual Resources Resources => Resources.System;
        public virtual string PackageName => PackageManager.Shared.ManifestPackage;

        /// <summary>One instance per service name for the whole process, as on a device.</summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                {
                    switch (name)
                    {
                        case ConnectivityService: service = new Android.Net.ConnectivityManager(); break;
                        case InputMethodService: service = new Android.Views.InputMethods.InputMethodManager(); break;
                        case LocationService: service = new Android.Locations.LocationManager(); break;
                        case SensorService: service = new Android.Hardware.SensorManager(); break;
                        default: return null;
                    }
                    services[name] = service;
                }
                return service;
            }
        }

        /// <summary>Activities of this app are queued for launch on the UI thread; other intents go to outside apps and are recorded.</summary>
        public virtual void StartActivity(Intent intent) { ActivityHost.StartActivity(this, intent); }

        /// <summary>
        /// The service is never created or started, even when it belongs to this app: the intent is
        /// only recorded with the outside intents, unlike Android, which runs the service's
        /// lifecycle.
        /// </summary>
        public virtual ComponentName StartService(Intent service)
        {
            lock (ActivityHost.OutsideIntents) ActivityHost.OutsideIntents.Add(service);
            return service.Component;
        }
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, System.Type type) { PackageName = context?.PackageName; Type = type; }
        public string PackageName { get; }
        public System.Type Type { get; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : System.Attribute
    {
        public string Permission { get; set; }
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }
}
