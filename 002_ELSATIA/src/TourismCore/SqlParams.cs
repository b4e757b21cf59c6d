/*
 * Collects named values for a query and copies them onto a DbCommand as parameters through
 * SqlQueryHelper.
 */
using System.Collections.Generic;
using System.Data.Common;
using NorleVel.Core.DataProvider;

namespace TourismCore
{
    /// <summary>
    /// Named parameter values that go with a built query.
    /// </summary>
    public class SqlParams
    {
        private Dictionary<string, object> values = new Dictionary<string, object>();

        public void Add(string name, object value)
        {
            // Assigning through the indexer means a repeated name keeps its last value instead of
            // throwing.
            values[name] = value;
        }

        public void AddToCommand(DbCommand command)
        {
            foreach (var pair in values)
                SqlQueryHelper.AddParameter(command, pair.Key, pair.Value);
        }
    }
}
