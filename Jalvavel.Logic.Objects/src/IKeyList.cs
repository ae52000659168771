using System.Collections.Generic;

namespace Jalvavel.Logic.Objects;

/// <summary>
/// An object implementing the key collection interface.
/// This is a list object but with an ability to access elements via a key.
/// </summary>
/// <typeparam name="KeyType">The type of the keys used to access the list</typeparam>
/// <typeparam name="ItemType">The type of the elements in the collection</typeparam>
public interface IKeyList<KeyType, ItemType> : ICollection<ItemType>
{
    /// <summary>
    /// The collection accessor with the keys as an input.
    /// </summary>
    /// <param name="key">The element key</param>
    ItemType this[KeyType key] { get; }

    /// <summary>
    /// Returned as a HashSet, so every key appears once.
    /// </summary>
    HashSet<KeyType> GetKeys();
    /// <summary>
    /// Check this before using the indexer when a key may be absent.
    /// </summary>
    bool ContainsKey(KeyType key);
}
