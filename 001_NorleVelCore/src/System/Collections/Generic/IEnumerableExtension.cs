/*
 * Adds two lazy sequence helpers as extension methods declared in System.Collections.Generic, so
 * any code importing that namespace sees them.
 */
using System;
using System.Collections.Generic;

namespace System.Collections.Generic
{
	public static class IEnumerableExtension
	{
		public static IEnumerable<TOut> Transform<TIn, TOut>(this IEnumerable<TIn> sequence, Func<TIn, TOut> transformation)
		{
		    foreach (TIn item in sequence)
		    {
		        yield return transformation.Invoke(item);
		    }
		}

		/// <summary>
		/// Keeps the first element for each key, using the key's default equality; for example,
		/// keys 1, 2, 1 yield the first two elements.
		/// </summary>
		public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
		{
		    var seenKeys = new HashSet<TKey>();
		    foreach (TSource element in source) 
		    {
		        if (seenKeys.Add(keySelector(element))) 
		        {
		            yield return element;
		        }
		    }
		}
	}
}
