/*
 * Declares inventory storage: a filtered read, a bulk save for one company, single-item create,
 * update and delete, and a batch entry point driven by an IInventoryManager. In GetInventory the
 * company id is nullable and trackingIds defaults to null, so callers may leave either out.
 */
using Jalvavel.Logic.Objects.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface IInventoryProvider
    {
        InventoryList GetInventory(int? cpyId, HashSet<int> inventoryIds, HashSet<int> trackingIds = null);
        InventoryList SaveInventories(int cpyId, InventoryList inventoryList);

        void ManageInventories(IInventoryManager inventoryManager);

        IInventory CreateInventory(IInventory inventory);
        IInventory UpdateInventory(int invId, IInventory inventory);
        int DeleteInventory(int invId);
    }
}
