namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// Opens a web page in the in-app browser.
	/// </summary>
	public class WebViewPresenter
	{
		public WebViewPresenter(string url, string title)
		{
			Url = url;
			Title = title;
		}

		public string Url { get; private set; }

		public string Title { get; private set; }
	}
}
