/*
 * Recomputes stored weights, areas and optionally CAM geometry for pending groups, then writes the
 * results back to the database. OnRun loads the groups, optionally for one company id, and handles
 * each one in up to three phases. Parts of Part, None or MetalFactory groups are split into
 * batches of 200, locked, recalculated and saved. Production entities are updated through
 * UpdatePeList when the production module is present, and plate offcuts are reweighed for Part
 * groups. Every phase resets the shared progress counters through PartCountChange and advances
 * them through UpdateProgress, and Matprofupd_Factory.UpdateForGroup runs last for each group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm
{
	/// <summary>
	/// The nullable int argument is the company filter passed to GroupKeyCollection.LoadGroup; null
	/// loads groups through the factory overload that takes no company.
	/// </summary>
	public class CheckWeightAreaProcess : ApplicationProcess<Int32?, Object>
    {
        #region Public Override
        //***************************************
        //        Public Overrided AREA
        //***************************************
        public override string Name
        {
            // This name is also given as the owner of each batch lock taken in OnRun.
            get { return "CheckWeightAreaProcess"; }
        }

        public override string Text
        {
            get { return "Vérification du poids et aires par profil ou unité "; }
        }
        #endregion

        #region Private Area
        //***************************************
        //            PRIVATE AREA
        //***************************************

        #region Object Macros
        private class PartBatchCollection : List<PartBatch>
        {
            /// <summary>
            /// The whole source table is kept so that PartCount reports the number of part rows
            /// across all batches, not the number of batches.
            /// </summary>
            private DataTable updatingPartDataTable;

            public int PartCount
            {
                get { return updatingPartDataTable.Rows.Count; }
            }

            private PartBatchCollection(DataTable updatingPartDataTable)
            {
                this.updatingPartDataTable = updatingPartDataTable;
            }

            /// <summary>
            /// Rows are cut into consecutive batches: a new batch is opened whenever batch is null,
            /// which is true at the start and after a batch reaches maxBatchCount. For example, 450
            /// rows with a maximum of 200 give batches of 200, 200 and 50. An empty table gives an
            /// empty list whose PartCount is 0, and a maximum of zero or less gives one row per
            /// batch.
            /// </summary>
            public static PartBatchCollection GetBatchList(int maxBatchCount, NormeLin.Base.Matprofupd.GroupKey key)
            {
                var resultCollection = default(PartBatchCollection);
                var batch = default(PartBatch);

                var updatingPartDataTable = NormeLin.Plm.Part.Part_Factory.GetPartToUpdateWeight(key);

                resultCollection = new PartBatchCollection(updatingPartDataTable);

                if (updatingPartDataTable.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in updatingPartDataTable.Rows)
                    {
                        if (batch == null)
                        {
                            batch = new PartBatch();

                            resultCollection.Add(batch);
                        }

                        // A missing pce_id becomes -1, which the PartId constructor rejects. A
                        // pce_id repeated within one batch makes the keyed Add throw.
                        var partId = new PartId(dataRow["pce_id"].ToInt32(-1)); //Enough for updateWeight

                        batch.Add(partId);

                        if (batch.Count >= maxBatchCount)
                            batch = null;
                    }
                }

                return resultCollection;
            }
        }

        /// <summary>
        /// Keyed by PceId, so one batch cannot hold the same part twice.
        /// </summary>
        private class PartBatch : KeyedCollection<int, PartId>
        {
            /// <summary>
            /// A new set is built on every call, and OnRun calls this three times per batch.
            /// </summary>
            public HashSet<int> ToIdHashSet()
            {
                var resultHashset = new HashSet<int>();

                foreach (var partId in this)
                {
                    resultHashset.Add(partId.PceId);
                }

                return resultHashset;
            }

            protected override int GetKeyForItem(PartId item)
            {
                return item.PceId;
            }

        }

        /// <summary>
        /// Groups are keyed by their GroupKey, so two rows giving equal keys, by GroupKey's own
        /// equality, make Add throw.
        /// </summary>
        private class GroupKeyCollection : KeyedCollection<NormeLin.Base.Matprofupd.GroupKey, Group>
        {
            private GroupKeyCollection()
            {
            }

            protected override NormeLin.Base.Matprofupd.GroupKey GetKeyForItem(Group item)
            {
                return item.Key;
            }

            public static GroupKeyCollection LoadGroup(int? cpyId)
            {
                var resultCollection = new GroupKeyCollection();
                DataTable groupTable = null;

                if (cpyId != null)
                    groupTable = NormeLin.Plm.Part.Part_Factory.GetGroupToUpdateWeight(cpyId);
                else
                    groupTable = NormeLin.Plm.Part.Part_Factory.GetGroupToUpdateWeight();

                foreach (DataRow row in groupTable.Rows)
                {
                    var companyId = row["cpy_id"].ToInt32(-1);
                    var entityType = row["matprofupd_type"].ToEnumType<NormeLin.Base.Matprofupd.MatprofupdType>();
                    var entityId = row["entity_id"].ToInt32(-1);

                    // Missing geometry or weight flags count as false.
                    var group = new Group(companyId, entityType, entityId, (bool)row["matprofupd_update_geometry"].ToBoolean(false), (bool)row["matprofupd_update_weight"].ToBoolean(false));

                    resultCollection.Add(group);
                }

                return resultCollection;
            }
        }

        /// <summary>
        /// The two flags decide in OnRun whether each part's CAM is regenerated and whether its
        /// weights are recalculated. The key selects which parts and entities belong to the group.
        /// </summary>
        private class Group
        {
            private NormeLin.Base.Matprofupd.GroupKey mfGroupKey;

            private bool mfUpdateGeometry;
            private bool mfUpdateWeight;

            public NormeLin.Base.Matprofupd.GroupKey Key
            {
                get { return mfGroupKey; }
            }

            public bool UpdateGeometry { get { return mfUpdateGeometry; } }
            public bool UpdateWeight { get { return mfUpdateWeight; } }

            public Group(int companyId, NormeLin.Base.Matprofupd.MatprofupdType entityType, int entityId, bool updateGeometry, bool updateWeight)
            {
                mfUpdateGeometry = updateGeometry;
                mfUpdateWeight = updateWeight;
                mfGroupKey = new NormeLin.Base.Matprofupd.GroupKey(companyId, entityType, entityId);
            }

            /// <summary>
            /// Parts are read fresh from the database on each call and batched as in
            /// PartBatchCollection.GetBatchList.
            /// </summary>
            public PartBatchCollection GetPartBatches(int maxBatchCount)
            {
                return PartBatchCollection.GetBatchList(maxBatchCount, mfGroupKey);
            }

            /// <summary>
            /// Batches are built as in PartBatchCollection.GetBatchList, but the ids go into a
            /// HashSet. A repeated id is dropped without adding to Count, so such a batch can take
            /// in more rows than maxBatchCount. An id of zero or less, including a missing value
            /// read as -1, throws and stops the whole run.
            /// </summary>
            public ProductionEntityBatchCollection GetProductionEntityBatches(int maxBatchCount)
            {
                var resultCollection = default(ProductionEntityBatchCollection);
                var batch = default(ProductionEntityBatch);

                var dt = NormeLin.Plm.Production.Production_Entity_Factory.GetToUpdatePoids(mfGroupKey);

                resultCollection = new ProductionEntityBatchCollection(dt);

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (batch == null)
                        {
                            batch = new ProductionEntityBatch();
                            resultCollection.Add(batch);
                        }

                        var pceId = dr["pce_id"].ToInt32(-1);

                        if (pceId <= 0)
                            throw new InvalidOperationException();

                        batch.Add(pceId);

                        if (batch.Count >= maxBatchCount)
                            batch = null;
                    }
                }

                return resultCollection;
            }
        }

        /// <summary>
        /// Wraps a positive part id. Equality and the hash code both come from PceId alone, so two
        /// instances with the same id compare equal.
        /// </summary>
        private class PartId
        {
            public int PceId
            {
                get { return mfPceId; }
            }

            private int mfPceId = -1;

            public PartId(int pceId)
            {
                if (pceId <= 0)
                    throw new ArgumentOutOfRangeException("pceId");

                mfPceId = pceId;
            }

            public override int GetHashCode()
            {
                return this.mfPceId;
            }

            public override string ToString()
            {
                return this.mfPceId.ToString();
            }

            public override bool Equals(object obj)
            {
                var id = obj as PartId;

                if (ReferenceEquals(id, null))
                    return false;

                return id.PceId == this.PceId;
            }

            /// <summary>
            /// Two nulls are equal and one null is unequal. Otherwise the result comes from Equals
            /// on the id value.
            /// </summary>
            public static bool operator ==(PartId obj1, PartId obj2)
            {
                if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                    return true;

                if (ReferenceEquals(obj1, null) && !ReferenceEquals(obj2, null))
                    return false;

                if (!ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                    return false;

                return obj1.Equals(obj2);
            }

            public static bool operator !=(PartId obj1, PartId obj2)
            {
                return !(obj1 == obj2);
            }


        }
        private class ProductionEntityBatchCollection : List<ProductionEntityBatch>
        {
            /// <summary>
            /// ProductionEntityCount counts table rows, but OnRun sizes its progress with the list
            /// Count, which is the number of batches.
            /// </summary>
            private DataTable mfUpdatingPartDataTable;

            public int ProductionEntityCount
            {
                get { return this.mfUpdatingPartDataTable.Rows.Count; }
            }

            public ProductionEntityBatchCollection(DataTable updatingPartDataTable)
            {
                this.mfUpdatingPartDataTable = updatingPartDataTable;
            }
        }

        private class ProductionEntityBatch : HashSet<int>
        {
            /// <summary>
            /// Returns the batch itself rather than a copy.
            /// </summary>
            public HashSet<int> ToIdHashSet()
            {
                return this;
            }
        }
        #endregion

        #region Gestion Count
        /// <summary>
        /// These counters are shared by every phase of every group. mCountLoaded is the number of
        /// steps expected, and mItemCompteur is the number of steps done.
        /// </summary>
        private int mCountLoaded = 0;
        private int mItemCompteur = 0;
        private double mProgressPercent = 0;

        /// <summary>
        /// A count of zero is accepted, and progress then stays at 0% in UpdateProgress.
        /// </summary>
        private void PartCountChange(int count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException("L'item Count ne peut pas être null");

            mCountLoaded = count;
            mItemCompteur = 0;
            mProgressPercent = 0.0;
        }

        /// <summary>
        /// Advances one step. For example, 50 of 200 gives 25.0%, and 1 of 3 gives 33.3%, which the
        /// int cast reports as 33. On exactly 100 the counter text is replaced by the translated
        /// completion message.
        /// </summary>
        private void UpdateProgress()
        {
            mItemCompteur++;

            mProgressPercent = 0.0;

            if (mCountLoaded > 0)
                mProgressPercent = Math.Round((double)mItemCompteur / (double)mCountLoaded * 100.0, 1);

            var message = string.Format("Traitement : {0} / {1} -> {2}%", mItemCompteur, mCountLoaded, mProgressPercent);

            if (mProgressPercent == 100)
                message = Traduction.TradWord("Vérification du Poids et aires- Optimisation terminée.");

            OnProgressChanged(percent: (int)mProgressPercent, statusText: message);
        }
        #endregion

        #region OnRUN
        protected override void OnRun(RunParam<int?, Object> param)
        {
            // The counters are reset so that a previous run's values do not carry over.
            mCountLoaded = 0;
            mItemCompteur = 0;
            mProgressPercent = 0.0;

            // Both tables are loaded only on first use. Materials are needed for a part weight
            // update or by UpdatePeList, and profiles only by UpdatePeList.
            var materialTable = new Lazy<NormeLin.Base.Material.Material_Table>(() => NormeLin.Base.Material.Material_Factory.GetAll());
            var profileTable = new Lazy<NormeLin.Base.Profile.Profile_Table>(() => NormeLin.Base.Profile.Profile_Factory.GetAll());

            var groupList = GroupKeyCollection.LoadGroup(param.Args);

            foreach (var group in groupList)
            {
                if (group.Key.EntityType == NormeLin.Base.Matprofupd.MatprofupdType.Part
                || group.Key.EntityType == NormeLin.Base.Matprofupd.MatprofupdType.None
                || group.Key.EntityType == NormeLin.Base.Matprofupd.MatprofupdType.MetalFactory)
                {
                    var partBatchCollection = group.GetPartBatches(maxBatchCount: 200);
                    // Progress in this phase counts parts over all of the group's batches, not
                    // batches.
                    PartCountChange(partBatchCollection.PartCount);


                    foreach (var batch in partBatchCollection)
                    {
                        GC.Collect();
                        GC.Collect();

                        NormeLin.Plm.Cam3D.Cam3DPartTableManager partToUpdateManager = null;
                        NormeLin.Base.Lock.LockRequete lck = null;
                        NormeLin.SP_Database db = null;

                        var hasLock = false;

                        try
                        {
                            // Locks the batch's "pce" ids under this process's name.
                            lck = new NormeLin.Base.Lock.LockRequete("pce", batch.ToIdHashSet(), this.Name);

                            hasLock = lck.Add(true);

                            // Without the lock, the process cancels and OnRun returns. The
                            // remaining batches and groups are skipped, and UpdateForGroup is not
                            // called. The finally block still disposes resources but deletes no
                            // lock, because hasLock is false.
                            if (!hasLock)
                            {
                                this.CancelProcess();

                                return;
                            }

                            var pceTable = NormeLin.Plm.Part.Part_Factory.GetByIdList(batch.ToIdHashSet());
                            var productTable = NormeLin.Base.Product.Product_Factory.GetByPceIdList(batch.ToIdHashSet());

                            db = new NormeLin.SP_Database();
                            // Only the part table is registered with db, so db.Save persists the
                            // part rows. The product table is used only for lookups.
                            db.Add(pceTable);

                            // The loop below reads partToUpdateManager.Rows with the same index as
                            // pceTable, so the manager's rows must line up with pceTable's order.
                            partToUpdateManager = new NormeLin.Plm.Cam3D.Cam3DPartTableManager(pceTable, null);

                            partToUpdateManager.Context.Level = NormeLin.Cam3DUpdateLevel.UserGeneratedIfDifferent;
                            partToUpdateManager.Context.ToolingsSource = NormeLin.Cam3DUpdateToolingsSource.RegenerateToolings;
                            partToUpdateManager.Context.Mode = NormeLin.Cam3DUpdateMode.Offline;

                            partToUpdateManager.Load(); //Not with LoadAsync

                            // Stays true only if no part in the batch had its geometry updated. In
                            // that case the manager is disposed before the save; otherwise the
                            // finally block disposes it after the save.
                            var generateDefault = true;

                            for (int index = 0; index < pceTable.Count; index++)
                            {
                                // A cancel returns before db.Save, so the batch's changes are not
                                // persisted. The finally block still releases the manager, the
                                // database and the lock.
                                if (Cancel)
                                    return;

                                var pce = pceTable[index];

                                var profile = partToUpdateManager.Rows[index].ProfileRow;

                                if (profile != null)
                                {
                                    var cam = partToUpdateManager.Rows[index].Cam;

                                    // The CAM is reinitialised only for parts that have a profile
                                    // and a CAM type other than None. The group's geometry flag is
                                    // also passed into InitCam.
                                    if (cam.type != ValvoNia.Cad.Cam.CamEntitee.None)
                                    {
                                        cam.InitCam(profile.ToProfileCam(), Convert.ToDouble(pce.PCE_LEN), Convert.ToDouble(pce.PCE_WDT), (Core.Base.Enums.Unite)Convert.ToInt32(pce.PCE_UNI), group.UpdateGeometry);

                                        if (group.UpdateGeometry)
                                        {
                                            generateDefault = false;
                                            pce.UpdateCam3DWithCam(cam, false);

                                            partToUpdateManager.Rows[index].Update(true, true, false);

                                        }
                                    }
                                }

                                // The weight is recalculated even when profile is null. The
                                // product row is looked up only when the part has a PRD_ID.
                                if (group.UpdateWeight)
                                {
                                    NormeLin.Base.Product.Product_Row productRow = null;

                                    if (!pce.PRD_ID.IsNullOrDbNull())
                                        productRow = productTable.FindPrimaryKey(pce.PRD_ID);

                                    pce.UpdateNetAndGrossWeight(profileRow: profile, materialRow: materialTable.Value.FindPrimaryKey(pce.MAT_ID), productRow: productRow);

                                    // The perimeter is recalculated only for profiles whose
                                    // category is "L".
                                    if (profile != null && profile.PRF_CAT.ToString() == "L")
                                        pce.CalcPerimetre();
                                }

                                UpdateProgress();
                            }

                            if (generateDefault)
                                partToUpdateManager.Dispose();

                            db.Save();
                        }
                        finally
                        {
                            // Cleanup order is manager, then database, then lock. The lock is
                            // deleted only if this batch acquired it.
                            if (partToUpdateManager != null)
                            {
                                if (!partToUpdateManager.Disposed)
                                {
                                    partToUpdateManager.Dispose();
                                    partToUpdateManager = null;
                                }
                            }
                            else
                                partToUpdateManager = null;

                            if (db != null)
                                db.Dispose();

                            if (hasLock)
                            {
                                if (lck != null)
                                    lck.Delete();

                                lck = null;
                            }
                        }
                    }
                    
                }

                // This phase runs regardless of the part phase, but only when the
                // ProductionManager module is present and the group type is Part or None.
                if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
                {
                    if (group.Key.EntityType == NormeLin.Base.Matprofupd.MatprofupdType.Part
                    || group.Key.EntityType == NormeLin.Base.Matprofupd.MatprofupdType.None)
                    {
                        var pdeBatchCollection = group.GetProductionEntityBatches(maxBatchCount: 200);

                        // Progress here is counted per batch, since UpdateProgress runs once after
                        // each UpdatePeList call.
                        PartCountChange(pdeBatchCollection.Count);

                        foreach (var batch in pdeBatchCollection)
                        {
                            // Both lazy tables are forced here, so UpdatePeList does not reload
                            // them for each batch.
                            UpdatePeList(batch.ToIdHashSet(), materialTable: materialTable.Value, profileTable: profileTable.Value);

                            UpdateProgress();
                        }
                    }
                    
                }

                // Only Part groups reach the offcut phase.
                if (group.Key.EntityType == NormeLin.Base.Matprofupd.MatprofupdType.Part)
                {
                    var plateOffcutMatprofupdSBinldingList = NormeLin.Plm.Plate_Offcut.PlateOffcut_Factory.GetToUpdateWeight(key: group.Key);

                    if (plateOffcutMatprofupdSBinldingList != null && plateOffcutMatprofupdSBinldingList.Count > 0)
                    {
                        // For example, 9 offcuts set a count of 10, so progress reads 90% after
                        // the last offcut and 100% only after the save.
                        PartCountChange(plateOffcutMatprofupdSBinldingList.Count + 1); //+1 for save

                        foreach (var plateOffcut in plateOffcutMatprofupdSBinldingList)
                        {
                            plateOffcut.UpdateWeight();

                            UpdateProgress();
                        }

                        plateOffcutMatprofupdSBinldingList.FactorySave();

                        UpdateProgress();
                    }
                }

                // Runs for every group that finishes its phases, whichever phases applied to it.
                NormeLin.Base.Matprofupd.Matprofupd_Factory.UpdateForGroup(group.Key);
            }
        }
        #endregion
        #endregion

        #region Public Area
        //***************************************
        //            PUBLIC AREA
        //***************************************

        #region Methods
        //***************************************

        #region UpdatePeList
        public static void UpdatePeList(IEnumerable<int> pdeIdList, NormeLin.Base.Material.Material_Table materialTable = null, NormeLin.Base.Profile.Profile_Table profileTable = null, NormeLin.IDbTransactionManager transactionManager = null)
        {
            // Missing tables are loaded in full here, so callers outside OnRun can pass only the
            // id list and an optional transaction manager.
            if (materialTable == null) materialTable = NormeLin.Base.Material.Material_Factory.GetAll();
            if (profileTable == null) profileTable = NormeLin.Base.Profile.Profile_Factory.GetAll();

            // The database object uses the supplied transaction manager when one is given, and the
            // using block disposes it after the save.
            using (var db = new NormeLin.SP_Database(transactionManager))
            {
                var pceTable = NormeLin.Plm.Part.Part_Factory.GetByPdeIdList(pdeIdList: pdeIdList);
                var peTable = NormeLin.Plm.Production.Production_Entity_Factory.GetToUpdatePoids(pdeIdList: pdeIdList);

                NormeLin.Plm.Nestdet.Nestdet_Table nestDetTable = null;
                Dictionary<int, List<NormeLin.Plm.NestItem.NestItem_Row>> allNestItemDictionary = new Dictionary<int, List<NormeLin.Plm.NestItem.NestItem_Row>>();

                // In Nominal mode, bar weights come from nesting data rather than from geometry.
                // The bar ids are the PDE_KEY_1 values of the Bar entities, and they are used both
                // to fetch nest items and to fetch nest details with part weights.
                if (ValvoNia.Base.Param.FeedbackBarWeight == ValvoNia.Base.Enums.BarWeight.Nominal)
                {
                    var barNestItemTable = NormeLin.Plm.NestItem.NestItem_Factory.GetByBarIds(barIdList: peTable.Where(p => p.PDE_TYP.ToInt32(0) == (Int32)ValvoNia.Base.Enums.ProductionEntityType.Bar).Select(p => p.PDE_KEY_1.ToInt32(0)).ToHashSet());
                    nestDetTable = NormeLin.Plm.Nestdet.Nestdet_Factory.GetByNedIdListWithPartWeight(bradavanBarIds: peTable.Where(p => p.PDE_TYP.ToInt32(0) == (Int32)ValvoNia.Base.Enums.ProductionEntityType.Bar).Select(p => p.PDE_KEY_1.ToInt32(0)).ToHashSet());

                    // Groups the nest items by BAR_ID. For example, items on bars 7, 7 and 9 give
                    // the lists {7: two items, 9: one item}.
                    foreach (NormeLin.Plm.NestItem.NestItem_Row nestItem in barNestItemTable)
                    {
                        if (!allNestItemDictionary.ContainsKey(nestItem.BAR_ID.ToInt32(0)))
                            allNestItemDictionary.Add(nestItem.BAR_ID.ToInt32(0), new List<NormeLin.Plm.NestItem.NestItem_Row>());

                        allNestItemDictionary[nestItem.BAR_ID.ToInt32(0)].Add(nestItem);
                    }
                }

                // peTable is registered before any weights change, so every PDE_PDS assignment
                // below is saved at the end.
                db.Add(peTable);

                // Bars are handled first because the Pli sums below read the new bar weights.
                var barRowArray = peTable.SelectDataRows("[PDE_TYP] = " + ((Int32)ValvoNia.Base.Enums.ProductionEntityType.Bar).ToString());

                if (barRowArray != null)
                {
                    foreach (DataRow barRow in barRowArray)
                    {
                        var peRow = barRow.ToSpRow<NormeLin.Plm.Production.Production_Entity_Row>();

                        if (ValvoNia.Base.Param.FeedbackBarWeight == ValvoNia.Base.Enums.BarWeight.Nominal)
                        {
                            peRow.PDE_PDS = NormeLin.Plm.Production.ProductionEntity_Bar.GetPartWeight(allNestItemDictionary, nestDetTable, peRow.PDE_KEY_1.ToInt32(0));
                        }
                        else
                        {
                            // Outside Nominal mode, the weight comes from the profile's geometry
                            // with the bar's length, width and the material density. A bar without
                            // a material gets a density of 0.0.
                            var profileRow = profileTable.FindPrimaryKey(barRow["PRF_ID"]);

                            var density = barRow["MAT_ID"] == DBNull.Value ? 0.0 : materialTable.FindPrimaryKey(barRow["MAT_ID"]).MAT_DENS.ToDouble(0.0);

                            peRow.PDE_PDS = (float)profileRow.GetWeight(length: barRow["PDE_LEN"].ToDouble(0.0), width: barRow["PDE_WDT"].ToDouble(0.0), density: density);
                        }
                    }
                }

                // Each Pli weight is reset to 0 and then set to the sum of PDE_PDS over the rows
                // whose PDE_ID equals its PDE_KEY_1. For example, a referenced bar weighing 12.5
                // gives the Pli 12.5.
                var pliRowArray = peTable.SelectDataRows("[PDE_TYP] = " + ((Int32)ValvoNia.Base.Enums.ProductionEntityType.Pli).ToString());

                if (pliRowArray != null && pliRowArray.Length > 0)
                {
                    foreach (DataRow pliRow in pliRowArray)
                    {
                        pliRow["PDE_PDS"] = 0;
                        var barRowArray1 = peTable.SelectDataRows("[PDE_ID] = " + pliRow["PDE_KEY_1"].ToString());

                        foreach (DataRow barRow in barRowArray1)
                            pliRow["PDE_PDS"] = (object)(pliRow["PDE_PDS"].ToDouble(0.0) + barRow["PDE_PDS"].ToDouble(0.0));
                    }
                }

                // Part entities copy PCE_PDS from the part found through PDE_KEY_2. When no such
                // part is loaded, the row is reassigned its own current value.
                var pceRowArray = peTable.SelectDataRows("[PDE_TYP] = " + ((Int32)ValvoNia.Base.Enums.ProductionEntityType.Part).ToString());

                if (pceRowArray != null)
                {
                    foreach (DataRow pceRow in pceRowArray)
                    {
                        var peRow = pceRow.ToSpRow<NormeLin.Plm.Production.Production_Entity_Row>();
                        var pceInPeRow = pceTable.FindID(peRow.PDE_KEY_2.ToInt32(0));

                        if (pceInPeRow != null)
                            peRow.PDE_PDS = pceInPeRow.PCE_PDS;
                        else
                            peRow.PDE_PDS = pceRow["PDE_PDS"];
                    }
                }

                // Saves every production entity row in peTable, with the Bar, Pli and Part weights
                // set above.
                db.Save();
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
