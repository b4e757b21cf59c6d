/*
 * Writes parsed entities to a database in one transaction, choosing DELETE, UPDATE or INSERT for
 * each entity. SaveEntities keeps only entities whose name matches a table and properties whose
 * name matches a column, both case-insensitively through the schema provider. It then checks
 * existence with a COUNT query on the identity keys. Commands are cached for one save by entity
 * name and parameter names, filled with key and property values, and all disposed once the save
 * ends, whether it succeeds or not. SQL text is built from bracketed column names and @-prefixed
 * parameters.
 */
using System.Data;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data.Common;

namespace NorleVel.Core.DataProvider
{
    public class EntityNodeDbMapper
    {
        IDbSchemaProvider schemaProvider;
        /// <summary>
        /// Held in a field because CreateCommand builds commands from it; it is only valid during
        /// SaveEntities.
        /// </summary>
        DbConnection connection;
        DbTransaction currentDbTransaction;
        Dictionary<string, List<ExistingId>> existingIdMap = new Dictionary<string, List<ExistingId>>();
        /// <summary>
        /// The key is the entity name followed by its parameter column names with no separator.
        /// Entities of one table with the same columns therefore share one command, whose text and
        /// values are reset for each use.
        /// </summary>
        Dictionary<string, DbCommand> commandCache = new Dictionary<string, DbCommand>();


        public EntityNodeDbMapper(IDbSchemaProvider schemaProvider)
        {
            this.schemaProvider = schemaProvider;
        }

        /// <summary>
        /// When set, receives the table name and the generated INSERT text and returns the text
        /// actually executed.
        /// </summary>
        public InsertTransform InsertTransformMethod { get; set; }

        public void SaveEntities(Func<DbConnection> makeConnection, List<EntityNode> inputEntities)
        {
            connection = makeConnection ();

            try {
                using (connection) {
                    connection.Open ();
                    currentDbTransaction = connection.BeginTransaction ();
                    using (currentDbTransaction) {
                        // Entities run in input order; an empty command text means nothing is
                        // executed for that entity.
                        foreach (var entity in GetKnownEntities(inputEntities)) {
                            FilterUnknownProperties (entity);
                            DbCommand entityCommand = GetEntityCommand (entity);
                            if (!String.IsNullOrEmpty (entityCommand.CommandText)) {
                                MapEntityToCommandParameters (entity, entityCommand);
                                entityCommand.Transaction = currentDbTransaction;
                                entityCommand.ExecuteNonQuery ();
                            }
                        }
                        // Reached only after every entity's command ran; an exception on any
                        // entity skips the commit.
                        currentDbTransaction.Commit ();
                    }
                }
            } finally {
                // Cached commands are disposed even after a failure. Clearing the cache lets the
                // next save start with commands for its new connection.
                foreach (var cmd in commandCache.Values) {
                    cmd.Dispose ();
                }
                commandCache.Clear ();
            }
        }

        /// <summary>
        /// Deleted entities get DELETE without an existence check. Other entities query the
        /// database first, and an existing entity gets UPDATE text only when it still has
        /// properties after filtering.
        /// </summary>
        DbCommand GetEntityCommand(EntityNode entity)
        {
            DbCommand cmd = CreateCommand(entity, entity.GetPropertyAndKeyNames());
            cmd.CommandText = string.Empty;

            if (entity.IsDeleted)
            {
                cmd.CommandText = GetDeleteText(entity);
                return cmd;
            }

            if (DoesExistsInDb(entity))
            {
                if (entity.HasProperties)
                    cmd.CommandText = GetUpdateText(entity);
            }
            else
            {
                string tempText = GetInsertText(entity);
                if (InsertTransformMethod != null)
                    cmd.CommandText = InsertTransformMethod(entity.Name, tempText);
                else
                    cmd.CommandText = tempText;
            }
            
            return cmd;
        }

        bool DoesExistsInDb(EntityNode entity)
        {
            DbCommand cmd = CreateCommand(entity, entity.GetKeyNames());
            // Bound to the open transaction so the count runs inside the same save as the writes
            // before it.
            cmd.Transaction = currentDbTransaction;
            cmd.CommandText = GetCountEntityText(entity);
            MapEntityKeyToCommandParameters(entity, cmd);
            // COUNT(*) comes back as long or int depending on the provider; any other type throws
            // ApplicationException.
            object result = cmd.ExecuteScalar();
            if(result is long)
                return (long)result > 0;
            if (result is int)
                return (int)result > 0;
            
            throw new ApplicationException("Unhandled result type");
        }

        #region Command setup

        DbCommand CreateCommand(EntityNode entity, IEnumerable<string> parameterColumns)
        {
            string cmdKey = entity.Name + String.Join("", parameterColumns.ToArray());

            if(commandCache.ContainsKey(cmdKey))
                return commandCache[cmdKey];
                        
            DbCommand cmd = connection.CreateCommand();
            foreach (var parameterCol in parameterColumns) {
                DbParameter param = cmd.CreateParameter ();
                param.ParameterName = FormatParameter (parameterCol);
                cmd.Parameters.Add (param);
            }

            commandCache.Add(cmdKey, cmd);
            return cmd;
        }

        void MapEntityKeyToCommandParameters(EntityNode entity, DbCommand cmd)
        {
            foreach (var key in entity.IdentityKeys)
            {
                string paramName = FormatParameter(key.Key);
                cmd.Parameters [paramName].Value = key.Value;
            }
        }

        void MapEntityToCommandParameters(EntityNode entity, DbCommand cmd)
        {
            MapEntityKeyToCommandParameters (entity, cmd);
            foreach (var property in entity.Properties) {
                string paramName = FormatParameter (property.Name);
                cmd.Parameters [paramName].Value = GetPropertyValue (entity, property);
            }
        }
            
        object GetPropertyValue(EntityNode entity, Node property)
        {
            // Values of binary columns arrive as base64 text and are decoded to bytes; a null
            // value becomes DBNull.
            if (property.Value != null && schemaProvider.IsBinaryColumn(entity.Name, property.Name))
                return Convert.FromBase64String((string)property.Value);
            
            if (property.Value == null)
                return DBNull.Value;
            
            return property.Value;
        }

        string FormatParameter(string name)
        {
            return string.Format("@{0}", name);
        }

        string FormatColumn(string name)
        {
            return string.Format ("[{0}]", name);
        }

        #endregion

        #region Text commands

        public string GetInsertText(EntityNode entity)
        {
            var colNames = entity.GetPropertyAndKeyNames ();
            var columns = colNames.Select (x => FormatColumn (x));
            var parameters = colNames.Select (x => FormatParameter (x));
            return string.Format("INSERT INTO {0}({1}) VALUES({2})", entity.Name,
                string.Join(",", columns.ToArray()), string.Join(",", parameters.ToArray()));
        }

        public string GetUpdateText(EntityNode entity)
        {
            var fieldUpdates = GetUpdateProperties(entity);
            var identity = GetIdentity(entity);
            return string.Format("UPDATE {0} SET {1} WHERE {2}", entity.Name,
                string.Join(",", fieldUpdates.ToArray()), string.Join(" AND ", identity.ToArray()));
        }

        public string GetDeleteText(EntityNode entity)
        {
            var identity = GetIdentity(entity);
            return string.Format("DELETE FROM {0} WHERE {1}", entity.Name, string.Join(" AND ", identity.ToArray()));
        }

        public string GetCountEntityText(EntityNode entity)
        {
            var identity = GetIdentity(entity);
            return string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", entity.Name, string.Join(" AND ", identity.ToArray()));
        }

        #endregion

        #region Helpers

        public void FilterUnknownProperties(EntityNode entity)
        {
            var knownNames = schemaProvider.GetTableColumnsName(entity.Name);
            var unknown = entity.Properties.Where (x => !knownNames.Contains(x.Name, StringComparer.InvariantCultureIgnoreCase));
            // Copied to a list first because removing from Properties while enumerating the lazy
            // query would fail.
            foreach (var property in unknown.ToList()) {
                entity.Properties.Remove (property);
            }
        }

        public IEnumerable<EntityNode> GetKnownEntities(IEnumerable<EntityNode> inputEntities)
        {
            var dbTablesNames = schemaProvider.GetTableNames ();
            // Filtering is deferred, so the table names are fetched once here but matched as the
            // caller enumerates.
            return inputEntities.Where (x => dbTablesNames.Contains(x.Name, StringComparer.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Selects the identity key columns of every row in the entity's table.
        /// </summary>
        public string GetSelectIdsText(EntityNode entity)
        {
            var columns = from key in entity.IdentityKeys
                          select FormatColumn(key.Key);
            
            return string.Format ("SELECT {0} FROM {1}", string.Join (",", columns.ToArray ()), entity.Name);
        }

        IEnumerable<string> GetUpdateProperties(EntityNode entity)
        {
            return entity.Properties.Select (x => string.Format ("[{0}]=@{0}", x.Name));
        }

        IEnumerable<string> GetIdentity(EntityNode entity)
        {
            return entity.IdentityKeys.Select (x => string.Format ("[{0}]=@{0}", x.Key));
        }

        #endregion

        #region properties
        /// <summary>
        /// Zero after SaveEntities returns, since the cache is cleared then.
        /// </summary>
        public int CommandCount {
            get { return commandCache.Count; }
        }

        public int SelectIdsCount {
            get { return existingIdMap.Count; }
        }

        #endregion

        public delegate string InsertTransform(string tableName, string insertText);
    }
}
