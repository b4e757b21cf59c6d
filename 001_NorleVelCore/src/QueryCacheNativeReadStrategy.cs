/*
 * Runs a query through a new IDbReader from the factory and turns its rows into a list of T. Model
 * reads build one object per row, and other read types take only the first column of each row. A
 * model comes from typeFactory.Create when that returns non-null. Otherwise it is built by
 * reflection: a TypePropertyMap and a column-to-property list are made on the first such row and
 * reused, then each matching column is set on a new instance. The reader is closed in finally
 * unless keepConnectionOpen is set.
 */
using System;
using NorleVel.Core.DataProvider;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Data;

namespace NorleVel.Core
{
    public class QueryCacheNativeReadStrategy
    {
        Func<IDbReader> makeNativeReader;
        ITypeFactory typeFactory;

        public QueryCacheNativeReadStrategy (Func<IDbReader> makeNativeReader, ITypeFactory typeFactory)
        {
			this.makeNativeReader = makeNativeReader;
            this.typeFactory = typeFactory;
        }
		
		public List<T> ReadData<T>(string query, QueryCacheReadType readType, bool keepConnectionOpen)
		{
			var data = new List<T> ();

            IDbReader dbReader = null;
            try
            {
                // Open is called only when the reader is not already open, so the factory may
                // return an open reader.
                dbReader = makeNativeReader();
                if (!dbReader.IsOpened)
                {
                    dbReader.Open();
                }

                dbReader.Execute(query);

                if (readType == QueryCacheReadType.Model)
                {
                    data = ReadModels<T>(dbReader, typeFactory);
                }
                else
                {
                    data = ReadValues<T>(dbReader);
                }
            }
            finally
            {
                // Runs on exceptions too; with keepConnectionOpen the reader is left open.
                if (dbReader != null && !keepConnectionOpen)
                {
                    dbReader.Close();
                }
            }

			return data;
		}

        private List<T> ReadModels<T>(IDbReader dbReader, ITypeFactory typeFactory)
        {
			List<Property> columns = null;
			var models = new List<T> ();
			var typeInfo = typeof(T);

            if (typeFactory != null)
            {
                // The type factory may substitute the type that is constructed and whose
                // properties are looked up.
                typeInfo = typeFactory.GetRealType(typeInfo);
            }

			TypePropertyMap typeMap = null;

			while (dbReader.ReadRow ()) {

				var model = default(T);

                if (typeFactory != null)
                {
                    model = (T)typeFactory.Create(typeInfo, dbReader.RowReader);
                }

                if (model == null)
                {
                    if (typeMap == null)
                    {
                        typeMap = new TypePropertyMap(typeInfo, true);
                    }

                    // The mapping is taken from the first row's column names and reused for every
                    // later row of the same query.
                    if (columns == null)
                    {
                        columns = GetColumnProperties(dbReader.RowReader, typeMap);
                    }

                    model = (T)Activator.CreateInstance(typeInfo);

                    for (int i = 0; i < dbReader.RowReader.ColumnNames.Count(); i++)
                    {
                        // A null entry marks a column with no matching property, which is skipped.
                        // Example: columns id, name and extra against properties Id and Name give
                        // [Id, Name, null].
                        var property = columns[i];
                        if (property != null)
                        {
                            var value = dbReader.RowReader.GetObjectByIndex(i, property.Type);
                            typeMap.SetValue(model, property.Name, value);
                        }
                    }
                }

				models.Add (model);
			}

			return models;
		} 


		
		List<Property> GetColumnProperties(IDbRowReader dbRowReader, TypePropertyMap typeMap)
		{
			var columns = new List<Property> ();
			
			foreach (var columnName in dbRowReader.ColumnNames) {
				var propInfo = typeMap.GetPropertyInfo(columnName);
				if (propInfo != null) {
					columns.Add(new Property(propInfo));				
				} else {
					columns.Add(null as Property);
				}
			}
			return columns;
		}


		List<T> ReadValues<T>(IDbReader dbReader)
		{
			var values = new List<T> ();

			while (dbReader.ReadRow()) 
			{			
				// Only column 0 is read, converted to T through GetObjectByIndex and then cast.
				var value = dbReader.RowReader.GetObjectByIndex(0, typeof(T));
				values.Add ((T)value);
			}

			return values;
		}


		internal class Property
		{
			public Property(PropertyInfo info)
			{
				// The name is stored lowercased, so SetValue is called with the lowercase property
				// name.
				Name = info.Name.ToLower ();
				Type = info.PropertyType;
			}

			internal string Name { get; set; }

			internal Type Type { get; set; }
		}
    }
}
