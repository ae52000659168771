using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GarteVia.Core.SqlData.Extensions.Data;

/// <summary>
/// Members that the handlers call and that no piece holds.
/// </summary>
public static partial class EntityListExtensions
{
    /// <summary>
    /// Reads the whole sequence into a read-only list (IdsDeleteCommandHandler reads the entities to delete through it).
    /// </summary>
    public static async Task<IReadOnlyList<T>> ToReadOnlyList<T>(
        this IAsyncEnumerable<T> source,
        CancellationToken cancellationToken = default)
    {
        var list = new List<T>();
        await foreach (var item in source.WithCancellation(cancellationToken))
            list.Add(item);
        return list.AsReadOnly();
    }
}
