/*
 * Pools Mono SQLite connections per thread. PatchSqliteConnection opens its inner SqliteConnection
 * once and afterwards only toggles IsOpened, so Close marks it free for reuse while the real
 * connection stays open. The factory gives the thread with managed id 1 one shared connection per
 * connection string. Other threads get a free background connection, or a new one, opened before
 * it is returned. Both paths and file replacement run under one lock.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Linq;

namespace NorleVel.Core.MDroid
{
	public class PatchSqliteConnection : System.Data.Common.DbConnection
    {
		SqliteConnection connection;
		/// <summary>
		/// The inner connection is opened only on the first Open.
		/// </summary>
		bool isInitialized = false;

		public PatchSqliteConnection (string connectionString)
		{
			connection = new SqliteConnection (connectionString);
		}

		public bool IsOpened { get; private set; }

		/// <summary>
		/// The thread the factory assigned; 1 marks the main-thread connection.
		/// </summary>
		public int RunningThreadId { get; set; }

		public override void Open ()
		{
			if (!isInitialized) {
				connection.Open ();
				isInitialized = true;
			}

			IsOpened = true;
		}

		public override void Close ()
		{
			// Only marks the wrapper free; the inner connection stays open.
			IsOpened = false;
		}

		public override string ConnectionString {
			get {
				return connection.ConnectionString;
			}
			set {
				connection.ConnectionString = value;
			}
		}

		public override string Database {
			get {
				return connection.Database;
			}
		}

		public override string DataSource {
			get {
				return connection.DataSource;
			}
		}

		public override string ServerVersion {
			get {
				return connection.ServerVersion;
			}
		}

		public override System.Data.ConnectionState State {
			get {
				return connection.State;
			}
		}

		protected override System.Data.Common.DbTransaction BeginDbTransaction (System.Data.IsolationLevel isolationLevel)
		{
			return connection.BeginTransaction (isolationLevel);
		}

		public override void ChangeDatabase (string databaseName)
		{
			connection.ChangeDatabase (databaseName);
		}

		protected override System.Data.Common.DbCommand CreateDbCommand ()
		{
			return connection.CreateCommand ();
		}
	}
    
	public class PatchSqliteConnectionFactory
	{
		/// <summary>
		/// Guards the connection lists.
		/// </summary>
		object mutex = new object ();
		/// <summary>
		/// Connections taken out of use after their database file was replaced; they are kept here
		/// and not handed out again.
		/// </summary>
		List<PatchSqliteConnection> cemetery = new List<PatchSqliteConnection> ();
		List<PatchSqliteConnection> connections = new List<PatchSqliteConnection>();

		public PatchSqliteConnectionFactory ()
		{
		}

		public PatchSqliteConnection MakeConnection (string connectionString)
		{
			lock (mutex) {
				
				if (System.Threading.Thread.CurrentThread.ManagedThreadId == 1) {
						//We are in main thread, be greedy and reuse only connection that are main thread
					return GetMainThreadConnection (connectionString);
				}

				return GetBackgroundThreadConnection (connectionString,System.Threading.Thread.CurrentThread.ManagedThreadId);
			}
		}

		public void OnDatabaseFileReplaced (string dbPath)
		{
			lock (mutex) {
				foreach (var connection in connections.ToList()) {
					// Matches connection strings that contain "Data Source=" followed by the path
					// and a semicolon.
					if (connection.ConnectionString.Contains(string.Format ("Data Source={0};", dbPath))) {
						cemetery.Add (connection);
						connections.Remove (connection);
					}
				}
			}
		}

		PatchSqliteConnection GetMainThreadConnection (string connectionString)
		{
			// The main-thread connection is returned without calling Open, so the caller opens it.
			var connection = connections.FirstOrDefault (x => x.ConnectionString == connectionString && x.RunningThreadId == 1);

			if (connection == null) {
				connection = new PatchSqliteConnection (connectionString);
				connection.RunningThreadId = 1;
				connections.Add (connection);
			}

			return connection;
		}

		PatchSqliteConnection GetBackgroundThreadConnection (string connectionString, int threadId)
		{
			// Reuses any background connection whose IsOpened is false, whichever thread created
			// it, and opens it so other threads skip it until it is closed.
			var connection = connections.FirstOrDefault (x => x.ConnectionString == connectionString && x.RunningThreadId != 1 && !x.IsOpened);

			if (connection == null) {
				connection = new PatchSqliteConnection (connectionString);
				connection.RunningThreadId = threadId;
				connections.Add (connection);
			}

			connection.Open ();

			return connection;
		}
	}
}
