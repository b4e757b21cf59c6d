/*
 * Android activity that reuses CustomWebViewActivity unchanged; its UI setup only defers to the
 * base.
 */
using Android.Views;
using Android.OS;
using Android.App;

namespace ELSATIA.MDroid
{
	[Activity (Label = "MobileAppsWebActivity")]			
	public class MobileAppsWebActivity : CustomWebViewActivity
	{
		public MobileAppsWebActivity ()
		{
		}

		public override void CreateUIControls ()
		{
			base.CreateUIControls ();
		}
	}
}
