/*
 * Updates or deletes inventory records by loading an InventoryManager with the pending work and
 * handing it to ManageInventories. Updates are prepared from the save DTOs and then read back;
 * deletes report a count.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class InventoryService : ServiceBase, IInventoryService
    {
        public List<IInventoryDto> UpdateInventories(int cpyId, List<IInventorySaveDto> inventorySaveDtoList)
        {
            if (inventorySaveDtoList == null)
                throw new ArgumentNullException(nameof(inventorySaveDtoList));

            IInventoryManager invMngr = new InventoryManager() { CompanyId = cpyId };

            // Preparation must run before ManageInventories so the manager's update list is filled
            // when it executes.
            PrepareCreateInventories(invMngr, inventorySaveDtoList, false, true, true);
            ManageInventories(invMngr);
            // Reloads only the inventories whose keys are in the manager's update list.
            return GetInventory(null, invMngr.InventoryToUpdateList.GetKeys());
        }        

        public int DeleteInventories(HashSet<int> inventoryIds)
        {
            if (inventoryIds == null)
                throw new ArgumentNullException(nameof(inventoryIds));

            IInventoryManager invMngr = new InventoryManager() { InventoryToDeleteList = inventoryIds };

            ManageInventories(invMngr);
            // Returns the size of the manager's delete list as it stands after ManageInventories
            // runs.
            return invMngr.InventoryToDeleteList.Count;
        }
    }
}
