/*
 * Extension methods that tell whether a manager has pending items to create, update or delete,
 * treating a null list the same as an empty one.
 */
using System.Linq;

namespace Jalvavel.Logic.Objects.Base
{
    public static class ManagerHelper
    {
        public static bool HasItemsToCreate<KeyType, ItemType, KeyListType>(this IManager<KeyType, ItemType, KeyListType> manager)
            where ItemType : ILogicObject
            where KeyListType : IKeyList<KeyType, ItemType>
        {
            // The null check comes first because Enumerable.Any throws on a null source; a manager
            // whose lists were never set therefore reports false rather than failing.
            if (manager.ToCreateList == null)
                return false;

            return manager.ToCreateList.Any();
        }

        public static bool HasItemsToUpdate<KeyType, ItemType, KeyListType>(this IManager<KeyType, ItemType, KeyListType> manager)
            where ItemType : ILogicObject
            where KeyListType : IKeyList<KeyType, ItemType>
        {
            if (manager.ToUpdateList == null)
                return false;

            return manager.ToUpdateList.Any();
        }

        public static bool HasItemsToDelete<KeyType, ItemType, KeyListType>(this IManager<KeyType, ItemType, KeyListType> manager)
            where ItemType : ILogicObject
            where KeyListType : IKeyList<KeyType, ItemType>
        {
            if (manager.ToDeleteList == null)
                return false;

            return manager.ToDeleteList.Any();
        }
    }
}
