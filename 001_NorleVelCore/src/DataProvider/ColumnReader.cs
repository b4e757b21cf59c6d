/*
 * Wraps a DbDataReader and reads single columns of the current row by name or index. Database NULL
 * becomes a default instead of throwing: 0 for numbers, false for booleans, default(DateTime), and
 * null for objects, strings and bytes. Each name-based getter resolves the ordinal with GetOrdinal
 * on every call.
 */
using System;
using System.Data.Common;
using System.IO;

namespace NorleVel.Core.DataProvider
{
    public class ColumnReader
    {
        DbDataReader reader;

        public ColumnReader (DbDataReader reader)
        {
            this.reader = reader;
        }

        public object GetObjectByIndex (int colIndex)
        {
            if (reader.IsDBNull (colIndex))
                return null;
            return reader [colIndex];
        }

        public int GetInt (string columnName)
        {
            int index = reader.GetOrdinal (columnName);
            if (reader.IsDBNull (index))
                return 0;
            return reader.GetInt32 (index);
        }

        public bool GetBoolean (string columnName)
        {
            int index = reader.GetOrdinal (columnName);
            if (reader.IsDBNull (index))
                return false;
            return reader.GetBoolean (index);
        }

        public decimal GetDecimal (string columnName)
        {
            int colIndex = reader.GetOrdinal (columnName);
            if (reader.IsDBNull (colIndex))
                return 0;
            // Reads through the indexer and casts, so the stored value must already be a boxed
            // decimal.
            return (decimal)reader [colIndex];
        }

        public double GetDouble (string columnName)
        {
            int colIndex = reader.GetOrdinal (columnName);
            if (reader.IsDBNull (colIndex))
                return 0;
            return reader.GetDouble (colIndex);
        }

        public DateTime GetDateTime (string columnName)
        {
            int colIndex = reader.GetOrdinal (columnName);
            return GetDateTime (colIndex);
        }

        public DateTime GetDateTime (int index)
        {
            if (reader.IsDBNull (index))
                return default(DateTime);
            return reader.GetDateTime (index);
        }

        public string GetString (string columnName)
        {
            int colIndex = reader.GetOrdinal (columnName);
            if (reader.IsDBNull (colIndex))
                return null;
            return reader.GetString (colIndex);
        }

        /// <summary>
        /// Copies the value in 1000-byte chunks into a memory stream until GetBytes returns 0. A
        /// 2500-byte value is read as 1000, 1000 and 500 bytes, then a fourth call returns 0 and
        /// ends the loop.
        /// </summary>
        public byte[] GetBytes (string columnName)
        {
            int colIndex = reader.GetOrdinal (columnName);
            if (reader.IsDBNull (colIndex))
                return null;

            byte[] fieldValue = new byte[1000];
            MemoryStream stream = new MemoryStream ();
            long startIndex = 0;
            while (true) {
                long retval = reader.GetBytes (colIndex, startIndex, fieldValue, 0, fieldValue.Length);
                if (retval == 0)
                    break;
                // Advances the offset into the field by the bytes just read, so the next call
                // continues where this one stopped.
                startIndex += retval;
                stream.Write (fieldValue, 0, (int)retval);
            }

            return stream.ToArray ();
        }
    }
}
