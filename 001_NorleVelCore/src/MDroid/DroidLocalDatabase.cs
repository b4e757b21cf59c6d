/*
 * Keeps a SQLite database file in the app's personal folder and fills it by copying a packaged
 * asset. Prepare copies only when the file is absent, while ForceCopy overwrites it every time.
 * ConnectionString points at the same path, so callers prepare the file before connecting.
 */
using System;
using Mono.Data.Sqlite;
using Android.Content;
using Android.Content.Res;
using System.Reflection;
using NorleVel.Core.Utility;

namespace NorleVel.Core.MDroid
{
	public class DroidLocalDatabase
	{
		Context ctx;
		string embeddedPath;

		public DroidLocalDatabase (Context ctx, string embeddedPath, string dbName)
		{
			this.ctx = ctx;
			this.embeddedPath = embeddedPath;
			DatabaseName = dbName;
		}

		public string ConnectionString {
			get { return string.Format ("Data Source={0};Version=3", DatabasePath); }
		}

		public string DatabaseName{ get; private set; }

		public string DatabasePath {
			get {
				// Recomputed on each read from the personal folder and DatabaseName.
				string docFolder = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
				string libFolder = System.IO.Path.Combine (docFolder, DatabaseName);

				return libFolder;
			}
		}

		public bool Exists {
			get {
				bool exists = System.IO.File.Exists (DatabasePath);
				return exists;
			}
		}

		public void Prepare ()
		{
			if (!Exists) {
				Console.WriteLine (string.Format ("Copy database to {0}", DatabasePath));
				CopyDbFromAsset (DatabaseName, DatabasePath);
			}
		}

		public void ForceCopy ()
		{
			Console.WriteLine (string.Format ("Copy database to {0}", DatabasePath));
			CopyDbFromAsset (DatabaseName, DatabasePath);
		}

		void CopyDbFromEmbeddedResource (string dbName, string copyPath)
		{
			// Reads the whole database from an embedded resource in the context's assembly, named
			// embeddedPath plus "." plus the file name.
			var dbResource = Reflector.GetBinaryResource(ctx.GetType ().Assembly, embeddedPath + "." + dbName);

			using (var dbWrite = new System.IO.FileStream (copyPath, System.IO.FileMode.Create)) {
				dbWrite.Write (dbResource, 0, dbResource.Length);
			}
		}

		void CopyDbFromAsset (string dbName, string copyPath)
		{
			// The asset is looked up with ".db" replaced by ".png" in the name, so "data.db" is
			// read from "data.png".
			dbName = dbName.Replace (".db", ".png");

			using (var dbRead = ctx.Assets.Open (dbName))
			using (var dbWrite = new System.IO.FileStream (copyPath, System.IO.FileMode.Create)) {
				var dbBytes = new Byte[1024];
				int nBytesRead = 0;

				// Copies the asset in 1024-byte chunks; FileMode.Create truncates any existing
				// file first.
				while ((nBytesRead = dbRead.Read (dbBytes, 0, dbBytes.Length)) > 0)
					dbWrite.Write (dbBytes, 0, nBytesRead);
			}
		}
	}
}
