/*
 * Sends one HTTP request through HttpWebRequest and delivers the outcome on the UI thread. Callers
 * first set the method, headers, body and timeout, then call PerformAsyncRequest. It writes any
 * body synchronously, starts the response asynchronously and arms a thread-pool wait that aborts
 * the request once the timeout passes. FinishWebRequest copies the whole response into memory
 * before handing it to onDataReceived. A WebException from either stage reaches onError as an
 * HttpError.
 */
using System;
using System.Net;
using NorleVel.Core.DeviceAdapter;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;

namespace NorleVel.Core.MDroid
{
	public class DroidHttpConnection : IHttpConnection
	{
		private HttpWebRequest request;
		private string httpMethod = "GET";
		private byte[] body = null;
		/// <summary>
		/// Header names are the keys, so setting the same name twice with identical case throws
		/// ArgumentException from Add.
		/// </summary>
		private Dictionary<string,string> headers = new Dictionary<string, string>();
		private int timeout;
		private Action<Stream> onDataReceived;
		private Action<HttpError> onError;

		public DroidHttpConnection ()
		{
			// The default is 5000 ms, used both as the request timeout and for the abort watchdog.
			timeout = 5000;
		}

		#region IHttpConnection implementation

		public event Action<int, int> DownloadProgress;

		public void SetHttpMethod (string methodName)
		{
			httpMethod = methodName.ToUpper();
		}

		public void SetHeader (string headerName, string value)
		{
			headers.Add(headerName, value);
		}

		public void SetBody (string body)
		{
			this.body = Encoding.UTF8.GetBytes(body);
		}

		public void SetTimeout (double timeoutSecond)
		{
			// Converts seconds to milliseconds and truncates: 2.5 becomes 2500 and 0.0004 becomes
			// 0.
			this.timeout = (int)(timeoutSecond * 1000);
		}

		public void PerformAsyncRequest (string url, Action<Stream> onDataReceived, Action<HttpError> onError)
		{
			this.onDataReceived = onDataReceived;
			this.onError = onError;
			request = (HttpWebRequest)WebRequest.Create (new Uri(url));
			request.Method = httpMethod;
			request.Timeout = timeout;
			if(this.headers.Count > 0){
				ApplyHeaders();
			}
			try {
				if(body != null){
					// The body is written before BeginGetResponse, and this step blocks the
					// calling thread.
					using(Stream stream = request.GetRequestStream()){
						stream.Write(body,0,body.Length);
					}
				}
				IAsyncResult asyncResult = request.BeginGetResponse(new AsyncCallback(FinishWebRequest), null);
				// Fires once, after timeout milliseconds, if the handle is not yet signalled.
				// TimeoutCallback then aborts the request, and the pending FinishWebRequest gets a
				// WebException with no response, reported as code 0.
				ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), request, timeout, true);
			} catch(WebException ex){
				if(this.onError != null) {
					DroidDevice.SharedInstance.MainThread.Invoke(delegate {
						// A setup failure carries no HTTP status, so the code is 0.
						onError(new HttpError(){Code = 0, Message = ex.Message});
					});
				}
			}
		}
		#endregion

		private void ApplyHeaders(){
			foreach(KeyValuePair<string,string> headerItem in headers){
				if(IsHeader(headerItem, "Content-Type")){
					request.ContentType = headerItem.Value;
				} else if(IsHeader(headerItem, "Host")){
					// Host is left to the request, which takes it from the URL.
					continue;
				} else {
					request.Headers.Add(headerItem.Key, headerItem.Value);
				}
			}
		}

		private static void TimeoutCallback(object state, bool timedOut){
			if(timedOut){
				HttpWebRequest timedOutRequest = state as HttpWebRequest;
				if(timedOutRequest != null){
					timedOutRequest.Abort();
				}
			}
		}

		private bool IsHeader(KeyValuePair<string,string> headerItem, string compareHeaderName){
			return headerItem.Key.Equals(compareHeaderName, StringComparison.OrdinalIgnoreCase);
		}

		private void FinishWebRequest(IAsyncResult result){
			try {
				// Uses the request field, which holds the request from the latest
				// PerformAsyncRequest call on this instance.
				var response = request.EndGetResponse(result);
				Stream responseStream = new MemoryStream();
				using(response) response.GetResponseStream().CopyTo(responseStream);
				responseStream.Position = 0;
				if(onDataReceived != null){
					DroidDevice.SharedInstance.MainThread.Invoke(delegate {
						// The response was read whole and closed above, which frees its
						// connection for the next request.
						onDataReceived(responseStream);
					});
				}
			} catch (WebException ex)
			{
				string message = GetWebExceptionMessage(ex);
				if(this.onError != null){
					DroidDevice.SharedInstance.MainThread.Invoke(delegate {
						onError(new HttpError(){Code = GetStatusCode(ex), Message = message});
					});
				}
			}
		}

		private string GetWebExceptionMessage(WebException ex){
			string errorMessage = ex.Message;
			if(ex.Response != null){
				Stream stream = ex.Response.GetResponseStream();
				if(stream != null){
					using(StreamReader reader = new StreamReader(stream)){
						// The server's error body is added after the exception text, separated by
						// one space.
						errorMessage = string.Format("{0} {1}", errorMessage, reader.ReadToEnd());
					}
				}
			}
			return errorMessage;
		}

		private int GetStatusCode(WebException ex) {
			if (ex.Response == null) {
				return 0;
			}
			// With a response the code is its HTTP status, e.g. 404 for Not Found.
			return (int)((HttpWebResponse)ex.Response).StatusCode;
		}

		public void Cancel ()
		{
		}
	}
}
