using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;

namespace NorleVel.Core.Mobile
{
    /// <summary>
    /// Only index and contextFactor are serialized. Stop words, ignored words and the entity helper
    /// map are rebuilt empty after deserialization.
    /// </summary>
    [Serializable]
    public class SearchIndex
    {
        /// <summary>
        /// Index'le entries in the form key => word, entity ids
        /// </summary>
        Dictionary<string, List<int>> index = new Dictionary<string, List<int>>();

        /// <summary>
        /// Index entries in the form key => word, Entity 
        /// </summary>
        [NonSerialized]
        Dictionary<string, List<SearchIndexEntity>> indexEntity = new Dictionary<string, List<SearchIndexEntity>>();

        /// <summary>
        /// Context's score factor lookup table
        /// </summary>
        Dictionary<int, double> contextFactor = new Dictionary<int, double>();

        /// <summary>
        /// Context stop words in the form of ContextType => stopword
        /// </summary>
        [NonSerialized]
        Dictionary<byte, List<string>> contextualStopWords = new Dictionary<byte, List<string>>();

        /// <summary>
        /// Stop words for all context
        /// </summary>
        [NonSerialized]
        List<string> globalStopWords = new List<string> ();

        /// <summary>
        /// All ignored words that are not indexed
        /// </summary>
        [NonSerialized]
        Dictionary<string, int> ignoredWords = new Dictionary<string, int>();

        /// <summary>
        /// Characters that have been given a meaning and get filtered out as a lone char
        /// </summary>
        public readonly static char[] IgnoredChars = {'\\', '/', '&'};

        /// <summary>
        /// Lazily creates the list, so callers never see null, even on an instance whose field was
        /// left unset.
        /// </summary>
        private List<string> GlobalStopWords
        {
            get
            {
                if (globalStopWords == null)
                {
                    globalStopWords = new List<string>();
                }
                return globalStopWords;
            }
        }

        /// <summary>
        /// Lazily creates the dictionary, so callers never see null, even on an instance whose
        /// field was left unset.
        /// </summary>
        private Dictionary<byte, List<string>> ContextualStopWords
        {
            get
            {
                if (contextualStopWords == null)
                {
                    contextualStopWords = new Dictionary<byte, List<string>>();
                }
                return contextualStopWords;
            }
        }

        public void Add(string expression, SearchIndexEntity entity)
        {
            Add(expression, entity, AddOptions.None);
        }

        /// <summary>
        /// The expression is standardized with the same options, then split on spaces; empty tokens
        /// are skipped. Each word goes through the short-word and stop-word filters before it is
        /// indexed.
        /// </summary>
        public void Add(string expression, SearchIndexEntity entity, AddOptions options)
        {
            expression = Standarize(expression, options);
            foreach (string word in expression.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                AddWord(word, entity, options, isBuildingIndex:true); // when adding words together with an entity (default) we are building the full index
            }
        }

        /// <summary>
        /// Repeated calls append to the list, so a word can be listed twice for one context; this
        /// does not change the filtering.
        /// </summary>
        public void AddStopWordsByContext(byte context, params string[] words)
        {
            if (!ContextualStopWords.ContainsKey(context))
            {
                ContextualStopWords.Add(context, new List<string>());
            }

            ContextualStopWords[context].AddRange(words);
        }

        public void AddGlobalStopWords(params string[] words)
        {
            GlobalStopWords.AddRange(words);
        }

        /// <summary>
        /// Contexts with no factor set score as 1 in GetContextScoreFactor.
        /// </summary>
        public void SetContextScoreFactor(int contextId, double factor)
        {
            if (!contextFactor.ContainsKey(contextId))
            {
                contextFactor.Add(contextId, factor);
            }
            else
            {
                contextFactor[contextId] = factor;
            }
        }

        /// <summary>
        /// Returns 1 for unknown contexts and when contextFactor is null, so 1 is the neutral
        /// weight.
        /// </summary>
        public double GetContextScoreFactor(int contextId)
        {
            if (contextFactor == null || !contextFactor.ContainsKey(contextId))
            {
                return 1d;
            }

            return contextFactor[contextId];
        }

        public Dictionary<string, List<int>>.KeyCollection Words
        {
            get
            {
                return index.Keys;
            }
        }

        public Dictionary<string, int> IgnoredWords
        {
            get
            {
                return ignoredWords;
            }
        }

        /// <summary>
        /// Rebuilds entities from the flat pairs. Restore receives the id from the odd slot first,
        /// then the metadata from the even slot before it. An unknown word gives an empty list, not
        /// null.
        /// </summary>
        public List<SearchIndexEntity> GetEntities(string word)
        {
            if (!index.Keys.Contains(word))
            {
                return new List<SearchIndexEntity>();
            }

            List<SearchIndexEntity> result = new List<SearchIndexEntity>();
            int entityId = 0;

            List<int> entityIdsWithMetadata = index[word];

            for (int i = 0; i < entityIdsWithMetadata.Count; i++)
            {
                if (i % 2 == 0) // for each pair of value optional metadata (even index) nd entity id (odd index)
                {
                    entityId = entityIdsWithMetadata[i];
                }
                else
                {
                    result.Add(SearchIndexEntity.Restore(entityIdsWithMetadata[i], entityId));
                }
            }
            return result;
        }

        /// <summary>
        /// Information about an index used to build another index and compare the two index
        /// </summary>
        /// <returns></returns>
        public List<IndexWordSummary> GetIndexWordSummaries()
        {
            List<IndexWordSummary> result = new List<IndexWordSummary>();

            foreach (KeyValuePair<string, List<int>> entry in index)
            {
                result.Add(new IndexWordSummary()
                {
                    Word = entry.Key,
                    EntityCount = entry.Value.Count / 2 // Divided by 2 because there is a pair of value optional metadata (even index) nd entity id (odd index)
                });
            }

            return result;
        }

        /// <summary>
        /// Applied by updates, so the readable entity map is not touched and no duplicate check is
        /// made; the same pair can be stored twice.
        /// </summary>
        public void AddIndexEntry(string indexKey, SearchIndexEntity entry)
        {
            AddWord(indexKey, entry, AddOptions.None, isBuildingIndex:false);
        }

        /// <summary>
        /// Removes only the first pair whose id matches; metadata is not compared. A missing key or
        /// id does nothing.
        /// </summary>
        public void RemoveIndexEntry(string indexKey, SearchIndexEntity entry)
        {
            if (!index.ContainsKey(indexKey))
            {
                return;
            }

            var entryList = index[indexKey];

            // Steps through the odd positions only, so a metadata value is never mistaken for an
            // id.
            for (int i = 1; i < entryList.Count; i += 2) // We skip the metadata to test the entryId
            {
                if(entryList[i] == entry.Id)
                {
                    // Removes starting one position before the id, so the metadata and id of the
                    // pair go together and the pairing stays aligned.
                    entryList.RemoveRange(i - 1, 2); // we also remove the metadata
                    break;
                }
            }
        }

        /// <summary>
        /// Recreates the non-serialized collections, which the formatter leaves null after
        /// deserialization.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void DeserializationDone(System.Runtime.Serialization.StreamingContext context)
        {
            globalStopWords = new List<string>();
            contextualStopWords = new Dictionary<byte, List<string>> ();
            ignoredWords = new Dictionary<string, int>();
            indexEntity = new Dictionary<string, List<SearchIndexEntity>>();
        }

        /// <summary>
        /// The filters run in order: words of 2 chars or fewer (unless KeepShortWord), then context
        /// stop words, then global stop words. Each rejected word is counted in IgnoredWords and
        /// never reaches the index.
        /// </summary>
        private void AddWord(string word, SearchIndexEntity entity, AddOptions options, bool isBuildingIndex)
        {
            if (word.Length <= 2 && !MustKeepShortWord(options))
            {
                AddIgnoredWord(word);
                return;
            }

            // Stop words are compared exactly, so they must already be in the standardized
            // lower-case, accent-free form to match.
            if (ContextualStopWords.ContainsKey(entity.Context) && ContextualStopWords[entity.Context].Contains(word)) // context sensitive stop word
            {
                AddIgnoredWord(word);
                return;
            }

            if (GlobalStopWords.Contains(word)) // global stop word
            {
                AddIgnoredWord(word);
                return;
            }

            // The pair list below is appended without a duplicate check. Only the helper map keeps
            // a single entity per id, type and subtype.
            if (isBuildingIndex) // the real model of the index is the index, the population of index entity is just a helper for estimate process. 
            { // For this reason we only need to do this operation when building a new index.
                AddWordToReadableEntity(word, entity); 
            }

            if (!index.ContainsKey(word))
            {
                index.Add(word, new List<int>());
            }
            index[word].Add(entity.GetMetadata()); // sometime we want to store a small piece of information tied to the entity when searching (optional)
            index[word].Add(entity.Id); // entity to point to
        }

        /// <summary>
        /// Keeps at most one entity per id, type and subtype for each word. Among duplicates, the
        /// one whose context has the strictly higher score factor wins; on a tie, the first one
        /// stays.
        /// </summary>
        private void AddWordToReadableEntity(string word, SearchIndexEntity entity)
        {
            if (!indexEntity.ContainsKey(word))
            {
                indexEntity.Add(word, new List<SearchIndexEntity>());
            }

            if (indexEntity[word].Count() == 0) // first entitiy associated to that word
            {
                indexEntity[word].Add(entity);
            }
            else // search for duplicate occurrences of the same entity
            {
                SearchIndexEntity duplicateEntity = indexEntity[word].FirstOrDefault(x => x.Id == entity.Id && x.Type == entity.Type && x.SubType == entity.SubType);

                if (duplicateEntity != null) // if entity already exists
                {
                    // we keep the entity with the highest score factor
                    if (GetContextScoreFactor(entity.Context) > GetContextScoreFactor(duplicateEntity.Context))
                    {
                        indexEntity[word].Remove(duplicateEntity);
                        indexEntity[word].Add(entity);
                    }
                }
                else // this is a new entity
                {
                    indexEntity[word].Add(entity);
                }
            }
        }

        /// <summary>
        /// Rebuilds the helper map from the stored pairs, then regenerates index from it. This
        /// collapses duplicate entities per word into the best-scored one.
        /// </summary>
        public void BuildSimplifiedIndex()
        {
            indexEntity = new Dictionary<string, List<SearchIndexEntity>>();

            foreach (string key in index.Keys) // for each index key/word
            {
                // The result is never null here; an empty list is skipped.
                List<SearchIndexEntity> entities = GetEntities(key); // get a list of every entity in SearchIndex object format
                // Index .NET object binary serialization is not supported by MonoTouch. First SearchIndex.GetEntities must have
                // been called and then the BuildSimplifiedIndex
                if (entities != null && entities.Count() > 0)
                {
                    foreach (SearchIndexEntity entity in entities) // for each entity
                    {
                        AddWordToReadableEntity(key, entity); // it's just a helper for the estimation process when building the SearchIndex for the first time
                    }
                }
            }

            RegenerateIndex();
        }

        /// <summary>
        /// index is replaced wholesale, so it ends up with exactly the words and entities of
        /// indexEntity, in the same metadata/id pair layout.
        /// </summary>
        private void RegenerateIndex()
        {
            index = new Dictionary<string, List<int>>();

            foreach (KeyValuePair<string, List<SearchIndexEntity>> indexEntry in indexEntity)
            {
                if (!index.ContainsKey(indexEntry.Key))
                {
                    index.Add(indexEntry.Key, new List<int>());
                }

                foreach (SearchIndexEntity entity in indexEntry.Value)
                {
                    index[indexEntry.Key].Add(entity.GetMetadata()); // sometime we want to store a small piece of information tied to the entity when searching
                    index[indexEntry.Key].Add(entity.Id); // entity to point to
                }
            }
        }

        /// <summary>
        /// Uses the same standardization as Add with no options, so query tokens match indexed
        /// words. Short words and stop words are not filtered here.
        /// </summary>
        public static IEnumerable<string> Tokenize(string expression)
        {
            return Standarize(expression, AddOptions.None).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Lower-cases, then decomposes with FormD and drops the accent marks, so "é" becomes "e".
        /// Letters and digits are kept. Punctuation other than IgnoredChars becomes a space, spaces
        /// stay, and anything else is dropped. Null or empty input gives an empty string.
        /// </summary>
        public static string Standarize(string expression, AddOptions options)
        {
            if (String.IsNullOrEmpty(expression))
            {
                return String.Empty;
            }
            StringBuilder result = new StringBuilder();
            expression = expression.ToLower().Normalize(NormalizationForm.FormD); // Separate diacritic from character ie characters with accent become the base character followed by the accent
            foreach (char c in expression.ToLower())
            {
                UnicodeCategory category = CharUnicodeInfo.GetUnicodeCategory(c);
                // Accent marks fall to the else branch, so with KeepSpecialChar they are appended
                // too, and accented words then keep their accents.
                if (Char.IsLetterOrDigit(c) && category != UnicodeCategory.NonSpacingMark )
                {
                    result.Append(c);
                }
                else // special character
                {
                    if (AddSpecialChar(result, c, options))
                    {
                        continue;
                    }
                    if (c == ' ') // in case we have a key with spaces i.e. "Cabane à sucre"
                    {
                        result.Append(' ');
                    } // else ignore everything else i.e. special chara
                }
            }
            return result.ToString();
        }

        public string ToBase64String()
        {
            return Convert.ToBase64String(ToBinary());
        }

        /// <summary>
        /// Serializes the whole object graph, including contextFactor, but not the NonSerialized
        /// fields.
        /// </summary>
        public byte[] ToBinary()
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            System.IO.MemoryStream serializeStream = new System.IO.MemoryStream();

            binaryFormatter.Serialize(serializeStream, this);

            byte[] result = null;

            serializeStream.Position = 0;
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(serializeStream))
            {
                result = reader.ReadBytes((int)serializeStream.Length);
            }
            return result;
        }

        /// <summary>
        /// KeepSpecialChar appends every non-alphanumeric char as is. Otherwise punctuation turns
        /// into a word separator, except for IgnoredChars, which the caller then drops.
        /// </summary>
        private static bool AddSpecialChar(StringBuilder result, char c, AddOptions options)
        {
            if ((options & AddOptions.KeepSpecialChar) == AddOptions.KeepSpecialChar)
            {
                result.Append(c);
                return true;
            }
            if (char.IsPunctuation(c) && !IgnoredChars.Contains(c)) // Replace punctuation (i.e. U+2019 char replace "L’Assomption" by "L'Assomption")
            {
                result.Append(' ');
                return true;
            } 
            return false;
        }

        private bool MustKeepShortWord(AddOptions options)
        {
            return (options & AddOptions.KeepShortWord) == AddOptions.KeepShortWord;
        }

        private void AddIgnoredWord(string word)
        {
            if (!IgnoredWords.ContainsKey(word))
            {
                IgnoredWords.Add(word, 0);
            }
            // Counts how many times each word was rejected; the first time goes from 0 to 1.
            IgnoredWords[word]++;
        }

        [Flags]
        public enum AddOptions
        {
            None = 0,
            KeepSpecialChar = 1,
            KeepShortWord = 2,
            KeepPonctuation = 4
        }

        /// <summary>
        /// Compares this (old) index with otherIndex. It yields a set-factor update for each new or
        /// changed factor, and a reset to 1 for each factor that otherIndex lacks.
        /// </summary>
        public IEnumerable<SearchIndexUpdate> GetContextFactorUpdates(SearchIndex otherIndex)
        {
            // We take into account new and modified context factors
            foreach (var x in otherIndex.contextFactor)
            {
                if (x.Value != GetContextScoreFactor(x.Key))
                {
                    yield return SearchIndexUpdate.NewSetContextFactorUpdate(x.Key, x.Value);
                }
            }

            // We need to check if some context factors have been removed
            foreach (var x in this.contextFactor)
            {
                double newValue = otherIndex.GetContextScoreFactor(x.Key);
                // A factor explicitly set to 1 in otherIndex is treated the same as an absent one;
                // neither needs an explicit update when the old value differs only in this branch.
                if(newValue == 1d) // Return 1 when key doesn't exist in otherIndex.contextFactor
                {
                    if (x.Value != newValue)
                    {
                        yield return SearchIndexUpdate.NewSetContextFactorUpdate(x.Key, newValue);
                    }
                }
            }
        }

        /// <summary>
        /// For each key, walks both entity lists sorted by id like a merge. A smaller new id is an
        /// add, a smaller old id is a remove, and an equal id with equal metadata is kept. Example:
        /// old ids 1,3 and new ids 2,3 give add 2, remove 1, keep 3.
        /// </summary>
        public IEnumerable<SearchIndexUpdate> GetIndexEntryUpdates(SearchIndex newIndex)
        {
            foreach (string key in newIndex.index.Keys)
            { 
                List<SearchIndexEntity> newOrderedEntities = newIndex.GetEntities(key).OrderBy(x => x.Id).ToList();
                List<SearchIndexEntity> oldEntities = GetEntities(key).OrderBy(x => x.Id).ToList();

                int oldIndex = 0;
                foreach (SearchIndexEntity newEntity in newOrderedEntities)
                {
                    while(true)
                    {
                        if(oldIndex > oldEntities.Count - 1) // No more old value new entity have to be added
                        {
                            yield return SearchIndexUpdate.NewAddIndexEntryUpdate(key, newEntity.GetMetadata(), newEntity.Id);
                            break;
                        }

                        var compareEntity = oldEntities[oldIndex];

                        // The same id with different metadata ends in the delete branch, since the
                        // ids are not less; the old entry is removed and the loop goes on, then
                        // the new one is added once the old list moves past it.
                        if(newEntity.Id != compareEntity.Id || newEntity.GetMetadata() != compareEntity.GetMetadata()) // not equals we must either add or delete
                        {
                            if (newEntity.Id < compareEntity.Id)// we must add 
                            {
                                yield return SearchIndexUpdate.NewAddIndexEntryUpdate(key, newEntity.GetMetadata(), newEntity.Id);
                                break;
                            }
                            else //newId > compareId we must delete 
                            {
                                yield return SearchIndexUpdate.NewRemoveIndexEntryUpdate(key, compareEntity.GetMetadata(), compareEntity.Id);
                                oldIndex++; // continue checking if with other old entities
                            }
                        }
                        else // they are the same entity (id and metadata)
                        {
                            oldIndex++; 
                            break;
                        }
                    }
                }

                // all added entities have been looked over from our new indexes, we remove what wasn't found
                for (int i = oldIndex; i < oldEntities.Count; i++)
                {
                    var compareEntity = oldEntities[i];
                    yield return SearchIndexUpdate.NewRemoveIndexEntryUpdate(key, compareEntity.GetMetadata(), compareEntity.Id);
                }
            }

            // We need to remove entries that are only in old keys
            var uniqueOldKeys = index.Keys.Except(newIndex.index.Keys);
            foreach (string key in uniqueOldKeys)
            {
                foreach (SearchIndexEntity entityRemoved in GetEntities(key))
                {
                    yield return SearchIndexUpdate.NewRemoveIndexEntryUpdate(key, entityRemoved.GetMetadata(), entityRemoved.Id);
                }
            }
        }

        /// <summary>
        /// Per-word entity count used to compare two index builds.
        /// </summary>
        public class IndexWordSummary
        {
            public string Word { get; set; }
            public int EntityCount { get; set; }
        }
    }
}
