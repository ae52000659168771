/*
 * Indexes entities by their Id; as with Enumerable.ToDictionary, duplicate Ids throw
 * ArgumentException.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalneBex.Core.Extensions;
public static class IIdEntityExtensions
{
    public static Dictionary<int, T> ToDictionary<T>(this IEnumerable<T> entities)
where T : IIdEntity=> entities.ToDictionary(e => e.Id, e => e);
}
