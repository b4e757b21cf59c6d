/*
 * Holds an HTTP failure's status code, message and URL, and ToString prints all three on one
 * bracketed line.
 */
namespace NorleVel.Core.DeviceAdapter
{
	public class HttpError
	{
		public HttpError ()
		{
		}

		public int Code { get; set; }
		public string Message { get; set; }
		public string Url { get; set; }

		public override string ToString ()
		{
			return string.Format ("[HttpError: Code={0}, Message={1}, Url={2}]", Code, Message, Url);
		}
	}
}
