/*
 * Splits a sequence into consecutive read-only chunks of at most maxCount items, keeping their
 * order. The source is enumerated once, eagerly, before the result is returned.
 */
using System;
using System.Collections.Generic;

namespace ValvoNia.Base.Extensions
{
    public static class ListExtensions
    {
        public static IReadOnlyCollection<IReadOnlyCollection<T>> SplitBy<T>(this IEnumerable<T> list, int maxCount)
        {
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }
            if (maxCount <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(maxCount));
            }
            var result = new List<IReadOnlyCollection<T>>();
            // Null means no chunk is open, so a chunk is created only when an item arrives and no
            // empty chunk is ever added.
            List<T> currentlist = null;
            foreach (var item in list)
            {
                if (currentlist == null)
                {
                    currentlist = new List<T>();
                }
                currentlist.Add(item);
                // A full chunk is closed at once, so 5 items with maxCount 2 give chunks of 2, 2
                // and 1, and an empty source gives an empty outer collection.
                if (currentlist.Count == maxCount)
                {
                    result.Add(currentlist.AsReadOnly());
                    currentlist = null;
                }
            }
            if (currentlist != null)
            {
                result.Add(currentlist.AsReadOnly());
            }
            return result.AsReadOnly();
        }
    }
}
