/*
 * Takes a video id from the v query parameter of a URL and answers questions about that video from
 * a fetched XML feed. FetchVideoInfoAsync must finish first. It requests the feed, stores the
 * parsed document in VideoInfo (an empty EmptyDoc document on web or XML errors) and then calls
 * the callback. GetTitle and DoesSupportVideoFormat read that stored document and throw
 * InvalidOperationException if none is stored yet. They return null or false when the URL had no
 * id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace NorleVel.Core.Web
{
    public class YouTubeRequest
    {
        public YouTubeRequest (string url)
        {
            Url = url;
            VideoId = GetId();
        }


        XDocument VideoInfo { get; set; }


        string Url { get; set; }


        string VideoId { get; set; }


        public string GetId()
        {
            // The greedy ".*" means the last "?v=" is used, and the capture stops at the next '&'.
            // Example: "watch?v=abc123&t=10" gives "abc123"; an id given only after "&v=" does not
            // match.
            var regex  = new Regex(".*\\?v=([^\\&]*)");
            var match = regex.Match(Url);

            if (!match.Success)
            {
                return null;
            }

            return match.Groups[1].Value;
        }


        public string GetThumbnailImageUrl(int imageIndex)
        {
            return string.Format("http://img.youtube.com/vi/{0}/{1}.jpg", GetId(), imageIndex);
        }


        public string GetTitle()
        {
            if (string.IsNullOrEmpty(VideoId))
            {
                return null;
            }

            var videoInfo = GetVideoInfo (VideoId);
            // The first element anywhere in the feed whose local name is title, with namespace
            // prefix and case ignored, supplies the title.
            var elements = DescendantsByLocalName (videoInfo.Root, "title");
            var title = elements.FirstOrDefault ();
            return title == null ? null : title.Value;
        }


        public bool DoesSupportVideoFormat(string format)
        {
            if (string.IsNullOrEmpty(VideoId))
            {
                return false;
            }

            var videoInfo = GetVideoInfo (VideoId);
            var elements = DescendantsByLocalName (videoInfo.Root, "content");
            // True when any content element has a type attribute exactly equal to format; the
            // value comparison is ordinal and case-sensitive.
            var attribute = FindAttributeWithValue (elements, "type", format);
            return attribute != null;
        }


        public void FetchVideoInfoAsync (Action<YouTubeRequest> fetchCallback)
        {
            var url = FormatInfoUrl (VideoId);
            var request = WebRequest.Create (url);
            var context = new AsyncContext () {
                Request = request as HttpWebRequest,
                FetchCallback = fetchCallback
            };

            // OnVideoInfoReceived runs when the response completes; the context carries the
            // request needed for EndGetResponse and the caller's callback.
            request.BeginGetResponse (OnVideoInfoReceived, context);
        }


        void OnVideoInfoReceived(IAsyncResult asyncResult)
        {
            var context = asyncResult.AsyncState as AsyncContext;

            try
            {
                using (var response = context.Request.EndGetResponse (asyncResult))
                using (var reader = new StreamReader (response.GetResponseStream ()))
                {
                    var result = reader.ReadToEnd ();
                    // Each completed fetch replaces the stored document.
                    VideoInfo = XDocument.Parse (result);
                }
            }
            catch (XmlException)
            {
                // A placeholder document lets later reads find no elements, so GetTitle returns
                // null and DoesSupportVideoFormat false instead of throwing.
                VideoInfo = XDocument.Parse ("<EmptyDoc/>");
            }
            catch (WebException)
            {
                VideoInfo = XDocument.Parse ("<EmptyDoc/>");
            }
            finally
            {
                // Runs on success, on WebException and on XmlException; other exceptions still reach
                // this and then propagate after the callback.
                if (context.FetchCallback != null)
                {
                    context.FetchCallback(this);
                }
            }
        }


        /// <summary>
        /// Fails until a fetch has completed, including the error cases that store the placeholder.
        /// </summary>
        XDocument GetVideoInfo(string videoId)
        {
            if (VideoInfo == null)
            {
                throw new InvalidOperationException("FetchVideoInfoAsync must be called first.");
            }
            return VideoInfo;
        }


        string FormatInfoUrl (string videoId)
        {
            return string.Format ("http://gdata.youtube.com/feeds/api/videos/{0}", videoId);
        }


        IEnumerable<XElement> DescendantsByLocalName(XElement xdoc, string localName)
        {
            // Only the local name is compared, ignoring case, so prefixed elements such as
            // media:title also match.
            return xdoc.Descendants().Where(x => x.Name.LocalName.Equals(localName, StringComparison.InvariantCultureIgnoreCase));
        }


        XAttribute FindAttributeWithValue(IEnumerable<XElement> elements, string attributName, string value)
        {
            foreach (var element in elements)
            {
                var attribute = element.Attribute(attributName);
                if (attribute != null && attribute.Value == value)
                {
                    return attribute;
                }
            }
            return null;
        }


        /// <summary>
        /// State object handed through BeginGetResponse so the completion handler gets back both
        /// the request and the callback.
        /// </summary>
        internal class AsyncContext
        {
            public AsyncContext()
            {

            }


            internal Action<YouTubeRequest> FetchCallback { get; set; }


            internal HttpWebRequest Request { get; set; }
        }
    }
}
