namespace Jalvavel.Logic
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ZalneBex.Base;
    using ZalneBex.Enums;


    internal static partial class Helper
    {
        /// <summary>
        /// Add new the generic list to dictionary
        /// </summary>
        /// <typeparam name="ObjectType">The type of the source</typeparam>
        /// <typeparam name="KeyType">The type of the dictionary key to set</typeparam>
        /// <typeparam name="ListType">The type of the list to add</typeparam>
        /// <typeparam name="ItemType">The type of the item to add</typeparam>
        /// <param name="objectToProcess">The object to process</param>
        /// <param name="dictionary">The dictionary to process</param>
        /// <param name="getItemKey">The function to get item key</param>
        /// <param name="getItem">The function to get item</param>
        internal static void AddToDictionary<ObjectType, KeyType, ListType, ItemType>(
            this ObjectType objectToProcess,
            Dictionary<KeyType, ListType> dictionary,
            Func<ObjectType, KeyType> getItemKey,
            Func<ObjectType, ItemType> getItem) where ListType : ICollection<ItemType>, new()
        {
            if (objectToProcess == null)
            {
                throw new ArgumentNullException(nameof(objectToProcess));
            }

            if (dictionary == null)
            {
                throw new ArgumentNullException(nameof(dictionary));
            }

            if (getItemKey == null)
            {
                throw new ArgumentNullException(nameof(getItemKey));
            }

            if (getItem == null)
            {
                throw new ArgumentNullException(nameof(getItem));
            }

            // The key and item selectors each run exactly once, key first, so they may have side
            // effects or be costly.
            var itemKey = getItemKey(objectToProcess);
            var item = getItem(objectToProcess);

            // Items sharing a key accumulate in one list in call order; a list is created only on
            // the first occurrence of a key, so no key maps to an empty list.
            if (dictionary.TryGetValue(itemKey, out var list))
            {
                list.Add(item);
            }
            else
            {
                // Collection initializer syntax calls Add on the new ListType, which is why
                // ListType must implement ICollection and have a parameterless constructor.
                dictionary.Add(itemKey, new ListType { item });
            }
        }
    }
}
