/*
 * Keeps a child list of StockItemRab rows tied to a master StockViewTable, which the constructor
 * requires to be non-null. Removing or clearing runs OnRemoveItemFromChildTable for each item.
 * Outside the master's init mode, that takes the row out of the master view and rab table and
 * returns one unit to NST_QTY. It then disposes the item. Insertions and moves reset a parent
 * Expand value of "StockSlotRab" to empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;

using NormeLin.Plm.NestDorrevikRab;

namespace NormeLin.Plm.StockView
{
    public class StockRabViewTable : SortableBindingList<StockItemRab>
    {
        private StockViewTable _masterTable;

        internal StockRabViewTable(StockViewTable masterTable)
        {
            if (masterTable == null)
            {
                throw new ArgumentNullException();
            }

            _masterTable = masterTable;
        }

        internal void BaseClear()
        {
            Clear();
        }

        /// <summary>
        /// Calls the base remove and insert directly, so the RemoveItem override is skipped and the
        /// moved item is neither disposed nor returned to stock.
        /// </summary>
        public override void MoveItem(int index, StockItemRab item)
        {
            if (item.NestDorrevikViewRowPere.Expand.ToString() == "StockSlotRab")
                item.NestDorrevikViewRowPere.Expand = "";

            base.RemoveItem(this.IndexOf(item));
            base.InsertItem(index, item);
        }


        protected override void RemoveItem(int index)
        {
            OnRemoveItemFromChildTable(index);

            base.RemoveItem(index);
        }

        protected override void InsertItem(int index, StockItemRab item)
        {
            if (item.NestDorrevikViewRowPere.Expand.ToString() == "StockSlotRab")
                item.NestDorrevikViewRowPere.Expand = "";

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Runs the removal side effects on every item, last index first, before the base empties
        /// the list; BaseClear also lands here through Clear.
        /// </summary>
        protected override void ClearItems()
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                OnRemoveItemFromChildTable(i);
            }

            base.ClearItems();
        }


        private void OnRemoveItemFromChildTable(int index)
        {
            StockItem invisibleStockItem;

            StockItemRab removedItem = this[index];
            StockItem invisiblePere = removedItem.NestDorrevikViewRowPere;

            if (_masterTable.InitMode == false)
            {
                if (invisiblePere.Expand.ToString() == "StockSlotRab")
                {
                    _masterTable.BaseRemoveItem(_masterTable.IndexOf(removedItem));
                }


                _masterTable.NestDorrevikRabTable.Remove(removedItem.NestDorrevikRabRow);

                // Each removal gives back one unit; going from 0 to 1 appends a fresh stock row at
                // the end of the master table, while 2 to 3 adds nothing.
                removedItem.NestDorrevikRow.NST_QTY = removedItem.NestDorrevikRow.NST_QTY.ToInt32() + 1;
                if (removedItem.NestDorrevikRow.NST_QTY.ToInt32() == 1)
                {
                    invisibleStockItem = _masterTable.BuildNewRow(removedItem.NestDorrevikRow, false, true);
                    _masterTable.BaseInsertItem(_masterTable.Count, invisibleStockItem);
                }
            }

            // Disposal happens even in init mode, so a removed item must not be reused.
            removedItem.Dispose();
            removedItem = null;
        }

        private void InsertItemInIvisibleStockView(int nestStockEmbeddedIndex, StockItemRab nestDorrevikRab_Row)
        {
            StockItem invisibleStockPere = nestDorrevikRab_Row.NestDorrevikViewRowPere;


            // The target sits below the parent by its embedded offset, e.g. parent at 3 with
            // offset 0 gives 4.
            int invisibleStockViewIndex = _masterTable.IndexOf(invisibleStockPere) + nestStockEmbeddedIndex + 1;
            if (invisibleStockPere.Expand.ToString() == "StockSlotRab")
            {
                _masterTable.BaseInsertItem(invisibleStockViewIndex, nestDorrevikRab_Row);
            }
        }
    }
}
