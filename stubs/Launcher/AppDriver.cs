// The Android host's part of a start (create the app, launch its MainLauncher activity, run the UI
// thread) and the user's part (tap, type, back, read the screen): shared by the launcher and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Launcher
{
    public static class AppDriver
    {
        public static readonly Assembly App = Assembly.Load("ELSATIA.MDroid");

        static IEnumerable<Type> Types => App.GetTypes();

        /// <summary>Creates the [Application] class, calls OnCreate, launches the MainLauncher activity and lets the UI thread go idle.</summary>
        public static void Start()
        {
            var appType = Types.Single(t => t.IsDefined(typeof(ApplicationAttribute), false));
            var main = Types.Single(t => t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
            ActivityHost.Post(() =>
            {
                var app = ActivityHost.Start(appType);
                app.StartActivity(new Intent(app, main).AddFlags(ActivityFlags.NewTask));
            });
            Idle();
        }

        /// <summary>Runs the UI thread until nothing is queued and no background work is running for a while.</summary>
        public static void Idle(int quietMs = 300, int maxMs = 30000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(maxMs);
            var quietSince = DateTime.UtcNow;
            while (DateTime.UtcNow < end)
            {
                if (ActivityHost.RunOne(20) || Busy()) { quietSince = DateTime.UtcNow; continue; }
                if ((DateTime.UtcNow - quietSince).TotalMilliseconds >= quietMs) return;
            }
        }

        static bool Busy()
        {
            ThreadPool.GetAvailableThreads(out int free, out _);
            ThreadPool.GetMaxThreads(out int max, out _);
            return free < max;
        }

        /// <summary>The views on screen: the current activity's content, then the popups and dialogs.</summary>
        public static IEnumerable<View> Roots
            => new[] { ActivityHost.Current?.ContentView }.Concat(PopupWindow.ShowingWindows.Select(p => p.ContentView))
                .Concat(ActivityHost.Dialogs.Select(d => d.ContentView)).Where(v => v != null);

        static IEnumerable<View> Visible(View v)
        {
            if (v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    foreach (var c in Visible(g.GetChildAt(i))) yield return c;
        }

        static string Text(View v) => (v as TextView)?.Text;

        /// <summary>Taps the first visible clickable view or list row that shows text (the top dialog first).</summary>
        public static bool Tap(string text)
        {
            foreach (var root in Roots.Reverse())
            {
                var hit = Visible(root).FirstOrDefault(v => Text(v) == text) ?? Visible(root).FirstOrDefault(v => Text(v)?.Contains(text) == true);
                if (hit == null) continue;
                ActivityHost.Post(() => Click(hit));
                Idle();
                return true;
            }
            return false;
        }

        static void Click(View hit)
        {
            for (var v = hit; v != null; v = v.Parent as View)
            {
                if (v.Parent is AdapterView list)
                {
                    int position = Enumerable.Range(0, list.ChildCount).First(i => list.GetChildAt(i) == v);
                    list.PerformItemClick(v, list.FirstVisiblePosition + position, list.FirstVisiblePosition + position);
                    return;
                }
                if (v.HasOnClickListeners) { v.PerformClick(); return; }
            }
            hit.PerformClick();
        }

        /// <summary>Types text into the focused edit field, else the first visible one.</summary>
        public static bool Type(string text)
        {
            var fields = Roots.SelectMany(Visible).OfType<EditText>().ToList();
            var field = fields.FirstOrDefault(f => f.FindFocus() == f) ?? fields.FirstOrDefault();
            if (field == null) return false;
            ActivityHost.Post(() => { field.RequestFocus(); field.Text = text; field.OnEditorAction(Android.Views.InputMethods.ImeAction.Done); });
            Idle();
            return true;
        }

        public static void Back()
        {
            ActivityHost.Back();
            Idle();
        }

        /// <summary>The screen as an indented tree: type, id, text and state of each visible view; a layout with nothing of its own shows only its children.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            sb.AppendLine("== " + ActivityHost.Current?.GetType().Name);
            foreach (var root in Roots) Print(root, 0, sb);
            return sb.ToString();
        }

        static void Print(View v, int depth, StringBuilder sb)
        {
            if (v.Visibility != ViewStates.Visible) return;
            var line = v.GetType().Name;
            var id = IdName(v.Id);
            if (id != null) line += " #" + id;
            if (!string.IsNullOrEmpty(Text(v))) line += " \"" + Text(v).Replace("\n", "\\n") + "\"";
            if (v is CompoundButton c && c.Checked) line += " [checked]";
            if (v.Selected) line += " [selected]";
            if (!v.Enabled) line += " [disabled]";
            bool own = id != null || !string.IsNullOrEmpty(Text(v)) || v is EditText || v is CompoundButton || (v.HasOnClickListeners && !(v is ViewGroup) && !string.IsNullOrEmpty(Text(v)));
            if (own) sb.Append(' ', depth * 2).AppendLine(line);
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++) Print(g.GetChildAt(i), own ? depth + 1 : depth, sb);
        }

        static Dictionary<int, string> ids;

        static string IdName(int id)
        {
            if (ids == null)
            {
                var idClass = Types.FirstOrDefault(t => t.FullName == "ELSATIA.MDroid.Resource+Id");
                ids = new Dictionary<int, string>();
                foreach (var f in idClass?.GetFields() ?? new FieldInfo[0])
                    if (f.IsLiteral && f.FieldType == typeof(int)) ids[(int)f.GetRawConstantValue()] = f.Name;
            }
            return ids.TryGetValue(id, out var name) ? name : null;
        }
    }
}
