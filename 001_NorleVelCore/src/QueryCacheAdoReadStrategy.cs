/*
 * Runs a SQL query on a connection from the factory and turns the rows into model objects or into
 * a list of first-column values. Models are filled by column name through a TypePropertyMap.
 * ReadData opens the connection and closes it unless the caller asks to keep it open; the reader
 * helpers only consume the open reader.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using NorleVel.Core.Data;
using NorleVel.Core.DataProvider;
using NorleVel.Core.Utility;

namespace NorleVel.Core
{
    public class QueryCacheAdoReadStrategy
    {
        Func<DbConnection> makeAdoConnection;
        ITypeFactory typeFactory;
        readonly string SKIPCOLUMN = "__SKIP";

        public QueryCacheAdoReadStrategy(Func<DbConnection> makeAdoConnection, ITypeFactory typeFactory)
        {
            this.makeAdoConnection = makeAdoConnection;
            this.typeFactory = typeFactory;
        }        

        public List<T> ReadData<T>(string query, QueryCacheReadType readType, bool keepConnectionOpen)
        {
            var result = new List<T>();
            DbConnection connection = null;
            try
            {
                // The factory may return an already open connection, so Open is called only when
                // needed.
                connection = makeAdoConnection();
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();

                var command = connection.CreateCommand();
                command.CommandText = query;
                // SequentialAccess requires columns to be read in index order, and both helpers
                // read them that way.
                using (var dbReader = command.ExecuteReader(System.Data.CommandBehavior.SequentialAccess))
                {
                    if (readType == QueryCacheReadType.Model)
                    {
                        result = ReadModels<T>(dbReader, typeFactory);
                    }
                    else
                    {
                        result = ReadValues<T>(dbReader);
                    }
                }
            }
            finally
            {
                // With keepConnectionOpen, the connection stays open even after an exception,
                // leaving its lifetime to whoever supplied it.
                if (connection != null && !keepConnectionOpen)
                    connection.Close();
            }

            return result;       
        }

        List<T> ReadModels<T>(DbDataReader dbReader, ITypeFactory typeFactory)
        {
            List<string> propertyNames = null;
            var modelList = new List<T>();

            var typeT = typeof(T);
            if (typeFactory != null) {
                // A type factory can swap in a concrete type for T; that type needs a
                // parameterless constructor and must be castable to T.
                typeT = typeFactory.GetRealType(typeT);
            }

            var typeMap = new TypePropertyMap(typeT, useFieldAccessor: true);
            while (dbReader.Read())
            {
                if (propertyNames == null)
                {
                    // Column-to-property names are resolved once from the first row and reused for
                    // every row.
                    propertyNames = GetColumnNames(dbReader, typeMap);
                }

                var model = Activator.CreateInstance(typeT);
                modelList.Add((T)model); 

                for (var i = 0; i < dbReader.FieldCount; i++)
                {
                    var propertyName = propertyNames[i];
                    if (!dbReader.IsDBNull(i) && propertyName != SKIPCOLUMN)
                    {
                        // NULL columns and unmatched columns are skipped, so those members keep
                        // their default values.
                        typeMap.SetValue(model, propertyName, dbReader[i]);
                    }
                }
            }

            return modelList;
        }

        List<string> GetColumnNames(DbDataReader dbReader, TypePropertyMap typeMap)
        {
            var names = new List<string>();
            for (var i = 0; i < dbReader.FieldCount; i++)
            {
                // Names are lowercased before lookup, so KeyName becomes keyname; a column with no
                // matching property becomes the __SKIP marker, which keeps indexes aligned.
                var columnName = dbReader.GetName(i).ToLower();
                if (typeMap.ContainsProperty(columnName))
                {
                    names.Add(columnName);
                }
                else
                {
                    names.Add(SKIPCOLUMN);
                }
            }
            return names;
        }

        List<T> ReadValues<T>(DbDataReader dbReader)
        {
            var result = new List<T>();
            while (dbReader.Read())
            {
                // Rows whose first column is NULL are dropped. The cast needs T to match the
                // provider's runtime type; unboxing a long as int throws InvalidCastException.
                if (dbReader.IsDBNull(0))
                    continue;

                result.Add((T)dbReader[0]);
            }

            return result;
        }
    }
}
