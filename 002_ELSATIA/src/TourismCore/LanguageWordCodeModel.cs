using System;
using System.Data;
using NorleVel.Core.Mobile;

namespace TourismCore
{
    /// <summary>
    /// One row of a LanguageWord query: the code it selects first and, when selected, the word
    /// text.
    /// </summary>
    public class LanguageWordCodeModel
    {
        public LanguageWordCodeModel(IDataReader reader)
        {
            Code = Convert.ToInt32(reader[0]);
            Text = reader.FieldCount > 1 ? Convert.ToString(reader[1]) : null;
        }

        public int Code { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// Indexes the entity of this code under its word.
        /// </summary>
        public SearchIndexUpdate ToSearchIndexUpdate()
        {
            return SearchIndexUpdate.NewAddIndexEntryUpdate(SearchIndex.Standarize(Text, SearchIndex.AddOptions.None), 0, Code);
        }
    }
}
