/*
 * Keeps a local SQLite database current from a web service. It sends a request URL built from the
 * database file name, data version, schema version and installed packages. The XML reply either
 * announces a whole new database or lists package URLs, which are downloaded one after another.
 * Each package is saved on a thread-pool thread, and the next download then starts on the main
 * thread, so downloads never overlap. IsDownloading blocks re-entry, and events report completion,
 * errors and progress. PackageDescription wraps one entry of a lookup reply.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using NorleVel.Core.DataProvider;
using NorleVel.Core.DeviceAdapter;
using System.Threading;
using NorleVel.Core.Utility;
using System.Data.Common;

namespace NorleVel.Core.Mobile
{
    public class PackageDescription
    {
        /// <summary>
        /// The element name picks the type: Package means Xml, Database means Database, and
        /// anything else stays Unknown. The element text is the URL, and SizeInByte stays 0 when
        /// there is no Size attribute.
        /// </summary>
        public PackageDescription(XElement element)
        {
            Url = element.Value;
            Type = TypeEnum.Unknown;
            if (element.Name == "Package")
            {
                Type = TypeEnum.Xml;
            }
            else if (element.Name == "Database")
            {
                Type = TypeEnum.Database;
            }

            var sizeAttribute = element.Attribute("Size");
            if (sizeAttribute != null)
            {
                SizeInByte = ValueParser.GetInt(sizeAttribute.Value);
            }
        }

        public enum TypeEnum
        {
            Unknown,
            Xml,
            Database
        }

        public string Url { get; private set; }

        public TypeEnum Type { get; private set; }

        public int SizeInByte { get; private set; }
    }

    public class WebPackage
    {
        IDevice device;
        DatabaseName dbNameInfo;
        string connectionString, serviceUrl;
        Func<DbConnection> makeDbConnection;
        /// <summary>
        /// Pending package URLs; one is popped per download, and the stack is cleared whenever a
        /// run stops.
        /// </summary>
        Stack<string> packageUrls;

        public bool IsDownloading { get; private set; }

        public WebPackage(IDevice device, string connectionString, string serviceUrl)
        {
            Init(device, connectionString, serviceUrl);
        }

        public WebPackage(IDevice device, Func<DbConnection> makeDbConnection, string serviceUrl)
        {
            this.makeDbConnection = makeDbConnection;
            // The factory is called once here, only to read its connection string for the database
            // path.
            Init(device, makeDbConnection().ConnectionString, serviceUrl);
        }

        void Init(IDevice device, string connectionString, string serviceUrl)
        {
            this.device = device;
            this.connectionString = connectionString;
            this.serviceUrl = serviceUrl;
            dbNameInfo = DatabaseName.Parse(connectionString);  
        }

        public event Action AllPackagedSaved;
        public event Action<string> NewDatabaseReadyToDownload;
        public event Action NoDatabaseToDownload;
        public event Action<HttpError> HttpErrorOccured;
        public event Action<int, int> DownloadProgress;

        public void DownloadNewPackages()
        {
            // Returns silently while a run is active or when the database file does not exist yet.
            if (IsDownloading) return;

            var dbFile = dbNameInfo.DatabasePath;
            if (!File.Exists(dbFile))
                return;

            IsDownloading = true;
            device.Network.ShowNetworkActivity(true);

            packageUrls = new Stack<string>();
            GetPackageUrls(OnPackageDownloadUrlReceived, OnPackageError);
        }

        public void LookupNewPackages(Action<List<PackageDescription>> callback, Action<HttpError> onError)
        {
            // Sends the same request as a download run but only reports the listed packages; it
            // does not touch IsDownloading or the database.
            GetPackageUrls(s => OnPackageLookupUrlReceived(s, callback, onError), onError);
        }

        void GetPackageUrls(Action<Stream> onUrlReceived, Action<HttpError> onError)
        {
            var dbInfo = new DatabaseInfo();
            string pkgArgument = string.Empty;
            string archiveFileName = dbNameInfo.Name;

            // With no local database, the defaults are sent (schema -1 and an empty pkg argument),
            // and the archive name has no version suffix.
            if (File.Exists(dbNameInfo.DatabasePath))
            {
                dbInfo = GetDatabaseVersionInfo();
                pkgArgument = GetPackagesArgument();
                archiveFileName = string.Format("{0}.v{1}", dbNameInfo.Name, dbInfo.DataVersion);
            }

            // Example: database file data.db, data version 3, schema version 2 and packages a.v1
            // and b.v4 give "{serviceUrl}/data.v3/2?pkg=a.v1_b.v4".
            var url = string.Format("{0}/{1}/{2}?pkg={3}", serviceUrl, archiveFileName, dbInfo.SchemaVersion, pkgArgument);
            var xml = device.NewHttpConnection();
            xml.PerformAsyncRequest(url, onUrlReceived, onError);
        }

        string GetPackagesArgument()
        {
            var packageArray = GetCurrentPackages(MakeDbConnection);
            return string.Join("_", packageArray.ToArray());
        }

        public IEnumerable<string> GetCurrentPackages()
        {
            return GetCurrentPackages(MakeDbConnection);
        }

        public static IEnumerable<string> GetCurrentPackages(Func<DbConnection> makeDbConnection)
        {
            var qc = QueryCache.FromAdoConnection(makeDbConnection);
            // LIKE '@@%' leaves out packages whose id starts with @@; each row becomes Id.vVersion
            // through PackageName.ToString.
            var query = "Select Id, Version From Package Where Id not like '@@%'";
            var packageNames = qc.GetModels<PackageName>(query, CacheOption.Disabled);
            return packageNames.Select(x => x.ToString());
        }

        DatabaseInfo GetDatabaseVersionInfo()
        {
            // Any DbException falls back to the constructor defaults: schema -1 and data version
            // 1.
            try
            {
                var qc = QueryCache.FromAdoConnection(MakeDbConnection);
                var query = "Select * From DatabaseInfo limit 1";
                return qc.GetModel<DatabaseInfo>(query, CacheOption.Disabled);
            }
            catch (DbException)
            {
                return new DatabaseInfo();
            }
        }   

        void OnPackageDownloadUrlReceived(Stream data)
        {
            var xml = GetXDocumentFromStream(data);
            if (xml == null)
            {
                OnPackageError(new HttpError());
                return;
            }

            // A Database element with text ends the run and hands its URL to
            // NewDatabaseReadyToDownload; no package is downloaded in that case.
            foreach (var node in xml.Descendants("Database"))
            {
                StopAndCleanDownload();
                if (!string.IsNullOrEmpty(node.Value))
                {
                    if (NewDatabaseReadyToDownload != null)
                    {
                        device.MainThread.Invoke(() =>
                        {
                            NewDatabaseReadyToDownload(node.Value);
                        });
                    }
                    return;
                }
            }

            // This point is reached only when no Database element had text; the package list is
            // still processed afterwards.
            if (NoDatabaseToDownload != null)
            {
                device.MainThread.Invoke(() =>
                {
                    NoDatabaseToDownload();
                });
            }

            //We store urls in a stack
            //therefore they need to be pushed in reverse order
            foreach (var node in xml.Descendants("Package").Reverse())
            {
                packageUrls.Push(node.Value);
            }

            // The first download starts on the main thread, just as every later one does from
            // SavePackageAsync.
            if (packageUrls.Count > 0)
            {
                device.MainThread.Invoke(() =>
                {
                    DownloadNextPackage();
                });
            }
            else
            {
                StopAndCleanDownload();
            }
        }

        void DownloadNextPackage()
        {
            // An empty stack means every package was saved, so the run stops and AllPackagedSaved
            // is raised; both call sites post here through the main thread.
            if (packageUrls.Count == 0)
            {
                StopAndCleanDownload();
                if (AllPackagedSaved != null)
                    AllPackagedSaved();
                return;
            }

            var connection = device.NewHttpConnection();
            // Each package gets a new connection, whose progress feeds the DownloadProgress event.
            connection.DownloadProgress += HandleDownloadProgress;
            string url = packageUrls.Pop();
            connection.PerformAsyncRequest(url, OnPackageReceived, OnPackageError);
        }

        void OnPackageReceived(Stream data) 
        {
            // Saving runs on a thread-pool thread rather than on the thread that delivered the
            // response.
            ThreadPool.QueueUserWorkItem(state => SavePackageAsync(data));
        }

        void SavePackageAsync(Stream data)
        {
            try
            {
                LocalDatabaseHelper.SaveXmlToDatabase(data, MakeDbConnection, LogPackageName);
            }
            catch (Exception e)
            {
                // If saving throws, the run stops and the remaining packages are discarded; no
                // error event is raised in this case.
                DebugLog("OnPackageReceived Error: {0}", e.Message);
                StopAndCleanDownload();
                return;
            }

            // The next download starts only after this package is saved, which keeps packages in
            // order and one at a time.
            device.MainThread.Invoke(() =>
            {
                DownloadNextPackage();
            });
        }

        void StopAndCleanDownload()
        {
            // Hides the network indicator, drops pending URLs and clears IsDownloading so a new
            // run can start; packageUrls is null until the first DownloadNewPackages call.
            device.Network.ShowNetworkActivity(false);
            if (packageUrls != null)
                packageUrls.Clear();
            IsDownloading = false;
        }

        void OnPackageError(HttpError error)
        {
            // Any HTTP failure ends the run before the error event is posted to the main thread.
            StopAndCleanDownload();
            DebugLog("OnPackageError: {0}", error.ToString());
            if (HttpErrorOccured != null)
            {
                device.MainThread.Invoke(() =>
                {
                    HttpErrorOccured(error);
                });
            }
        }

        void LogPackageName(IEnumerable<EntityNode> entities)
        {
        }

        void HandleDownloadProgress(int expectedLength, int downloadedLength)
        {
            // Progress is forwarded on whatever thread the connection reports it; it is not posted
            // to the main thread.
            if (DownloadProgress != null)
                DownloadProgress(expectedLength, downloadedLength);
        }

        void OnPackageLookupUrlReceived(Stream data, Action<List<PackageDescription>> callback, Action<HttpError> onError)
        {
            var xml = GetXDocumentFromStream(data);
            if (xml == null)
            {
                // Unlike callback, onError is called directly here rather than through the main
                // thread.
                if (onError != null)
                    onError(new HttpError());
                return;
            }

            var packages = new List<PackageDescription>();
            // Every child element of any Data element becomes one PackageDescription, whatever its
            // name.
            var urlNodes = xml.Descendants("Data").Descendants();
            foreach (var node in urlNodes)
            {
                packages.Add(new PackageDescription(node));
            }

            device.MainThread.Invoke(() =>
            {
                callback(packages);
            });
        }   

        /// <summary>
        /// Returns null for a null stream or malformed XML, and callers treat both cases as an
        /// empty HttpError. Disposing the StreamReader also disposes the response stream.
        /// </summary>
        XDocument GetXDocumentFromStream(Stream data)
        {
            if (data == null)
            {
                DebugLog("Null response from server");
                return null;
            }

            var xmlString = string.Empty;
            using (var streamReader = new StreamReader(data))
            {
                xmlString = streamReader.ReadToEnd();
            }

            try
            {
                return XDocument.Parse(xmlString);
            }
            catch (System.Xml.XmlException)
            {
                DebugLog("Invalid xml response : {0}", xmlString);
                return null;
            }
        }

        void DebugLog(string format, params string[] args)
        {
        }

        /// <summary>
        /// Prefers the injected factory; otherwise it creates a new SqliteConnection from the
        /// stored connection string on each call.
        /// </summary>
        DbConnection MakeDbConnection()
        {
            if (makeDbConnection != null)
            {
                return makeDbConnection();
            }

            return new SqliteConnection(connectionString);
        }

        internal class PackageName
        {
            internal string Id { get; set; }

            internal int Version { get; set; }

            public override string ToString()
            {
                return string.Format("{0}.v{1}", Id, Version);
            }
        }

        /// <summary>
        /// These defaults describe an unknown database (schema -1, data version 1) and are used
        /// when no file exists or the query fails.
        /// </summary>
        internal class DatabaseInfo
        {
            public DatabaseInfo()
            {
                SchemaVersion = -1;
                DataVersion = 1;
            }

            internal int SchemaVersion { get; set; }

            internal int DataVersion { get; set; }
        }

        internal class DatabaseName
        {
            internal string DatabasePath { get; set; }

            /// <summary>
            /// The file name without its extension; for example, Data Source=/x/data.db; gives
            /// data.
            /// </summary>
            internal string Name { get { return Path.GetFileNameWithoutExtension(DatabasePath); } }

            public static DatabaseName Parse(string connectionString)
            {
                // The capture with a required trailing semicolon stops at the first
                // semicolon. With no trailing semicolon there is no match and the path stays null.
                var r = new Regex("Data Source\\s*=\\s*([^;]*);");
                var dbPathMatch = r.Match(connectionString);
                if (!dbPathMatch.Success)
                {
                    Console.WriteLine("WebPackage: Invalid connectionString {0}", connectionString);
                    return new DatabaseName();
                }

                return new DatabaseName()
                {
                    DatabasePath = dbPathMatch.Groups[1].Value
                };
            }
        }
    }
}
