using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using NorleVel.Core.Data;

namespace NorleVel.Core.DataProvider
{
	/// <summary>
	/// Runs queries through a read strategy and keeps the results in a DataCache keyed by the SQL
	/// text, so invalidating the DataCache drops them too. Built without a DataCache, it keeps
	/// nothing and every call reads the database.
	/// </summary>
	public class QueryCache
	{
		QueryCacheNativeReadStrategy nativeStrategy;
		QueryCacheAdoReadStrategy adoStrategy;
		DataCache cache;
		/// <summary>
		/// Two caches sharing one DataCache get different prefixes, so their results never mix.
		/// </summary>
		string keyPrefix;
		object syncRoot = new object();

		QueryCache(QueryCacheNativeReadStrategy nativeStrategy, QueryCacheAdoReadStrategy adoStrategy, DataCache cache)
		{
			this.nativeStrategy = nativeStrategy;
			this.adoStrategy = adoStrategy;
			this.cache = cache;
			this.keyPrefix = Guid.NewGuid().ToString("N") + ":";
		}

		public static QueryCache FromDbReader(Func<IDbReader> makeReader, ITypeFactory typeFactory, DataCache cache)
		{
			return new QueryCache(new QueryCacheNativeReadStrategy(makeReader, typeFactory), null, cache);
		}

		public static QueryCache FromAdoConnection(Func<DbConnection> makeConnection)
		{
			return new QueryCache(null, new QueryCacheAdoReadStrategy(makeConnection, null), null);
		}

		public List<T> GetModels<T>(string query, CacheOption option = CacheOption.Cached)
		{
			return Get<T>(query, QueryCacheReadType.Model, option);
		}

		/// <summary>
		/// The first row, or default(T) when there is none.
		/// </summary>
		public T GetModel<T>(string query, CacheOption option = CacheOption.Cached)
		{
			return GetModels<T>(query, option).FirstOrDefault();
		}

		public List<T> GetValues<T>(string query, CacheOption option = CacheOption.Cached)
		{
			return Get<T>(query, QueryCacheReadType.SimpleData, option);
		}

		public T GetValue<T>(string query, CacheOption option = CacheOption.Cached)
		{
			return GetValues<T>(query, option).FirstOrDefault();
		}

		public bool IsQueryInCache(string query)
		{
			return cache != null && cache.ContainsKey(keyPrefix + query);
		}

		List<T> Get<T>(string query, QueryCacheReadType readType, CacheOption option)
		{
			if (cache == null || option == CacheOption.Direct || option == CacheOption.Disabled || option == CacheOption.NoCacheMemory)
			{
				return Read<T>(query, readType);
			}

			if (option == CacheOption.CacheWithSync)
			{
				lock (syncRoot)
				{
					return ReadThrough<T>(query, readType, false);
				}
			}

			return ReadThrough<T>(query, readType, true);
		}

		/// <summary>
		/// Each caller gets its own list, so changing it leaves the cached one as it was.
		/// </summary>
		List<T> ReadThrough<T>(string query, QueryCacheReadType readType, bool keepEmpty)
		{
			var key = keyPrefix + query;
			var cached = cache.GetItem(key) as List<T>;
			if (cached != null)
			{
				return new List<T>(cached);
			}

			var result = Read<T>(query, readType);
			if (keepEmpty || result.Count > 0)
			{
				cache.SetItem(key, new List<T>(result));
			}
			return result;
		}

		List<T> Read<T>(string query, QueryCacheReadType readType)
		{
			if (nativeStrategy != null)
			{
				return nativeStrategy.ReadData<T>(query, readType, false);
			}
			return adoStrategy.ReadData<T>(query, readType, false);
		}
	}
}
