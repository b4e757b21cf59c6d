// Stand-in for the Android host itself (main looper and activity manager): one UI thread's FIFO queue, the activity stack and Android's callback order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// The thread that calls RunOne/RunUntilIdle is the UI thread: every lifecycle callback, post and launch runs there, in order.
    /// </summary>
    public static class ActivityHost
    {
        static readonly Queue<Action> queue = new Queue<Action>();
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();

        /// <summary>Intents for outside apps (browser, mail, services), newest last.</summary>
        public static List<Intent> OutsideIntents { get; } = new List<Intent>();
        /// <summary>When true the device has no network (ConnectivityManager.ActiveNetworkInfo is null).</summary>
        public static bool Offline { get; set; }
        /// <summary>Activities from the bottom of the stack to the top.</summary>
        public static IList<Activity> Activities => stack.AsReadOnly();
        public static Activity Current => stack.LastOrDefault();
        /// <summary>Dialogs on screen, the top one last.</summary>
        public static IList<Dialog> Dialogs => dialogs.AsReadOnly();

        /// <summary>The folder of the app's assembly (where its Assets/ and manifest are).</summary>
        public static string AppDirectory
        {
            get
            {
                var app = Application.Context?.GetType().Assembly.Location;
                return string.IsNullOrEmpty(app) ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(app);
            }
        }

        public static void Post(Action action)
        {
            lock (queue) { queue.Enqueue(action); Monitor.PulseAll(queue); }
        }

        /// <summary>Runs the next posted action on the calling thread, waiting up to timeoutMs for one; false if none came.</summary>
        public static bool RunOne(int timeoutMs)
        {
            Action next;
            lock (queue)
            {
                var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
                while (queue.Count == 0)
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return false;
                    Monitor.Wait(queue, left);
                }
                next = queue.Dequeue();
            }
            next();
            return true;
        }

        /// <summary>Runs posted actions until none has come for quietMs.</summary>
        public static void RunUntilIdle(int quietMs = 200)
        {
            while (RunOne(quietMs)) { }
        }

        /// <summary>Creates the app object (through its (IntPtr, JniHandleOwnership) constructor when it has one) and calls OnCreate.</summary>
        public static Application Start(Type applicationType)
        {
            var ctor = applicationType.GetConstructor(new[] { typeof(IntPtr), typeof(JniHandleOwnership) });
            var app = (Application)(ctor != null ? ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }) : Activator.CreateInstance(applicationType));
            app.OnCreate();
            return app;
        }

        /// <summary>The Back key: cancels the top dialog, else goes to the current activity.</summary>
        public static void Back()
        {
            Post(() => { if (dialogs.Count > 0) dialogs.Last().Cancel(); else Current?.OnBackPressed(); });
        }

        internal static void ShowDialog(Dialog d) { if (!dialogs.Contains(d)) dialogs.Add(d); }
        internal static void HideDialog(Dialog d) { dialogs.Remove(d); }

        internal static void StartActivity(Context from, Intent intent)
        {
            var type = intent.Component?.Type;
            if (type != null && typeof(Activity).IsAssignableFrom(type))
                Post(() => Launch(intent, type));
            else
                lock (OutsideIntents) OutsideIntents.Add(intent);
        }

        static bool NoHistory(Activity a)
            => (a.Intent != null && (a.Intent.Flags & ActivityFlags.NoHistory) != 0)
               || a.GetType().GetCustomAttributes(typeof(ActivityAttribute), true).Cast<ActivityAttribute>().Any(x => x.NoHistory);

        /// <summary>A pauses; B is created, started, resumed; A saves its state and stops (a NoHistory A is destroyed). ClearTop finishes the old instance of B and all above it.</summary>
        static void Launch(Intent intent, Type type)
        {
            var top = Current;
            var cleared = new List<Activity>();
            int i = (intent.Flags & ActivityFlags.ClearTop) != 0 ? stack.FindLastIndex(x => x.GetType() == type) : -1;
            if (i >= 0) cleared = stack.GetRange(i, stack.Count - i);
            if (top != null && NoHistory(top) && !cleared.Contains(top)) cleared.Add(top);

            var next = (Activity)Activator.CreateInstance(type);
            next.Intent = intent;
            top?.OnPause();
            stack.Add(next);
            next.OnCreate(null);
            next.OnStart();
            next.OnResume();

            if (top != null && !cleared.Contains(top))
            {
                top.OnSaveInstanceState(new Bundle());
                top.OnStop();
            }
            cleared.Reverse();
            foreach (var a in cleared)
            {
                if (a == top) a.OnStop();
                stack.Remove(a);
                Destroy(a);
            }
        }

        /// <summary>Finish: the top activity pauses, the one below restarts, starts and resumes, then the finished one stops and is destroyed.</summary>
        internal static void Remove(Activity a)
        {
            int i = stack.IndexOf(a);
            if (i < 0) return;
            if (i < stack.Count - 1)
            {
                stack.RemoveAt(i);
                Destroy(a);
                return;
            }
            a.OnPause();
            stack.RemoveAt(i);
            var below = Current;
            if (below != null)
            {
                below.OnRestart();
                below.OnStart();
                below.OnResume();
            }
            a.OnStop();
            Destroy(a);
        }

        /// <summary>Dialogs of a destroyed activity go with it.</summary>
        static void Destroy(Activity a)
        {
            a.OnDestroy();
            dialogs.RemoveAll(d => d.Context == a);
        }
    }
}
