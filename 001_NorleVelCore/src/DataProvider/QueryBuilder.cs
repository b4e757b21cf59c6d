/*
 * Assembles a SQL SELECT string from parts collected by chained calls: columns, one table, joins,
 * plain WHERE clauses and time-dependent filters. ToString joins the parts with spaces and
 * ToFormattedString with newlines, while GetCacheKey gives the same text with the filter text
 * stripped. Clause text is inserted exactly as given, except string values in BuildInClause, whose
 * single quotes are doubled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorleVel.Core.DataProvider
{
	public class QueryBuilder
	{
		private string fromTable;
		private List<string> selectColumns = new List<string> ();
		private List<string> whereClauses = new List<string> ();
		private List<string> currentTimeFilters = new List<string> ();
		private List<string> joinClauses = new List<string> ();

		public QueryBuilder ()
		{
		}

		public QueryBuilder Select(params string[] columns)
		{
			selectColumns.AddRange (columns);

			return this;
		}

		/// <summary>
		/// List.Remove drops only the first exact match of each name.
		/// </summary>
		public QueryBuilder RemoveSelect(params string[] columns)
		{
		    foreach (var column in columns)
		    {
				selectColumns.Remove (column);
		    }

			return this;
		}

		/// <summary>
		/// Only the last table set is used; without a call the FROM clause is left empty.
		/// </summary>
		public QueryBuilder From(string tableName)
		{
			this.fromTable = tableName;

			return this;
		}
			
		public QueryBuilder Where(string whereClause)
		{
			this.whereClauses.Add (whereClause);

			return this;
		}

		public QueryBuilder Where(string whereClauseFormat, params object[] args)
		{
			Where (string.Format (whereClauseFormat, args));

			return this;
		}
			
		public QueryBuilder FilterWithNow(string filterFormat, params object[] args)
		{
			this.currentTimeFilters.Add (string.Format (filterFormat, args));

			return this;
		}

		public QueryBuilder Join(string joinTable, string idMatch)
		{
			joinClauses.Add (string.Format ("JOIN {0} ON {1}", joinTable, idMatch));

			return this;
		}

		public QueryBuilder OuterJoin(string joinTable, string idMatch)
		{
			joinClauses.Add (string.Format ("LEFT OUTER JOIN {0} ON {1}", joinTable, idMatch));

			return this;
		}

		public QueryBuilder WhereIn(string columnName, IEnumerable<int> values)
		{
			Where (BuildInClause (columnName, values));

			return this;
		}

		public QueryBuilder WhereIn(string columnName, IEnumerable<string> values)
		{
			Where (BuildInClause (columnName, values));

			return this;
		}

		/// <summary>
		/// An empty list becomes 0=1, a condition that is never true, instead of an invalid IN ().
		/// For example, [1,2] gives Id IN (1,2). The sequence is enumerated twice.
		/// </summary>
		public string BuildInClause(string columnName, IEnumerable<int> values)
		{
			if (values.Count () == 0)
				return "0=1";
			string valuesString = string.Join(",", values.Select(x => x.ToString()).ToArray());

			return string.Format ("{0} IN ({1})", columnName, valuesString);
		}

		public string BuildInClause(string columnName, IEnumerable<string> values)
		{
			if (values.Count () == 0)
				return "0=1";
			// Each value is quoted with inner quotes doubled, so O'Neil becomes 'O''Neil'; a null
			// element becomes ''.
			string valuesString = string.Join(",", values.Select(x => string.Format("'{0}'", x == null ? null : x.Replace("'", "''"))).ToArray());

			return string.Format ("{0} IN ({1})", columnName, valuesString);
		}

		public override string ToString ()
		{
			return BuildString (" ");
		}

		public string ToFormattedString ()
		{
			return  BuildString ("\n");
		}
			
		/// <summary>
		/// Only the filter text is removed, so its parentheses and AND remain; for example, WHERE
		/// (a=1) AND (t&lt;now) becomes WHERE (a=1) AND (). Builders that differ only in
		/// time-filter text therefore share a key.
		/// </summary>
		public string GetCacheKey()
		{
			string key = ToString ();

			//remove "currenttimefilters"
			foreach (var filter in currentTimeFilters)
			{
				key = key.Replace (filter, string.Empty);
			}

			return key;
		}

		private string BuildString(string linkCaracter)
		{
			var sb = new StringBuilder ();

			sb.AppendFormat ("SELECT {0}", string.Join (", ", selectColumns.ToArray ()));
			sb.AppendFormat ("{0}FROM {1}", linkCaracter, fromTable);

			foreach (var joinClause in joinClauses)
			{
				sb.AppendFormat ("{0}{1}", linkCaracter, joinClause);
			}

			// Time filters are emitted together with the plain Where clauses, or on their own when
			// there are none.
			if (whereClauses.Count > 0 || currentTimeFilters.Count > 0)
			{
				sb.AppendFormat ("{0}WHERE {1}", linkCaracter, GetWhereClauses ());
			}

			return sb.ToString ();
		}
			
		private string GetWhereClauses()
		{
			// Union drops duplicate clauses, and each clause is wrapped in parentheses so an OR
			// inside one can't bind across the ANDs between them.
			IEnumerable<string> allClauses = whereClauses.Union (currentTimeFilters)
				.Select (x => string.Format ("({0})", x));

			return string.Join (" AND ", allClauses.ToArray ());
		}
	}
}
