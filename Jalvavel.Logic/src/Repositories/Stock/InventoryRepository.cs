using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Stock
{
    /// <summary>
    /// Facade over the inventory provider; the single-item create, update and delete methods sit
    /// beside the batch save and manage operations.
    /// </summary>
    internal class InventoryRepository : RepositoryBase, IInventoryRepository, IDisposable
    {
        #region Declarations
        private bool disposedValue;
        private IInventoryProvider inventoryProvider;

        #endregion

        #region Constructor
        public InventoryRepository(IInventoryProvider inventoryProvider)
        {
            this.inventoryProvider = inventoryProvider;

        }
        #endregion

        #region Query
        /// <summary>
        /// A null company id and a null set of tracking ids are forwarded unchanged; any filtering
        /// is done by the provider.
        /// </summary>
        public IInventoryList GetInventory(int? cpyId, HashSet<int> inventoryIds, HashSet<int> trackingIds = null) => this.inventoryProvider.GetInventory(cpyId, inventoryIds, trackingIds);
        #endregion

        #region SaveInventorys
        /// <summary>
        /// Returns the list the provider hands back, which may differ from the instance passed in.
        /// </summary>
        public InventoryList SaveInventories(int cpyId, InventoryList inventories) => this.inventoryProvider.SaveInventories(cpyId, inventories);
        #endregion

        #region ManageInventories
        public void ManageInventories(IInventoryManager inventoryManager) => this.inventoryProvider.ManageInventories(inventoryManager);
        #endregion

        #region Inventory
        /// <summary>
        /// Method to create only one inventory, used for API only.
        /// </summary>
        /// <param name="inventory">Inventory object</param>
        /// <returns>Newly created inventory object.</returns>
        public IInventory CreateInventory(IInventory inventory) => this.inventoryProvider.CreateInventory(inventory);

        /// <summary>
        /// Method to update only one inventory, used for API only.
        /// </summary>
        /// <param name="invId">Inventory Id.</param>
        /// <param name="inventory">Inventory object with new values.</param>
        /// <returns>Updated inventory object.</returns>
        public IInventory UpdateInventory(int invId, IInventory inventory) => this.inventoryProvider.UpdateInventory(invId, inventory);

        /// <summary>
        /// Method to delete only one inventory, used for API only.
        /// </summary>
        /// <param name="invId">Inventory Id.</param>
        public int DeleteInventory(int invId) => this.inventoryProvider.DeleteInventory(invId);


        #endregion

        #region Dispose
        /// <summary>
        /// Only flips the flag; the inventory provider is not disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion



    }
}
