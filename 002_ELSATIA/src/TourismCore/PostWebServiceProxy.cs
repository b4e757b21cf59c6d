/*
 * Fetches event data from a web service and stores the returned XML in the local database.
 * DownloadEvents reads the stored Version of the package named after the date range and requests
 * the range with it. On receipt, the save is passed through the device main thread, then
 * EventDownloaded reports whether any rows changed. The isDownloading flag drops overlapping range
 * downloads until a save finishes or an error arrives. Single-event requests save and call back
 * without touching that flag.
 */
using System;
using System.Linq;
using NorleVel.Core.Mobile;
using System.Data.Common;
using NorleVel.Core.DataProvider;
using NorleVel.Core.DeviceAdapter;

namespace TourismCore {
    /// <summary>
    /// The class is a proxy to the PostWebService. The main intent is to make sure we can handle the return messages
    /// (in form of actions) from the HttpConnection and to do some post processing on those returns.
    /// </summary>
    public class PostWebServiceProxy {
        /// <summary>
        /// Prefix shared by the per-range package names and the cleanup query's LIKE pattern.
        /// </summary>
        private const string EventPackageKey = "@@EventSync";
        private IDevice device;
        private Func<DbConnection> makeDbConnection;
        private string serviceUrl;
        /// <summary>
        /// Cleared only in SaveEventDataAsync's finally block and in OnError, so if neither runs,
        /// later range downloads stay blocked.
        /// </summary>
        private bool isDownloading;

        public event Action<bool> EventDownloaded;

        public PostWebServiceProxy(IDevice device, Func<DbConnection> makeDbConnection, string serviceBaseUrl) {
            this.device = device;
            this.makeDbConnection = makeDbConnection;
            serviceUrl = serviceBaseUrl;
        }

        public void DownloadEvents(DateTime start, DateTime end) {
            // A call made while a download is in flight returns silently and raises no
            // EventDownloaded.
            if (isDownloading) {
                return;
            }
            isDownloading = true;

            long trackingNumber = GetEventTrackingNumber(start, end);

            // The tracking number comes first in the path, then both dates written as
            // year-month-day with hyphens.
            string url = string.Format("{0}/v1/GetEvents/{1}/{2}/{3}", serviceUrl, trackingNumber, FormatUrlDate(start), FormatUrlDate(end));
            IHttpConnection connection = device.NewHttpConnection();
            connection.PerformAsyncRequest(url, OnPackageUrlReceived, OnError);
        }

        public static void CleanUnusedSyncPackage(Func<DbConnection> makeDbConnection) {
            // Deletes every event package row whose Version is below the highest event package
            // Version, leaving only the newest.
            string queryMax = string.Format("Select max(Version) from Package where Id like '{0}%'", EventPackageKey);
            string deleteQuery = string.Format("Delete from Package where Version < ({0}) and Id like '@@EventSync%'", queryMax, EventPackageKey);
            SqlQueryHelper.RunNonQuery(makeDbConnection, deleteQuery);
        }

        public void GetEventAsync(int eventId) {
            GetEventAsync(eventId, null, null);
        }

        public void GetEventAsync(string externalId) {
            GetEventAsync(externalId, null, null);
        }

        public void GetEventAsync(int eventId, Action<int> onEventReceived, Action<HttpError> onError) {
            // Unlike DownloadEvents, this uses the global Services.Device instead of the injected
            // device.
            IHttpConnection connection = Services.Device.NewHttpConnection();
            string url = string.Format("{0}/v1/GetEvent/{1}", serviceUrl, eventId);
            connection.PerformAsyncRequest(url, s => OnEventReceived(s, eventId, onEventReceived), onError);
        }

        public void GetEventAsync(string externalId, Action<string> onEventReceived, Action<HttpError> onError) {
            IHttpConnection connection = Services.Device.NewHttpConnection();
            string url = string.Format("{0}/v1/GetEventFromExternalId/{1}", serviceUrl, externalId);
            connection.PerformAsyncRequest(url, s => OnEventReceived(s, externalId, onEventReceived), onError);
        }

        private void OnEventReceived(System.IO.Stream data, int eventId, Action<int> eventReceivedCallback) {
            try {
                // Save failures are swallowed, so the callback fires with the id even when nothing
                // was stored; it only signals that a response arrived.
                LocalDatabaseHelper.SaveXmlToDatabase(data, this.makeDbConnection);
            } catch (Exception) {
            }

            if (eventReceivedCallback != null) {
                eventReceivedCallback(eventId);
            }
        }

        private void OnEventReceived(System.IO.Stream data, string externalId, Action<string> eventReceivedCallback) {
            try {
                LocalDatabaseHelper.SaveXmlToDatabase(data, this.makeDbConnection);
            } catch (Exception) {
            }

            if (eventReceivedCallback != null) {
                eventReceivedCallback(externalId);
            }
        }

        private string FormatUrlDate(DateTime date) {
            return date.ToString("yyyy-MM-dd");
        }

        private void OnPackageUrlReceived(System.IO.Stream data) {
            // The save is not done directly in the connection's callback but handed to AsyncCall
            // with the device main thread.
            AsyncCall.ExecuteAction(device.MainThread, () => SaveEventDataAsync(data));
        }

        private void SaveEventDataAsync(System.IO.Stream data) {
            try {
                int insertUpdateCount = LocalDatabaseHelper.SaveXmlToDatabase(data, this.makeDbConnection);
                if (EventDownloaded != null) {
                    // Reports true only when the save counted at least one inserted or updated
                    // row.
                    device.MainThread.Invoke(() => EventDownloaded(insertUpdateCount > 0));
                }
            } finally {
                isDownloading = false;
            }
        }

        private long GetEventTrackingNumber(DateTime start, DateTime end) {
            string packageName = GetPostPackageName(EventPackageKey, start, end);
            string queryString = string.Format("SELECT Version FROM Package WHERE Id = '{0}'", packageName);

            object result = NorleVel.Core.DataProvider.SqlQueryHelper.RunScalarQuery<object>(this.makeDbConnection, queryString);
            // Convert.ToInt64 turns a null result into 0, so a range with no stored package
            // requests version 0.
            long version = Convert.ToInt64(result);
            return version;
        }

        private string GetPostPackageName(string key, DateTime start, DateTime end) {
            // The name is the key, then the start date as year_month_day, an underscore, and the
            // end date in the same form.
            return string.Format("{0}{1}_{2}", key, start.ToString("yyyy_MM_dd"), end.ToString("yyyy_MM_dd"));
        }

        private void OnError(HttpError error) {
            // The flag is cleared before notifying, so a handler may start a new download.
            isDownloading = false;
            System.Console.WriteLine("PostWebServiceProxy Error: {0}", error.ToString());

            if (EventDownloaded != null)
            {
                this.device.MainThread.Invoke(()=>{
                        this.EventDownloaded(false);
                    });
            }

        }
    }
}
