// Stand-in for Android's content providers (ContentResolver, ContentValues): rows kept in memory per content URI.
using System.Collections.Generic;
using System.Linq;
using Android.Database;

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public ContentValues() { }
        public void Put(string key, bool value) { Values[key] = value ? "1" : "0"; }
        public void Put(string key, int value) { Values[key] = value.ToString(); }
        public void Put(string key, long value) { Values[key] = value.ToString(); }
        public void Put(string key, string value) { Values[key] = value; }
    }

    /// <summary>A table per URI of the form content://authority/table[/id]; each inserted row gets an _id.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        readonly Dictionary<string, List<Dictionary<string, string>>> tables = new Dictionary<string, List<Dictionary<string, string>>>();
        long nextId = 1;

        internal ContentResolver() { }

        List<Dictionary<string, string>> Rows(Android.Net.Uri uri, out string id)
        {
            var s = uri.ToString().TrimEnd('/');
            id = uri.LastPathSegment;
            if (id != null && id.All(char.IsDigit)) s = s.Substring(0, s.Length - id.Length - 1); else id = null;
            if (!tables.TryGetValue(s, out var rows)) tables[s] = rows = new List<Dictionary<string, string>>();
            return rows;
        }

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
        {
            lock (tables)
            {
                var row = new Dictionary<string, string>(values.Values) { ["_id"] = (nextId++).ToString() };
                Rows(url, out _).Add(row);
                return Android.Net.Uri.WithAppendedPath(url, row["_id"]);
            }
        }

        /// <summary>
        /// The where clause and its arguments are ignored in Update and Delete: all rows of the
        /// table, or the one whose _id ends the URI, are touched, unlike Android, where the
        /// provider applies the selection.
        /// </summary>
        public int Update(Android.Net.Uri uri, ContentValues values, string where, string[] selectionArgs)
        {
            lock (tables)
            {
                var rows = Rows(uri, out var id).Where(r => id == null || r["_id"] == id).ToList();
                foreach (var r in rows) foreach (var v in values.Values) r[v.Key] = v.Value;
                return rows.Count;
            }
        }

        public int Delete(Android.Net.Uri url, string where, string[] selectionArgs)
        {
            lock (tables) return Rows(url, out var id).RemoveAll(r => id == null || r["_id"] == id);
        }

        /// <summary>
        /// Selection, its arguments and sortOrder are ignored, so rows come back in insertion
        /// order.
        /// </summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            lock (tables) return new RowCursor(projection, Rows(uri, out var id).Where(r => id == null || r["_id"] == id).ToList());
        }
    }
}
