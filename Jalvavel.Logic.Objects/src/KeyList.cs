/*
 * Abstract keyed collection that adds a key snapshot and a null-tolerant key check on top of the
 * lookup dictionary KeyedCollection builds, and exposes the key indexer through IKeyList;
 * subclasses supply GetKeyForItem.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace Jalvavel.Logic.Objects
{
    public abstract class KeyList<KeyType, ItemType> : KeyedCollection<KeyType, ItemType>, IKeyList<KeyType, ItemType>
        where KeyType : notnull
    { 
        public HashSet<KeyType> GetKeys()
        {
            // Returns a new set, so later adds or removes leave it unchanged; empty while no
            // dictionary exists yet.
            return Dictionary?.Keys?.ToHashSet() ?? new HashSet<KeyType>();
        }

        public bool ContainsKey(KeyType key)
        {
            if (Dictionary == null) 
                return false;
            return Dictionary.ContainsKey(key);
        }

        ItemType IKeyList<KeyType, ItemType>.this[KeyType key] => base[key];
    }

}
