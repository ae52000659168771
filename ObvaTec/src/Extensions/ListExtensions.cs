/*
 * Splits a sequence in one pass into consecutive read-only chunks of at most maxCount items,
 * keeping their order.
 */
namespace ObvaTec.Extensions;

public static class ListExtensions
{
    public static IReadOnlyCollection<IReadOnlyCollection<T>> SplitBy<T>(this IEnumerable<T> list, int maxCount)
    {
        if (list is null)
        {
            throw new ArgumentNullException(nameof(list));
        }

        if (maxCount <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(maxCount));
        }

        List<IReadOnlyCollection<T>> allLists = [];
        List<T>? currentList = null;

        foreach (var element in list)
        {
            // A chunk starts only when an element arrives, so empty input yields no chunks and a
            // full last chunk leaves no empty one behind.
            currentList ??= [];
            currentList.Add(element);

            if (currentList.Count == maxCount)
            {
                allLists.Add(currentList.AsReadOnly());
                currentList = null;
            }
        }

        // Example: five items with maxCount 2 give chunks of 2, 2 and 1, and this step adds the 1.
        if (currentList is not null)
        {
            allLists.Add(currentList.AsReadOnly());
        }

        return allLists.AsReadOnly();
    }
}
