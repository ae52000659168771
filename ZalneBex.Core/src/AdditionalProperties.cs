/*
 * Keeps arbitrary values under integer keys; only this assembly can create one, Set replaces an
 * existing key, and GetAll hands back the live dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace ZalneBex.Core;

public sealed class AdditionalProperties
{
    [NotMapped] private readonly Dictionary<int, object> store = new();

    internal AdditionalProperties() { }

    public void Set<T>(int key, T value) => store[key] = value!;

    public int[] GetAllKeys() => store.Keys.ToArray();

    public IReadOnlyDictionary<int, object> GetAll() => store;
}
