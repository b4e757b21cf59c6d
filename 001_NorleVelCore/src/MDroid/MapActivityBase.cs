/*
 * A FragmentActivity base that hands every lifecycle step to an ActivityBaseImpl instance, which
 * owns the layout, scroll view, adapters and presenters. Subclasses supply CreateUIControls and
 * UpdateLayout. ViewAppears is raised on every start, and ViewDisappears only when Back is
 * pressed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorleVel.Core.UIAdapter;
using Android.Content.Res;
using Android.Support.V4.App;

namespace NorleVel.Core.MDroid
{
	public abstract class MapActivityBase : FragmentActivity, IViewBase, IActivityBase
	{   
		public abstract void CreateUIControls ();
		public abstract void UpdateLayout ();

		public event Action ViewAppears;
		public event Action ViewDisappears;
		ActivityBaseImpl activityImpl = new ActivityBaseImpl ();
		
		protected MapActivityBase () : base ()
		{
		}
		
		protected DroidAdapterCollection Adapters { get { return activityImpl.Adapters; } }
		
		#region Activity UI Controls
		public ActivityLayout BaseLayout { get { return activityImpl.BaseLayout; } }
		public ScrollView ScrollView { get { return activityImpl.ScrollView; } }
		#endregion
		
		#region Android Override
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			activityImpl.OnCreated (bundle, this);
		}
		
		public virtual ActivityConfig GetConfig ()
		{
			return new ActivityConfig ();
		}
		
		protected T GetPresenter<T> () where T : class
		{
			return activityImpl.GetPresenter<T> ();
		}
		
		/// <summary>
		/// The helper is torn down before the platform's own destroy. A full garbage collection is
		/// then forced.
		/// </summary>
		protected override void OnDestroy ()
		{
			activityImpl.OnDestroy ();
			
			base.OnDestroy ();
			
			System.GC.Collect ();
		}
		
		protected override void OnStart ()
		{
			// base.OnStart runs first so the activity has started before the helper and the
			// ViewAppears listeners react.
			base.OnStart ();
			
			activityImpl.OnStart ();
			
			if (ViewAppears != null)
				ViewAppears ();
		}
		
		protected override void OnResume ()
		{
			base.OnResume ();
			
			activityImpl.OnResume ();
		}
		
		protected override void OnPause ()
		{
			base.OnPause ();
			
			activityImpl.OnPause ();
		}
		
		protected override void OnStop ()
		{
			base.OnStop ();
			
			activityImpl.OnStop ();
		}
		
		protected override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			activityImpl.OnSaveInstanceState (outState);
		}
		
		protected override void OnRestoreInstanceState (Bundle savedInstanceState)
		{   
			base.OnRestoreInstanceState (savedInstanceState);
			
			activityImpl.OnRestoreInstanceState (savedInstanceState);
		}
		
		public override void OnBackPressed ()
		{   
			// Listeners hear about the disappearance before the helper and the platform handle
			// Back, which normally finishes the activity.
			if (ViewDisappears != null)
				ViewDisappears ();
			
			activityImpl.OnBackPressed ();
			
			base.OnBackPressed ();    
		}
		
		public virtual void HideKeyboard ()
		{
			activityImpl.HideKeyboard ();
		}
		#endregion
	}
}
