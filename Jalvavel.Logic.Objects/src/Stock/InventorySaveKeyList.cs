/*
 * Keys pending inventory saves by their InventoryId, so a save can be looked up by the id of the
 * inventory it changes.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IInventorySaveKeyList : IKeyList<int, IInventorySave>
    {
    }

    public class InventorySaveKeyList : KeyList<int, IInventorySave>, IInventorySaveKeyList
    {
        protected override int GetKeyForItem(IInventorySave inventorySave)
        {
            return inventorySave.InventoryId;
        }

        /// <summary>
        /// Implements the interface indexer explicitly and passes the lookup to the base indexer,
        /// so results through the interface match the class's own.
        /// </summary>
        IInventorySave IKeyList<int, IInventorySave>.this[int key]
        {
            get { return base[key]; }
        }
    }
}
