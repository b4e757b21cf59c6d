/*
 * Opens a SQLite file, runs one select at a time and serves the current row through the same
 * object, which is also its own row reader. Calls go Open, then Execute, then ReadRow until it
 * returns false, reading columns with the getters, then Close. Execute closes any earlier reader
 * and rebuilds the column list and the name-to-index map. Each typed getter reads through
 * GetValue, then converts with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace NorleVel.Core.DataProvider
{
	/// <summary>
	/// Reads a SQLite file through Mono.Data.Sqlite. Columns are found by name whatever their case;
	/// a NULL or absent column gives the getter's default value.
	/// </summary>
	public class SqliteDbReader : IDbReader, IDbRowReader
	{
		string connectionString;
		SqliteConnection connection;
		SqliteDataReader reader;
		List<string> columnNames = new List<string>();
		Dictionary<string, int> columnIndexes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

		public SqliteDbReader(string databasePath) : this(databasePath, true)
		{
		}

		public SqliteDbReader(string databasePath, bool readOnly)
		{
			// The flag is formatted as True or False, so the one-argument constructor gives "Data
			// Source=a.db;Version=3;Read Only=True".
			connectionString = string.Format("Data Source={0};Version=3;Read Only={1}", databasePath, readOnly);
		}

		public bool IsOpened
		{
			get { return connection != null && connection.State == System.Data.ConnectionState.Open; }
		}

		public void Open()
		{
			connection = new SqliteConnection(connectionString);
			connection.Open();
		}

		public void Close()
		{
			CloseReader();
			if (connection != null)
			{
				connection.Close();
				connection = null;
			}
		}

		public void Execute(string selectStatement)
		{
			CloseReader();
			// Uses the connection made by Open, so Open must come first.
			var command = connection.CreateCommand();
			command.CommandText = selectStatement;
			reader = command.ExecuteReader();

			// A new list rather than Clear, so a ColumnNames taken before this call keeps the
			// earlier names.
			columnNames = new List<string>();
			columnIndexes.Clear();
			for (int i = 0; i < reader.FieldCount; i++)
			{
				columnNames.Add(reader.GetName(i));
				// With duplicate names, as in "SELECT a.id, b.id", "id" maps to index 0, while
				// ColumnNames still lists both.
				if (!columnIndexes.ContainsKey(reader.GetName(i)))
				{
					columnIndexes.Add(reader.GetName(i), i);
				}
			}
		}

		public bool ReadRow()
		{
			return reader.Read();
		}

		public IDbRowReader RowReader
		{
			// The getters read whichever row ReadRow last moved to.
			get { return this; }
		}

		public IEnumerable<string> ColumnNames
		{
			get { return columnNames; }
		}

		/// <summary>
		/// NULL gives null; other values are converted to the type, or to the type under a
		/// Nullable. Ticks convert to a DateTime.
		/// </summary>
		public object GetObjectByIndex(int colIndex, Type dataType)
		{
			var value = reader.GetValue(colIndex);
			if (value == null || value is DBNull)
			{
				return null;
			}

			var type = Nullable.GetUnderlyingType(dataType) ?? dataType;
			// A value already of the requested type is returned unconverted.
			if (type.IsInstanceOfType(value))
			{
				return value;
			}
			if (type.IsEnum)
			{
				return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
			}
			// Only a long is taken as ticks; other values go to ChangeType.
			if (type == typeof(DateTime) && value is long)
			{
				return new DateTime((long)value);
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		public int GetInt(string columnName)
		{
			// NULL and a missing column both give 0, so use GetNullableInt to tell them from a
			// stored zero.
			return GetNullableInt(columnName) ?? 0;
		}

		public int? GetNullableInt(string columnName)
		{
			var value = GetValue(columnName);
			return value == null ? (int?)null : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public long GetLong(string columnName)
		{
			return GetNullableLong(columnName) ?? 0;
		}

		public long? GetNullableLong(string columnName)
		{
			var value = GetValue(columnName);
			return value == null ? (long?)null : Convert.ToInt64(value, CultureInfo.InvariantCulture);
		}

		public string GetString(string columnName)
		{
			var value = GetValue(columnName);
			return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public decimal GetDecimal(string columnName)
		{
			var value = GetValue(columnName);
			return value == null ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
		}

		public DateTime GetDateTimeFromTick(string columnName)
		{
			// A NULL or missing column gives 0 ticks, which is DateTime.MinValue.
			return new DateTime(GetLong(columnName));
		}

		public byte[] GetBinaryData(string columnName)
		{
			// A value that is not a byte array also gives null.
			return GetValue(columnName) as byte[];
		}

		public bool GetBool(string columnName)
		{
			var value = GetValue(columnName);
			return value != null && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
		}

		object GetValue(string columnName)
		{
			int index;
			// The lookup comes first, so IsDBNull is never called with an unknown index.
			if (!columnIndexes.TryGetValue(columnName, out index) || reader.IsDBNull(index))
			{
				return null;
			}
			return reader.GetValue(index);
		}

		void CloseReader()
		{
			if (reader != null)
			{
				reader.Close();
				// Cleared so that a later Close or Execute does not close it again.
				reader = null;
			}
		}
	}
}
