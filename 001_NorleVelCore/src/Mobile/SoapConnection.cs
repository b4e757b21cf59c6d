/*
 * Sends a SOAP request as an HTTP POST through an IHttpConnection. It sets the XML content type,
 * SOAPAction and Host headers and a timeout before starting the asynchronous call. Subclasses
 * receive the response or the error by overriding the two virtual callbacks, which do nothing
 * here.
 */
using System;
using System.IO;
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.Mobile
{
	public class SoapConnection
	{
		private IHttpConnection connection;

		public SoapConnection(IHttpConnection connection)
		{
			this.connection = connection;
		}

		public void PerformAsyncRequest(string serviceUri, string actionUri, string soapEnvelope)
		{
			connection.SetHttpMethod("POST");
			connection.SetHeader("Content-Type", "text/xml; charset=utf-8");
			connection.SetHeader("SOAPAction", actionUri);
			connection.SetHeader("Host", new Uri(serviceUri).Host);
			connection.SetBody(soapEnvelope);
			connection.SetTimeout(10);
			connection.PerformAsyncRequest(serviceUri, OnDataReceived, OnRequestError);
		}

		public void Cancel()
		{
			connection.Cancel();
		}

		protected virtual void OnDataReceived(Stream data)
		{
		}

		protected virtual void OnRequestError(HttpError error)
		{
		}
	}
}
