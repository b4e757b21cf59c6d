/*
 * Runs an action on the main thread after a delay; the wait is done by sleeping a thread-pool
 * thread. IsCanceled is read on the main thread right before the action runs.
 */
using System;
using System.Threading;
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.Mobile
{
	public class DelayedTask
	{
		private IMainThread mainThread;
		private Action<object> action;

		public DelayedTask(IMainThread mainThread, Action<object> action)
		{
			this.mainThread = mainThread;
			this.action = action;
		}

		public static void Execute(IMainThread mainThread, Action action, int milliseconds)
		{
			var task = new DelayedTask(mainThread, state => action());
			task.Invoke(null, milliseconds);
		}

		public static void Execute(IMainThread mainThread, Action action, double seconds)
		{
			// Parts of a millisecond are truncated: 1.5 seconds gives 1500 ms, and 0.0019 gives 1.
			Execute(mainThread, action, (int)(seconds * 1000));
		}

		public DelayedTask CancelAndClone()
		{
			// Invoke resets IsCanceled, so re-arming this instance would revive its pending run;
			// the clone lets the old run stay cancelled.
			IsCanceled = true;
			return new DelayedTask(mainThread, action);
		}

		public bool IsCanceled { get; set; }

		public void Invoke(object state, int milliseconds)
		{
			IsCanceled = false;
			ThreadPool.QueueUserWorkItem(x =>
				{
					Thread.Sleep(milliseconds);
					mainThread.Invoke(() => Execute(state));
				});
		}

		private void Execute(object state)
		{
			if (IsCanceled)
			{
				return;
			}

			action(state);
		}
	}
}
