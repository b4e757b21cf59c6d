/*
 * Thread-safe, string-keyed object cache whose entries can be invalidated without being removed.
 * Every method takes one static lock, so all instances serialize against each other. An
 * invalidated entry drops its value and reports false from ContainsKey until SetItem stores a
 * fresh one. GetItem returns null both for missing and for invalidated keys.
 */
using System.Collections.Generic;

namespace NorleVel.Core.Data
{
	public class DataCache
	{
		/// <summary>
		/// Pairs a stored value with a validity flag; Invalidate clears both, so the cache stops
		/// holding the object.
		/// </summary>
		private class CacheItem
		{
			internal CacheItem(object value)
			{
				this.Data = value;
				this.IsValid = true;
			}

			internal object Data { get; set; }

			internal bool IsValid { get; set; }

			internal void Invalidate()
			{
				this.IsValid = false;
				this.Data = null;
			}
		}

		private static object mutex = new object();

		private Dictionary<string, CacheItem> innerCache = new Dictionary<string, CacheItem>();

		public DataCache()
		{
		}

		public void SetItem(string key, object value)
		{
			lock (mutex)
			{
				if (innerCache.ContainsKey(key))
				{
					innerCache[key] = new CacheItem(value);
				}
				else
				{
					innerCache.Add(key, new CacheItem(value));
				}
			}
		}

		public object GetItem(string key)
		{
			lock (mutex)
			{
				if (!innerCache.ContainsKey(key))
				{
					return null;
				}

				return innerCache[key].Data;
			}
		}

		public bool ContainsKey(string key)
		{
			const bool IsValid = true;
			lock (mutex)
			{
				return innerCache.ContainsKey(key) && innerCache[key].IsValid == IsValid;
			}
		}

		public void InvalidateAll()
		{
			lock (mutex)
			{
				foreach (var cacheItem in this.innerCache.Values)
				{
					cacheItem.Invalidate();
				}
			}
		}

		public void InvalidateItem(string key)
		{
			lock (mutex)
			{
				if (innerCache.ContainsKey(key))
				{
					innerCache[key].Invalidate();
				}
			}
		}
	}
}
