// Stand-in for Android.Database of Mono.Android: a cursor over rows of the in-memory content providers.
using System.Collections.Generic;
using System.Linq;

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
    }

    sealed class RowCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<Dictionary<string, string>> rows;
        int position = -1;

        public RowCursor(string[] columns, List<Dictionary<string, string>> rows)
        {
            this.columns = columns ?? rows.SelectMany(r => r.Keys).Distinct().ToArray();
            this.rows = rows;
        }

        public int Count => rows.Count;
        public bool MoveToFirst() { position = 0; return rows.Count > 0; }
        public bool MoveToNext() { position++; return position < rows.Count; }
        public int GetColumnIndex(string columnName) => System.Array.IndexOf(columns, columnName);
        /// <summary>
        /// Reading before MoveToFirst or past the last row throws ArgumentOutOfRangeException here;
        /// Android throws CursorIndexOutOfBoundsException.
        /// </summary>
        public string GetString(int columnIndex) => rows[position].TryGetValue(columns[columnIndex], out var v) ? v : null;
    }
}

namespace Android.Database.Sqlite
{
    /// <summary>Marks the namespace the app imports; its databases open through Mono.Data.Sqlite.</summary>
    static class NamespaceAnchor { }
}
