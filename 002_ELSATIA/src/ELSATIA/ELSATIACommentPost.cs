/*
 * Posts a user's comment as form values to the comment service and reports the outcome through two
 * required callbacks. SendComment adds the values and starts the asynchronous request; the base
 * class then calls OnDataReceived or OnRequestError, each invoking the matching callback on the
 * main thread.
 */
using System;
using NorleVel.Core.Mobile;
using TourismCore;
using NorleVel.Core.DeviceAdapter;
using System.IO;

namespace ELSATIA
{
	public class ELSATIACommentPost : HttpPostRequest
	{
		public ELSATIACommentPost (Action onSuccess, Action onError)
			: base(Services.Device.NewHttpConnection())
		{
			if (onSuccess == null || onError == null) 
			{
				throw new Exception ("Callback cannot be null");
			}

			OnSuccess = onSuccess;
			OnError = onError;
		}

		#region Properties
		Action OnSuccess { get; set; }
		Action OnError { get; set; }
		#endregion

		#region Public Methods
		public void SendComment(string externalId, Comment comment)
		{
			// Only French sends FR; every other language sends EN.
			var lang = Services.PreferedLanguage == LanguageEnum.French ? "FR" : "EN";

			AddValue ("lang", lang);
			AddValue ("memberid", externalId);
			AddValue ("author", comment.Author);
			AddValue ("email", comment.AuthorEmail);
			AddValue ("location", comment.AuthorCity);
			AddValue ("title", comment.Title);
			AddValue ("comment", comment.Description);
			AddValue ("rating", comment.Rating);

			PerformAsyncRequest (Services.GetText ("CommentServicePostUrl"));
		}
		#endregion
		#region Implementation of HttpPostResponse

		protected override void OnDataReceived (Stream data)
		{
			string result = null;

			using (StreamReader sr = new StreamReader (data)) {
				result = sr.ReadToEnd ();
			}

			// Success needs a body equal to "success" in any letter case; any other body counts as
			// an error.
			if (result.ToLower () == "success") {
				Services.Device.MainThread.Invoke (OnSuccess);
			} else {
				Services.Device.MainThread.Invoke (OnError);
			}
		}

		protected override void OnRequestError (HttpError error)
		{						
			Console.WriteLine ("Error {0},  Mgs = {1}", error.Code, error.Message);
			Services.Device.MainThread.Invoke (OnError);
		}

		#endregion
	}
}
