/*
 * Runs a function on the thread pool and delivers its result or exception to the main thread
 * through IMainThread. Handlers must be set before Invoke. IsCanceled is checked when the main
 * thread handles the outcome, so cancelling suppresses the handlers but not the work itself. The
 * static helpers wrap an Action as a function returning null.
 */
using System;
using System.Threading;
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.Mobile
{
	public class AsyncCall
	{
		private IMainThread mainThread;
		private Func<Object> call;

		public AsyncCall(IMainThread mainThread, Func<object> call)
		{
			this.mainThread = mainThread;
			this.call = call;
		}

		public static void ExecuteAction(IMainThread mainThread, Action action)
		{
			var call = new AsyncCall(mainThread, () => ExecuteAction(action));
			call.Invoke();
		}

		public static void ExecuteAction(IMainThread mainThread, Action action, Action onDone)
		{
			var call = new AsyncCall(mainThread, () => ExecuteAction(action));
			// The null result from the wrapped action is discarded; onDone only signals
			// completion.
			call.ResultHandler = x => onDone();
			call.Invoke();
		}

		public static void ExecuteCall(IMainThread mainThread, Func<object> callMethod, Action<object> onCallDone)
		{
			var call = new AsyncCall(mainThread, callMethod);
			call.ResultHandler = onCallDone;
			call.Invoke();
		}

		public Action<Exception> ErrorHandler { get; set; }

		public Action<Object> ResultHandler { get; set; }

		public bool IsCanceled { get; set; }

		public void Invoke()
		{
			ThreadPool.QueueUserWorkItem(x => ExecuteCall());
		}

		private void ExecuteCall()
		{
			try
			{
				var result = call();
				mainThread.Invoke(() => InvokeResultHandler(result));
			}
			catch(Exception ex)
			{
				Console.WriteLine("AsyncCall.ExecuteCall : {0}", ex.Message);
				mainThread.Invoke(() => InvokeErrorHandler(ex));
			}
		}

		private void InvokeResultHandler(object result)
		{
			if (ResultHandler == null || IsCanceled)
			{
				return;
			}
			ResultHandler(result);
		}

		private void InvokeErrorHandler(Exception ex)
		{
			if (ErrorHandler == null || IsCanceled)
			{
				return;
			}

			// This method already runs on the main thread, so the handler is posted once more and
			// runs one dispatch later.
			mainThread.Invoke(() => ErrorHandler(ex));
		}

		private static object ExecuteAction(Action action)
		{
			action();
			return null;
		}
	}
}
