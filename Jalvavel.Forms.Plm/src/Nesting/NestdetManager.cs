/*
 * Keeps running totals of piece quantities and lengths from a nesting-detail table, grouped by
 * profile category, by profile id and by profile-material key, beside produced counts taken from
 * an optimize-cutting view. LoadManager first adds the produced counts, then assigns the table,
 * whose setter recomputes the nested totals and subscribes to ListChanged so that later row edits
 * recompute again. Each recompute builds new nested dictionaries, zeroes and refills Quantity in
 * the produced dictionaries while keeping their ProducedQuantity, and raises ValuesUpdated.
 * SuspendComputing and ResumeComputing let callers batch table edits into one recompute, and Reset
 * empties everything.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class NestdetManager
    {
        private Nestdet_Table nestdetTable;
        private Dictionary<Profile_Category, NestedQuantityInfo> nestedQtyByProfileCats;
        private Dictionary<int, NestedQuantityInfo> nestedQtyByProfiles;
        private Dictionary<string, NestedQuantityInfo> nestedQtyByProfMat;
        /// <summary>
        /// Unlike the nested dictionaries, the two produced dictionaries are created only in Reset
        /// and are changed in place by both ComputeNestedQuantities and LoadProducedQuantities, so
        /// a reference taken from their properties stays live until the next Reset.
        /// </summary>
        private Dictionary<Profile_Category, ProducedQuantityInfo> producedQtyByProfileCats;
        private Dictionary<int, ProducedQuantityInfo> producedQtyByProfiles;
        /// <summary>
        /// While true, list changes on the table are ignored and the totals go stale until
        /// something recomputes them; ResumeComputing recomputes them and raises
        /// ValuesUpdated.
        /// </summary>
        private bool computingSuspended;

        /// <summary>
        /// The nested dictionaries are replaced by new instances on every recompute, so callers
        /// should read these properties again after ValuesUpdated rather than keep an earlier
        /// reference.
        /// </summary>
        public Dictionary<Profile_Category, NestedQuantityInfo> NestedQtyByProfileCats => this.nestedQtyByProfileCats;

        public Dictionary<int, NestedQuantityInfo> NestedQtyByProfiles => this.nestedQtyByProfiles;

        public Dictionary<string, NestedQuantityInfo> NestedQtyByProfMat => this.nestedQtyByProfMat;

        public Dictionary<Profile_Category, ProducedQuantityInfo> ProducedQtyByProfileCats => this.producedQtyByProfileCats;

        public Dictionary<int, ProducedQuantityInfo> ProducedQtyByProfiles => this.producedQtyByProfiles;

        public Nestdet_Table NestdetTable
        {
            get
            {
                return this.nestdetTable;
            }
            set
            {
                // Assigning the table that is already set does nothing: there is no recompute and
                // no ValuesUpdated.
                if (this.nestdetTable != value)
                {
                    if (this.nestdetTable != null)
                    {
                        this.nestdetTable.ListChanged -= new ListChangedEventHandler(this.NestdetTable_ListChanged);
                    }
                    this.nestdetTable = value;
                    // Recomputes for the new table, or leaves the nested totals empty when value
                    // is null, and raises ValuesUpdated before the ListChanged handler is attached
                    // to the new table.
                    this.ComputeNestedQuantities();
                    if (this.nestdetTable != null)
                    {
                        this.nestdetTable.ListChanged += new ListChangedEventHandler(this.NestdetTable_ListChanged);
                    }
                }
            }
        }

        public event EventHandler ValuesUpdated;

        public NestdetManager()
        {
            // In the constructor the table is still null, so the setter inside Reset does nothing
            // and only the dictionary creation takes effect; this makes the produced dictionaries
            // non-null before ComputeNestedQuantities first iterates them.
            this.Reset();
        }

        /// <summary>
        /// Rebuilds the three nested dictionaries from scratch and refreshes Quantity in the two
        /// produced dictionaries, then raises ValuesUpdated even when the table is null; with a
        /// null table the produced dictionaries are left untouched, not zeroed.
        /// </summary>
        private void ComputeNestedQuantities()
        {
            this.nestedQtyByProfileCats = null;
            this.nestedQtyByProfiles = null;
            this.nestedQtyByProfileCats = new Dictionary<Profile_Category, NestedQuantityInfo>();
            this.nestedQtyByProfiles = new Dictionary<int, NestedQuantityInfo>();
            this.nestedQtyByProfMat = new Dictionary<string, NestedQuantityInfo>();
            if (this.nestdetTable != null)
            {
                List<Nestdet_Row> rows = this.nestdetTable.Select().ToList<Nestdet_Row>();
                List<Nestdet_Row> list = new List<Nestdet_Row>();
                // Rows marked Deleted are skipped, so a pending deletion stops counting at once.
                foreach (Nestdet_Row serie in rows)
                {
                    if (serie.State != DataRowState.Deleted)
                    {
                        list.Add(serie);
                    }
                }
                // The produced dictionaries are zeroed even with no live rows.
                // Only Quantity is zeroed; ProducedQuantity is kept because it comes from
                // LoadProducedQuantities and is not rebuilt here.
                foreach (KeyValuePair<Profile_Category, ProducedQuantityInfo> keyValuePair in this.producedQtyByProfileCats)
                {
                    keyValuePair.Value.Quantity = 0;
                }
                foreach (KeyValuePair<int, ProducedQuantityInfo> keyValuePair in this.producedQtyByProfiles)
                {
                    keyValuePair.Value.Quantity = 0;
                }
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        Nestdet_Row nestdet_Row = list[i];
                        int prfId = nestdet_Row.PRF_ID.ToInt32(0);
                        int matId = nestdet_Row.MAT_ID.ToInt32(0);
                        // Example: PRF_ID 12 and MAT_ID 3 give the key "12-3"; the same profile in
                        // another material gets its own entry.
                        string key = $"{prfId}-{matId}";
                        Profile_Category profile_Category = nestdet_Row.PRF_CAT.ToProfileCategory(Profile_Category.Null);
                        int quantity = nestdet_Row.NED_QTY.ToInt32(0);
                        int nestedQuantity = nestdet_Row.QTY_USE.ToInt32(0);
                        // Example: PCE_LEN 2.5 with NED_QTY 4 and QTY_USE 3 gives totalLen 10.0
                        // and nestedLen 7.5.
                        double totalLen = nestdet_Row.PCE_LEN.ToDouble(0.0) * (double)quantity;
                        double nestedLen = nestdet_Row.PCE_LEN.ToDouble(0.0) * (double)nestedQuantity;
                        // Category entries accumulate only the two counts; their lengths start at
                        // 0.0 and are never added to.
                        if (this.nestedQtyByProfileCats.ContainsKey(profile_Category))
                        {
                            NestedQuantityInfo nestedQuantityInfo = this.nestedQtyByProfileCats[profile_Category];
                            nestedQuantityInfo.Quantity += quantity;
                            nestedQuantityInfo.NestedQuantity += nestedQuantity;
                        }
                        else
                        {
                            this.nestedQtyByProfileCats.Add(profile_Category, new NestedQuantityInfo(quantity, nestedQuantity, 0.0, 0.0, -1, -1));
                        }
                        if (this.nestedQtyByProfiles.ContainsKey(prfId))
                        {
                            NestedQuantityInfo nestedQuantityInfo2 = this.nestedQtyByProfiles[prfId];
                            nestedQuantityInfo2.Quantity += quantity;
                            nestedQuantityInfo2.NestedQuantity += nestedQuantity;
                            nestedQuantityInfo2.TotalLen += totalLen;
                            nestedQuantityInfo2.NestedLen += nestedLen;
                        }
                        else
                        {
                            this.nestedQtyByProfiles.Add(prfId, new NestedQuantityInfo(quantity, nestedQuantity, totalLen, nestedLen, -1, -1));
                        }
                        if (this.nestedQtyByProfMat.ContainsKey(key))
                        {
                            NestedQuantityInfo nestedQuantityInfo3 = this.nestedQtyByProfMat[key];
                            nestedQuantityInfo3.Quantity += quantity;
                            nestedQuantityInfo3.NestedQuantity += nestedQuantity;
                            nestedQuantityInfo3.TotalLen += totalLen;
                            nestedQuantityInfo3.NestedLen += nestedLen;
                        }
                        else
                        {
                            // Only profile-material entries pass prfId and matId as the last two
                            // constructor arguments; the other entries pass -1.
                            this.nestedQtyByProfMat.Add(key, new NestedQuantityInfo(quantity, nestedQuantity, totalLen, nestedLen, prfId, matId));
                        }
                        // Each row's NED_QTY also goes into Quantity of the produced dictionaries,
                        // which were zeroed above; new entries start with a produced count of 0
                        // until LoadProducedQuantities adds to them.
                        if (this.producedQtyByProfileCats.ContainsKey(profile_Category))
                        {
                            this.producedQtyByProfileCats[profile_Category].Quantity += quantity;
                        }
                        else
                        {
                            this.producedQtyByProfileCats.Add(profile_Category, new ProducedQuantityInfo(quantity, 0));
                        }
                        if (this.producedQtyByProfiles.ContainsKey(prfId))
                        {
                            this.producedQtyByProfiles[prfId].Quantity += quantity;
                        }
                        else
                        {
                            this.producedQtyByProfiles.Add(prfId, new ProducedQuantityInfo(quantity, 0));
                        }
                    }
                }
                list = null;
            }
            this.OnValuesUpdated();
        }

        /// <summary>
        /// Adds to ProducedQuantity for each cutting whose NBM_FIN_ICON converts to a positive
        /// number, keyed by the category and profile of each child item's nest-detail row. Values
        /// add onto what is already stored and only Reset clears them, so a second load without
        /// Reset adds on top of the first.
        /// </summary>
        private void LoadProducedQuantities(OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            if (optimizeCuttingViewTable != null && optimizeCuttingViewTable.Count > 0)
            {
                foreach (OptimizeCutting optimizeCut in optimizeCuttingViewTable.OptimizeCuttingList)
                {
                    if (optimizeCut.NBM_FIN_ICON.ToInt32(0) > 0)
                    {
                        foreach (OptimizeCuttingItem optimizeCuttingItem in optimizeCut.ChildRows)
                        {
                            int prfId = optimizeCuttingItem.NestDetRow.PRF_ID.ToInt32(0);
                            Profile_Category profileCategory = optimizeCuttingItem.NestDetRow.PRF_CAT.ToProfileCategory(Profile_Category.Null);
                            // Example: an item with Quantity 3 on a cutting with BAR_QTY 5 adds
                            // 15.
                            int producedQuantity = optimizeCuttingItem.Quantity * optimizeCut.BAR_QTY.ToInt32(0);
                            if (this.producedQtyByProfileCats.ContainsKey(profileCategory))
                            {
                                this.producedQtyByProfileCats[profileCategory].ProducedQuantity += producedQuantity;
                            }
                            else
                            {
                                // New entries get Quantity 0 here; ComputeNestedQuantities fills
                                // Quantity later from the table rows.
                                this.producedQtyByProfileCats.Add(profileCategory, new ProducedQuantityInfo(0, producedQuantity));
                            }
                            if (this.producedQtyByProfiles.ContainsKey(prfId))
                            {
                                this.producedQtyByProfiles[prfId].ProducedQuantity += producedQuantity;
                            }
                            else
                            {
                                this.producedQtyByProfiles.Add(prfId, new ProducedQuantityInfo(0, producedQuantity));
                            }
                        }
                    }
                }
            }
        }

        private void OnValuesUpdated()
        {
            if (this.ValuesUpdated != null)
            {
                // Raised after every recompute, whether it comes from the setter, a list change or
                // ResumeComputing.
                this.ValuesUpdated(this, new EventArgs());
            }
        }

        /// <summary>
        /// Ignores every change while suspended, and ignores any ListChangedType not handled below,
        /// such as ItemMoved.
        /// </summary>
        private void NestdetTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (!this.computingSuspended)
            {
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemAdded:
                        if (this.nestdetTable != null)
                        {
                            // An addition triggers a recompute only when the table reports an
                            // AddedItem.
                            if (this.nestdetTable.AddedItem != null)
                            {
                                this.ComputeNestedQuantities();
                            }
                        }
                        break;
                    case ListChangedType.ItemDeleted:
                        if (this.nestdetTable != null)
                        {
                            // A deletion triggers a recompute only when the table reports a
                            // RemovedItem.
                            if (this.nestdetTable.RemovedItem != null)
                            {
                                this.ComputeNestedQuantities();
                            }
                        }
                        break;
                    case ListChangedType.ItemChanged:
                        if (this.nestdetTable != null)
                        {
                            // Only changes to the quantities, length, profile, category or material
                            // trigger a recompute; other column edits leave the totals as they are.
                            if (this.nestdetTable[e.NewIndex] != null && e.PropertyDescriptor != null && (e.PropertyDescriptor.Name == nameof(Nestdet_Row.NED_QTY) || e.PropertyDescriptor.Name == nameof(Nestdet_Row.QTY_USE)
                                || e.PropertyDescriptor.Name == nameof(Nestdet_Row.PCE_LEN) || e.PropertyDescriptor.Name == nameof(Nestdet_Row.PRF_ID)
                                || e.PropertyDescriptor.Name == nameof(Nestdet_Row.PRF_CAT) || e.PropertyDescriptor.Name == nameof(Nestdet_Row.MAT_ID)))
                            {
                                this.ComputeNestedQuantities();
                            }
                        }
                        break;
                    case ListChangedType.Reset:
                        // A list Reset always recomputes, without checking the table first.
                        this.ComputeNestedQuantities();
                        break;
                }
            }
        }

        /// <summary>
        /// Order matters: produced counts are loaded first, so the recompute triggered by the
        /// setter keeps them, refreshes Quantity beside them and then raises ValuesUpdated. If
        /// nestdetTable is the table already set, the setter skips the recompute and no
        /// ValuesUpdated is raised for the newly added produced counts.
        /// </summary>
        public void LoadManager(Nestdet_Table nestdetTable, OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            this.LoadProducedQuantities(optimizeCuttingViewTable);
            this.NestdetTable = nestdetTable;
        }

        public void Reset()
        {
            // If a table was set, this detaches the handler, recomputes and raises ValuesUpdated
            // while the produced dictionaries still hold their old values; all five dictionaries
            // are replaced with empty ones only afterwards.
            this.NestdetTable = null;
            this.nestedQtyByProfileCats = null;
            this.nestedQtyByProfiles = null;
            GC.Collect();
            this.producedQtyByProfileCats = null;
            this.producedQtyByProfiles = null;
            this.nestedQtyByProfileCats = new Dictionary<Profile_Category, NestedQuantityInfo>();
            this.nestedQtyByProfiles = new Dictionary<int, NestedQuantityInfo>();
            this.nestedQtyByProfMat = new Dictionary<string, NestedQuantityInfo>();
            this.producedQtyByProfileCats = new Dictionary<Profile_Category, ProducedQuantityInfo>();
            this.producedQtyByProfiles = new Dictionary<int, ProducedQuantityInfo>();
            GC.Collect();
        }

        /// <summary>
        /// A single flag rather than a counter: any number of SuspendComputing calls is undone by
        /// one ResumeComputing.
        /// </summary>
        public void SuspendComputing()
        {
            this.computingSuspended = true;
        }

        public bool IsSuspended()
        {
            return this.computingSuspended;
        }

        public void ResumeComputing()
        {
            // Calling ResumeComputing when not suspended does nothing, so it never triggers an
            // extra recompute.
            if (this.computingSuspended)
            {
                this.computingSuspended = false;
                this.ComputeNestedQuantities();
            }
        }
    }
}
