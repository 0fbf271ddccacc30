using System;
using System.Collections.Generic;
using System.Linq;

namespace ActivationSoftware.Utils
{
    public static class EnumerableExtension
    {
        /// <summary>
        /// The last count items, in their order (Enumerable.TakeLast is not in .NET Framework).
        /// </summary>
        public static IEnumerable<T> TakeLast<T>(this IEnumerable<T> source, int count)
        {
            var list = source.ToList();
            return list.Skip(Math.Max(0, list.Count - count));
        }
    }
}
