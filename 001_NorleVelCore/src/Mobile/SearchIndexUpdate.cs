/*
 * Represents one change to a SearchIndex: setting a context score factor, or adding or removing an
 * index entry. GenerateUpdates diffs an old and a new index into such a list. ToSerializableString
 * flattens the list to comma-separated records joined by "_&&_", RestoreFromSerializedForm parses
 * a single record back, and ApplyTo replays an update on an index. Each update fills only the
 * fields of its operation; the rest keep defaults but are still written and read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace NorleVel.Core.Mobile
{
    /// <summary>
    /// Update for deserialized Search Index
    /// </summary>
    [Serializable]
    public class SearchIndexUpdate
    {
        /// <summary>
        /// Used only by SetContextFactor updates; entry updates leave it at 0.
        /// </summary>
        public int ContextId { get; private set; }
        public double ContextFactor { get; private set; }

        /// <summary>
        /// Used only by add and remove updates; null in factor updates, and an empty string once
        /// such an update is serialized and restored.
        /// </summary>
        public string IndexKey { get; private set; }
        public int EntryMetadata { get; private set; }
        public int EntryId { get; private set; }

        public OperationEnum Operation { get; private set; }

        /// <summary>
        /// The static factories below call this and set the private setters through object
        /// initializers.
        /// </summary>
        public SearchIndexUpdate() //use static contructor
        {
        }

        public static SearchIndexUpdate NewSetContextFactorUpdate(int contextId, double factor)
        {
            return new SearchIndexUpdate()
            {
                ContextId = contextId,
                ContextFactor = factor,
                Operation = OperationEnum.SetContextFactor
            };
        }

        public static SearchIndexUpdate NewAddIndexEntryUpdate(string indexKey, int entryMetadata, int entryId)
        {
            return new SearchIndexUpdate()
            {
                IndexKey = indexKey,
                EntryMetadata = entryMetadata,
                EntryId = entryId,
                Operation = OperationEnum.AddIndexEntry
            };
        }

        public static SearchIndexUpdate NewRemoveIndexEntryUpdate(string indexKey, int entryMetadata, int entryId)
        {
            return new SearchIndexUpdate()
            {
                IndexKey = indexKey,
                EntryMetadata = entryMetadata,
                EntryId = entryId,
                Operation = OperationEnum.RemoveIndexEntry
            };
        }

        public static SearchIndexUpdate RestoreFromSerializedForm(string serialized)
        {
            // Expects the six fields in ToSerializableString order: operation, context id, factor,
            // key, metadata, id. Example: "2,0,0,cabane,5,42" restores an add of entry 42 with
            // metadata 5 under "cabane".
            var splitted = serialized.Split(',');
            return new SearchIndexUpdate()
            {
                Operation = (OperationEnum)int.Parse(splitted[0]),
                ContextId = int.Parse(splitted[1]),
                ContextFactor = double.Parse(splitted[2], CultureInfo.InvariantCulture),
                IndexKey = splitted[3],
                EntryMetadata = int.Parse(splitted[4]),
                EntryId = int.Parse(splitted[5])
            };
        }

        public void ApplyTo(SearchIndex index)
        {
            // The add and remove cases rebuild an entity from id and metadata, the same argument
            // order GetEntities uses.
            switch (this.Operation)
            {
                case OperationEnum.SetContextFactor:
                    index.SetContextScoreFactor(ContextId, ContextFactor);
                    break;
                case OperationEnum.AddIndexEntry:
                    // Goes through AddWord's filters, so keys of two chars or less, or stop words,
                    // are counted as ignored rather than added.
                    index.AddIndexEntry(IndexKey, SearchIndexEntity.Restore(EntryId, EntryMetadata));
                    break;
                case OperationEnum.RemoveIndexEntry:
                    // Drops the first pair in the key's list whose id matches; metadata is not
                    // compared, and an unknown key or id changes nothing.
                    index.RemoveIndexEntry(IndexKey, SearchIndexEntity.Restore(EntryId, EntryMetadata));
                    break;
                default:
                    // Reached for codes outside 1–3, since casting a parsed int to the enum does
                    // not check it.
                    throw new ApplicationException("Unknown SearchIndexUpdate.Operation");
            }
        }

        public static string ToSerializableString(List<SearchIndexUpdate> updates)
        {
            // Example: a factor update (context 7, 1.5) and an add give
            // "1,7,1.5,,0,0_&&_2,0,0,cabane,5,42"; an empty list gives an empty string.
            return String.Join("_&&_", updates.Select(x => x.ToSerializableString()).ToArray());
        }

        public string ToSerializableString()
        {
            // Invariant culture keeps '.' as decimal point, matching the invariant parse on
            // restore.
            return string.Format("{0},{1},{2},{3},{4},{5}",
                (int)this.Operation,
                this.ContextId,
                ContextFactor.ToString(CultureInfo.InvariantCulture),
                this.IndexKey,
                this.EntryMetadata,
                this.EntryId);
        }

        /// <summary>
        /// These numbers are what the first serialized field stores.
        /// </summary>
        public enum OperationEnum
        {
            SetContextFactor = 1,
            AddIndexEntry = 2,
            RemoveIndexEntry = 3
        }

        public static List<SearchIndexUpdate> GenerateUpdates(SearchIndex oldIndex, SearchIndex newIndex)
        {
            List<SearchIndexUpdate> result = new List<SearchIndexUpdate>();

            // Covers new or changed factors, and resets to 1 any factor the new index lacks. A new
            // factor equal to 1 and absent from the old index yields nothing.
            var factors = oldIndex.GetContextFactorUpdates(newIndex);
            result.AddRange(factors); // It's just one value for data we have, so we don't even optimize this test

            // Per key, both entity lists are sorted by id and walked together. Example: old ids
            // [3,5], new [5,8] give remove 3, then add 8. Same id with other metadata gives a
            // remove then an add. Keys found only in the old index have every entry removed.
            var indexEntries = oldIndex.GetIndexEntryUpdates(newIndex);
            result.AddRange(indexEntries);

            return result;
        }
    }
}
