/*
 * Runs a web view screen with forward, back and refresh buttons in its top bar. It sends mailto,
 * geo, tel and market links to other apps through a view intent. Every other URL goes to the base
 * loader.
 */
using System;
using NorleVel.Core.MDroid;
using Android.Content.PM;
using Android.Views;
using Android.App;
using Android.Gms.Analytics;
using Android.Net;
using Android.Content;

namespace ELSATIA.MDroid
{
	[Activity(Label = "CustomWebViewActivity")]
	public class CustomWebViewActivity : WebViewActivityBase
	{
		public CustomWebViewActivity()
		{ 

		}

		protected override void CustomizeToolbar ()
		{
			topBar = ViewStyle.NewActivityBar (this, "");

			// The buttons are added to the right side in the order forward, back, refresh, each 40
			// dip square, with one drawable for all three states.
			forwardButton = NewImageButton (topBar.Context, GoForward, Resource.Drawable.forward, Resource.Drawable.forward, Resource.Drawable.forward);
			forwardButton.LayoutParameters = new Android.Widget.RelativeLayout.LayoutParams(40.Dip (), 40.Dip ());
			topBar.AddRightButton (forwardButton);

			backButton = NewImageButton (topBar.Context, GoBack, Resource.Drawable.Bt_back, Resource.Drawable.Bt_back,Resource.Drawable.Bt_back);
			backButton.LayoutParameters = new Android.Widget.RelativeLayout.LayoutParams(40.Dip (), 40.Dip ());
			topBar.AddRightButton (backButton);

			refreshButton = NewImageButton (topBar.Context, Refresh, Resource.Drawable.refresh,Resource.Drawable.refresh,Resource.Drawable.refresh);
			refreshButton.LayoutParameters = new Android.Widget.RelativeLayout.LayoutParams(40.Dip (), 40.Dip ());
			topBar.AddRightButton (refreshButton);
		}

		public override bool LoadUrl (string url)
		{
			var scheme = ResourceString.GetStringUrlScheme(url);

			if (scheme == "mailto" || scheme == "geo" || scheme == "tel" || scheme == "market") {
				var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
				// Nothing is opened if no installed app handles the link.
				try {
					StartActivity(intent);
				} catch (ActivityNotFoundException) {
				}
				// True is returned whether or not an app was found, and the base loader is never
				// called for these schemes.
				return true;
			}

			return base.LoadUrl (url);
		}
	}
}
