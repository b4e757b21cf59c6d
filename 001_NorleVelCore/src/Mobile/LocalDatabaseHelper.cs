/*
 * Parses an XML stream into entity nodes, passes them to an optional callback, then writes them
 * through a mapper. The mapper's schema provider and its save step both open connections from the
 * same factory.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using NorleVel.Core.DataProvider;

namespace NorleVel.Core.Mobile
{
    public static class LocalDatabaseHelper
    {
        public static int SaveXmlToDatabase(Stream xmlDataStream, Func<DbConnection> makeDbConnection, Action<IEnumerable<EntityNode>> beforeSave)
        {
            var parser = new EntityNodeXmlParser();
            var entities = parser.ReadFromStream(xmlDataStream);

            // The callback runs after parsing and before any database write, so it sees every
            // parsed entity.
            if (beforeSave != null)
                beforeSave(entities);

            var dbMapper = new EntityNodeDbMapper(new SqliteSchemaProvider(makeDbConnection));
            dbMapper.SaveEntities(makeDbConnection, entities);
            return entities.Count;
        }

        public static int SaveXmlToDatabase(Stream xmlDataStream, Func<DbConnection> makeDbConnection)
        {
            return SaveXmlToDatabase(xmlDataStream, makeDbConnection, null);
        }
    }
}
