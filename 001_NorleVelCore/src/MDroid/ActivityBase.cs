using System;
using Android.App;
using Android.OS;
using Android.Content;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Base class for activity.
    /// </summary>
    public abstract class ActivityBase : Activity, IViewBase, IActivityBase
    {
        /// <summary>
        /// All lifecycle work is delegated to this helper. Each override keeps a fixed order
        /// relative to the base call.
        /// </summary>
        private ActivityBaseImpl activityImpl = new ActivityBaseImpl();

        #region ACTIVITY EVENTS / FLOW

        /// <summary>
        /// Triggered when the OnCreate() is called
        /// </summary>
        /// <param name="bundle">Bundle.</param>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // base.OnCreate runs first, so the activity is initialised before the helper sets up
            // the presenter and layout.
            activityImpl.OnCreated(bundle, this);
        }

        /// <summary>
        /// Gets the configuration of this activity
        /// </summary>
        public virtual ActivityConfig GetConfig()
        {
            return new ActivityConfig();
        }

        /// <summary>
        /// Get the running presenter that is asking this activity
        /// </summary>
        /// <returns>The presenter.</returns>
        protected T GetPresenter<T>() where T : class
        {
            return activityImpl.GetPresenter<T>();
        }

        /// <summary>
        /// Destroy event
        /// </summary>
        protected override void OnDestroy()
        {
            // The helper is torn down before base.OnDestroy, while the activity is still valid.
            // GC.Collect afterwards forces a collection on every destroy.
            activityImpl.OnDestroy();

            base.OnDestroy();

            GC.Collect();
        }

        /// <summary>
        /// Start event
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // ViewAppears is raised after both the base and helper start logic, so handlers see a
            // started activity.
            activityImpl.OnStart();

            if (ViewAppears != null)
                ViewAppears();
        }

        /// <summary>
        /// Stop event
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            activityImpl.OnStop();
        }

        /// <summary>
        /// Pause event trigg
        /// </summary>
        protected override void OnPause()
        {
            // ViewDisappears is raised before base.OnPause.
            if (ViewDisappears != null)
                ViewDisappears();

            base.OnPause();
        }

        /// <summary>
        /// Triggers on back pressed
        /// </summary>
        public override void OnBackPressed()
        {
            // Back raises ViewDisappears here, and OnPause raises it again when the activity
            // pauses. Handlers must tolerate two calls.
            if (ViewDisappears != null)
                ViewDisappears();

            activityImpl.OnBackPressed();
            base.OnBackPressed();
        }

        /// <summary>
        /// Triggers on the saving of the instance
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            activityImpl.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Triggers when the instance is restored
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            activityImpl.OnRestoreInstanceState(savedInstanceState);
        }

        /// <summary>
        /// Collections of views adapters. 
        /// </summary>
        /// <returns>The adapters.</returns>
        protected DroidAdapterCollection Adapters
        {
            get { return activityImpl.Adapters; }
        }

        public ActivityLayout BaseLayout
        {
            get { return activityImpl.BaseLayout; }
        }

        public Android.Widget.ScrollView ScrollView
        {
            get { return activityImpl.ScrollView; }
        }
        #endregion            

        /// <summary>
        /// Hides the keyboard.
        /// </summary>
        public virtual void HideKeyboard()
        {
            activityImpl.HideKeyboard();
        }

        #region ABSTRACT METHODS 

        public abstract void CreateUIControls();

        public abstract void UpdateLayout();

        #endregion

        public event Action ViewAppears;
        public event Action ViewDisappears;
    }
}
