/*
 * Gives the presenters one entry point for data access. It holds a default QueryCache, a type
 * factory and a connection string, and when constructed it builds two more caches, one for user
 * data and one for map data. The decorator properties hand out query objects bound to this
 * instance, and Map and Favorite are also bound to one of the extra caches. The helpers turn a
 * BaseSqlBuilder into SQL text with ToString and pass it to a cache, which is the default cache
 * unless one is given. RunNonQuery goes straight to SQLite, and CreateModelList builds model lists
 * through the type factory.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.DataProvider;

namespace TourismCore
{
    public class ModelQuery
    {
        private QueryCache QueryCache { get; set; }
        private ITypeFactory TypeFactory { get; set; }
        private string ConnectionString { get; set; }
        private QueryCache UserDb { get; set; }
        private QueryCache MapDb { get; set; }
        public int LanguageId { get; set; }
        public int RegionId { get; set; }

        public ModelQuery(QueryCache cache, ITypeFactory typeFactory, string connectionString)
        {
            QueryCache = cache;
            TypeFactory = typeFactory;
            ConnectionString = connectionString;
            // Both extra caches are created once here from connection-making methods on Services
            // and kept for the life of this object, so Map and Favorite queries share them.
            UserDb = QueryCache.FromAdoConnection(Services.MakeUserDbConnection);
            MapDb = QueryCache.FromAdoConnection(Services.MakeMapDbConnection);
        }

        #region Query Decorators
        /// <summary>
        /// Each get builds a new decorator around this instance, so a decorator holds no state from
        /// an earlier access.
        /// </summary>
        public PlaceQuery Place { get { return new PlaceQuery(this); } }
        public PostQuery Post { get { return new PostQuery(this); } }
        public RegionQuery Region { get { return new RegionQuery(this); } }
        public CommonQuery Common { get { return new CommonQuery(this); } }
        public MapQuery Map { get { return new MapQuery(this, MapDb); } }
        public SearchQuery Search { get { return new SearchQuery(this); } }
        public FavoriteQuery Favorite { get { return new FavoriteQuery(this, UserDb); } }
        #endregion

        #region Helper to run query and return corresponding model list
        /// <summary>
        /// Overloads that take a QueryCache run against that cache, for example UserDb or MapDb,
        /// and the others use the default cache from the constructor. The SQL text is whatever the
        /// builder's ToString returns.
        /// </summary>
        public List<T> GetModels<T>(QueryCache cache, BaseSqlBuilder sqlBuilder, CacheOption option = CacheOption.Cached) where T : new()
        {
            return cache.GetModels<T>(sqlBuilder.ToString(), option);
        }
        public T GetModel<T>(QueryCache cache, BaseSqlBuilder sqlBuilder, CacheOption option = CacheOption.Cached) where T : new()
        {
            return cache.GetModel<T>(sqlBuilder.ToString(), option);
        }
        public List<T> GetModels<T>(BaseSqlBuilder sqlBuilder, CacheOption option = CacheOption.Cached) where T : new()
        { 
            return QueryCache.GetModels<T>(sqlBuilder.ToString(), option);
        }
        public List<T> GetModels<T>(string query, CacheOption option = CacheOption.Cached) where T : new()
        {
            return QueryCache.GetModels<T>(query, option);
        }
        public T GetModel<T>(BaseSqlBuilder sqlBuilder, CacheOption option = CacheOption.Cached) where T : new()
        {
            return QueryCache.GetModel<T>(sqlBuilder.ToString(), option);
        }
        #endregion

        #region Methods to run query and return values
        /// <summary>
        /// Get the query result as list of T type.
        /// Based on NorleVel.Core.DataProvider.QueryCache.GetValues()
        /// </summary>
        /// <typeparam name="T">Return values type.</typeparam>
        /// <param name="sqlBuilder">Query SQL text wrapped in a BaseSqlBuilder.</param>
        /// <param name="option">Reset cache or not. Default is "Cached".</param>
        /// <returns>A list of T type.</returns>
        public List<T> GetValues<T>(QueryCache cache, BaseSqlBuilder sqlBuilder, CacheOption option = CacheOption.Cached)
        {
            return cache.GetValues<T>(sqlBuilder.ToString(), option);
        }
        public List<T> GetValues<T>(BaseSqlBuilder sqlBuilder, CacheOption option = CacheOption.Cached)
        {
            return QueryCache.GetValues<T>(sqlBuilder.ToString(), option);
        }
        public List<T> GetValues<T>(string sql, CacheOption option = CacheOption.Cached)
        {
            return QueryCache.GetValues<T>(sql, option);
        }
        public T GetValue<T>(BaseSqlBuilder sqlBuilder, CacheOption option = CacheOption.Cached)
        {
            return QueryCache.GetValue<T>(sqlBuilder.ToString(), option);
        }
        public T GetValue<T>(QueryCache cache, BaseSqlBuilder sqlBuilder, CacheOption option = CacheOption.Cached)
        {
            return cache.GetValue<T>(sqlBuilder.ToString(), option);
        }
        
        /// <summary>
        /// Asks the default cache only, so a query held in UserDb or MapDb is not seen here.
        /// </summary>
        public bool IsQueryInCache(BaseSqlBuilder sqlBuilder)
        {
            return QueryCache.IsQueryInCache(sqlBuilder.ToString());
        }
        #endregion

        /// <summary>
        /// Runs the statement through a new SQLite connection built from ConnectionString, and no
        /// QueryCache takes part in the call.
        /// </summary>
        public void RunNonQuery(string query)
        {
            SqlQueryHelper.RunNonQuery(() => new Mono.Data.Sqlite.SqliteConnection(ConnectionString), query);
        }

        /// <summary>
        /// Create a type based on pre-configured TypeFactory. Limit to non-abstract ModelList type.
        /// </summary>
        /// <typeparam name="T">Type of the model list.</typeparam>
        /// <param name="constructorParams">Parameters for the model list's constructor (can be null).</param>
        /// <returns>An object for the inherited type of T.</returns>
        public T CreateModelList<T>(params object[] constructorParams)
        {
            // Return error if it's not a ModelList
            if (typeof(T).BaseType.GetGenericTypeDefinition() != typeof(NorleVel.Core.Mobile.ModelList<>))
            {
                // The check compares T's immediate base type with the open ModelList<>. A T that
                // derives directly from ModelList<X> passes, while a class one level further down
                // is rejected.
                string msg = string.Format("Type {0} is not a ModelList", typeof(T).Name);
                throw new ArgumentException(msg);
            }

            Type type = typeof(T);
            // Without a factory, T itself is created. With one, GetRealType may return another
            // type, which must be assignable to T for the cast below to succeed.
            if (TypeFactory != null)
            {
                type = TypeFactory.GetRealType(typeof(T));
            }
            // An empty or null constructorParams selects the parameterless constructor; otherwise
            // Activator picks the constructor whose parameters match the given objects.
            return (T)Activator.CreateInstance(type, constructorParams);
        }
    }
}
