using System;
using System.Diagnostics;
using System.IO;

namespace ELSATIA.Tests
{
    /// <summary>Runs the app through the launcher, as ./start does, with commands on its stdin, and returns what it printed.</summary>
    public static class AppRun
    {
        static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
        static readonly Lazy<string> proxy = new Lazy<string>(StartServer);

        /// <summary>The replacement server, started once for the test run on a free port; the app reaches it as its http_proxy.</summary>
        public static string Proxy => proxy.Value;

        static string StartServer()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Process.Start(new ProcessStartInfo("mono", Path.Combine(bin, "WebServices.exe") + " " + port)
                { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            // The tests run in an AppDomain of their own, which is unloaded at the end rather than exited.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => server.Kill();
            return "http://127.0.0.1:" + port;
        }

        /// <summary>A new run folder (the app's HOME, where it copies its databases).</summary>
        public static string NewHome()
        {
            var home = Path.Combine(Path.GetTempPath(), "elsatia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        /// <summary>A count read from the run's userData.db.</summary>
        public static long UserDbCount(string home, string sql)
        {
            using (var db = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(home, "userData.db")))
            using (var cmd = db.CreateCommand())
            {
                db.Open();
                cmd.CommandText = sql;
                return (long)cmd.ExecuteScalar();
            }
        }

        /// <summary>What a run printed, cut at each screen's "== " heading (what came before the first stays at 0).</summary>
        public static string[] Screens(string output) => output.Split(new[] { "== " }, StringSplitOptions.None);

        /// <summary>Opens the events list on a day with events: the sample data leaves every 31 December empty, so on that day it steps back a day.</summary>
        public static string Events => DateTime.Today.Month == 12 && DateTime.Today.Day == 31 ? "tap Events; tap @LeftArrowOrange" : "tap Events";

        public static string Run(string commands, string lang = "en_US.UTF-8", string home = null)
        {
            var info = new ProcessStartInfo("mono", Path.Combine(bin, "Launcher.exe"))
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = bin, StandardOutputEncoding = System.Text.Encoding.UTF8,
            };
            info.EnvironmentVariables["HOME"] = home ?? NewHome();
            info.EnvironmentVariables["LANG"] = lang;
            info.EnvironmentVariables["LC_ALL"] = lang;
            info.EnvironmentVariables["http_proxy"] = Proxy;
            using (var process = Process.Start(info))
            {
                process.StandardInput.Write(commands.Replace("; ", "\n") + "\nquit\n");
                process.StandardInput.Close();
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output + error.Result;
            }
        }
    }
}
