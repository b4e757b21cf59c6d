/*
 * Fetches an item's comments from the comment service and turns the XML reply into a Comments
 * object with a count and an average rating. DownloadComments returns an empty object at once and
 * queues a GET on the main thread; parsed results, or an empty Comments on HTTP error, arrive
 * later through OnCommentsReceived. The isDownloading flag rejects overlapping calls until an
 * error or the end of parsing clears it.
 */
using System;
using System.Xml;
using System.IO;
using NorleVel.Core.DeviceAdapter;
using TourismCore;
using NorleVel.Core.DataProvider;
using System.Data.Common;

namespace ELSATIA
{
	public class ELSATIACommentWebServiceProxy : ICommentWebServiceProxy
	{
		public Action<Comments> OnCommentsReceived { get; set; }

		private const string CommentPackageKey = "@@CommentSync";
		private bool isDownloading = false;

		#region Interface

		public Comments DownloadComments(string externalId, MenuTypeEnum menuType)
		{
			Comments response = new Comments ();

			// A call made while a download is running starts nothing and only gets the empty
			// placeholder.
			if (isDownloading) {
				return response;
			}

			isDownloading = true;

			var url = string.Format(Services.GetText("CommentServiceUrl"), externalId);
			Services.Device.MainThread.Invoke (() => {
				DownloadComments(url);
			});

			return response;
		}

		#endregion

		#region Main Thread Execution

		void DownloadComments(string url)
		{
			var http = Services.Device.NewHttpConnection ();
			http.SetTimeout (5);
			http.SetHttpMethod ("GET");

			http.PerformAsyncRequest (url, 
				OnDataReceived,
				OnError
			);
		}

		#endregion
		#region Event Handling

		void OnDataReceived (Stream data)
		{
			if (OnCommentsReceived != null)
			{
				var comments = GetCommentsFromQueryResult (data);
				OnCommentsReceived(comments);
			}
		}

		void OnError (HttpError error)
		{
			isDownloading = false;

			if (OnCommentsReceived != null)
			{
				OnCommentsReceived (new Comments());
			}
		}

		#endregion

		#region Private Methods
		private Comments GetCommentsFromQueryResult(object data)
		{
			XmlDocument xmlDoc = new XmlDocument (); //Create an XML document object
			// Stops the parser from fetching external DTDs or entities.
			xmlDoc.XmlResolver = null;
			Comments comments = new Comments ();
			comments.Header.TotalReviewsCount = 0;
			comments.Header.AverageRating = 0;
			int ratingTotal = 0;

			try
			{
				xmlDoc.Load((Stream)data);
			}
			catch(XmlException)
			{
				// Unreadable XML yields no comments, with count and average left at zero.
				isDownloading = false;
				return comments;
			}

			try
			{
				XmlElement rootElement = xmlDoc.DocumentElement;
				// Comments sit two levels down: each child of the root holds the comment elements.
				foreach (XmlElement commentElement in rootElement)
				{
					foreach (XmlElement comment in commentElement)
					{
						Comment appComment = new Comment();

						appComment.Provider = CommentProviderEnum.ELSATIA;
						appComment.ProviderId = "1";

						var dateString = comment.GetElementsByTagName("posteddate")[0].InnerText;
						DateTime resultDate;
						// On a parse failure resultDate stays DateTime.MinValue.
						DateTime.TryParseExact(dateString, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out resultDate);
						appComment.Date = resultDate;

						appComment.Author = comment.GetElementsByTagName("username")[0].InnerText;
						appComment.AuthorCity = comment.GetElementsByTagName("userlocation")[0].InnerText;
						appComment.Title = comment.GetElementsByTagName("title")[0].InnerText;
						appComment.Description = comment.GetElementsByTagName("text")[0].InnerText;
						// Summary keeps at most the first 250 characters; shorter texts are kept
						// whole.
						appComment.Summary = appComment.Description.Substring(0, Math.Min(250, appComment.Description.Length));
						appComment.Rating = int.Parse(comment.GetElementsByTagName("rating")[0].InnerText);

						comments.Header.TotalReviewsCount++;
						appComment.Id = comments.Header.TotalReviewsCount;
						ratingTotal += appComment.Rating;
						comments.CommentList.Add(appComment);
					}
				}

				if (comments.Header.TotalReviewsCount > 0)
				{
					// Integer division truncates: ratings 4 and 5 give 9 / 2 = 4.
					comments.Header.AverageRating = ratingTotal / comments.Header.TotalReviewsCount;
				}
			}
			finally
			{
				// Runs even when a missing tag or a non-numeric rating throws, so later downloads
				// are not blocked.
				isDownloading = false;
			}

			return comments;
		}
		#endregion



	}
}
