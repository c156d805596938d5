using System;
using System.Collections.Generic;

namespace SparkLinq
{
	public static class SparkLinqExtensions
	{
		/// <summary>
		/// Projects each element into a new List.
		/// </summary>
		public static List<TResult> Select<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
		{
			var result = new List<TResult>();
			foreach (var item in source)
				result.Add(selector(item));
			return result;
		}
	}
}
