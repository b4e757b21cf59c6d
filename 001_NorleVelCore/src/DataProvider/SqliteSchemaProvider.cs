using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace NorleVel.Core.DataProvider
{
	public class SqliteSchemaProvider : IDbSchemaProvider
	{
		public class Column
		{
			public string Name { get; set; }

			public string Type { get; set; }
		}

		/// <summary>
		/// Keyed by table name with the default case-sensitive comparer, while column names are
		/// matched ignoring case.
		/// </summary>
		private Dictionary<string, List<Column>> tableInfo = new Dictionary<string, List<Column>>();

		public SqliteSchemaProvider(string connectionString)
		{
			LoadSchemaInfo(() => new SqliteConnection(connectionString));
		}

		public SqliteSchemaProvider(Func<DbConnection> makeConnection)
		{
			LoadSchemaInfo(makeConnection);
		}

		private void LoadSchemaInfo(Func<DbConnection> makeConnection)
		{
			using (var connection = makeConnection())
			{
				connection.Open();

				// get tables and columns info
				var query = "SELECT name FROM sqlite_master WHERE type='table'";
				SqlQueryHelper.RunReaderQuery(connection, query, AddTableName);

				// Only the column lists are mutated in this loop, not the dictionary, so
				// enumerating its keys stays valid.
				foreach (var tableName in GetTableNames())
				{
					var pragmaQuery = string.Format("PRAGMA table_info('{0}')", tableName.Replace("'", "''"));
					SqlQueryHelper.RunReaderQuery(connection, pragmaQuery, reader => AddTableColumns(reader, tableName));
				}
			}
		}

		private void AddTableName(DbDataReader reader)
		{
			tableInfo.Add(reader.GetString(0), new List<Column>());
		}

		private void AddTableColumns(DbDataReader reader, string tableName)
		{
			var columnName = (string)reader["name"];
			var columnType = (string)reader["type"];
			tableInfo[tableName].Add(new Column { Name = columnName, Type = columnType });
		}

		public IEnumerable<string> GetTableColumnsName(string tableName)
		{
			if (!tableInfo.ContainsKey(tableName))
			{
				// An unknown table gives null rather than an empty sequence.
				return null;
			}

			return tableInfo[tableName].Select(col => col.Name);
		}

		public bool IsBinaryColumn(string tableName, string columnName)
		{
			if (!tableInfo.ContainsKey(tableName))
			{
				return false;
			}

			var col = tableInfo[tableName].FirstOrDefault(x => x.Name.Equals(columnName, StringComparison.InvariantCultureIgnoreCase));
			if (col == null)
			{
				return false;
			}

			// Only a declared type of exactly image or blob counts, ignoring case; "BLOB(10)" or
			// an undeclared type returns false.
			return col.Type.Equals("image", StringComparison.InvariantCultureIgnoreCase)
				|| col.Type.Equals("blob", StringComparison.InvariantCultureIgnoreCase);
		}

		public IEnumerable<string> GetTableNames()
		{
			return tableInfo.Keys;
		}
	}
}
