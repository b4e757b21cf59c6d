/*
 * Static ADO.NET helpers that build SQL Server connection strings and run scalar, reader and
 * non-query commands. The overloads chain: a connection string or factory produces a connection
 * that is opened and disposed around the call. The DbConnection overloads expect an already open
 * connection and leave it open.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace NorleVel.Core.DataProvider
{
	public class SqlQueryHelper
	{
		public SqlQueryHelper()
		{ 
		}

		public static string GetSqlConnectionString(string serverName, string dbName, string user, string pwd)
		{
			var builder = new SqlConnectionStringBuilder
			{
				DataSource = serverName,
				InitialCatalog = dbName,
				UserID = user,
				Password = pwd,
			};

			return builder.ToString();
		}

		public static string GetServerConnectionString(string dbConnectionString)
		{
			// Clearing InitialCatalog yields a connection string with no database selected, for
			// commands that must run at server level.
			var builder = new SqlConnectionStringBuilder(dbConnectionString)
			{
				InitialCatalog = string.Empty,
			};

			return builder.ToString();
		}

		public static T RunScalarQuery<T>(string connectionString, string query)
		{
			return RunScalarQuery<T>(() => new SqlConnection(connectionString), query);
		}

		public static T RunScalarQuery<T>(Func<DbConnection> makeConnection, string query)
		{
			using (var connection = makeConnection())
			{
				connection.Open();
				return RunScalarQuery<T>(connection, query);
			}
		}

		public static T RunScalarQuery<T>(DbConnection connection, string query)
		{
			var command = connection.CreateCommand();
			command.CommandText = query;

			var result = command.ExecuteScalar();
			// An empty result and a DBNull value both map to default(T), so an int query with no
			// row returns 0. Any other value is unboxed directly, so T must be the exact type the
			// provider returns; a boxed int cast to long throws.
			if (result == null || result.GetType() == typeof(DBNull))
			{
				return default(T);
			}
			
			return (T)result;
		}

		public static void RunReaderQuery(DbConnection connection, string query, Action<DbDataReader> readMethod)
		{
			using (DbCommand command = connection.CreateCommand())
			{
				command.CommandText = query;

				using (DbDataReader reader = command.ExecuteReader())
				{
					// Called once per row with the reader on that row; the reader and command are
					// disposed when the loop ends.
					while (reader.Read())
					{
						readMethod(reader);
					}
				}
			}
		}

		public static void RunNonQuery(Func<DbConnection> makeConnection, string query)
		{
			using (var connection = makeConnection())
			{
				connection.Open();
				RunNonQuery(connection, query);
			}
		}

		public static void RunNonQuery(DbConnection connection, string query)
		{
			RunNonQuery(connection, null, query);
		}

		public static void RunNonQuery(DbConnection connection, DbTransaction transaction, string query)
		{
			var command = connection.CreateCommand();
			// A null transaction leaves the command without a transaction.
			if (transaction != null)
			{
				command.Transaction = transaction;
			}
			command.CommandText = query;
			command.ExecuteNonQuery();
			command.Dispose();
		}

		public static void AddParameter(DbCommand cmd, string paramName, object paramValue)
		{
			var param = cmd.CreateParameter();
			param.ParameterName = paramName;
			param.Value = paramValue;

			cmd.Parameters.Add(param);
		}
	}
}
