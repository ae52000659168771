/*
 * A generic change set for one item type: items to create, a keyed list of items to update, and
 * the keys of items to delete.
 */
using System.Collections.Generic;
using NormeLin.Base;

namespace Jalvavel.Logic.Objects.Base
{
    public interface IManager <KeyType, ItemType, KeyListType> where ItemType : ILogicObject where KeyListType : IKeyList<KeyType, ItemType>
    {
        List<ItemType> ToCreateList { get; set; }
        KeyListType ToUpdateList { get; set; }
        HashSet<KeyType> ToDeleteList { get; set; }
    }
}
