/*
 * A WebView with JavaScript enabled that sends its navigation and load events to the given
 * IWebViewDelegate through a CustomWebViewClient.
 */
using Android.Webkit;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
	public class CustomWebView : WebView
	{
		public CustomWebView (Android.Content.Context ctx, IWebViewDelegate webViewDelegate) : base(ctx)
		{
			SetWebViewClient (new CustomWebViewClient(webViewDelegate));
			Settings.JavaScriptEnabled = true;
		}
	}
}
