/*
 * Declares disposable data access for inventories: reading, batch saving per cpyId, single create,
 * update and delete, and changes through an IInventoryManager.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal interface IInventoryRepository: IDisposable
    {
        /// <summary>
        /// cpyId is nullable and trackingIds defaults to null, so callers may leave both unset.
        /// </summary>
        IInventoryList GetInventory(int? cpyId, HashSet<int> inventoryIds, HashSet<int> trackingIds = null);
        InventoryList SaveInventories(int cpyId, InventoryList inventories);
        void ManageInventories(IInventoryManager inventoryManager);
        IInventory CreateInventory(IInventory inventory);
        IInventory UpdateInventory(int invId, IInventory inventory);
        int DeleteInventory(int invId);
    }
}
