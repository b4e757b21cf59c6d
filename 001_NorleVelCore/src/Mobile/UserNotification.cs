/*
 * Reference-counts loading indicators on an IActivityView so that nested operations share one
 * display. The view starts on the first StartLoading and stops when the last matching StopLoading
 * brings the count to zero. Errors and faults stop one level and are then passed to static
 * handlers shared by all instances.
 */
using System;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.Mobile
{
	public class UserNotification
	{
		private int counter = 0;

		public UserNotification()
		{
		}

		public UserNotification(IActivityView activityView)
		{
			this.ActivityView = activityView;
		}

		public static string DefaultMessage { get; set; }

		public IActivityView ActivityView { get; set; }

		public bool IsCompletelyStopped { get { return this.counter == 0; } }

		public static Action<Exception> GlobalErrorHandler { get; set; }

		public static Action<int, string> GlobalFaultHandler { get; set; }
		
		public void StartLoading(string text)
		{
			if (this.ActivityView == null)
			{
				return;
			}

			// Example: Start, Start, Stop leaves the view shown, and a second Stop hides it; the
			// text of later starts is ignored while the view is running.
			counter++;
			if (counter == 1)
			{
				this.ActivityView.Start(text);
			}
		}

		public void StartLoading()
		{
			StartLoading(DefaultMessage);
		}

		public void StopLoading()
		{
			// Extra stops at zero are ignored, so the count never goes negative.
			if ((this.ActivityView == null) || (counter <= 0))
			{
				return;
			}

			counter--;
			if (counter == 0)
			{
				this.ActivityView.Stop();
			}
		}

		public virtual void OnLoadingError(Exception ex)
		{
			Console.WriteLine("Loading error : {0}", ex);

			if (this.ActivityView != null)
			{
				StopLoading();
			}

			if (GlobalErrorHandler != null)
			{
				GlobalErrorHandler(ex);
			}
		}

		public virtual void OnLoadingFault(int errorCode, string message)
		{
			Console.WriteLine("Loading fault ({0}) : {1}", errorCode, message);

			if (this.ActivityView != null)
			{
				StopLoading();
			}

			if (GlobalFaultHandler != null)
			{
				GlobalFaultHandler(errorCode, message);
			}
		}
	}
}
