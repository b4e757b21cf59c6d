/*
 * Runs SQL scripts stored as embedded resources of an assembly against a database. Each script is
 * loaded by resource name, optionally rewritten by a caller-supplied function, split into batches
 * on GO lines and sent one batch at a time as non-query commands. Only the connection-string
 * constructor sets the string used by the overloads that open their own connection. The other
 * constructors leave it null, so callers must pass an open connection.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace NorleVel.Core.DataProvider
{
	public class DatabaseSetup
	{
		private Assembly scriptContainer;
		private string databaseConnectionString;

		public DatabaseSetup(string connectionString)
		{
			UpdateConnectionInfo(connectionString);
			// GetCallingAssembly resolves to the assembly that invoked this constructor, so its
			// embedded scripts are the ones found.
			scriptContainer = Assembly.GetCallingAssembly();
		}

		public DatabaseSetup()
		{
			scriptContainer = Assembly.GetCallingAssembly();
		}
		
		public DatabaseSetup(Assembly scriptContainer)
		{
			this.scriptContainer = scriptContainer;
		}

		private void UpdateConnectionInfo(string connectionString)
		{
			this.databaseConnectionString = connectionString;
		}

		public void CreateDatabase()
		{
		}

		public void Run(string scriptName)
		{
			using (var sqlConnection = new SqlConnection(databaseConnectionString))
			{
				sqlConnection.Open();
				Run(sqlConnection, scriptName, null);
			}
		}

		public void Run(SqlConnection connection, string scriptName, Func<string, string> scriptProcess)
		{
			var scriptText = GetScriptText(scriptContainer, scriptName);
			if (scriptProcess != null)
			{
				scriptText = scriptProcess(scriptText);
			}

			ExecuteScript(connection, scriptText);
		}

		public void RunScripts(Predicate<string> predicate)
		{
			using (var sqlConnection = new SqlConnection(databaseConnectionString))
			{
				sqlConnection.Open();
				RunScripts(sqlConnection, predicate);
			}
		}

		public void RunScripts(IDbConnection connection, Predicate<string> predicate)
		{
			// Names are sorted with the default string comparer, so prefixes such as 001_ and 002_
			// fix the run order; every script runs on the same connection.
			foreach (var resourceName in GetResources(predicate).OrderBy(x => x))
			{
				Console.Out.WriteLine("Run script - {0}", resourceName);

				ExecuteScript(
					connection,
					GetScriptText(scriptContainer, resourceName));
			}
		}

		private IEnumerable<string> GetResources(Predicate<string> predicate)
		{
			foreach (var resourceName in scriptContainer.GetManifestResourceNames())
			{
				if (predicate(resourceName))
				{
					yield return resourceName;
				}
			}
		}

		private void ExecuteCreateDatabase(SqlConnection serverConnection, string databaseName)
		{
			// Doubling ']' keeps the name inside the bracketed identifier, so "a]b" becomes
			// [a]]b]; a null name gives [].
			var query = string.Format("CREATE DATABASE [{0}]", (databaseName ?? string.Empty).Replace("]", "]]"));
			using (var cmd = new SqlCommand(query, serverConnection))
			{
				cmd.ExecuteNonQuery();
			}
		}

		private void ExecuteScript(IDbConnection connection, string scriptText)
		{
			// Multiline anchors ^ at each line start, so "A\nGO\nB" splits into "A\n" and "\nB".
			// Any line starting with those two letters splits the script, and the rest of that
			// line begins the next batch.
			var splitter = new Regex("^GO", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			string[] statements = splitter.Split(scriptText);
			foreach (string statement in statements)
			{
				ExecuteSql(connection, statement);
			}
		}

		private void ExecuteSql(IDbConnection connection, string statement)
		{
			// Only null or empty text is skipped; a missing resource arrives here as one empty
			// batch and so runs nothing.
			if (string.IsNullOrEmpty(statement))
			{
				return;
			}

			try
			{
				using (IDbCommand cmd = connection.CreateCommand())
				{
					cmd.Connection = connection;
					cmd.CommandText = statement;
					cmd.CommandType = CommandType.Text;
					cmd.ExecuteNonQuery();
				}
			}
			catch
			{
				// The failing batch is printed before the bare throw rethrows with the original
				// stack.
				Console.WriteLine(statement);
				throw;
			}
		}
		
		private string GetScriptText(Assembly assembly, string scriptFile)
		{
			Stream stream = assembly.GetManifestResourceStream(scriptFile);
			if (stream == null)
			{
				return string.Empty;
			}

			string script;
			using (var streamReader = new StreamReader(stream, System.Text.Encoding.Default))
			{
				script = streamReader.ReadToEnd();
			}

			return script;
		}
	}
}
