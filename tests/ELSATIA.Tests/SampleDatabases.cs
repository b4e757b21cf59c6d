/*
 * Gives each test instance its own temporary folder with copies of the app's two databases, taken
 * from .png assets in the Assets folder under the test base directory. It then points the static
 * Services at them, with SQLite connection and reader factories and the app's type factory, in
 * en-CA. Dispose restores the culture captured at construction, clears the SQLite pools and
 * deletes the folder.
 */
using System;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;
using NorleVel.Core.DataProvider;
using NorleVel.Core.MDroid;
using TourismCore;

namespace ELSATIA.Tests
{
    /// <summary>
    /// Copies of the bundled databases as the build makes them, with TourismCore.Services set up on
    /// them as ApplicationInitializer does, in English.
    /// </summary>
    public abstract class SampleDatabases : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form, 32 hex digits without hyphens, keeps the folders of different test
        /// instances apart.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        protected SampleDatabases()
        {
            Directory.CreateDirectory(folder);
            foreach (var name in new[] { "elsatia", "userData" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", name + ".png"), Path.Combine(folder, name + ".db"));
            Services.Device = new DroidDevice();
            Services.DatabasePath = Path.Combine(folder, "elsatia.db");
            Services.MapDatabasePath = Path.Combine(folder, "MapTile.db");
            Services.UserDatabasePath = Path.Combine(folder, "userData.db");
            Services.DbConnectionFactoryMethod = connectionString => new SqliteConnection(connectionString);
            Services.DbReaderFactoryMethod = path => new SqliteDbReader(path);
            Services.TypeFactory = new ELSATIATypeFactory();
            UseLanguage("en-CA");
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            // The pools are cleared before deletion so that no pooled connection still holds a
            // database file open.
            SqliteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        protected static void UseLanguage(string name)
        {
            // The culture is set first, and Services is told of the change only afterwards.
            CultureInfo.CurrentCulture = new CultureInfo(name);
            Services.LanguageChanged();
        }
    }
}
