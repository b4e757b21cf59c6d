/*
 * Base for form POST requests. A subclass adds fields, then calls PerformAsyncRequest, which sets
 * method, form content type, encoded body and timeout on the connection before sending. The
 * response stream or error comes back through virtual hooks that do nothing unless overridden.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Collections.Generic;
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.Mobile
{
    public class HttpPostRequest
    {
        protected IHttpConnection connection;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each field name can be added only once per
        /// request.
        /// </summary>
        private Dictionary<string, string> values = new Dictionary<string, string>();

        public HttpPostRequest(IHttpConnection connection)
        {
            this.connection = connection;
        }

        protected void PerformAsyncRequest(string url)
        {
            connection.SetHttpMethod("POST");
            connection.SetHeader("Content-Type", "application/x-www-form-urlencoded");
            connection.SetBody(ToBody());
            connection.SetTimeout(5d);

            // Passing the virtual hooks as callbacks lets a subclass's overrides receive the
            // outcome.
            connection.PerformAsyncRequest(url, OnDataReceived, OnRequestError);
        }

        public void Cancel()
        {
            connection.Cancel();
        }

        protected void AddValue(string key, string value)
        {
            // A null key makes Dictionary.Add throw.
            values.Add (key, value);
        }

        protected void AddValue(string key, int value)
        {
            values.Add (key, value.ToString());
        }

        protected virtual void OnDataReceived (Stream data)
        {

        }

        protected virtual void OnRequestError(HttpError error)
        {

        }

        /// <summary>
        /// Joins the pairs as key=value separated by &amp;; keys and values are URL-encoded.
        /// </summary>
        private string ToBody()
        {
            // Example: fields a=1 and b="x y" give "a=1&b=x+y", pairs in dictionary enumeration
            // order; with no fields the body is an empty string.
            return string.Join("&", ToValuePairs().ToArray());
        }

        private IEnumerable<string> ToValuePairs()
        {
            foreach (var pair in values)
            {
                yield return string.Format("{0}={1}", System.Net.WebUtility.UrlEncode(pair.Key), System.Net.WebUtility.UrlEncode(pair.Value));
            }
        }
    }
}
