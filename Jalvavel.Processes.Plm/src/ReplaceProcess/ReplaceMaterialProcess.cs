/*
 * Replaces one material with another across the PLM data. OnRun locks the parts and nestings that
 * use the old material and collects the ids of parts, production entities and plate offcuts still
 * tied to it. It then repoints material columns to the new id and recalculates whatever depends on
 * the material. UpdateStockArticleToReplace merges or moves stock articles. UpdateParts reloads
 * parts in batches of 50 and passes each row through RowWeightChanged. UpdatePEWeight and
 * UpdatePlateOffcut follow with their own batches of 50, and all helpers share the one transaction
 * manager committed at the end.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Product;
using NormeLin.Base.Profile;
using NormeLin.Base.StockArticle;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.ReplaceProcess;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.ReplaceProcess
{
    public class ReplaceMaterialProcess
      : ApplicationProcess<ReplaceArgs, ReplaceResult>, IReplaceMaterialProcess
    {
        /// <summary>
        /// Name and Text both return the class name, and Name is also given as the owner of both
        /// lock requests in OnRun.
        /// </summary>
        public override string Name => nameof(ReplaceMaterialProcess);

        public override string Text => nameof(ReplaceMaterialProcess);

        /// <inheritdoc/>
        public ReplaceMaterialProcess()
        {
            TradStatus = false;
        }

        protected override void OnRun(RunParam<ReplaceArgs, ReplaceResult> param)
        {
            if (param is null)
                throw new ArgumentNullException(nameof(param));
            if (param.Args is null)
                throw new ArgumentNullException(nameof(param.Args));
            // Identical old and new ids are rejected here, before any lookup, lock or write
            // happens.
            if (param.Args.OldId == param.Args.NewId)
                throw new ArgumentNullException(nameof(param.Args.OldId) + " == " + nameof(param.Args.NewId));

            // The result is created empty and is not filled anywhere further down this method.
            param.Result = new ReplaceResult();

            OnProgressChanged(-1, string.Empty);

            // Only the first row of each lookup is used, and both rows serve mainly for their
            // MAT_ID from here on.
            Material_Row oldMaterial = Material_Factory.GetById(param.Args.OldId).GetFirst();
            Material_Row newMaterial = Material_Factory.GetById(param.Args.NewId).GetFirst();

            // Supplies data (plate offcuts and stock articles) is touched only when the supplies
            // module is present and Param.StockLinkId is not positive.
            bool replaceInSupplies = ModuleManager.Manager.HaveModule(Features.SuppliesManagement)
                && !(Param.StockLinkId > 0);

            // Both lock requests are keyed by the old material id; the using disposes the manager
            // when the method leaves, including on exceptions.
            var lreqPart = new LockRequete("SpPart", Part_Factory.GetLockRequestFromMatId(oldMaterial.MAT_ID.ToInt32()), Name);
            var lreqNesting = new LockRequete("NewNesting", Nesting_Factory.GetLockRequestForItemWithMatId(oldMaterial.MAT_ID.ToInt32()), Name);
            using var lockM1 = new LockRequeteManager(lreqPart, lreqNesting);
            // When the lock cannot be taken, nothing is read or written and the method throws
            // instead.
            if (lockM1.SetLock())
            {
                // These ids are gathered before any material column is repointed, so they reflect
                // rows that still reference the old id; the later update steps work only from
                // these arrays. The offcut query gives only the material id, with the other
                // filters passed as -1.
                var newPartIds = Part_Factory.GetPartWithMaterial(oldMaterial.MAT_ID.ToInt32());
                var productionPEIds = Production_Entity_Factory.GetToUpdateWeightForMatId(oldMaterial.MAT_ID.ToInt32());
                var ploResult = PlateOffcut_Factory.GetPlateOffcuts(-1, -1, oldMaterial.MAT_ID.ToInt32(), -1, -1, -1);
                var ploIds = ploResult.Select(plt => plt.PLO_ID.ToInt32()).ToArray();

                // Every helper below receives db1, and Commit is reached only after all of them
                // have run; an exception on the way leaves without calling it.
                using var db1 = new DbTransactionManager(ConnexionManager.PlmMain);

                // The equivalence between the two materials is removed before they are merged.
                Equivalence_Factory.DeleteMaterialEquivalence(newMaterial.MAT_ID.ToInt32(), oldMaterial.MAT_ID.ToInt32());

                // Nesting and parts-machine MAT_ID columns are always repointed; the plate offcut
                // column joins the list only when supplies apply.
                var columns = new TableAndColumnCollection
                {
                    new TableAndColumn(Nesting_Factory.TABLE_NAME, nameof(Nesting_Entity.MAT_ID)),
                    new TableAndColumn(PartsMachine_Factory.TABLE_NAME, nameof(PartsMachine.MAT_ID))
                };

                if (replaceInSupplies)
                {
                    columns.Add(new TableAndColumn(PlateOffcut_Factory.TABLE_NAME, nameof(PlateOffcut.MAT_ID)));

                    // Stock articles are handled only when supplies apply and the caller asked for
                    // ReplaceInStock.
                    if (param.Args.ReplaceInStock)
                        UpdateStockArticleToReplace(db1, oldMaterial, newMaterial);
                }

                ConnexionManager.PlmMain.ReplaceItemByAnother(Material_Factory.TABLE_NAME, oldMaterial.MAT_ID.ToInt32(), newMaterial.MAT_ID.ToInt32(), columns);

                // Parts are recalculated from the ids collected before the repoint.
                UpdateParts(db1, newPartIds);

                OnProgressChanged(-1, string.Empty);

                UpdatePEWeight(db1, productionPEIds);

                OnProgressChanged(-1, string.Empty);

                // Offcut material ids are rewritten under the same condition that added their
                // column above.
                if (replaceInSupplies)
                    UpdatePlateOffcut(db1, ploIds, newMaterial.MAT_ID.ToInt32());

                OnProgressChanged(-1, string.Empty);

                db1.Commit();

                // The final report is 100, after Commit has returned.
                OnProgressChanged(100, string.Empty);
            }
            else
              throw new InvalidOperationException("Error in lock objects, they could be used by another user");
        }

        /// <summary>
        /// Remplace ou met à jour les articles de stock de l'ancienne matière
        /// </summary>
        /// <param name="dbTransactionManager"></param>
        /// <param name="oldMaterialRow"></param>
        /// <param name="newMaterialRow"></param>
        private void UpdateStockArticleToReplace(IDbTransactionManager dbTransactionManager, Material_Row oldMaterialRow, Material_Row newMaterialRow)
        {
            // stas holds the articles of the old material, and stas2 those of the new one.
            StockArticle_Table stas = StockArticle_Factory.GetByMaterialId(oldMaterialRow.MAT_ID.ToInt32());
            var stas2 = StockArticle_Factory.GetByMaterialId(newMaterialRow.MAT_ID.ToInt32());

            List<Tuple<int, int>> toReplace = new();
            List<StockArticle_Row> toDelete = new();

            if (stas is not null && stas.Any())
            {
                if (stas2 is not null && stas2.Any())
                {
                    // An old article matches a new one when thickness, length and linear weight
                    // are equal and its material id is swapped for the new one; values are
                    // compared as stored, fractional parts included.
                    var dims = new string[] { nameof(StockArticle_Row.STA_THI), nameof(StockArticle_Row.MAT_ID), nameof(StockArticle_Row.STA_LEN), nameof(StockArticle_Row.STA_WEI_ML) };

                    foreach (StockArticle_Row sta in stas)
                    {
                        List<string> filterRows = new();

                        for (int i = 0; i < dims.Length; i++)
                        {
                            string colName = dims[i];

                            // A DBNull value counts as 0, and positive values are written with the
                            // round-trip "R" format so fractions survive. Example: thickness 2.5,
                            // MAT_ID 7, length 6000, weight null with new id 12 gives "STA_THI =
                            // 2.5 AND MAT_ID = 12 AND STA_LEN = 6000 AND STA_WEI_ML = 0".
                            double newValue = sta[colName] is DBNull ? 0d : Convert.ToDouble(sta[colName], CultureInfo.InvariantCulture);

                            if (newValue > 0)
                            {
                                if (colName == nameof(StockArticle_Row.MAT_ID))
                                    newValue = newMaterialRow.MAT_ID.ToInt32();
                                filterRows.Add(colName + " = " + newValue.ToString("R", CultureInfo.InvariantCulture));
                            }
                            else
                                filterRows.Add(colName + " = 0");
                        }

                        if (filterRows.Count > 0)
                        {
                            DataRow[] findSta2 = stas2.SelectDataRows(string.Join(" AND ", filterRows));

                            // Only the first matching new article is used, paired as (old STA_ID,
                            // new STA_ID).
                            if (findSta2.Length > 0)
                                toReplace.Add(Tuple.Create(sta.STA_ID.ToInt32(), findSta2.First().ToSpRow<StockArticle_Row>().STA_ID.ToInt32()));
                            else
                                toDelete.Add(sta);
                        }
                    }
                }
                else
                    toDelete.AddRange(stas);
            }

            if (toDelete != null && toDelete.Any()
                ||
                toReplace != null && toReplace.Any())
            {
                using var spDB = new SP_Database(dbTransactionManager);

                if (toDelete is not null && toDelete.Any())
                {
                    // The whole old table is registered so that the edits made to toDelete rows
                    // are saved; matched rows stay unchanged in it.
                    spDB.Add(stas);
                    toDelete.ForEach(sta =>
                    {
                        sta.MAT_ID = newMaterialRow.MAT_ID.ToInt32();
                        // The name is rebuilt as profile name, new material name and, if present,
                        // treatment name. Example: "P1" with "M2" and treatment "T" gives "P1 M2
                        // T".
                        sta.STA_NAM = sta.PRF_NAM + " " + newMaterialRow.MAT_NAM;

                        if (!string.IsNullOrWhiteSpace(sta.TRT_NOM.ToStringValue()))
                            sta.STA_NAM += " " + sta.TRT_NOM;
                    });
                }

                if (toReplace is not null && toReplace.Any())
                {
                    // One replace command is queued per matched pair, then a single delete for all
                    // old ids of those pairs; the hash set drops duplicate ids. These run after
                    // the last table is saved.
                    foreach ((int keepSta, int replaceSta2) in toReplace)
                        spDB.dbcExecAfterLastTable.Add(StockArticle_Factory.GetReplaceCommand(keepSta, replaceSta2));
                    var hashStaIds = toReplace.Select(t => t.Item1).ToHashSet();
                    spDB.dbcExecAfterLastTable.Add(StockArticle_Factory.GetDeleteByIdsCommand(hashStaIds));
                }

                // One Save writes the renamed rows and runs the queued commands.
                spDB.Save();
            }
        }

        /// <summary>
        /// Update les rows de parts et les cad
        /// </summary>
        /// <param name="dbTransactionManager"></param>
        /// <param name="partIds"></param>
        private void UpdateParts(IDbTransactionManager dbTransactionManager, int[] partIds)
        {
            // nbProcessed counts rows across all batches and drives the percentage.
            ConcurrentBag<int> nbProcessed = new();

            int progress = 0;

            OnProgressChanged(0, Traduction.TradWord(nameof(NameGen._InProgress)));

            // Parts are handled 50 ids at a time; with no ids, only the initial progress report is
            // made.
            foreach (var bradavanId in partIds.SplitBy(50))
            {
                OnProgressChanged(-1, Traduction.TradWord(nameof(NameGen._InProgress)));
                using var spDB = new SP_Database(dbTransactionManager);
                var partTable = Part_Factory.GetByIdList(bradavanId.ToArray(), progress: false);
                spDB.Add(partTable);
                using (var _3dManager = new Cam3DPartTableManager(partTable))
                {
                    // The context is configured before Load, which reads the 3D data for the
                    // batch.
                    _3dManager.Context.Level = Cam3DUpdateLevel.Cad3DData;
                    _3dManager.Context.ToolingsSource = Cam3DUpdateToolingsSource.FromUser;
                    _3dManager.Context.Mode = NormeLin.Cam3DUpdateMode.UpdateStatIfNecessary;

                    _3dManager.Load();
                    OnProgressChanged(progress, Traduction.TradWord(nameof(NameGen._InProgress)));

                    foreach (var item in _3dManager.Rows)
                    {
                        RowWeightChanged(_3dManager, item);
                        nbProcessed.Add(item.PartRow.PCE_ID.ToInt32());
                        // The percentage is over all part ids, not the batch. Example: 120 ids
                        // with 60 rows processed gives 50.
                        progress = (int)Math.Round(((double)nbProcessed.Count / partIds.Length) * 100);
                        OnProgressChanged(progress, Traduction.TradWord(nameof(NameGen._InProgress)));
                    }
                    // The 3D update and the row save happen per batch, all inside the caller's
                    // transaction.
                    _3dManager.Update();
                    spDB.Save();
                }
                // Metadata of the batch table is cleared once the batch is saved.
                partTable.ClearMetaData();
            }
        }

        /// <summary>
        /// Update le poids du part row ainsi que le metadata du cad
        /// </summary>
        /// <param name="context"></param>
        /// <param name="rowManager"></param>
        private void RowWeightChanged(Cam3DPartTableManager context, Cam3DPartRowManager rowManager)
        {
            // Profile and material rows are found by primary key in the tables the Cam3D context
            // loaded, using the part's PRF_ID and MAT_ID.
            var profileRow = context.Context.GetTable(Cam3DUpdateContextSource.Profile).Rows.Find(rowManager.PartRow.PRF_ID).ToSpRow<Profile_Row>();

            var materialRow = context.Context.GetTable(Cam3DUpdateContextSource.Material).Rows.Find(rowManager.PartRow.MAT_ID).ToSpRow<Material_Row>();

            // Only tube cams are rebuilt from profile dimensions, part length, width and unit; the
            // regenerated contour is then copied into the part's 3D data.
            if (rowManager.Cam is CCam cam
                && cam.type == CamEntitee.tube)
            {
                cam.InitCam((IProfileDim)profileRow.ToProfileCam(), Convert.ToDouble(rowManager.PartRow.PCE_LEN), Convert.ToDouble(rowManager.PartRow.PCE_WDT), (Unite)Convert.ToInt32(rowManager.PartRow.PCE_UNI), false);
                cam.GenereContour(true);
                rowManager.PartRow.UpdateCam3DWithCam(cam, false);
            }

            // Net and gross weight are recomputed for every row, tube or not.
            rowManager.PartRow.UpdateNetAndGrossWeight(profileRow, materialRow, null, false);

            // The perimeter is recomputed only for tube-category profiles, and rows without a
            // profile are skipped.
            if (profileRow is not null
                && profileRow.PRF_CAT.ToString() == Part_Cat.TUBE)
            {
                rowManager.PartRow.CalcPerimetre();
            }
        }

        private void UpdatePEWeight(IDbTransactionManager dbTransactionManager, int[] productionEntityIds)
        {
            // A non-null manager must wrap an MS SQL connection, while a null manager passes this
            // check.
            if (dbTransactionManager != null && !(dbTransactionManager.Connection is ConnectionMsSql))
                throw new InvalidOperationException("This process need a non null ConnectionMsSql");

            OnProgressChanged(-1, Traduction.TradWord(nameof(NameGen.PE_UpdatingPE)));

            // Each batch of 50 ids is handed to UpdatePeList with the same transaction manager.
            foreach (var bradavanId in ListExtensions.SplitBy(productionEntityIds, 50))
                CheckWeightAreaProcess.UpdatePeList(bradavanId, null, null, dbTransactionManager);

            OnProgressChanged(100, Traduction.TradWord(nameof(NameGen.PE_UpdatingPE)));
        }

        private void UpdatePlateOffcut(IDbTransactionManager dbTransactionManager, int[] plateOffcutIds, int materialId)
        {
            // This is the same connection check as in UpdatePEWeight, needed because the
            // connection is cast below.
            if (dbTransactionManager != null && !(dbTransactionManager.Connection is ConnectionMsSql))
                throw new InvalidOperationException("This process need a non null ConnectionMsSql");

            OnProgressChanged(-1, Traduction.TradWord(nameof(NameGen.PI_UpdatePlateOffCutMaterialId)));


            foreach (var bradavanId in ListExtensions.SplitBy(plateOffcutIds, 50))
            {
                using SP_Database spDb = new(dbTransactionManager);
                var plts = PlateOffcut_Factory.GetByIds(bradavanId.ToHashSet(), (ConnectionMsSql)dbTransactionManager.Connection);
                spDb.Add(plts);
                // Every loaded offcut gets the new material id, and each batch is saved on its own
                // within the transaction.
                foreach (PlateOffcut_Row plt in plts)
                    plt.MAT_ID = materialId;

                spDb.Save();
            }
            OnProgressChanged(100, Traduction.TradWord(nameof(NameGen.PI_UpdatePlateOffCutMaterialId)));
        }
    }
}
