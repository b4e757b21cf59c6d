// Stand-in for Android.Webkit of Mono.Android: a web view that keeps its settings, page and history, fetches its page, shows the page's links and tells its client when a page starts, finishes or fails.
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Android.Webkit
{
	public enum ClientError { HostLookup = -2 }

	public class WebSettings : Java.Lang.Object
	{
		public bool BuiltInZoomControls { get; set; }
		public bool DomStorageEnabled { get; set; }
		/// <summary>
		/// These settings are only stored, and loading never consults JavaScriptEnabled or the
		/// others as Android does.
		/// </summary>
		public bool JavaScriptEnabled { get; set; }
		public bool PluginsEnabled { get; set; }
		public bool UseWideViewPort { get; set; }
		public bool SupportZoom { get; private set; } = true;
		public virtual void SetSupportZoom (bool support) { SupportZoom = support; }
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;
		public virtual void OnPageStarted (WebView view, string url, Bitmap favicon) { }
		public virtual void OnLoadResource (WebView view, string url) { }
		public virtual void OnPageFinished (WebView view, string url) { }
		public virtual void OnReceivedError (WebView view, ClientError errorCode, string description, string failingUrl) { }
	}

	// Pages load on the UI thread after the call, as they do on a device; with no network they fail.
	public class WebView : AbsoluteLayout
	{
		readonly List<string> history = new List<string> ();
		int current = -1;
		WebViewClient client = new WebViewClient ();

		public WebView (Context context) : base (context) { }

		public WebSettings Settings { get; } = new WebSettings ();
		public View ZoomControls => null;
		public string Url => current >= 0 ? history [current] : null;
		public string Data { get; private set; }

		public virtual void SetWebViewClient (WebViewClient client) { this.client = client ?? new WebViewClient (); }
		public virtual void SetVerticalScrollbarOverlay (bool overlay) { }

		public virtual void LoadUrl (string url)
		{
			history.RemoveRange (current + 1, history.Count - current - 1);
			history.Add (url);
			current++;
			Data = null;
			Load (url);
		}

		/// <summary>
		/// The mimeType, encoding and historyUrl arguments are ignored and no history entry is
		/// added, while Android records the page in its back/forward list.
		/// </summary>
		public virtual void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			Data = data;
			Load (baseUrl ?? "about:blank");
		}

		public virtual bool CanGoBack () => current > 0;
		public virtual bool CanGoForward () => current < history.Count - 1;
		public virtual void GoBack () { if (CanGoBack ()) Load (history [--current]); }
		public virtual void GoForward () { if (CanGoForward ()) Load (history [++current]); }
		public virtual void Reload () { if (current >= 0) Load (history [current]); }

		void Load (string url)
		{
			ActivityHost.Post (() => {
				client.OnPageStarted (this, url, null);
				if (ActivityHost.Offline && url.StartsWith ("http")) {
					client.OnReceivedError (this, ClientError.HostLookup, "net::ERR_NAME_NOT_RESOLVED", url);
					return;
				}
				string html = Data;
				if (html == null && url.StartsWith ("http"))
					try {
						using (var web = new WebClient { Encoding = Encoding.UTF8 })
							html = web.DownloadString (url);
					} catch (WebException e) when (e.Response == null) {
						client.OnReceivedError (this, ClientError.HostLookup, e.Message, url);
						return;
					} catch (WebException) { }
				ShowLinks (html);
				client.OnLoadResource (this, url);
				client.OnPageFinished (this, url);
			});
		}

		// The page's links, each a view that a tap follows: the client may take the link, else this view loads it.
		void ShowLinks (string html)
		{
			RemoveAllViews ();
			foreach (Match m in Regex.Matches (html ?? "", "<a\\s[^>]*href=[\"']([^\"']+)[\"'][^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline)) {
				var href = WebUtility.HtmlDecode (m.Groups [1].Value);
				var link = new TextView (Context) { Text = WebUtility.HtmlDecode (Regex.Replace (m.Groups [2].Value, "<[^>]+>", "")) };
				link.Click += (s, e) => { if (!client.ShouldOverrideUrlLoading (this, href)) LoadUrl (href); };
				AddView (link);
			}
		}
	}
}
