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

        /// <summary>The text a view shows; a web view shows the text of its page, else its address; a tappable image (a button without text: its background) or one of the app's pictures (img_: placeholder, banner) shows "@" and its drawable's name; an empty edit field its hint.</summary>
        static string Text(View v) => (v is Button k && k.Text == "" && IdName(k.BackgroundResource, "Drawable") is string back ? "@" + back : null) ?? (v is EditText e && e.Text == "" ? e.Hint : (v as TextView)?.Text) ?? PageText(v as Android.Webkit.WebView) ?? (v as Android.Webkit.WebView)?.Url ?? (v is ImageView b && IdName(b.Drawable?.ResourceId ?? 0, "Drawable") is string name && (b is ImageButton || b.HasOnClickListeners || name.StartsWith("img_")) ? "@" + name : null);

        /// <summary>The text of the page a web view was given as data (its head and tags left out).</summary>
        static string PageText(Android.Webkit.WebView w) => w?.Data == null ? null
            : System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(w.Data, "(?s)<head.*?</head>|<[^>]*>", " "), @"\s+", " ").Trim());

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
                // A view that takes no taps lets them through to a tappable sibling under it that fills their parent.
                if (!v.Clickable && v.Parent is ViewGroup p && Enumerable.Range(0, p.ChildCount).Select(p.GetChildAt)
                    .FirstOrDefault(s => s != v && s.HasOnClickListeners && s.LayoutParameters?.Width == -1 && s.LayoutParameters?.Height == -1) is View under)
                { under.PerformClick(); return; }
                if (v.Parent is AdapterView list)
                {
                    int position = Enumerable.Range(0, list.ChildCount).First(i => list.GetChildAt(i) == v);
                    list.PerformItemClick(v, list.FirstVisiblePosition + position, list.FirstVisiblePosition + position);
                    return;
                }
                if (v.HasOnClickListeners) { v.PerformClick(); return; }
            }
            // No click listener: a finger down and up, offered from the view under it up to its parents.
            for (var v = hit; v != null; v = v.Parent as View)
                if (v.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0)))
                {
                    v.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0));
                    return;
                }
        }

        /// <summary>"[TEXT] FROM TO": a finger drag from FROM to TO percent of the width along the first widget of a library's own kind
        /// (a slider) after the view showing TEXT; without TEXT, across the screen: offered to its root view, and what that does not
        /// take goes to the activity, as Android does with touches no view takes. "... vertical": up or down the view showing TEXT (a
        /// spin wheel's row), in percent of its height, taken by it or the first of its parents that takes the finger down.</summary>
        public static bool Drag(string argument)
        {
            var parts = argument.Split(' ');
            bool vertical = parts[parts.Length - 1] == "vertical";
            if (vertical) parts = parts.Take(parts.Length - 1).ToArray();
            if (parts.Length < 2 || !int.TryParse(parts[parts.Length - 2], out int from) || !int.TryParse(parts[parts.Length - 1], out int to)) return false;
            string text = string.Join(" ", parts.Take(parts.Length - 2));
            var activity = ActivityHost.Current;
            if (activity == null) return false;
            Func<MotionEvent, bool> send = e => activity.ContentView?.DispatchTouchEvent(e) == true || activity.OnTouchEvent(e);
            int width = activity.Resources.DisplayMetrics.WidthPixels;
            if (text != "")
            {
                var views = Roots.Reverse().SelectMany(Visible).ToList();
                int at = views.FindIndex(v => Text(v) == text);
                if (at < 0) at = views.FindIndex(v => Text(v)?.Contains(text) == true);
                var slider = vertical ? views.ElementAtOrDefault(at) : views.Skip(at + 1).FirstOrDefault(v => at >= 0 && !(v is ViewGroup) && v.GetType().Assembly != typeof(View).Assembly && v.GetType().Assembly != App);
                if (slider == null) return false;
                width = vertical ? slider.Height : Math.Max(slider.Width, slider.LayoutParameters?.Width ?? 0);
                send = slider.DispatchTouchEvent;
                // Vertically, the view under the finger or the first of its parents that takes the finger down gets the gesture.
                View target = null;
                if (vertical) send = e => target?.DispatchTouchEvent(e) ?? (target = SelfAndParents(slider).FirstOrDefault(v => v.DispatchTouchEvent(e))) != null;
            }
            Func<MotionEventActions, float, long, MotionEvent> touch = (action, p, time) => vertical ? MotionEvent.Obtain(0, time, action, 0, p, 0) : MotionEvent.Obtain(0, time, action, p, 0, 0);
            var touches = new List<MotionEvent> { touch(MotionEventActions.Down, width * from / 100f, 0) };
            // A vertical drag moves in steps of 10 and rests before it lifts (no fling).
            for (float p = width * from / 100f, step = Math.Sign(to - from) * 10; vertical && Math.Abs(width * to / 100f - p) > 10; p += step)
                touches.Add(touch(MotionEventActions.Move, p + step, 0));
            touches.Add(touch(MotionEventActions.Move, width * to / 100f, 0));
            touches.Add(touch(MotionEventActions.Up, width * to / 100f, vertical ? 1000 : 0));
            // One touch at a time, with the frames they ask for in between.
            Action<int> next = null;
            next = i => { send(touches[i]); if (i + 1 < touches.Count) ActivityHost.Post(() => next(i + 1)); };
            ActivityHost.Post(() => next(0));
            Idle();
            return true;
        }

        static IEnumerable<View> SelfAndParents(View v)
        {
            for (; v != null; v = v.Parent as View) yield return v;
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

        /// <summary>"LAT LON": a GPS fix reported to the device's location service.</summary>
        public static bool Locate(string argument)
        {
            var p = argument.Split(' ');
            if (p.Length != 2 || !double.TryParse(p[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double lat)
                || !double.TryParse(p[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double lon)) return false;
            var service = (Android.Locations.LocationManager)Application.Context.GetSystemService(Context.LocationService);
            service.ReportLocation(new Android.Locations.Location(Android.Locations.LocationManager.GpsProvider) { Latitude = lat, Longitude = lon });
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
            if (v is EditText e && e.Text == "" && !string.IsNullOrEmpty(e.Hint)) line += " [hint]";
            if (v is CompoundButton c && c.Checked) line += " [checked]";
            if (v.Selected) line += " [selected]";
            if (!v.Enabled) line += " [disabled]";
            bool own = id != null || !string.IsNullOrEmpty(Text(v)) || v is EditText || v is CompoundButton || (v.HasOnClickListeners && !(v is ViewGroup) && !string.IsNullOrEmpty(Text(v)));
            // A picture decoded from data (not a drawable resource) shows its size.
            if ((v as ImageView)?.Drawable is Android.Graphics.Drawables.BitmapDrawable p && p.ResourceId == 0 && p.Bitmap != null)
            { line += " [bitmap " + p.Bitmap.Width + "x" + p.Bitmap.Height + "]"; own = true; }
            if (own) sb.Append(' ', depth * 2).AppendLine(line);
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++) Print(g.GetChildAt(i), own ? depth + 1 : depth, sb);
        }

        static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();

        static string IdName(int id, string kind = "Id")
        {
            if (!names.TryGetValue(kind, out var ids))
            {
                var idClass = Types.FirstOrDefault(t => t.FullName == "ELSATIA.MDroid.Resource+" + kind);
                names[kind] = ids = new Dictionary<int, string>();
                foreach (var f in idClass?.GetFields() ?? new FieldInfo[0])
                    if (f.IsLiteral && f.FieldType == typeof(int)) ids[(int)f.GetRawConstantValue()] = f.Name;
            }
            return ids.TryGetValue(id, out var name) ? name : null;
        }
    }
}
