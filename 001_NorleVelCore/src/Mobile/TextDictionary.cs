/*
 * Caches localized texts for one language from the TextLocalize table in a dictionary guarded by a
 * lock. LoadText swaps in a new set for the given language id, and GetText looks keys up. Every
 * lookup made before LoadText misses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using NorleVel.Core.DataProvider;

namespace NorleVel.Core.Mobile
{
    public class TextDictionary : ITextDictionary
    {
        QueryCache queryCache;
        Dictionary<string, string> texts;
        object mutex = new object();

        public TextDictionary(QueryCache queryCache)
        {
            this.queryCache = queryCache;
            texts = new Dictionary<string, string>();
        }

        public void LoadText(int languageId)
        {
            lock (mutex)
            {
                // Replacing the dictionary drops the previous language's texts; duplicate keys
                // keep their first row.
                texts = new Dictionary<string, string>();
                var q = new QueryBuilder()
                    .Select("KeyName", "Value")
                    .From("TextLocalize")
                    .Where("LanguageId = {0}", languageId);

                var entries = queryCache.GetModels<TextEntry>(q.ToString());
                foreach (var t in entries)
                {
                    if (!this.texts.ContainsKey(t.KeyName))
                    {
                        this.texts.Add(t.KeyName, t.Value);
                    }
                }
            }
        }

        public string GetText(string key)
        {
            lock (mutex)
            {
                if (!texts.ContainsKey(key))
                {
                    Console.WriteLine("TextDictionary: key ({0}) not found", key);
                    // Missing keys are logged and return an empty string, so callers get neither
                    // null nor an exception here.
                    return string.Empty;
                }

                return texts[key];
            }
        }

        string ReadTextValue(ColumnReader reader)
        {
            var keyName = reader.GetString("KeyName");
            var value = reader.GetString("Value");
            if (!texts.ContainsKey(keyName))
            {
                texts.Add(keyName, value);
            }
            return value;
        }

        /// <summary>
        /// Target type for the rows of the LanguageId query, filled by column name.
        /// </summary>
        internal class TextEntry
        {
            internal string KeyName { get; set; }

            internal string Value { get; set; }
        }
    }
}
