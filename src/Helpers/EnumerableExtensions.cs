using System;
using System.Collections.Generic;

namespace Resto.Front.Api.QuateRo.Helpers
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item in enumeration order; a stack gives its last pushed first.
        /// </summary>
        internal static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
