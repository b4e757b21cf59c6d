/*
 * Forwards each push broadcast it receives, both message and registration intents, to the service
 * type TService by starting that service with a copy of the broadcast's extras.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace NorleVel.Core.MDroid
{
	[BroadcastReceiver (Permission = "com.google.android.c2dm.permission.SEND")]
	[IntentFilter (new[]{"com.google.android.c2dm.intent.RECEIVE"}, Categories = new[]{ "com.facebook.samples.datacontroler" })]
	[IntentFilter (new[]{"com.google.android.c2dm.intent.REGISTRATION"}, Categories = new[]{ "com.facebook.samples.datacontroler" })]
	public class C2dmBroadcastReceiver<TService> : BroadcastReceiver where TService : Service
	{
		public override void OnReceive (Context context, Intent intent)
		{
			Intent service = new Intent (context, typeof(TService));
			service.PutExtras (intent.Extras);
			// An intent built from a context and a type has no action, so the broadcast's action
			// travels under this extra key for the service to tell the two kinds apart.
			service.PutExtra ("c2dm_action", intent.Action);
			context.StartService (service);
		}
	}
	
}
