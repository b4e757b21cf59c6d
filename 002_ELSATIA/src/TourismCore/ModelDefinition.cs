/*
 * Loads places, trails and posts through SQL builders and assembles them into models. Each query
 * builds a fresh builder bound to the ModelQuery context's language and region, and reads rows
 * through the context's cache options. For place and post lists it then injects extension stores
 * and the shared attribute list; posts also get schedules and places. Attribute models a hierarchy
 * whose ancestor chain comes from a stored CSV list. Initialize must run before CompareTo or
 * FetchChildAttributes can use the resolved parent, root and sibling list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.DataProvider;

namespace TourismCore
{
    /// <summary>
    /// Hierarchical attribute. Its ancestors are held as ids from ParentCSVList: the first is the
    /// root and the last is the direct parent.
    /// </summary>
    public class Attribute : IComparable, IFastModelSetter
    {
        /// <summary>
        /// Parsed once from ParentCSVList on first access and reused after that.
        /// </summary>
        private List<int> parentIds;
        /// <summary>
        /// Resolved by Initialize. Stays null for a top-level attribute or when Initialize has not
        /// run.
        /// </summary>
        private Attribute parent;
        private Attribute root;
        /// <summary>
        /// Set only by Initialize. FetchChildAttributes reads it, so Initialize must come first.
        /// </summary>
        private AttributeList allAttributes;

        #region Properties

        public int Id { get; private set; }

        public int Order { get; private set; }

        public byte[] Icon { get; private set; }

        public string Description { get; private set; }

        public bool HasChild { get; private set; }

        public string ParentCSVList { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Sets HasChild if any attribute anywhere in the list has this id in its chain, not only a
        /// direct child. It stops at the first match and never sets HasChild back to false. It then
        /// resolves parent and root from the same list.
        /// </summary>
        public void Initialize(AttributeList allAttributes)
        {
            this.allAttributes = allAttributes;
            foreach (var child in allAttributes.ToEnumerable())
            {
                if (child.IsChildOf(Id))
                {
                    HasChild = true;
                    break; 
                }
            }            
            
            if (ParentId != null)
            {
                parent = allAttributes.GetAttributeById((int)ParentId);
            }
            if (RootId != null)
            {
                root = allAttributes.GetAttributeById((int)RootId);
            }
        }

        /// <summary>
        /// Attributes of the list given to Initialize that have this one in their parent chain.
        /// </summary>
        public List<Attribute> FetchChildAttributes()
        {
            return allAttributes.ToEnumerable().Where(x => x.IsChildOf(Id)).ToList();
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Last id in the chain. If the chain parses to [3, 7, 12], ParentId is 12; an empty chain
        /// gives null.
        /// </summary>
        public int? ParentId
        {
            get { 
                if (ParentIds.Count == 0)
                {
                    return null;
                }
                 else
                    return ParentIds[ParentIds.Count-1];
            }
        }

        /// <summary>
        /// First id in the chain, so for [3, 7, 12] RootId is 3. When the chain has one id, RootId
        /// and ParentId are the same.
        /// </summary>
        public int? RootId
        {
            get
            {
                if (ParentIds.Count == 0)
                {
                    return null;
                }
                else
                    return ParentIds[0];
            }
        }

        /// <summary>
        /// Matches any ancestor at any depth, by a linear scan of the chain.
        /// </summary>
        public bool IsChildOf(int parentAttributeId)
        {
            foreach (var parentId in ParentIds)
            {
                if (parentId == parentAttributeId)
                {
                    return true;
                }
            }
            return false;
        }

        private List<int> ParentIds
        {
            get
            {
                return parentIds ?? (parentIds = ModelHelper.ParseCSVList(ParentCSVList));
            }
        }
        #endregion
        #region IComparable

        /// <summary>
        /// Sorts ancestors before their descendants and orders other attributes by Description. A
        /// null argument sorts first (returns 1), and any other non-Attribute type throws. It
        /// relies on parent and root, so both sides must have been initialized.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var x = obj as Attribute;
            if (x == null)
            {
                throw new ArgumentException("Object is not an Attribute");
            }

            // x is an ancestor of this, so this sorts after it.
            if (ParentIds.Contains(x.Id))
            {
                return 1;
            }
            if (x.ParentIds.Contains(Id))
            {
                return -1;
            }

            // With different parents, the parents' descriptions are compared, but a side directly
            // under its root stands for itself. Example: this has chain [1, 5] and x has chain
            // [1]. x.parent equals x.root, so secondParent is x. this.parent (5) is not its root,
            // so attribute 5's Description is compared with x's.
            if (parent != x.parent)
            {
                var firstParent = parent;
                // Each side is checked against its own root, so either one stands for itself
                // when it sits directly under its root.
                if (parent == root)
                {
                    firstParent = this;
                }
                var secondParent = x.parent;
                if (x.parent == x.root)
                {
                    secondParent = x;
                }
                return Compare(firstParent, secondParent);
            }

            if (parent == x)
            {
                return 1;
            }
            if (this == x.parent)
            {
                return -1;
            }

            // Same parent (this includes two top-level attributes, whose parents are both null):
            // plain Description order.
            return Compare(this, x);
        }


        /// <summary>
        /// A null side sorts first and two nulls are equal. Otherwise string.CompareTo gives a
        /// culture-sensitive comparison of the descriptions.
        /// </summary>
        private int Compare(Attribute first, Attribute second)
        {
            if (first == null)
            {
                return second == null ? 0 : -1;
            }
            if (second == null)
            {
                return 1;
            }
            return first.Description.CompareTo(second.Description);
        }

        #endregion

        #region DB Population

        /// <summary>
        /// Fills the model from one database row.
        /// </summary>
        public void SetFromDb(IDbRowReader dbRowReader)
        {
            Id = dbRowReader.GetInt("Id");
            ParentCSVList = dbRowReader.GetString("ParentCSVList");
            Order = dbRowReader.GetInt("Order");
            // An unset order of 0 becomes int.MaxValue, so an ascending sort on Order puts these
            // rows after every explicitly ordered row.
            if (Order == 0)
            {
                Order = int.MaxValue;
            }
            Icon = dbRowReader.GetBinaryData("Icon");
            Description = dbRowReader.GetString("Description");
        }
        #endregion
    }

    /// <summary>
    /// Id pair row, read by the place and post attribute relation queries.
    /// </summary>
    public class Relation : IFastModelSetter
    {
        #region Properties

        public int Id1 { get; private set; }

        public int Id2 { get; private set; }

        #endregion

        #region DB Population

        public void SetFromDb(IDbRowReader dbRowReader)
        {
            Id1 = dbRowReader.GetInt("Id1");
            Id2 = dbRowReader.GetInt("Id2");
        }

        #endregion
    }
    /// <summary>
    /// Filter set passed whole to SelectPlacesByParameter; how the arrays combine is decided by
    /// that builder.
    /// </summary>
    public class PlaceParameter
    {
        public int[] PlaceIds { get; set; }
        public string[] PlaceExternalIds { get; set; }
        public int[] AttributeIds { get; set; }
        public int[] Types { get; set; }
        public int[] RegionIds { get; set; }
    }

    /// <summary>
    /// Place and trail lookups. Each method starts from a new PlaceSqlBuilder so clauses never
    /// carry over between queries.
    /// </summary>
    public class PlaceQuery
    {
        private ModelQuery context;

        public PlaceQuery(ModelQuery context)
        {
            this.context = context;
        }

        public PlaceSummaryList GetPlacesWithParameters(PlaceParameter param)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlacesByParameter(param);
            return GetPlaceSummaries(sqlBuilder);
        }
        public PlaceSummaryList GetPlaceSummariesByTypes(params int[] types)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceSummariesByTypes(types);
            return GetPlaceSummaries(sqlBuilder);
        }

        public PlaceSummaryList GetPlaceSummariesByAttributes(params int[] attributeIds)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlacesByAttributes(attributeIds);
            return GetPlaceSummaries(sqlBuilder);
        }

        public PlaceSummaryList GetPlacesByRegions(params int[] regionIds)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlacesByRegions(regionIds);
            return GetPlaceSummaries(sqlBuilder);
        }

        /// <summary>
        /// Reads with CacheWithSync. It then loads every extension for the place, not only summary
        /// ones, because isSummary is false.
        /// </summary>
        public PlaceSummary GetPlaceSummaryById(int id)
        {             
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceSummaryById(id);
            var placeSummary = context.GetModel<PlaceSummary>(sqlBuilder, CacheOption.CacheWithSync);
            InjectPlaceDataDependencies(new List<PlaceSummary> { placeSummary }, false);
            return placeSummary;
        }

        public Place GetPlaceById(int id)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceById(id);
            var place = context.GetModel<Place>(sqlBuilder, CacheOption.CacheWithSync);
            // Place goes into a List<PlaceSummary>, so a Place is handled as a PlaceSummary for
            // injection.
            InjectPlaceDataDependencies(new List<PlaceSummary> { place }, false);
            return place;
        }

        /// <summary>
        /// True when the count query returns a positive value; it bypasses the cache.
        /// </summary>
        public bool DoesPlaceExists(int id)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceCountById(id);
            return context.GetValue<int>(sqlBuilder, CacheOption.Direct) > 0;
        }

        /// <summary>
        /// Returns summaries with no extension store or attributes injected. PostQuery uses it to
        /// attach places to posts.
        /// </summary>
        public PlaceSummaryList GetPlaceSummariesByPostId(int postId)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceByPostId(postId);
            var places = context.GetModels<PlaceSummary>(sqlBuilder, CacheOption.Direct);
            return context.CreateModelList<PlaceSummaryList>(places);
        }
        public PlaceSummaryList GetPlaceSummariesByExternalIds(params string[] placeExternalIds)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceSummariesByExternalIds(placeExternalIds);
            return GetPlaceSummaries(sqlBuilder);
        }
        public PlaceSummaryList GetPlaceSummaries(params int[] placeIds)
        {
            // PlaceList for client
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceSummariesByIds(placeIds);
            return GetPlaceSummaries(sqlBuilder);
        }
        /// <summary>
        /// Trail results are returned as read, with no dependency injection.
        /// </summary>
        public TrailPlaceSummaryList GetTrailPlaceSummaries(int trailId)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectTrailPlaces(trailId);
            var trailPlaces = context.GetModels<TrailPlaceSummary>(sqlBuilder, CacheOption.Direct);
            return new TrailPlaceSummaryList(trailPlaces);
        }
        public TrailPlace GetTrailPlaceById(int trailId, int trailPlaceId)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectTrailPlaceById(trailId, trailPlaceId);
            return context.GetModel<TrailPlace>(sqlBuilder, CacheOption.CacheWithSync);
        }
        
        public TrailSummaryList GetTrailSummaries()
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectTrailSummaries();
            var trails = context.GetModels<TrailSummary>(sqlBuilder, CacheOption.Direct);
            return context.CreateModelList<TrailSummaryList>(trails);
        }
        
        public Trail GetTrailById(int trailId)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectTrailDetailById(trailId );
            return context.GetModel<Trail>(sqlBuilder, CacheOption.CacheWithSync);
        }
        
        

        /// <summary>
        /// Shared path for place lists. The cache flag is read before GetModels so that it reflects
        /// whether this query had been answered before this call. Injection then runs only when the
        /// results did not come from the cache.
        /// </summary>
        private PlaceSummaryList GetPlaceSummaries(PlaceSqlBuilder sqlBuilder)
        {
            bool isCached = context.IsQueryInCache(sqlBuilder);
            var placeSummaries = context.GetModels<PlaceSummary>(sqlBuilder, CacheOption.Direct);
            if (!isCached)
            {
                InjectPlaceDataDependencies(placeSummaries, true);                
            }
            return context.CreateModelList<PlaceSummaryList>(placeSummaries);
        }

        // Expect loadSummaryOnly to be the same as isSummary, change the logic infavor of isSummary
        // loadSummaryOnly easily cause confusion since it just to force load only summary extension.
        // Try not to use it from now on
        private void InjectPlaceDataDependencies(List<PlaceSummary> places, bool isSummary)
        {
            IEnumerable<int> placeIds;
            if (isSummary)
            {
                // For summaries, extensions are fetched only for places flagged
                // HasSummaryExtension. Every place in the list still receives the same store.
                placeIds = places.Where(x => x.HasSummaryExtension).Select(x => x.Id);
            }
            else // as known as loadSummaryOnly
            {
                placeIds = places.Select(x => x.Id);
            }
            // One extension query covers all ids; each place then receives the whole store.
            var extensionStore = GetPlaceExtensionStore(placeIds, isSummary);
            // One attribute list is shared by all places in the batch.
            var allAttributes = context.Common.GetAllAttributes();

            foreach (var place in places)
            {
                place.InjectExtensionStore(extensionStore);
                place.InjectAttributes(allAttributes);
            }
        }

        /// <summary>
        /// Extension rows go through CacheWithSync and are wrapped in an ExtensionStore.
        /// </summary>
        private ExtensionStore GetPlaceExtensionStore(IEnumerable<int> placeIds, bool loadSummaryOnly)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceExtensions(placeIds, loadSummaryOnly);
            var extensions = context.GetModels<Extension>(sqlBuilder, CacheOption.CacheWithSync);
            return new ExtensionStore(extensions);
        }

        private IEnumerable<Relation> GetPlaceAttributeByIds(IEnumerable<int> placeIds)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPlaceAttributes(placeIds);
            return context.GetModels<Relation>(sqlBuilder, CacheOption.CacheWithSync);
        }

        /// <summary>
        /// A builder collects clauses as its methods are called, so each query needs a new one
        /// carrying the context's language and region.
        /// </summary>
        private PlaceSqlBuilder NewSqlBuilder()
        {
            return new PlaceSqlBuilder(context.LanguageId, context.RegionId);
        }
        /// <summary>
        /// Runs a scalar query on a new connection from Services.MakeConnection. This skips the
        /// context cache and the language and region values.
        /// </summary>
        public int GetPlaceRegionId(int placeId)
        {
            var sql = string.Format("Select RegionId from Place where PlaceId = {0}", placeId);
            return SqlQueryHelper.RunScalarQuery<int>(Services.MakeConnection, sql);

        }
    }

    /// <summary>
    /// Base for the place and post builders. It keeps the language and region that their clauses
    /// filter on.
    /// </summary>
    public class BaseSqlBuilder : QueryBuilder
    {
        protected int LanguageId { get; set; }
        protected int RegionId { get; set; }

        public BaseSqlBuilder(int languageId, int regionId)
        {
            LanguageId = languageId;
            RegionId = regionId;
        }

        /// <summary>
        /// Column aliases rename extension columns to Id, InnerType, KeyId, Order and ParentId. The
        /// language filter also keeps rows with a null LanguageId, which are language-neutral. The
        /// summary flag adds one more Where call on top.
        /// </summary>
        protected BaseSqlBuilder SelectExtensions(bool onlySummaryExtension)
        {
            Select(
                "E.ExtensionId as Id", "E.ExtensionTypeId as InnerType", "E.Text", "E.ExtensionKeyId as KeyId", "E.[Sort] as [Order]", "E.ParentId")
                .From("Extension E")
                .Where("E.LanguageId = {0} or E.LanguageId is null", LanguageId);
            if (onlySummaryExtension)
            {
                Where("E.IncludeInSummary = 1");
            }
            return this;
        }

        /// <summary>
        /// Static, so one injected value affects every builder in the process until it is replaced.
        /// </summary>
        private static DateTime? nowForSimulation;

        /// <summary>
        /// Uses today's local date at midnight, or the injected value exactly as given, time part
        /// included. The result is that DateTime's ticks as a string.
        /// </summary>
        protected static string GetNowTicks()
        {
            DateTime now = DateTime.Now.Date;
            if (nowForSimulation.HasValue)
                now = nowForSimulation.Value;
            return now.Ticks.ToString();
        }
        public static void InjectNowValue(DateTime now)
        {
            nowForSimulation = now;
        }

    }
    /// <summary>
    /// Post lookups. These mirror PlaceQuery but also inject schedules and places.
    /// </summary>
    public class PostQuery
    {
        private ModelQuery context;

        public PostQuery(ModelQuery context)
        {
            this.context = context;
        }

        public PostSummaryList GetEventSummaries()
        {
            return GetPostSummariesByType(PostTypeEnum.Event);
        }

        public PostSummaryList GetEventSummariesByDate(DateTime date)
        {
            return GetPostSummariesByDate(date);
        }

        public PostSummaryList GetPromotionSummaries()
        {
            return GetPostSummariesByType(PostTypeEnum.Promotion);
        }

        /// <summary>
        /// The int is cast straight to PostTypeEnum with no range check.
        /// </summary>
        public PostSummaryList GetSummariesByTypeId(int typeId)
        {
            return GetPostSummariesByType((PostTypeEnum)typeId);
        }

        public PostSummaryList GetPostSummariesByAttributes(params int[] attributeIds)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostByAttributes(attributeIds);
            return GetPostSummaries(sqlBuilder);
        }
        
        /// <summary>
        /// Fetches the post with CacheWithSync, attaches its places, then injects full
        /// (non-summary) extensions, attributes and schedule.
        /// </summary>
        public Post GetPostById(int id)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostById(id);
            var post = context.GetModel<Post>(sqlBuilder, CacheOption.CacheWithSync);
            post.Places = context.Place.GetPlaceSummariesByPostId(id);
            InjectPostDataDependencies(new List<PostSummary> { post }, false);
            return post;
        }

        private PostSummaryList GetPostSummariesByPlaceId(int placeId, PostTypeEnum type)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostsByPlaceId(placeId, type);
            return GetPostSummaries(sqlBuilder);
        }

        public bool DoesPostExists(int id)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostCountById(id);
            return context.GetValue<int>(sqlBuilder, CacheOption.Direct) > 0;
        }

        /// <summary>
        /// First deletes schedule entries that ended before the given day, then finds orphan posts.
        /// The extension ids tied to those posts are read before any of the post tables are
        /// cleared, because that lookup is keyed by the orphan post ids. The post rows and their
        /// link rows are then deleted, and the extensions last.
        /// </summary>
        public void RemovedExpiredData(DateTime date)
        {
            // Compares stored EndDateTime ticks with the date at midnight, so only entries ending
            // before that day go.
            Delete("PostScheduleEntry", string.Format("EndDateTime < '{0}'", date.Date.Ticks));

            // delete post
            var postBulder = NewSqlBuilder();
            postBulder.SelectOrphanPost();
            List<int> orphanPosts = context.GetValues<int>(postBulder, CacheOption.CacheWithSync);
            // Turns the orphan ids into a PostId IN clause that the deletes below reuse.
            var orphanPostIdInClause = postBulder.BuildInClause("PostId", orphanPosts);
            //delete post extension
            var postExtBuilder = NewSqlBuilder();
            postExtBuilder.SelectExpiredPostExtension(orphanPostIdInClause);
            List<int> expiredExtensions = context.GetValues<int>(postExtBuilder, CacheOption.CacheWithSync);
            var expiredExtensionInClause = postExtBuilder.BuildInClause("ExtensionId", expiredExtensions);
            // delete orphan post info
            Delete("Post", orphanPostIdInClause);
            Delete("PostLocalize", orphanPostIdInClause);
            Delete("PostAttribute", orphanPostIdInClause);
            Delete("PostExtension", orphanPostIdInClause);
            Delete("PostPlace", orphanPostIdInClause);
            // delete extension
            Delete("Extension", expiredExtensionInClause);
        }

        /// <summary>
        /// Runs a DELETE on one table, with the given clause used as its WHERE condition.
        /// </summary>
        private void Delete(string tableName, string inClause)
        {
            var sql = string.Format("DELETE FROM {0} WHERE {1}", tableName, inClause);
            context.RunNonQuery(sql);
        }

        private PostSummaryList GetPostSummariesByDate(DateTime date)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostsByDate(date);
            return GetPostSummaries(sqlBuilder);
        }

        private PostSummaryList GetPostSummariesByType(PostTypeEnum type)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostsByType(type);
            return GetPostSummaries(sqlBuilder);
        }


        /// <summary>
        /// Default post list path. It reads without using the cache.
        /// </summary>
        private PostSummaryList GetPostSummaries(PostSqlBuilder sqlBuilder)
        {
            return GetPostSummaries(sqlBuilder, CacheOption.Direct);
        }

        private PostSummaryList GetPostSummaries(PostSqlBuilder sqlBuilder, CacheOption cacheOption)
        {
            var postSummaries = context.GetModels<PostSummary>(sqlBuilder, cacheOption);
            InjectPostDataDependencies(postSummaries, true);
            return context.CreateModelList<PostSummaryList>(postSummaries);
        }
        /// <summary>
        /// Extensions and schedules are each loaded in one query for the whole batch. Schedule rows
        /// are then split by PostId in memory. Places, however, cost one query per post.
        /// </summary>
        private void InjectPostDataDependencies(List<PostSummary> posts, bool isSummary)
        {
            //for Summary get only summary extension
            var postIds = posts.Select(x => x.Id);
            var extensionStore = GetPostExtensionStore(postIds, isSummary);
            var allAttributes = context.Common.GetAllAttributes();

            //Schedule instead
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostSchedule(postIds);
            List<PostScheduleEntry> schedule = context.GetModels<PostScheduleEntry>(sqlBuilder, CacheOption.Direct);

            foreach (var post in posts)
            {
                post.InjectExtensionStore(extensionStore);
                post.InjectAttributes(allAttributes);
                // Each post receives only the schedule rows whose PostId matches its own Id.
                post.InjectSchedule(schedule.Where(x => x.PostId == post.Id));
                
                post.InjectPlace(context.Place.GetPlaceSummariesByPostId(post.Id));
            }
        }

        /// <summary>
        /// Unlike the place version, post extensions are read with CacheOption.Direct.
        /// </summary>
        private ExtensionStore GetPostExtensionStore(IEnumerable<int> postIds, bool loadSummaryOnly)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostExtensions(postIds, loadSummaryOnly);
            var extensions = context.GetModels<Extension>(sqlBuilder, CacheOption.Direct);
            return new ExtensionStore(extensions);
        }

        private IEnumerable<Relation> GetPostAttributeByIds(IEnumerable<int> placeIds)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostAttributes(placeIds);
            return context.GetModels<Relation>(sqlBuilder, CacheOption.Direct);
        }

        private PostSqlBuilder NewSqlBuilder()
        {
            return new PostSqlBuilder(context.LanguageId, context.RegionId);
        }
        /// <summary>
        /// The only public post list that reads through CacheWithSync.
        /// </summary>
        public PostSummaryList GetPostsByExternalIds(params string[] ids)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostSummariesByExternalIds(ids);
            return GetPostSummaries(sqlBuilder, CacheOption.CacheWithSync);
        }
        /// <summary>
        /// From Favorites
        /// </summary>
        public PostSummaryList GetFavoritePosts(params int[] ids)
        {
            var sqlBuilder = NewSqlBuilder();
            sqlBuilder.SelectPostSummariesByIds(ids);
            return GetPostSummaries(sqlBuilder);
        }
    }
}
