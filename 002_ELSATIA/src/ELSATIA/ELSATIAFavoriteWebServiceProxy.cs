/*
 * Downloads a member's saved favorites by email and parses the XML reply into entries of external
 * id plus category. DownloadFavorites ignores calls while a download runs and queues the GET on
 * the main thread; parsed results and HTTP errors are both handed to their callbacks on the main
 * thread. The isDownloading flag is cleared on error or after parsing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using NorleVel.Core.DeviceAdapter;
using TourismCore;

namespace ELSATIA
{
	/// <summary>
	/// One imported favorite: its external id and the category mapped from the reply's ObjectType
	/// text.
	/// </summary>
	public class ImportedELSATIAFavorite
	{
		public string ExternalId { get; set; }
		public FavoriteELSATIASnippetEnum Snippet { get; set; }
	}


	public class ELSATIAFavoriteWebServiceProxy
	{
		public Action<object> OnFavoritesReceived { get; set; }
		public Action<HttpError> OnError { get; set; }

		private bool isDownloading = false;

		public void DownloadFavorites(string email)
		{
			if (isDownloading)
			{
				return;
			}

			isDownloading = true;

			var url = string.Format (Services.GetText ("FavoriteServiceUrl"), email);
			Services.Device.MainThread.Invoke (() => {
				LaunchDownloadFavorites(url);
			});
		}

		void LaunchDownloadFavorites(string url)
		{			
			var http = Services.Device.NewHttpConnection ();
			http.SetTimeout (5);
			http.SetHttpMethod ("GET");

			http.PerformAsyncRequest (url, 
				OnDataReceived,
				OnErrorRaised
			);
		}
		#region Event Handling

		void OnDataReceived (System.IO.Stream data)
		{
			if (OnFavoritesReceived != null)
			{
				var comments = GetFavoritesFromQueryResult (data);

				// The list is passed as object, so receivers must cast it back to
				// List<ImportedELSATIAFavorite>.
				Services.Device.MainThread.Invoke (() => {
					OnFavoritesReceived(comments);
				});
			}
		}

		void OnErrorRaised(HttpError error)
		{
			isDownloading = false;

			if (OnError != null)
			{
				Services.Device.MainThread.Invoke (() => {
					OnError(error);
				});
			}
		}

		#endregion

		List<ImportedELSATIAFavorite> GetFavoritesFromQueryResult(object data)
		{
			XmlDocument xmlDoc = new XmlDocument (); //Create an XML document object
			xmlDoc.XmlResolver = null;
			var list = new List<ImportedELSATIAFavorite>();

			try
			{
				// There is no catch here: malformed XML or a missing ObjectId or ObjectType tag
				// throws out of this method, with the flag still reset by finally.
				xmlDoc.Load((System.IO.Stream)data);
				XmlElement rootElement = xmlDoc.DocumentElement;
				foreach (XmlElement favoriteElement in rootElement)
				{

					var externalId = favoriteElement.GetElementsByTagName("ObjectId")[0].InnerText;
					var snippetString = favoriteElement.GetElementsByTagName("ObjectType")[0].InnerText;

					var snippetEnum = GetSnippet(snippetString);

					list.Add(new ImportedELSATIAFavorite(){ExternalId = externalId, Snippet = snippetEnum});
				}
			}
			finally
			{
				isDownloading = false;
			}

			return list;
		}

		FavoriteELSATIASnippetEnum GetSnippet(string snippetString)
		{
			FavoriteELSATIASnippetEnum enumSnippet;
			// Matching is exact and case-sensitive; for example "restaurant" maps to Other.
			switch (snippetString)
			{
			case "Restaurant":
				enumSnippet = FavoriteELSATIASnippetEnum.Restaurant;
				break;
			case "Attraction":
				enumSnippet = FavoriteELSATIASnippetEnum.Attraction;
				break;
			case "Accomodation":
				enumSnippet = FavoriteELSATIASnippetEnum.Accomodation;
				break;
			case "Event":
				enumSnippet = FavoriteELSATIASnippetEnum.Event;
				break;
			default:
				enumSnippet = FavoriteELSATIASnippetEnum.Other;
				break;
			}

			return enumSnippet;
		}
	}
}
