/*
 * Holds key/value settings read from the Setting table in an in-memory dictionary guarded by one
 * lock. Load replaces the contents, GetText reads them, and the typed getters parse that text
 * through ValueParser. Until Load runs, every lookup misses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using NorleVel.Core.DataProvider;
using NorleVel.Core.Utility;

namespace NorleVel.Core.Mobile
{
    public class SettingStore
    {
        QueryCache queryCache;
        Dictionary<string,string> values;
        object mutex = new object();

        public SettingStore(QueryCache queryCache)
        {
            this.queryCache = queryCache;
            values = new Dictionary<string, string>();            
        }

        public void Load()
        {
            lock (mutex)
            {
                // A fresh dictionary is built on each load, so keys removed from the table
                // disappear; when a key appears twice, the first row wins.
                values = new Dictionary<string, string>();
                var q = new QueryBuilder()
                    .Select("KeyName", "Value")
                    .From("Setting");

                var settings = queryCache.GetModels<Setting>(q.ToString());
                foreach (var s in settings)
                {
                    if (!values.ContainsKey(s.KeyName))
                    {
                        values.Add(s.KeyName, s.Value);
                    }
                }
            }
        }

        public string GetText(string key)
        {
            lock (mutex)
            {
                if (!values.ContainsKey(key))
                {
                    Console.WriteLine("SettingStore: key ({0}) not found", key);
                    // A missing key yields an empty string rather than an exception, and the typed
                    // getters then pass that empty string to ValueParser.
                    return string.Empty;
                }

                return values[key];
            }
        }

        public int GetInt(string key)
        {
            return ValueParser.GetInt(GetText(key));
        }

        public decimal GetDecimal(string key)
        {
            return ValueParser.GetDecimal(GetText(key));
        }

        public double GetDouble(string key)
        {
            return ValueParser.GetDouble(GetText(key));
        }

        public DateTime GetDateTime(string key)
        {
            return ValueParser.GetDateTime(GetText(key));
        }

        /// <summary>
        /// Rows are mapped onto this class by column name, matching the KeyName and Value columns
        /// selected in Load.
        /// </summary>
        internal class Setting
        {
            internal string KeyName { get; set; }

            internal string Value { get; set; }
        }
    }
}
