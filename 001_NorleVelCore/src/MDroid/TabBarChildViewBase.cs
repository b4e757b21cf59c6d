/*
 * Base layout for one tab's content: it fills its parent, owns a DroidAdapterCollection, and turns
 * OnViewAppears and OnViewDisappears calls into the ViewAppears and ViewDisappears events.
 */
using System;
using Android.Widget;
using Android.Content;
using NorleVel.Core.UIAdapter;
using Android.Views;

namespace NorleVel.Core.MDroid
{
	public class TabBarChildViewBase : RelativeLayout, ITabBarChild
	{
		public TabBarChildViewBase (Context ctx):base(ctx)
		{
			this.LayoutParameters = new ViewGroup.LayoutParams (
				ViewGroup.LayoutParams.MatchParent,
				ViewGroup.LayoutParams.MatchParent);

			Adapters = new DroidAdapterCollection (); 
		}

		public DroidAdapterCollection Adapters {
			get;
			private set;
		}

		public virtual void OnViewAppears ()
		{
			if (ViewAppears != null) {
				ViewAppears ();
			}
		}

		public virtual void OnViewDisappears ()
		{
			if (ViewDisappears != null) {
				ViewDisappears ();
			}
		}

		public virtual TabBarConfig GetTabConfig ()
		{
			// Subclasses must override this; the base throws NotImplementedException naming the
			// concrete type.
			var str = string.Format ("{0} must override GetTabConfig", this.GetType ());
			throw new NotImplementedException (str);
		}

		public event System.Action ViewAppears;
		public event System.Action ViewDisappears;

		public virtual void UpdateLayout()
		{

		}
	}
}
