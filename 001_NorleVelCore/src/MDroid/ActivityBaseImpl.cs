/*
 * Shared lifecycle logic that a concrete Android Activity hands its callbacks to, so it is driven
 * by the activity's own OnCreate, OnStart and other overrides. On creation it requires the
 * activity to implement IActivityBase and the application context to implement IApplication. It
 * reads the presenter key from the intent and builds the root layout from the activity's config.
 * It then lets the activity build its controls and sets the content view. Presenters come from the
 * application's ViewFlow by key, or are rebuilt from saved bundle state. A static counter across
 * all instances raises events when the first activity starts and when the last one stops.
 */
using System;
using Android.OS;
using Android.App;
using NorleVel.Core.Mobile;
using Android.Widget;
using NorleVel.Core.UIAdapter;
using Android.Util;
using System.Collections.Generic;
using Android.Views;
using System.Linq;

namespace NorleVel.Core.MDroid
{
	public class ActivityBaseImpl
	{
		/// <summary>
		/// Shared by every activity using this class, so it counts started activities app-wide.
		/// Example: A starts (0→1, FirstActivityStarted fires), B starts (2), A stops (1), B stops
		/// (0, AllActivitiesStopped fires).
		/// </summary>
		private static int startedActivtyCount = 0;
		string presenterAccessKey;
		IApplication application;
		object cachePresenter;
		ActivityConfig config;
		Activity activity;
		IActivityBase activityEx;
		/// <summary>
		/// Set once state is saved, so OnDestroy keeps the presenter alive for the recreated
		/// activity that will read the same key.
		/// </summary>
		bool mustSavePresenterKey;
		Bundle bundle;

		#region Public Members

		public static event Action FirstActivityStarted;
		public static event Action AllActivitiesStopped;
		public ActivityBaseImpl()
		{
		}

		public DroidAdapterCollection Adapters { get; private set; }
		public ActivityLayout BaseLayout {get; private set;}
		public ScrollView ScrollView { get; private set; }

		public void OnCreated(Bundle bundle, Activity anActivity)
		{
			this.bundle = bundle;
			activity = anActivity;
			// Both interface checks run before anything else. A misconfigured activity or
			// application fails here with an ApplicationException naming the type.
			activityEx = GetInterfaceOrFail<IActivityBase> (anActivity);
			application = GetInterfaceOrFail<IApplication> (activity.Application.ApplicationContext);
			application.RunningActivity = activity;
			if (activity.Intent.Extras != null)
				presenterAccessKey = activity.Intent.Extras.GetString ("ViewFlowPresenterKey");
			config = activityEx.GetConfig ();
			Adapters = new DroidAdapterCollection ();
			// The no-title window feature is requested before any content view is set, which
			// Android requires.
			InitializeActitivyBehavior ();
			InitializeLayout ();
			activityEx.CreateUIControls ();
			activityEx.UpdateLayout ();
			// A layout inflated from AXML has already set the content, so the generated BaseLayout
			// or ScrollView is not installed.
			if (config.LoadedFromAxml)
				return;
			if (ScrollView != null)
				activity.SetContentView (ScrollView);
			else
				activity.SetContentView (BaseLayout);
		}

		public void OnDestroy()
		{
			cachePresenter = null;
			if (application.RunningActivity == activity)
				application.RunningActivity = null;
			// The presenter is released only when no saved state refers to its key. Otherwise a
			// recreated activity could not look it up again.
			if (!mustSavePresenterKey)
				application.ViewFlow.ReleasePresenter (presenterAccessKey);
			// Collects only generation 0.
			System.GC.Collect (0);
		}

		public void OnSaveInstanceState(Bundle outState)
		{
			mustSavePresenterKey = true;
			outState.PutString ("ViewFlowPresenterKey", presenterAccessKey);
			SavePresenterState (outState);
		}

		/// <summary>
		/// Copies every key/value pair of a state-restorable presenter into the bundle. These are
		/// the entries GetRestoreStateFromBundle later filters by RestoreKeys.
		/// </summary>
		void SavePresenterState (Bundle outState)
		{
			var restorable = cachePresenter as IStateRestorable;
			if (cachePresenter is IStateRestorable) {
				foreach (var entry in restorable.RestoreState.GetAllStates())
					outState.PutString (entry.Key, entry.Value);
			}
		}

		public void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			presenterAccessKey = savedInstanceState.GetString ("ViewFlowPresenterKey");
		}

		public void OnStart()
		{
			if (startedActivtyCount == 0 && FirstActivityStarted != null)
				FirstActivityStarted ();
			startedActivtyCount++;
			application.RunningActivity = activity;

		}

		public void OnResume()
		{
		}

		public void OnPause()
		{
			
		}

		public void OnStop()
		{
			startedActivtyCount--;
			if (startedActivtyCount == 0 && AllActivitiesStopped != null)
				AllActivitiesStopped ();
		}

		public void OnBackPressed()
		{

		}

		public void HideKeyboard()
		{
			var imm = (Android.Views.InputMethods.InputMethodManager)activity.GetSystemService (Android.Content.Context.InputMethodService);
			// Hiding the soft keyboard needs the focused view's window token, so nothing is done
			// when no view has focus.
			if (activity.CurrentFocus == null)
				return;
			imm.HideSoftInputFromWindow (activity.CurrentFocus.WindowToken, 0);
		}

		#endregion

		#region Private Members

		void InitializeLayout()
		{
			BaseLayout = new ActivityLayout (activity);
			if (config.ForceCloseOnBack)
				BaseLayout.PreProcessBackKey = OnForceClose;
			else
				BaseLayout.PreProcessBackKey = null;
			// When enabled, BaseLayout is wrapped in a ScrollView that fills the viewport.
			// OnCreated then sets the ScrollView as content instead.
			if (config.CreateScrollView) {
				ScrollView = new ScrollView (activity);
				ScrollView.FillViewport = true;
				ScrollView.AddView (BaseLayout);
			}
		}

		void OnForceClose()
		{
			OnBackPressed ();
			activity.Finish ();
		}

		void InitializeActitivyBehavior()
		{
			activity.RequestWindowFeature (WindowFeatures.NoTitle);
		}

		/// <summary>
		/// Resolution order: cached instance, then the ViewFlow entry for the key, then a fresh
		/// presenter rebuilt from the creation bundle. If all yield null it throws. A cached
		/// presenter of another type yields null from the final cast.
		/// </summary>
		public T GetPresenter<T>() where T: class
		{
			if (cachePresenter == null)
				cachePresenter = application.ViewFlow.GetPresenter<object>(presenterAccessKey);
			if (cachePresenter == null && bundle !=null)
				cachePresenter = RestorePresenterFromBundleState<T>();
			if (cachePresenter == null) {
				string message = string.Format ("No Presenter set for key = {0}", presenterAccessKey);
				throw new ApplicationException(message);
			}
			return cachePresenter as T;
		}

		T RestorePresenterFromBundleState<T>()
		{
			// T needs a public parameterless constructor. A type that is not IStateRestorable
			// comes back with default state.
			T newPresenter = (T)Activator.CreateInstance (typeof(T));
			var restorable = newPresenter as IStateRestorable;
			if (restorable == null)
				return newPresenter;
			RestoreState state = GetRestoreStateFromBundle (bundle, restorable.RestoreKeys);
			restorable.RestoreFromState (state);
			return newPresenter;
		}

		RestoreState GetRestoreStateFromBundle (Bundle aBundle, List<string> validStateKeys)
		{
			var restoreState = new RestoreState ();
			foreach (var state in bundle.KeySet()) {
				if (validStateKeys.Contains (state))
					restoreState.SetState (state, bundle.GetString (state));
			}
			return restoreState;

		}

		/// <summary>
		/// Casts with 'as' and throws an ApplicationException reading "&lt;type&gt; must implement
		/// &lt;interface&gt;" when the cast fails.
		/// </summary>
		T GetInterfaceOrFail<T>(object instance) where T: class
		{
			T adaptee = instance as T;
			if (adaptee == null) {
				string message = 
					string.Format ("{0} must implement {1}", instance.GetType (), typeof(T));
				throw new ApplicationException (message);
			}
			return adaptee;
		}

		#endregion
	}
}
