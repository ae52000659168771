/*
 * Summarises nesting quantities of a StockViewTable in two dictionaries, one keyed by profile id
 * and one by a "profile_material" string, and raises ValuesUpdated after each rebuild. Assigning
 * StockViewTable moves the ListChanged subscription from the old table to the new one and rebuilds
 * at once; later list changes rebuild again unless computing is suspended. SuspendComputing makes
 * list changes ignored until ResumeComputing, which rebuilds once. Reset drops the table and
 * empties both dictionaries without rebuilding or raising the event. Each rebuild replaces the
 * dictionaries rather than clearing them, so instances read earlier from the properties stop being
 * updated.
 */
using NormeLin.Plm.StockView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Forms.Plm.Nesting {
    public class NeststkManager {

        #region Public properties
        /// <summary>
        /// Writing this protected field directly skips the subscription handling and the rebuild
        /// done by the StockViewTable setter.
        /// </summary>
        protected StockViewTable stockViewTable;

        /// <summary>
        /// Returns the instance built by the latest Compute or Reset; it is replaced, not updated,
        /// on the next rebuild.
        /// </summary>
        public Dictionary<int, NestedQuantityInfo> NestedQtyByProfiles {
            get {
                return neststk;
            }
        }

        public Dictionary<string, NestedQuantityInfo> NestedQtyByProfMat {
            get {
                return neststkByProfMat;
            }
        }

        public StockViewTable StockViewTable {
            get {
                return stockViewTable;
            }
            set {
                // Assigning the table already held does nothing, not even a rebuild.
                if(stockViewTable != value) {
                    if(stockViewTable != null) {
                        stockViewTable.ListChanged -= StockViewTable_ListChanged;
                    }
                    stockViewTable = value;
                    // Runs before subscribing to the new table; with null it leaves both
                    // dictionaries empty and still raises ValuesUpdated.
                    Compute();
                    if(stockViewTable != null) {
                        stockViewTable.ListChanged += StockViewTable_ListChanged;
                    }
                }
            }
        }
        #endregion

        #region Events
        public event EventHandler ValuesUpdated;
        #endregion

        #region Private members
        private Dictionary<int, NestedQuantityInfo> neststk;

        private Dictionary<string, NestedQuantityInfo> neststkByProfMat;

        /// <summary>
        /// Set by SuspendComputing and cleared only by ResumeComputing; checked by the ListChanged
        /// handler.
        /// </summary>
        private bool mSuspended;
        #endregion

        public NeststkManager() {
            Reset();
        }

        #region Private methods

        /// <summary>
        /// Rebuilds both dictionaries from scratch on every call. With no table, both are empty.
        /// </summary>
        private void Compute() {
            neststkByProfMat = new Dictionary<string, NestedQuantityInfo>();
            neststk = new Dictionary<int, NestedQuantityInfo>();
            if(stockViewTable != null) {
                if(stockViewTable.Count > 0) {
                    foreach(var item in stockViewTable) {
                        int prfId = item.PRF_ID.ToInt32();
                        int matId = item.MAT_ID.ToInt32();
                        // Matches NestedQuantityInfo.GetKeyForMap, so entries built here can be
                        // found again from their own PrfId and MatId.
                        string key = $"{prfId}_{matId}";

                        int stockNestQty = item.NST_QTY.ToInt32();
                        int stockNestUsedQty = item.NST_USED_QTY.ToInt32();

                        // Lengths are the row's unit length times each count, e.g. NST_LEN 2.5
                        // with NST_QTY 4 and NST_USED_QTY 1 gives total 10 and nested 2.5.
                        double stockTotalLength = item.NST_LEN.ToDouble(0) * stockNestQty;
                        double stockNestedlength = item.NST_LEN.ToDouble(0) * stockNestUsedQty;

                        // Rows of the same profile are summed whatever their material; entries
                        // created here keep PrfId and MatId at -1. For example, two rows of
                        // profile 5 with materials 1 and 2 give one entry here under key 5.
                        if(!neststk.ContainsKey(prfId)) {
                            neststk.Add(prfId,
                                new NestedQuantityInfo(
                                    stockNestQty,
                                    stockNestUsedQty,
                                    stockTotalLength,
                                    stockNestedlength));
                        }
                        else {
                            NestedQuantityInfo currInfo = neststk[prfId];
                            currInfo.Quantity += stockNestQty;
                            currInfo.NestedQuantity += stockNestUsedQty;
                            currInfo.TotalLen += stockTotalLength;
                            currInfo.NestedLen += stockNestedlength;
                        }

                        // The same rows are also summed per profile/material pair, so the example
                        // above gives two entries, "5_1" and "5_2", each carrying its own ids.
                        if(!neststkByProfMat.ContainsKey(key)) {
                            neststkByProfMat.Add(key,
                                 new NestedQuantityInfo(
                                     stockNestQty,
                                     stockNestUsedQty,
                                     stockTotalLength,
                                     stockNestedlength,
                                     prfId,
                                     matId));
                        }
                        else {
                            NestedQuantityInfo currInfo = neststkByProfMat[key];
                            currInfo.Quantity += stockNestQty;
                            currInfo.NestedQuantity += stockNestUsedQty;
                            currInfo.TotalLen += stockTotalLength;
                            currInfo.NestedLen += stockNestedlength;
                        }
                    }

                }
            }
            // Raised even when there is no table or it is empty, so listeners also see the
            // dictionaries being emptied.
            FireValuesUpdated();
        }

        private void FireValuesUpdated() {
            ValuesUpdated?.Invoke(this, new EventArgs());
        }

        private void StockViewTable_ListChanged(object sender, ListChangedEventArgs e) {
            // While suspended, list changes are ignored entirely rather than queued;
            // ResumeComputing recomputes once from the current table.
            if(mSuspended) {
                return;
            }
            // Reset always rebuilds; additions and deletions rebuild only when the table reports
            // the added or removed item, changes only when the row at NewIndex is present, and
            // moves or any other change type never rebuild.
            switch(e.ListChangedType) {
                default:
                    return;
                case ListChangedType.ItemAdded: {
                        if(stockViewTable.AddedItem != null) {
                            Compute();
                        }
                        return;
                    }
                case ListChangedType.ItemDeleted: {
                        if(stockViewTable.RemovedItem != null) {
                            Compute();
                        }
                        return;
                    }
                case ListChangedType.ItemChanged: {
                        if(stockViewTable[e.NewIndex] != null) {
                            Compute();
                        }
                        return;
                    }
                case ListChangedType.Reset: {
                        Compute();
                        return;
                    }
                case ListChangedType.ItemMoved:
                    return;
            }
        }
        #endregion

        #region Public methods

        public void LoadManager(StockViewTable stockViewTable, OptimizeCuttingViewTable optimizeCuttingViewTable) {
            // Goes through the property setter so the subscription swap and the immediate rebuild
            // both happen.
            StockViewTable = stockViewTable;
        }

        public void Reset() {
            // The backing field is cleared directly after detaching the old table's ListChanged
            // handler, so Compute does not run.
            if(stockViewTable != null) {
                stockViewTable.ListChanged -= StockViewTable_ListChanged;
            }
            stockViewTable = null;
            // ValuesUpdated is not raised here, so listeners are not told the values were emptied.
            neststk = new Dictionary<int, NestedQuantityInfo>();
            neststkByProfMat = new Dictionary<string, NestedQuantityInfo>();
        }

        public void SuspendComputing() {
            // Calls do not nest: repeated suspends are ended by a single ResumeComputing.
            mSuspended = true;
        }

        public bool IsSuspended() {
            return mSuspended;
        }

        public void ResumeComputing() {
            // Resuming when not suspended does nothing, so it never forces an extra rebuild.
            if(mSuspended) {
                mSuspended = false;
                Compute();
            }
        }
        #endregion
    }
}
