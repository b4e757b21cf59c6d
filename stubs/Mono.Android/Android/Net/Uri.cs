// Stand-in for Android.Net of Mono.Android: URIs and the connectivity service (connected, unless the host says offline).
namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new StringUri(uriString);
        public static Uri WithAppendedPath(Uri baseUri, string pathSegment) => new StringUri(baseUri.text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(pathSegment));

        public string LastPathSegment
        {
            get
            {
                var path = text.Split('?', '#')[0].TrimEnd('/');
                int slash = path.LastIndexOf('/');
                return slash < 0 || path.LastIndexOf("//") == slash - 1 ? null : System.Uri.UnescapeDataString(path.Substring(slash + 1));
            }
        }

        public override string ToString() => text;

        sealed class StringUri : Uri { public StringUri(string text) : base(text) { } }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo() { }
        /// <summary>
        /// Always true here; on Android an active network may still be connecting.
        /// </summary>
        public bool IsConnected => true;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }
        /// <summary>Null while the host is offline (ActivityHost.Offline).</summary>
        public NetworkInfo ActiveNetworkInfo => Android.App.ActivityHost.Offline ? null : new NetworkInfo();
    }
}
