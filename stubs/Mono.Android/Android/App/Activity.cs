// Stand-in for Android.App of Mono.Android: Activity, Application, Service and the manifest attributes.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>A screen. The host (ActivityHost) creates it, attaches its Intent and runs its lifecycle on the UI thread.</summary>
    public class Activity : ContextWrapper
    {
        Window window;
        IWindowManager windowManager;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Application Application => Android.App.Application.Context as Application;
        public Intent Intent { get; set; }
        public Window Window => window ?? (window = new Window(this));
        public IWindowManager WindowManager => windowManager ?? (windowManager = new ScreenWindowManager(Resources));
        public string Title { get; set; }
        public bool IsFinishing { get; private set; }
        /// <summary>The root view given to SetContentView.</summary>
        public View ContentView { get; private set; }
        public View CurrentFocus => ContentView?.FindFocus();

        public virtual void SetContentView(View view) { ContentView = view; }
        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);
        public ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
            => ContentResolver.Query(uri, projection, selection, selectionArgs, sortOrder);

        /// <summary>Always posted to the UI thread's queue, even from the UI thread.</summary>
        public void RunOnUiThread(Java.Lang.IRunnable action) { ActivityHost.Post(action.Run); }

        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            ActivityHost.Post(() => ActivityHost.Remove(this));
        }

        /// <summary>
        /// These callbacks are empty and nothing checks that an override calls base, unlike
        /// Android, which throws SuperNotCalledException when an override of OnCreate, OnStart,
        /// OnResume, OnPause, OnStop or OnDestroy skips that call; OnSaveInstanceState here also
        /// saves no view state.
        /// </summary>
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnRestart() { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnSaveInstanceState(Bundle outState) { }
        protected internal virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected internal virtual void OnStop() { }
        protected internal virtual void OnDestroy() { }
        public virtual void OnLowMemory() { }
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual void OnBackPressed() { Finish(); }

        sealed class ScreenWindowManager : Java.Lang.Object, IWindowManager
        {
            public ScreenWindowManager(Android.Content.Res.Resources r) { DefaultDisplay = new Display(r.DisplayMetrics.WidthPixels, r.DisplayMetrics.HeightPixels); }
            public Display DefaultDisplay { get; }
        }
    }

    public class Application : ContextWrapper
    {
        static Application current;

        public Application() { current = this; }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { current = this; }

        /// <summary>The app object, once created.</summary>
        public static Context Context => current;

        public virtual void OnCreate() { }
        public virtual void OnLowMemory() { }
    }

    /// <summary>
    /// Service has no members here, unlike Android, where every subclass must override the abstract
    /// OnBind.
    /// </summary>
    public abstract class Service : ContextWrapper { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }
}
