/*
 * Runs one remote event search at a time. Search stores the callbacks, cancels any request still
 * in flight and starts an HTTP request for the current language. The XML reply becomes
 * SearchResult objects sorted by Score, highest first, and goes to onLoaded on the main thread.
 * HTTP failures reach onError the same way. pendingHttpCall marks a request in flight, and each
 * completion handler clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Web;
using NorleVel.Core.Mobile;
using System.Web;

namespace TourismCore
{
    public class RemoteSearchProxy
    {
        IHttpConnection pendingHttpCall;
        Action<List<SearchResult>> onLoaded;
        Action<HttpError> onError;
        Action onCancel;

        public RemoteSearchProxy()
        {
        }

        /// <summary>
        /// Callbacks from an earlier call are overwritten, so any later completion reports to the
        /// newest set.
        /// </summary>
        public void Search(string expression, Action<List<SearchResult>> onLoaded, Action onCancel, Action<HttpError> onError)
        {
            this.onLoaded = onLoaded;
            this.onError = onError;
            this.onCancel = onCancel;

            if (pendingHttpCall != null)
                pendingHttpCall.Cancel();

            pendingHttpCall = Services.Device.NewHttpConnection();
            // Escaping keeps spaces, slashes and other reserved characters inside the last path
            // segment; for example "a b" becomes "a%20b".
            var escapeExpression = Uri.EscapeDataString(expression);
            string url = string.Format("{0}v1/SearchEvents/{1}/{2}", Services.WebServiceUrl, Services.CurrentLanguageId, escapeExpression);
            pendingHttpCall.PerformAsyncRequest(url, OnEventSearchReceived, OnError);
        }

        public void Cancel()
        {
            // onCancel fires only while a request is pending, and pendingHttpCall is not cleared
            // here.
            if (pendingHttpCall != null)
            {
                pendingHttpCall.Cancel();

                if (onCancel != null)
                    onCancel();
            }
        }

        private void OnEventSearchReceived(Stream data)
        {
            pendingHttpCall = null;

            try
            {
                var extractor = new XmlEntityExtractor();
                extractor.AddType(typeof(SearchResult), "SearchResult");
                extractor.Extract(data);
                var remoteResult = extractor.GetMany<SearchResult>();
                remoteResult = remoteResult.OrderByDescending(x => x.Score).ToList();                

                if (onLoaded != null)
                    Services.Device.MainThread.Invoke(() => onLoaded(remoteResult));
            }
            catch (Exception e)
            {
                // A parse failure is only logged, so neither onLoaded nor onError is called for
                // it.
                System.Console.WriteLine("RemoteSearchProxy.OnEventSearchReceived error {0}", e);
            }
        }
        private void OnError(HttpError e)
        {
            pendingHttpCall = null;
            Console.WriteLine(e.ToString());

            if (onError != null)
                Services.Device.MainThread.Invoke(() => onError(e));
        }
    }
}
