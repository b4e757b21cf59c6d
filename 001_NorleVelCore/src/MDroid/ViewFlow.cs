/*
 * Routes navigation from presenters to Android activities. Subclasses register, by presenter type,
 * either an activity to start or a custom callback. NavigateTo stores the presenter in a static
 * map under a fresh GUID key, puts that key in the intent extra named by PresenterKey and starts
 * the activity, which can then fetch the presenter with GetPresenter and drop it with
 * ReleasePresenter. Modal dismissal finishes the running activity reported by the application
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Traiter le type de vue control, transition    
    /// </summary>
    public class ViewFlow : UIAdapter.IViewFlow
    {
        public enum TransitionStyle
        {
            Default = 1,
            Custom = 2
        }

        /// <summary>
        /// Pairs a presenter type with the activity to start; for Custom style the activity type is
        /// just Activity and the callback does the navigation.
        /// </summary>
        internal class Transition
        {
            internal Type PresenterType { get; set; }
            internal Type ActivityType { get; set; }
            internal TransitionStyle Style { get; set; }
            internal Action<object> PerformCustomTransition = null;
        }

        public const string PresenterKey = "ViewFlowPresenterKey";

        /// <summary>
        /// Static and shared by all instances, so activities created by Android can find their
        /// presenters without a reference to this object.
        /// </summary>
        private static Dictionary<string, object> livePresenters;
        private List<Transition> transitions;

        protected Context context;

        public ViewFlow(Context context)
        {
            this.context = context;
            // Re-creating the map here means that building a second ViewFlow discards every
            // presenter stored by earlier ones.
            ViewFlow.livePresenters = new Dictionary<string, object>();
            transitions = new List<Transition>();
        }

        /// <summary>
        /// Returns null for an empty or unknown key; a stored presenter of a different type makes
        /// the cast throw.
        /// </summary>
        public T GetPresenter<T>(string accessKey) where T : class
        {
            if (string.IsNullOrEmpty(accessKey))
                return null;

            if (!ViewFlow.livePresenters.ContainsKey(accessKey))
                return null;

            return (T)livePresenters[accessKey];
        }

        public void ReleasePresenter(string accessKey)
        {
            if (string.IsNullOrEmpty(accessKey))
                return;

            if (!ViewFlow.livePresenters.ContainsKey(accessKey))
                return;

            livePresenters.Remove(accessKey);
        }

        protected void SetFlow<TPresenter, TView>()
        {
            AddTransition<TPresenter, TView>(TransitionStyle.Default);
        }

        protected void SetFlow<TPresenter, TView>(TransitionStyle style)
        {
            AddTransition<TPresenter, TView>(style);
        }

        /// <summary>
        /// Registers the callback as the whole navigation for this presenter type; no intent is
        /// created for it.
        /// </summary>
        protected void SetCustomFlow<TPresenter>(Action<object> transitionCallback)
        {
            Transition transition = AddTransition<TPresenter, Activity>(TransitionStyle.Custom);
            transition.PerformCustomTransition = transitionCallback;
        }

        private Transition AddTransition<TPresenter, TView>(TransitionStyle style)
        {
            Transition t = new Transition()
            {
                PresenterType = typeof(TPresenter),
                ActivityType = typeof(TView),
                Style = style
            };
            transitions.Add(t);

            return t;
        }

        /// <summary>
        /// Each call stores the presenter under a new key, so navigating twice with one presenter
        /// makes two entries. A Custom transition hands the presenter to its callback and returns
        /// before any intent is made.
        /// </summary>
        public void NavigateTo(object presenter, bool clearHistory)
        {
            string accessKey = System.Guid.NewGuid().ToString();
            livePresenters.Add(accessKey, presenter);

            Transition t = GetTransitionFor(presenter);

            if (t.Style == TransitionStyle.Custom)
            {
                t.PerformCustomTransition(presenter);
                return;
            }

            Intent intent = CreateIntent(t, accessKey, clearHistory);
            context.StartActivity(intent);
        }

        /// <summary>
        /// Follows the same steps as NavigateTo; nothing in the intent marks it as a backward move.
        /// </summary>
        public void NavigateBackTo(object presenter, bool clearHistory)
        {
            string accessKey = System.Guid.NewGuid().ToString();
            livePresenters.Add(accessKey, presenter);

            Transition t = GetTransitionFor(presenter);
            if (t.Style == TransitionStyle.Custom)
            {
                t.PerformCustomTransition(presenter);
                return;
            }

            Intent intent = CreateIntent(t, accessKey, clearHistory);
            context.StartActivity(intent);
        }

        public virtual void IfConnectedProceed(Action action) {}

        public void NavigateTo(object presenter)
        {
            NavigateTo(presenter, false);
        }

        public void DismissModal()
        {
            // The Application context must implement IApplication, or this cast throws.
            IApplication app = (IApplication)Application.Context;

            app.RunningActivity.Finish();
        }

        public void DismissModal(bool animated)
        {
            IApplication app = (IApplication)Application.Context;

            app.RunningActivity.Finish();
        }

        public void DismissModal(bool animated, Action onCompletion)
        {
            IApplication app = (IApplication)Application.Context;

            app.RunningActivity.Finish();

            // Finish only requests the close, so the callback runs before the activity is actually
            // gone.
            if (onCompletion != null)
                onCompletion();            
        }

        public void DisplayModal(object presenter)
        {
            NavigateTo(presenter, false);
        }

        public void DisplayModal(object presenter, bool animated)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Uses the same exact-type match as GetTransitionFor, but answers with a bool instead of
        /// throwing.
        /// </summary>
        protected bool HasTransitionFor(object presenter)
        {
            Transition t = transitions.FirstOrDefault(x => x.PresenterType == presenter.GetType());

            return !(t == null);
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of a registered presenter finds nothing
        /// and an ArgumentException follows; when a type is registered twice, the first entry wins.
        /// </summary>
        private Transition GetTransitionFor(object presenter)
        {
            Transition t = transitions.FirstOrDefault(x => x.PresenterType == presenter.GetType());
            if (t == null)
                throw new ArgumentException(String.Format("No transition found for type {0}", presenter.GetType()));

            return t;
        }

        private Intent CreateIntent(Transition transition, string accessKey, bool clearHistory)
        {
            Intent intent = new Intent(context, transition.ActivityType);
            intent.PutExtra(ViewFlow.PresenterKey, accessKey);

            // NewTask lets the start succeed from a context that is not an Activity; ClearTop,
            // when asked for, removes the activities above an existing instance of the target.
            intent.AddFlags(ActivityFlags.NewTask);
            if (clearHistory)
                intent.AddFlags(ActivityFlags.ClearTop);

            return intent;            
        }
    }
}
