// Replaces the app's backend (mobileserver.example) and the TripAdvisor content service (content.tripadvisor.com), answering on 127.0.0.1 by Host.
// Pictures have no real files here: the data's picture URLs (mobileserver.example/images/*.png) and TripAdvisor's rating
// images (www.tripadvisor.com/img/...gif) get the blank placeholder picture of their type, Data/blank.png or Data/blank.gif.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Mono.Data.Sqlite;

namespace WebServices
{
    class Reply
    {
        public int Status = 200;
        public string Type = "application/xml; charset=utf-8";
        public byte[] Body;
    }

    static class Program
    {
        const string Service = "/ELSATIAService/mobiledataservice.svc/v1/";
        const string Base = "http://mobileserver.example/ELSATIAService/";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Ta = "http://content.tripadvisor.com",
            Api = "http://api.content.tripadvisor.com", Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        // Operation -> TripAdvisor location type, name of its detail URL field.
        static readonly Dictionary<string, string[]> Operations = new Dictionary<string, string[]>
        {
            { "getAttraction", new[] { "Attraction", "attractionDetailUrl" } },
            { "getHotel2", new[] { "Hotel", "hotelDetailUrl" } },
            { "getRestaurant", new[] { "Restaurant", "restaurantDetailUrl" } },
        };
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        static XElement comments;
        static readonly Dictionary<string, string> maps = new Dictionary<string, string>();

        static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("ELSATIA_PORT") ?? "8765");
            comments = Load("Comments.xml");
            foreach (var archive in Load("Packages.xml").Elements("Archive").Where(a => a.Attribute("Map") != null))
                maps[archive.Attribute("Name").Value] = BuildMap(archive.Attribute("Map").Value, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, archive.Attribute("Name").Value + "-" + port + ".mbtiles"));
            // Mono's HttpListener only takes requests for other hosts (as a proxy gets them) when bound to every address,
            // so the server reads HTTP itself on the loopback address.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("WebServices on 127.0.0.1:{0}", port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        static XElement Load(string name)
        {
            return XElement.Load(Path.Combine(DataDir, name));
        }

        // MBTiles file made from its SQL script at start.
        static string BuildMap(string script, string path)
        {
            File.Delete(path);
            using (var db = new SqliteConnection("Data Source=" + path + ";Version=3"))
            using (var cmd = db.CreateCommand())
            {
                db.Open();
                cmd.CommandText = File.ReadAllText(Path.Combine(DataDir, script));
                cmd.ExecuteNonQuery();
            }
            return path;
        }

        #region HTTP (a proxy request: absolute URL, Host of the real server)

        static void Serve(TcpClient client)
        {
            try
            {
                Answer(client);
            }
            catch (Exception)
            {
                // The client went away or sent no HTTP: its connection ends here.
            }
        }

        // Answers the requests of one connection until the client closes it.
        static void Answer(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
                while (AnswerOne(stream))
                {
                }
        }

        static bool AnswerOne(Stream stream)
        {
            var request = ReadLine(stream).Split(' ');
            if (request.Length < 3)
                return false;
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (var line = ReadLine(stream); line != ""; line = ReadLine(stream))
            {
                int colon = line.IndexOf(':');
                headers[line.Substring(0, colon)] = line.Substring(colon + 1).Trim();
            }
            string value;
            if (headers.TryGetValue("Expect", out value) && value.ToLowerInvariant() == "100-continue")
                Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            // Only a Content-Length body is read; a chunked request body, which HTTP/1.1 allows,
            // is not decoded here.
            var body = new byte[headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0];
            for (int read = 0, n = 1; read < body.Length && n > 0; read += n)
                n = stream.Read(body, read, body.Length - read);

            var host = headers.TryGetValue("Host", out value) ? value.Split(':')[0].ToLowerInvariant() : "";
            var path = Regex.Replace(request[1], "^[a-z]+://[^/]*", "");
            Reply reply;
            try
            {
                reply = Route(request[0], host, path, Encoding.UTF8.GetString(body));
            }
            catch (Exception e)
            {
                reply = Text(500, e.Message);
            }
            // The reason phrase is the enum name, so a 404 goes out as "404 NotFound" rather than
            // the standard "Not Found".
            Write(stream, Encoding.ASCII.GetBytes(string.Format(
                "HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\n\r\n",
                reply.Status, (HttpStatusCode)reply.Status, reply.Type, reply.Body.Length)));
            Write(stream, reply.Body);
            // The connection stays open unless the client sends Connection: close, for HTTP/1.0
            // requests too, whereas a standard HTTP/1.0 server closes after each reply unless
            // asked to keep it alive.
            return !(headers.TryGetValue("Connection", out value) && value.ToLowerInvariant() == "close");
        }

        static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
                if (b != '\r')
                    line.Append((char)b);
            return line.ToString();
        }

        static void Write(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        static Reply Text(int status, string text)
        {
            return new Reply { Status = status, Type = "text/plain; charset=utf-8", Body = Encoding.UTF8.GetBytes(text) };
        }

        // Rows the entity parser reads must not be self-closing, so every empty element gets an end tag.
        static Reply Xml(XElement root, string type = "application/xml; charset=utf-8")
        {
            foreach (var e in root.DescendantsAndSelf().Where(x => x.IsEmpty).ToList())
                e.Value = "";
            return new Reply { Type = type, Body = Encoding.UTF8.GetBytes(root.ToString(SaveOptions.DisableFormatting)) };
        }

        static Reply Route(string method, string host, string path, string body)
        {
            if (host == "content.tripadvisor.com" && method == "POST" && path == "/ContentService")
                return TripAdvisor(body);
            var picture = Regex.Match(path, @"^/(images|img)/[^?]*\.(png|gif)$");
            if (picture.Success && host == (picture.Groups[1].Value == "images" ? "mobileserver.example" : "www.tripadvisor.com"))
                return new Reply { Type = "image/" + picture.Groups[2].Value, Body = File.ReadAllBytes(Path.Combine(DataDir, "blank." + picture.Groups[2].Value)) };
            if (host != "mobileserver.example")
                return Text(404, "Unknown host " + host);

            path = Regex.Replace(path, "/{2,}", "/");
            Match m;
            if ((m = Regex.Match(path, "^" + Service + @"GetPackageUrls/(.+?)(?:\.v(\d+))?/(-?\d+)\?pkg=(.*)$")).Success)
                return PackageUrls(m.Groups[1].Value, m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0, int.Parse(m.Groups[3].Value), m.Groups[4].Value);
            if ((m = Regex.Match(path, @"^/ELSATIAService/packages/(.+)\.v(\d+)\.xml$")).Success)
                return Package(m.Groups[1].Value, m.Groups[2].Value);
            if ((m = Regex.Match(path, @"^/ELSATIAService/maps/(.+)\.mbtiles$")).Success && maps.ContainsKey(m.Groups[1].Value))
                return new Reply { Type = "application/x-sqlite3", Body = File.ReadAllBytes(maps[m.Groups[1].Value]) };
            if ((m = Regex.Match(path, "^" + Service + @"GetEvents/(\d+)/(\d{4}-\d\d-\d\d)/(\d{4}-\d\d-\d\d)$")).Success)
                return GetEvents(long.Parse(m.Groups[1].Value), Day(m.Groups[2].Value), Day(m.Groups[3].Value));
            if ((m = Regex.Match(path, "^" + Service + @"GetEvent/(\d+)$")).Success)
                return GetEvent(ev => (string)ev.Element("Post").Attribute("PostId") == m.Groups[1].Value);
            if ((m = Regex.Match(path, "^" + Service + @"GetEventFromExternalId/(.+)$")).Success)
                return GetEvent(ev => (string)ev.Element("Post").Element("ExternalId") == Uri.UnescapeDataString(m.Groups[1].Value));
            if ((m = Regex.Match(path, "^" + Service + @"SearchEvents/(\d+)/(.*)$")).Success)
                return SearchEvents(m.Groups[1].Value, Uri.UnescapeDataString(m.Groups[2].Value));
            if ((m = Regex.Match(path, @"^/ELSATIAService/comment\.svc/v1/GetComments/(.+)$")).Success)
                return ReadComments(Uri.UnescapeDataString(m.Groups[1].Value));
            if (path == "/ELSATIAService/comment.svc/v1/PostComment" && method == "POST")
                return PostComment(body);
            if ((m = Regex.Match(path, @"^/ELSATIAService/favorite\.svc/v1/GetFavorites/(.+)$")).Success)
                return Favorites(Uri.UnescapeDataString(m.Groups[1].Value));
            if ((m = Regex.Match(path, @"^/(?:social|apps)/(\w+)(?:\?.*)?$")).Success && File.Exists(Path.Combine(DataDir, "Pages", m.Groups[1].Value + ".html")))
                return new Reply { Type = "text/html; charset=utf-8", Body = File.ReadAllBytes(Path.Combine(DataDir, "Pages", m.Groups[1].Value + ".html")) };
            return Text(404, "Not found: " + path);
        }

        #endregion

        #region Packages and map

        // Lists the catalogue's packages of this archive and schema that the client lacks or has older, or the map file.
        static Reply PackageUrls(string name, int dataVersion, int schema, string pkg)
        {
            var installed = new Dictionary<string, int>();
            foreach (Match p in Regex.Matches(pkg, @"(.+?)\.v(\d+)(?:_|$)"))
                installed[p.Groups[1].Value] = int.Parse(p.Groups[2].Value);

            var archive = Load("Packages.xml").Elements("Archive").FirstOrDefault(a => (string)a.Attribute("Name") == name);
            var data = new XElement("Data");
            if (archive != null && archive.Attribute("Map") != null)
                data.Add(new XElement("Database", new XAttribute("Size", new FileInfo(maps[name]).Length), Base + "maps/" + name + ".mbtiles"));
            else if (archive != null && (int)archive.Attribute("SchemaVersion") == schema)
                foreach (var p in archive.Elements("Package"))
                {
                    int have;
                    installed.TryGetValue((string)p.Attribute("Id"), out have);
                    if (dataVersion >= (int)p.Attribute("DataVersion") && have < (int)p.Attribute("Version"))
                        data.Add(new XElement("Package", new XAttribute("Size", Xml(PackageRows(p)).Body.Length),
                            Base + "packages/" + p.Attribute("Id").Value + ".v" + p.Attribute("Version").Value + ".xml"));
                }
            return Xml(new XElement("PackageUrls", data));
        }

        static Reply Package(string id, string version)
        {
            var p = Load("Packages.xml").Descendants("Package").FirstOrDefault(x => (string)x.Attribute("Id") == id && (string)x.Attribute("Version") == version);
            return p == null ? Text(404, "No package " + id + ".v" + version) : Xml(PackageRows(p));
        }

        // The package's rows and its own version row.
        static XElement PackageRows(XElement p)
        {
            return new XElement("Data",
                new XElement("Package", new XAttribute("Id", p.Attribute("Id").Value), new XElement("Version", p.Attribute("Version").Value)),
                XElement.Load(Path.Combine(DataDir, "Packages", p.Attribute("File").Value)).Elements());
        }

        #endregion

        #region Events

        static DateTime Day(string text)
        {
            return DateTime.ParseExact(text, "yyyy-MM-dd", Inv);
        }

        // Days of [from, to) (or the single day from) on which the event runs: every day ("*") or the listed week days, but no closed day.
        static IEnumerable<DateTime> RunDays(XElement ev, DateTime from, DateTime to)
        {
            var days = (string)ev.Attribute("Days");
            for (var d = from; d < to || d == from; d = d.AddDays(1))
                if ((days == "*" || days.Contains(d.DayOfWeek.ToString().Substring(0, 3))) && d.ToString("MM-dd", Inv) != (string)ev.Parent.Attribute("Closed"))
                    yield return d;
        }

        // The event's rows and one whole-day schedule entry per run day.
        static IEnumerable<XElement> EventRows(XElement ev, DateTime from, DateTime to)
        {
            var postId = (int)ev.Element("Post").Attribute("PostId");
            return ev.Elements().Concat(RunDays(ev, from, to).Select(d => new XElement("PostScheduleEntry",
                new XAttribute("PostScheduleEntryId", postId * 100000 + (d - new DateTime(2000, 1, 1)).Days),
                new XElement("PostId", postId), new XElement("StartDateTime", d.Ticks), new XElement("EndDateTime", d.AddDays(1).Ticks - 1))));
        }

        // Events running in the range and changed since the client's tracking version, with the range's new tracking version.
        static Reply GetEvents(long tracking, DateTime from, DateTime to)
        {
            var events = Load("Events.xml");
            var data = new XElement("Data");
            foreach (var ev in events.Elements("Event").Where(e => (long)e.Attribute("Version") > tracking && RunDays(e, from, to).Any()))
                data.Add(EventRows(ev, from, to));
            if (data.HasElements)
                data.Add(new XElement("Package", new XAttribute("Id", string.Format("@@EventSync{0:yyyy_MM_dd}_{1:yyyy_MM_dd}", from, to)),
                    new XElement("Version", events.Attribute("Version").Value)));
            return Xml(data);
        }

        // One event with its schedule of the coming week.
        static Reply GetEvent(Func<XElement, bool> match)
        {
            var ev = Load("Events.xml").Elements("Event").FirstOrDefault(match);
            return Xml(new XElement("Data", ev == null ? null : EventRows(ev, DateTime.Today, DateTime.Today.AddDays(7))));
        }

        // Scores each event text of the language by the words found: 2 in the title, 1 in summary or detail.
        static Reply SearchEvents(string languageId, string text)
        {
            var words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Func<XElement, string, string, int> hit = (loc, field, word) =>
                Inv.CompareInfo.IndexOf((string)loc.Element(field) ?? "", word, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0 ? 1 : 0;
            var results = new XElement("ArrayOfSearchResult");
            foreach (var loc in Load("Events.xml").Descendants("PostLocalize").Where(l => (string)l.Attribute("LanguageId") == languageId))
            {
                int score = words.Sum(w => 2 * hit(loc, "Title", w) + hit(loc, "Summary", w) + hit(loc, "Detail", w));
                if (score > 0)
                    results.Add(new XElement("SearchResult", new XElement("Id", loc.Attribute("PostId").Value), new XElement("Type", 2),
                        new XElement("SubType", loc.Parent.Element("Post").Element("PostTypeId").Value),
                        new XElement("Title", (string)loc.Element("Title")), new XElement("SubTitle", (string)loc.Element("Summary")),
                        new XElement("Score", score)));
            }
            return Xml(results);
        }

        #endregion

        #region Comments and favourites

        static Reply ReadComments(string memberId)
        {
            lock (comments)
                return Xml(new XElement("reviews", comments.Elements("member").Where(m => (string)m.Attribute("id") == memberId).Select(m => new XElement(m))));
        }

        static Reply PostComment(string body)
        {
            var form = new Dictionary<string, string>();
            foreach (var pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    form[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            string memberId, value;
            int rating;
            if (!form.TryGetValue("memberid", out memberId) || memberId == "" || !form.TryGetValue("rating", out value) || !int.TryParse(value, out rating))
                return Text(400, "memberid and rating are required");

            Func<string, string> field = k => form.TryGetValue(k, out value) ? value : "";
            lock (comments)
            {
                var member = comments.Elements("member").FirstOrDefault(m => (string)m.Attribute("id") == memberId);
                if (member == null)
                    comments.Add(member = new XElement("member", new XAttribute("id", memberId)));
                member.Add(new XElement("review",
                    new XElement("posteddate", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", Inv)),
                    new XElement("username", field("author")), new XElement("userlocation", field("location")),
                    new XElement("title", field("title")), new XElement("text", field("comment")), new XElement("rating", rating)));
            }
            return Text(200, "success");
        }

        static Reply Favorites(string email)
        {
            var user = Load("Favorites.xml").Elements("User").FirstOrDefault(u => string.Equals((string)u.Attribute("Email"), email.Trim(), StringComparison.OrdinalIgnoreCase));
            return Xml(new XElement("Favorites", user == null ? null : user.Elements("Favorite")));
        }

        #endregion

        #region TripAdvisor content service (SOAP 1.1)

        static string RatingImage(double rating)
        {
            return "http://www.tripadvisor.com/img/cdsi/img2/ratings/traveler/" + rating.ToString("0.0", Inv) + ".gif";
        }

        // Reviews of the location whose client id and type the operation asks, in the asked domain, newest first.
        static Reply TripAdvisor(string body)
        {
            var call = XDocument.Parse(body).Descendants(Soap + "Body").Elements().First();
            string[] op;
            if (call.Name.Namespace != Ta || !Operations.TryGetValue(call.Name.LocalName, out op))
            {
                var fault = Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "Unknown operation " + call.Name.LocalName)));
                fault.Status = 500;
                return fault;
            }

            var options = call.Element(Ta + "in0");
            Func<string, string> option = n => (string)options.Element(Api + n);
            var location = Load("TripAdvisor.xml").Elements("Location")
                .FirstOrDefault(l => (string)l.Attribute("clientID") == option("clientID") && (string)l.Attribute("Type") == op[0]);
            var result = new XElement(Ta + "out");
            if (location == null)
                result.Add(new XAttribute(Xsi + "nil", true));
            else
            {
                var reviews = location.Elements("UserReview").Where(r => (string)r.Attribute("domain") == option("domain"))
                    .OrderByDescending(r => (DateTime)r.Attribute("publishedDate")).ToList();
                int max = int.Parse(option("maxUserReviews") ?? "0");
                var taid = location.Attribute("TAID").Value;
                result.Add(new XElement(Api + "TAID", taid),
                    new XElement(Api + "ratingImage", RatingImage(reviews.Count == 0 ? 0 : Math.Round(reviews.Average(r => (int)r.Attribute("rating")) * 2) / 2)),
                    new XElement(Api + op[1], "http://www.tripadvisor.com/" + op[0] + "_Review-d" + taid),
                    new XElement(Api + "totalUserReviewCount", reviews.Count),
                    new XElement(Api + "userReviews", reviews.Take(max > 0 ? max : reviews.Count).Select(r => new XElement(Api + "UserReview",
                        new XElement(Api + "TAID", r.Attribute("TAID").Value),
                        new XElement(Api + "author", r.Attribute("author").Value),
                        new XElement(Api + "authorLocation", r.Attribute("authorLocation").Value),
                        new XElement(Api + "content", r.Value),
                        new XElement(Api + "contentSummary", r.Value.Length > 100 ? r.Value.Substring(0, 100) + "…" : r.Value),
                        new XElement(Api + "publishedDate", r.Attribute("publishedDate").Value),
                        new XElement(Api + "ratingImage", RatingImage((int)r.Attribute("rating"))),
                        new XElement(Api + "title", r.Attribute("title").Value)))),
                    new XElement(Api + "writeReviewURL", "http://www.tripadvisor.com/UserReview-d" + taid));
            }
            return Envelope(new XElement(Ta + (call.Name.LocalName + "Response"), result));
        }

        static Reply Envelope(XElement content)
        {
            return Xml(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XElement(Soap + "Body", content)), "text/xml; charset=utf-8");
        }

        #endregion
    }
}
