/*
 * Passes WebView navigation and load callbacks on to an optional IWebViewDelegate and raises
 * PageFinished and ResourceLoaded, which hosts such as WebViewActivityBase use to refresh their
 * UI. Each callback informs the delegate first, then the event, then the base class.
 */
using System;
using System.Linq;
using Android.Webkit;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
	public class CustomWebViewClient : WebViewClient
	{
		private IWebViewDelegate WebViewDelegate;

		public CustomWebViewClient ()
		{
		}

		public CustomWebViewClient (IWebViewDelegate webViewDelegate)
		{
			WebViewDelegate = webViewDelegate;
		}

		public event Action<string> PageFinished;
		public event Action ResourceLoaded;

		public override bool ShouldOverrideUrlLoading (WebView view, string url)
		{
			if (this.WebViewDelegate != null) 
			{
				// When a delegate is present, URLs it rejects are consumed and never load.
				// Accepted URLs return the delegate's LoadUrl result, and a false result lets the
				// WebView load the URL itself.
				if (this.WebViewDelegate.ShouldLoadUrl (url)) 
				{
					return this.WebViewDelegate.LoadUrl (url);
				}
				return true;  
			}
			// With no delegate, every link is loaded in the same view.
			view.LoadUrl (url);
			return true; // true to prevent the default browser from being started
		}

		public override void OnPageStarted (WebView view, string url, Android.Graphics.Bitmap favicon)
		{
			if (this.WebViewDelegate != null) 
			{
				this.WebViewDelegate.DidStartLoad(url);
			}
			base.OnPageStarted (view, url, favicon);
		}

		public override void OnLoadResource (WebView view, string url)
		{
			if (this.WebViewDelegate != null)
				this.WebViewDelegate.DidLoadResource ();
			if (ResourceLoaded != null)
				ResourceLoaded ();
			base.OnLoadResource (view, url);
		}

		public override void OnPageFinished (WebView view, string url)
		{
			if (this.WebViewDelegate != null)
				this.WebViewDelegate.DidFinishLoad ();
			if (PageFinished != null)
				PageFinished (url);
			base.OnPageFinished (view, url);
		}

		public override void OnReceivedError (WebView view, Android.Webkit.ClientError errorCode, string description, string failingUrl)
		{
			if (this.WebViewDelegate != null)
				this.WebViewDelegate.DidFailedLoad ();
			base.OnReceivedError (view, errorCode, description, failingUrl);
		}
	}
}
