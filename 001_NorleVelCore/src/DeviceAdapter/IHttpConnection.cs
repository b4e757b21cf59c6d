/*
 * Contract for one HTTP request: method, headers, body and timeout are set, then
 * PerformAsyncRequest hands back the response stream or an HttpError through callbacks. Progress
 * is raised as two ints.
 */
using System;
using System.IO;
using System.Web;

namespace NorleVel.Core.DeviceAdapter
{
    public interface IHttpConnection
    {
        void SetHttpMethod(string methodName);

        void SetHeader(string headerName, string value);

        void SetBody(string body);

        void SetTimeout(double timeout);
            
        void PerformAsyncRequest(string url, Action<Stream> onDataReceived, Action<HttpError> onError);

        void Cancel();

        event Action<int, int> DownloadProgress;
    }
}
