/*
 * Application entry point that starts the shared ApplicationInitializer when the process is
 * created, which is the initialization the launch activity waits on, and frees cached data when
 * memory runs low.
 */
using System;

using Android.App;
using Android.Runtime;

using NorleVel.Core.MDroid;
using NorleVel.Core.Mobile;
using NorleVel.Core.DeviceAdapter;

using Android.Widget ;
using System.Diagnostics;

namespace ELSATIA.MDroid
{
	[Application]
	public class ELSATIAApplication : Application, IApplication
    {
        Activity runningActivity;
       public ELSATIAApplication(IntPtr ptr, JniHandleOwnership jho) : base(ptr, jho)
        {
        }
       
        public override void OnCreate()
        {
            ApplicationInitializer.SharedInstance.Initialize();
        }

        public override void OnLowMemory()
        {
            System.Console.WriteLine("FlushCache OnLowMemory");
            // Cached data is flushed before the garbage collections so that its memory is
            // unreachable by the time they run and can be reclaimed.
            TourismCore.Services.FlushCachedData();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The second collection, after waiting for finalizers, reclaims objects whose
            // finalizers have just run.
            GC.Collect();

            base.OnLowMemory();
        }

        public static void DoAndroid2_1RequestLayoutPatch(Action requestLayoutAction)
        {
            // Only on API level 7 (EclairMr1) is the layout request re-run, 50 ms later on the main
            // thread; other versions do nothing.
            if (Android.OS.Build.VERSION.SdkInt == Android.OS.BuildVersionCodes.EclairMr1)
            {
				DelayedTask delayedTask = new DelayedTask(DroidMainThread.SharedInstance, x => { requestLayoutAction(); });
				delayedTask.Invoke(null, 50);
			}
        }

        /// <summary>
        /// Uses an as cast, so this yields null if the shared service is not a ViewFlow.
        /// </summary>
        public ViewFlow ViewFlow { get{ return TourismCore.Services.ViewFlow as ViewFlow; } }
        public Activity RunningActivity{ get{ return runningActivity; } set{ runningActivity = value; } }
	}
}
