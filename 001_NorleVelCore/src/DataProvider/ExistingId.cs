/*
 * Identifies an entity row by a composite string of its key values joined with '&', built from
 * either an EntityNode or a database reader row. Instances compare and hash by that string alone.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace NorleVel.Core.DataProvider
{
    public class ExistingId
    {
        string compositeId;

        public ExistingId()
        {
            this.Columns = new Dictionary<string, string>();
        }

        public Dictionary<string, string> Columns { get; set; }

        public override bool Equals(object obj)
        {
            ExistingId other = obj as ExistingId;
            if (other == null)
                return false;

            return this.compositeId == other.compositeId;
        }

        public override int GetHashCode()
        {
            return compositeId.GetHashCode();
        }

        public static ExistingId GetFromEntity(EntityNode entity)
        {
            return new ExistingId() { compositeId = entity.CompositeKey };
        }

        public static ExistingId GetFromDbReader(DbDataReader reader, EntityNode entity)
        {
            var item = new ExistingId();
            
            // Reads as many leading reader columns as the entity has keys, in order, matching the
            // column order of GetSelectIdsText; values 7 and "A" give "7&A".
            for (int i = 0; i < entity.IdentityKeys.Count; i++) {
                string val = string.Format ("{0}", reader [i]);
                if (i == 0)
                    item.compositeId += val;
                else
                    item.compositeId += '&' + val;
            }

            return item;
        }
    }
}
