/*
 * Adds an extension method that maps each element of a sequence to a string and joins the results
 * in order, with no separator between them.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zalnodor.Interest.WordVisualizer
{
    public static class IEnumerableExtensions
    {
        public static string StringConcatenate<T>(this IEnumerable<T> source, Func<T, string> func)
        {
            StringBuilder sb = new StringBuilder();
            // The source is enumerated once. An empty source yields an empty string.
            foreach (var item in source)
                sb.Append(func.Invoke(item));
            return sb.ToString();
        }
    }
}
