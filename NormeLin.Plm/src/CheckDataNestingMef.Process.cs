using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.Booking;
using NormeLin.Base.Pallet_Nesting;
using NormeLin.Base.Pallet_PartsStack;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fab_Error;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Feedback.Fabdet_Monitor;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback.LinkFabdetMonitor;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nesting_Gap;
using NormeLin.Plm.Nesting_Status_Evol;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Production;
using NormeLin.Plm.SubAssembly;
using DataRow = System.Data.DataRow;

namespace NormeLin.Plm
{
    public partial class CheckDataNestingMef
    {
        
        /// <summary>
        /// Works mainly on fields shared with the rest of the partial class. It reads prmMefId,
        /// onlyCheck, selectedNstId, nestingManager and isManageMobilite, and assigns nestingTable,
        /// nestdetTable, partTable, evtArgs and several lazily loaded tables. Nothing reaches the
        /// database until the single Database.Save near the end, so any exception thrown before it
        /// leaves the stored data as it was.
        /// </summary>
        public void Process()
        {
            // Declared outside the try so that the finally block can dispose it. It stays null
            // when nestdetTable already has a table manager, so only a manager created by this
            // call is disposed here.
            Cam3DNestdetTableManager tableManager = null;
            // Set only after NumrefBar has been subscribed to
            // nestBarTable.OnAfterInsertRowInDatabase, so that the finally block unsubscribes
            // exactly when a subscription was made.
            bool numrefBarAttached = false;
            try
            {
                // Becomes true only in the onlyCheck branch, when a selected stock exists and the
                // rebuilt view shows changes. It then suppresses GestionT, the accept-order
                // command, pallet and nesting cleanup, the LMF_MOD reset, the export event and the
                // save.
                bool lloNotCreateBundle = false;
                // Cleared so that export arguments left from an earlier call do not make this save
                // subscribe or unsubscribe OnSaveOk, or raise BeforeExportTable.
                evtArgs = null;
                
                Database.Add(FabdetTable);
                // The self-dependency ties FAS_ID of a fabdet row to LMF_ID of another row in the
                // same table, so Database knows how rows of this table relate to one another when
                // it saves.
                Database.AddDependency(fabdetTable, new[] { "FAS_ID" }, fabdetTable, new[] { "LMF_ID" }, "FABDET_FABDET");

                // These locals are filled only when their branch runs and stay null otherwise.
                // Later code tests subAssemblyVirtualTable, fabdetErrorTable and
                // tmpOptimizeCuttingViewTable for null to decide which work to do.
                NormeLin.Plm.LinearNesting.GestionT gestionT = null;
                NormeLin.Plm.Fabdet.Fabdet_Table fabdetErrorTable = null;
                NormeLin.Plm.SubAssembly.SubAssembly_Table subAssemblyVirtualTable = null;
                NormeLin.Plm.KeyAss.KeyAss_Table keyAssTableVirtual = null;
                NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable tmpOptimizeCuttingViewTable = null;

                // Holds the PRE_ID of every virtual sub-assembly row removed while deleting fabdet
                // rows, without duplicates. A deleted child whose PCE_ID appears here gives its
                // quantity back to its parent row.
                var subAssemblyPreIds = new List<int>();
                // Filled during the treatment check of added rows with every positive BDL_ID met,
                // once each. The bundle pass after bar recalculation then refreshes TRT_ID for
                // exactly these bundles.
                var bundleIds = new List<int>();

                nestingTable = Nesting.Nesting_Factory.GetByMefId(prmMefId);

                nestdetTable = Nestdet.Nestdet_Factory.GetByMefIdWithQtyUse(prmMefId);
                
                // The many PCE_ID filters below run against this index.
                nestdetTable.AddIndex(new string[] { "PCE_ID" });
                nestdetTable.MetaDataManager.MaxCount = 400;
                
                // A Cam3D manager is built only when the table has none, with its level and mode
                // set before Load. The local reference lets the finally block dispose it.
                if (!nestdetTable.Managers.HaveTableManager())
                {
                    tableManager = new Cam3DNestdetTableManager(nestdetTable);
                    tableManager.Context.Level = Cam3DUpdateLevel.InstanceNesting;
                    tableManager.Context.Mode = Cam3DUpdateMode.ByOperation;
                    tableManager.Load();
                }

                // Includes virtual parts. The table is only registered with Database in the
                // sub-assembly branch, but it is also read by the stock-managed bar check and
                // handed to GestionT.
                partTable = Part.Part_Factory.GetForMefIdWithvVirtualPart(prmMefId);

                Database.Add(nestingTable);
                Database.Add(nestdetTable);
                // The dependency from NES_ID of the details to NES_ID of the nestings lets
                // Database order the two tables when it saves.
                Database.AddDependency(nestdetTable, new[] { "NES_ID" }, nestingTable, new[] { "NES_ID" }, "NESTDET_NESTING");

                // Last-seen keys used to skip repeated lookups for consecutive rows of the same
                // piece. The value -1 marks that no row has been seen yet.
                int lintDwgId = -1;
                int lintAssId = -1;
                int lintPceId = -1;

                // The equivalence table is preloaded only when Core.Base.Param.EquivNuance is
                // false. The material check calls LoadEquivalenceTable again and filters the table
                // it returns when Param.EquivNuance is true.
                if (Core.Base.Param.EquivNuance == false)
                    LoadEquivalenceTable();

                // Loaded here as well as in the material check, which calls
                // LoadMaterialEqualityTable again and then reads the materialEquality field.
                LoadMaterialEqualityTable();

                // Rows with these three flag values, sorted by PCE_ID, are handed one by one to
                // ProcessInsertedFabdetRow before any deletion is handled. The values are used
                // exactly as written.
                DataRow[] insertedRows = fabdetTable.SelectDataRows("LMF_MOD=" + 1 + " AND FAS_ID=" + 3 + " AND LAN_ID=" + 4, "PCE_ID");
                if (insertedRows != null)
                {
                    foreach (DataRow dataRow in insertedRows)
                    {
                        ProcessInsertedFabdetRow(dataRow);
                    }
                }

                // lignes supprimées de la fabrication
                DataRow[] deletedRows = fabdetTable.SelectDataRows("LMF_MOD=" + 2, "PCE_ID");
                if (deletedRows.Length != 0)
                {
                    // The virtual sub-assembly and key-assembly tables are loaded only when some
                    // project row has COM_SUB_ASSEMBLY=1. Otherwise subAssemblyVirtualTable stays
                    // null, and the deletion passes skip both the sub-assembly cleanup and the
                    // quantity given back to parents.
                    if (GetProjectTable().SelectDataRows("COM_SUB_ASSEMBLY=1").Length != 0)
                    {
                        subAssemblyVirtualTable = SubAssembly_Factory.GetVirtualForMefId(prmMefId);
                        subAssemblyVirtualTable.DeleteItem = true;
                        keyAssTableVirtual = KeyAss_Factory.GetVirtualForMefId(prmMefId);
                        KeyAss_Factory.SetPartViewCommand(true);
                        Database.Add(partTable);
                        Database.Add(subAssemblyVirtualTable);
                        Database.AddDependency(subAssemblyVirtualTable, new[] { "PRE_ID" }, partTable, new[] { "PCE_ID" }, "SUBASSEMBLY_PART");
                        Database.Add(keyAssTableVirtual);
                        Database.AddDependency(keyAssTableVirtual, new[] { "PCE_ID" }, partTable, new[] { "PCE_ID" }, "KEYASS_PART");
                        // The parent-to-child link between nesting details, through NED_ID_PARENT
                        // and NED_ID, is registered only in this branch.
                        Database.AddDependency(nestdetTable, new[] { "NED_ID_PARENT" }, nestdetTable, new[] { "NED_ID" }, "NESTDET_NESTDET");

                        // Each deleted row can pull in further fabdet rows through
                        // GetLinkedFabdetIds. Those rows are flagged LMF_MOD=2 so that the two
                        // passes below delete them as well, because each pass selects its rows
                        // again after this marking. Every returned id must exist in fabdetTable,
                        // since the FindPrimaryKey result is used without a null check.
                        var linkedFabdetIds = new List<int>();
                        foreach (DataRow deletedRow in deletedRows)
                        {
                            foreach (int linkedId in GetLinkedFabdetIds(deletedRow["LMF_ID"].ToInt32(0)))
                                linkedFabdetIds.Add(linkedId);
                        }

                        foreach (int linkedId in linkedFabdetIds)
                            fabdetTable.FindPrimaryKey(linkedId).LMF_MOD = 2;
                    }

                    // Resets the last-seen keys so that the expression lookup in the deletion
                    // passes starts fresh.
                    lintPceId = -1;
                    lintAssId = -1;
                    lintDwgId = -1;

                    // Carries over from row to row. It is recomputed only when the key test below
                    // fires and the piece has nesting details, so other rows reuse the previous
                    // value.
                    string strExpExeNes = string.Empty;
                    Processing_Fabdet_Table processingFabdetTable = null;
                    Fabdet_Monitor_Table fabdetMonitorTable = null;
                    LinkFabdetMonitor_Table linkFabdetMonitorTable = null;

                    // Error rows are loaded whenever rows are deleted. Each deleted fabdet row's
                    // errors are removed before the row itself.
                    Fab_Error_Table fab_Error = Fab_Error_Factory.GetByMefId(prmMefId);
                    Database.Add(fab_Error);
                    Database.AddDependency(fab_Error, new[] { "LMF_ID" }, fabdetTable, new[] { "LMF_ID" }, "FAB_ERROR_FABDET");

                    // The processing, monitor and monitor-link tables exist only with the
                    // ProductionManager module. Without it they stay null and the per-row cleanup
                    // skips them. The link table is loaded together with the monitor table, so it
                    // is present whenever the monitor table is.
                    if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                    {
                        processingFabdetTable = Processing_Fabdet_Factory.GetByMefId(prmMefId);
                        processingFabdetTable.FastSvg = true;
                        Database.Add(processingFabdetTable);
                        Database.AddDependency(processingFabdetTable, new[] { "LMF_ID" }, fabdetTable, new[] { "LMF_ID" }, "PROCESSING_FABDET_FABDET");
                        fabdetMonitorTable = Fabdet_Monitor_Factory.GetFabdetMonitorForMefId(prmMefId);
                        Database.Add(fabdetMonitorTable);
                        Database.AddDependency(fabdetMonitorTable, new[] { "LMF_ID" }, fabdetTable, new[] { "LMF_ID" }, "FABDET_MONITOR_FABDET");
                        linkFabdetMonitorTable = LinkFabdetMonitor_Factory.GetByMefId(prmMefId);
                        Database.Add(linkFabdetMonitorTable);
                        Database.AddDependency(linkFabdetMonitorTable, new[] { "LMM_ID" }, fabdetMonitorTable, new[] { "LMM_ID" }, "LINK_FABDET_MONITOR");
                    }

                    // d'abord les lignes enfants, ensuite les lignes parents
                    for (int pass = 0; pass < 2; pass++)
                    {
                        // Pass 0 takes rows that have a RAT_LMF_ID and pass 1 the rest, so a child
                        // is handled while its parent is still in the table. This matters because
                        // the child's quantity can be added to the parent found through
                        // FindPrimaryKey.
                        string parentFilter = pass == 0 ? " AND RAT_LMF_ID IS NOT NULL" : " AND RAT_LMF_ID IS NULL";
                        DataRow[] rowsToDelete = fabdetTable.SelectDataRows("LMF_MOD=" + 2 + parentFilter, "PCE_ID");

                        // Walks the selected array from its end, so rows are visited in descending
                        // PCE_ID order. Removing rows from the table does not change the array
                        // being walked.
                        for (int index = rowsToDelete.Length - 1; index >= 0; index--)
                        {
                            Fabdet_Row row1 = rowsToDelete[index].ToSpRow<Fabdet_Row>();

                            if (row1.RAT_LMF_ID != DBNull.Value)
                            {
                                var parentReally = fabdetTable.FindPrimaryKey(row1.RAT_LMF_ID);
                                if (parentReally != null)
                                {
                                    // The quantity goes back to the parent only when the child's
                                    // piece is a sub-assembly, either already recorded in
                                    // subAssemblyPreIds or found as a PRE_ID in the virtual table.
                                    // For example, a parent with LMF_QTY 5 and a deleted child
                                    // with 2 ends with 7.
                                    var containsInSubAssemblyList = subAssemblyPreIds.IndexOf(row1.PCE_ID.ToInt32(0)) >= 0;
                                    if (!containsInSubAssemblyList && subAssemblyVirtualTable != null)
                                    {
                                        var filterSubassemblyDelete = subAssemblyVirtualTable.SelectDataRows("PRE_ID=" + row1.PCE_ID.ToInt32(0));
                                        containsInSubAssemblyList = filterSubassemblyDelete != null && filterSubassemblyDelete.Length != 0;
                                    }

                                    if (containsInSubAssemblyList)
                                    {
                                        parentReally.LMF_QTY = parentReally.LMF_QTY.ToInt32(0) + row1.LMF_QTY.ToInt32(0);
                                    }
                                }
                            }

                            // A new lookup happens when the piece, assembly or drawing differs
                            // from the last row, or when the row has FAS_ID or LAN_ID set. Only
                            // the first nesting detail of the piece is passed to GetExpExeNes.
                            if (row1.PCE_ID.ToInt32(0) != lintPceId || row1.ASS_ID.ToInt32(0) != lintAssId ||
                                row1.DWG_ID.ToInt32(0) != lintDwgId || row1.FAS_ID != DBNull.Value ||
                                row1.LAN_ID != DBNull.Value)
                            {
                                lintDwgId = row1.DWG_ID.ToInt32(0);
                                lintAssId = row1.ASS_ID.ToInt32(0);
                                lintPceId = row1.PCE_ID.ToInt32(0);

                                var rows = nestdetTable.SelectDataRows("PCE_ID=" + lintPceId);
                                if (rows != null && rows.Length != 0)
                                {
                                    var rowi = rows[0].ToSpRow<Nestdet_Row>();
                                    strExpExeNes = GetExpExeNes(rowi, row1);
                                }
                            }

                            // A non-blank expression means the deleted quantity has to be taken
                            // out of the pre-assembly sub-group. Missing KEYDI, KEYRI and PREASSI
                            // ids are passed as -1, and listNestdetSolrozo collects what the call
                            // adds.
                            if (!string.IsNullOrWhiteSpace(strExpExeNes))
                                PreAssemblageInSubGroup(row1.LMF_QTY.ToInt32(0), strExpExeNes, prmMefId, Database, row1.KEYDI_ID.ToInt32(-1), row1.KEYRI_ID.ToInt32(-1), row1.PREASSI_ID.ToInt32(-1), listNestdetSolrozo);

                            // Every virtual sub-assembly row and key-assembly row of the piece is
                            // removed. Each removed sub-assembly's PRE_ID is remembered first, so
                            // later deleted children of it give their quantity back.
                            if (subAssemblyVirtualTable != null)
                            {
                                DataRow[] subAssemblyRows = subAssemblyVirtualTable.SelectDataRows("PCE_ID=" + row1.PCE_ID);
                                if (subAssemblyRows != null)
                                {
                                    foreach (DataRow subAssemblyDataRow in subAssemblyRows)
                                    {
                                        SubAssembly_Row subAssemblyRow = subAssemblyDataRow.ToSpRow<SubAssembly_Row>();
                                        if (subAssemblyRow != null)
                                        {
                                            if (subAssemblyPreIds.IndexOf(subAssemblyRow.PRE_ID.ToInt32(0)) < 0)
                                                subAssemblyPreIds.Add(subAssemblyRow.PRE_ID.ToInt32(0));
                                            subAssemblyVirtualTable.Remove(subAssemblyRow);
                                        }
                                    }
                                }

                                DataRow[] keyAssRows = keyAssTableVirtual.SelectDataRows("PCE_ID=" + row1.PCE_ID);
                                if (keyAssRows != null)
                                {
                                    foreach (DataRow keyAssDataRow in keyAssRows)
                                    {
                                        KeyAss_Row keyAssRow = keyAssDataRow.ToSpRow<KeyAss_Row>();
                                        if (keyAssRow != null)
                                            keyAssTableVirtual.Remove(keyAssRow);
                                    }
                                }
                            }

                            if (processingFabdetTable != null)
                            {
                                // Scans every processing row from its end, so RemoveAt never
                                // shifts an index that has not been visited yet.
                                for (int processingIndex = processingFabdetTable.Count - 1; processingIndex >= 0; processingIndex--)
                                {
                                    if (processingFabdetTable[processingIndex].LMF_ID.ToInt32(0) == row1.LMF_ID.ToInt32(0))
                                        processingFabdetTable.RemoveAt(processingIndex);
                                }
                            }

                            if (fabdetMonitorTable != null)
                            {
                                // Each monitor row of the fabdet row is removed after its link
                                // rows sharing the same LMM_ID, so no link is left pointing at a
                                // removed monitor.
                                DataRow[] monitorRows = fabdetMonitorTable.SelectDataRows(string.Format("LMF_ID={0}", row1.LMF_ID));
                                if (monitorRows != null)
                                {
                                    foreach (DataRow monitorDataRow in monitorRows)
                                    {
                                        Fabdet_Monitor_Row monitorRow = monitorDataRow.ToSpRow<Fabdet_Monitor_Row>();
                                        if (monitorRow != null)
                                        {
                                            DataRow[] linkRows = linkFabdetMonitorTable.SelectDataRows(string.Format("LMM_ID={0}", monitorRow.LMM_ID));
                                            if (linkRows != null)
                                            {
                                                foreach (DataRow linkRow in linkRows)
                                                    linkFabdetMonitorTable.Remove(linkRow.ToSpRow<LinkFabdetMonitor_Row>());
                                            }

                                            fabdetMonitorTable.Remove(monitorRow);
                                        }
                                    }
                                }
                            }

                            // Traitement des erreurs dans fabdet
                            if (fab_Error != null)
                            {
                                var rowErrors = fab_Error.SelectDataRows(string.Format("LMF_ID={0}", row1.LMF_ID));
                                if (rowErrors != null)
                                {
                                    foreach (DataRow errorDataRow in rowErrors)
                                    {
                                        Fab_Error_Row rowError = errorDataRow.ToSpRow<Fab_Error_Row>();
                                        if (rowError == null)
                                            continue;

                                        // The error-line table is loaded only the first time a
                                        // deleted row actually has an error. It is then registered
                                        // once with Database, tied through FER_ID.
                                        if (fabdetErrorTable == null)
                                        {
                                            fabdetErrorTable = Fabdet_Factory.GetFabDetError(prmMefId);
                                            Database.Add(fabdetErrorTable);
                                            Database.AddDependency(fabdetErrorTable, new string[] { "FER_ID" }, fab_Error, new string[] { "FER_ID" }, "FABDET_FAB_ERROR");
                                        }

                                        if (fabdetErrorTable != null)
                                        {
                                            // Every fabdet row still referencing the error gets
                                            // FER_ID set to null before the error row itself is
                                            // removed.
                                            DataRow[] tabFitab = fabdetErrorTable.SelectDataRows(string.Format("FER_ID={0}", rowError.FER_ID));
                                            for (var j = 0; j < tabFitab.Length; j++)
                                            {
                                                Fabdet_Row row = tabFitab[j].ToSpRow<Fabdet_Row>();
                                                if (row != null)
                                                    row.FER_ID = DBNull.Value;
                                            }
                                        }

                                        fab_Error.Remove(rowError);
                                    }
                                }
                            }

                            // The fabdet row is removed last, after everything that depended on
                            // it.
                            fabdetTable.Remove(row1);
                        }
                    }
                }

                // lignes ajoutées à la fabrication
                lintPceId = -1;
                // Rows with LMF_MOD=1 and LAN_ID=4, sorted by PCE_ID, so the rows of one piece are
                // consecutive. The per-piece work runs once, for the first row of each piece, and
                // uses that row's WAT_ID, PNT_ID, TRT_ID, MAT_ID, PRF_ID and PRU_ID.
                DataRow[] newRows = fabdetTable.SelectDataRows("LMF_MOD=" + 1 + " AND LAN_ID=" + 4, "PCE_ID");
                if (newRows != null)
                {
                    foreach (DataRow fabdetRow in newRows)
                    {
                        // Recomputed for every row. When LoadProducedBarTable returns a table, the
                        // produced-bar test below reads the producedBarTable field.
                        bool hasProducedBars = false;
                        if (LoadProducedBarTable() != null)
                            hasProducedBars = true;

                        if (fabdetRow["PCE_ID"].ToInt32(0) != lintPceId)
                        {
                            lintPceId = fabdetRow["PCE_ID"].ToInt32(0);

                            // Every nesting detail of the piece is flagged NED_MOD=1. A
                            // workstation that is set is kept only when the pair of WAT_ID and
                            // WS_ID exists. Otherwise it is replaced by the first workstation of
                            // that WAT_ID, or cleared when there is none or the row has no WAT_ID.
                            DataRow[] nestdetDataRows = nestdetTable.SelectDataRows("PCE_ID=" + lintPceId);
                            if (nestdetDataRows != null)
                            {
                                foreach (DataRow nestdetDataRow in nestdetDataRows)
                                {
                                    nestdetDataRow["NED_MOD"] = 1;
                                    if (nestdetDataRow["WS_ID"] != DBNull.Value)
                                    {
                                        if (fabdetRow["WAT_ID"] != DBNull.Value)
                                        {
                                            DataRow[] workstations = GetWorkstationTable().Select("WAT_ID=" + fabdetRow["WAT_ID"] + " AND WS_ID=" + nestdetDataRow["WS_ID"]);
                                            if (workstations != null && workstations.Length == 0)
                                            {
                                                DataRow[] defaultWorkstations = GetWorkstationTable().Select("WAT_ID=" + fabdetRow["WAT_ID"]);
                                                if (defaultWorkstations.Length != 0)
                                                    nestdetDataRow["WS_ID"] = defaultWorkstations[0]["WS_ID"];
                                                else
                                                    nestdetDataRow["WS_ID"] = DBNull.Value;
                                            }
                                        }
                                        else
                                        {
                                            nestdetDataRow["WS_ID"] = DBNull.Value;
                                        }
                                    }
                                }
                            }

                            // State shared by the nest items of one piece. Items are sorted by
                            // BAR_ID and the checks run only for the first item of each bar, so
                            // every later item on that bar reuses its keepItem result.
                            int lastBarId = -1;
                            NestBar_Row nestBarRow = null;
                            bool keepItem = true;
                            bool barProduced = false;
                            // When the piece is pre-assembled, its items on any bar that is not
                            // produced are dropped, and its nesting details are merged onto the
                            // main nesting afterwards.
                            bool isPreAssembled = Param.bPreAssemblage && IsPreAssembled(lintPceId);

                            DataRow[] nestItemRows = GetNestItemTable().SelectDataRows("PCE_ID=" + lintPceId, "BAR_ID");
                            if (nestItemRows != null)
                            {
                                foreach (DataRow nestItemRow in nestItemRows)
                                {
                                    if (nestItemRow["BAR_ID"].ToInt32(0) != lastBarId)
                                    {
                                        lastBarId = nestItemRow["BAR_ID"].ToInt32(0);
                                        keepItem = true;
                                        // Climbs from the item's bar to a bar carrying stock.
                                        // While the bar has no NST_ID, it moves to the bar of the
                                        // item whose BAR_ID_ORIG is the current bar, and throws
                                        // when there is none. For example, bar 12 has no stock and
                                        // an item with BAR_ID_ORIG=12 sits on bar 7, which has
                                        // stock, so every check then uses bar 7.
                                        nestBarRow = GetNestBarTable().FindPrimaryKey(nestItemRow["BAR_ID"]);

                                        // remontée jusqu'à la barre qui porte le stock
                                        while (nestBarRow != null && nestBarRow.NST_ID == DBNull.Value)
                                        {
                                            DataRow[] sourceItems = nestItemTable.SelectDataRows("BAR_ID_ORIG=" + nestBarRow.BAR_ID);
                                            if (sourceItems == null || sourceItems.Length == 0)
                                                throw new Exception("Stock introuvable pour la barre " + nestBarRow.BAR_ID + ".");

                                            nestBarRow = GetNestBarTable().FindPrimaryKey(sourceItems[0]["BAR_ID"]);
                                        }

                                        // Tested on lastBarId, the item's own bar, not on the
                                        // stock bar reached by the climb. On a produced bar none
                                        // of the checks run and keepItem stays true, so its items
                                        // are never removed.
                                        if (hasProducedBars)
                                            barProduced = producedBarTable.Select(string.Format("BAR_ID={0}", lastBarId)).Length != 0;

                                        if (!barProduced)
                                        {
                                            // With NAC_ID 2 the flag is raised to 1 only from 0,
                                            // and other values are kept. Any other NAC_ID forces
                                            // 1. For example, NAC_ID 2 with a flag of 3 stays 3,
                                            // while NAC_ID 1 with 3 becomes 1. Only bars whose
                                            // flag equals 1 are later examined for deletion.
                                            if (nestBarRow["NAC_ID"].ToInt32(0) == 2)
                                            {
                                                if (nestBarRow.BAR_NEED_RECALC.ToInt32(0) == 0)
                                                    nestBarRow.BAR_NEED_RECALC = 1;
                                            }
                                            else
                                            {
                                                nestBarRow.BAR_NEED_RECALC = 1;
                                            }

                                            if (keepItem && isPreAssembled)
                                                keepItem = false;

                                            // A piece without a part-process row cannot stay on a
                                            // bar that is not produced.
                                            if (GetPartProcessTable().FindPrimaryKey(lintPceId) == null)
                                                keepItem = false;

                                            // contrôle du poste
                                            if (keepItem && nestBarRow.WS_ID != DBNull.Value)
                                            {
                                                // A bar with a workstation keeps the item only when
                                                // the fabdet row's WAT_ID and the bar's WS_ID form
                                                // an existing workstation pair. A row without WAT_ID
                                                // is always rejected here, and bars without WS_ID
                                                // skip this check.
                                                if (fabdetRow["WAT_ID"] != DBNull.Value)
                                                {
                                                    DataRow[] barWorkstations = GetWorkstationTable().Select("WAT_ID=" + fabdetRow["WAT_ID"] + " AND WS_ID=" + nestBarRow.WS_ID);
                                                    if (barWorkstations == null || barWorkstations.Length == 0)
                                                        keepItem = false;
                                                }
                                                else
                                                {
                                                    keepItem = false;
                                                }
                                            }

                                            // contrôle de la peinture
                                            if (keepItem && nestBarRow["NAC_ID"].ToInt32(0) == 1 && Param.MebRegroupPainting)
                                            {
                                                // Runs only for NAC_ID 1 with MebRegroupPainting.
                                                // CheckPainting receives the row's PNT_ID, or -1
                                                // when it is null, and fills paintBarIds. More than
                                                // one collected id rejects the item even when
                                                // CheckPainting returned true.
                                                var paintBarIds = new List<int>();
                                                keepItem = CheckPainting(nestBarRow.BAR_ID.ToInt32(0), fabdetRow["PNT_ID"].ToInt32(-1), ref paintBarIds);
                                                if (keepItem && paintBarIds.Count > 1)
                                                    keepItem = false;
                                            }

                                            // contrôle du traitement
                                            if (keepItem && nestBarRow["NAC_ID"].ToInt32(0) == 1 &&
                                                (Param.MebRegroupTreatment || Param.MebTreatmentBeforeCut))
                                            {
                                                // Works like the painting check, using TRT_ID and
                                                // treatmentBarIds. The bar's bundle is recorded
                                                // whenever this check runs, whatever its result, so
                                                // the bundle's treatment is refreshed later.
                                                var treatmentBarIds = new List<int>();
                                                keepItem = CheckTreatment(nestBarRow.BAR_ID.ToInt32(0), fabdetRow["TRT_ID"].ToInt32(-1), ref treatmentBarIds);
                                                if (keepItem && treatmentBarIds.Count > 1)
                                                    keepItem = false;

                                                if (nestBarRow.BDL_ID.ToInt32(0) > 0 && bundleIds.IndexOf(nestBarRow.BDL_ID.ToInt32(0)) < 0)
                                                    bundleIds.Add(nestBarRow.BDL_ID.ToInt32(0));
                                            }

                                            // With MebDistinctTreatment, the stock's TRT_ID must
                                            // equal the row's, with null read as -1 on both sides.
                                            // With MebTreatmentBeforeCut as well, any treated
                                            // stock is rejected. For example, stock TRT_ID 5 and
                                            // row TRT_ID 5 passes the first test but fails when
                                            // treatment must come before cutting.
                                            if (keepItem && nestBarRow["NAC_ID"].ToInt32(0) == 1 && Param.MebDistinctTreatment &&
                                                nestBarRow.NST_ID != DBNull.Value)
                                            {
                                                Neststk_Row treatmentStockRow = GetNeststkTable().FindPrimaryKey(nestBarRow.NST_ID);
                                                if (treatmentStockRow != null)
                                                {
                                                    if (treatmentStockRow.TRT_ID.ToInt32(-1) != fabdetRow["TRT_ID"].ToInt32(-1) ||
                                                        (Param.MebTreatmentBeforeCut && treatmentStockRow.TRT_ID.ToInt32(-1) != -1))
                                                        keepItem = false;
                                                }
                                            }

                                            // contrôle de la matière
                                            var materialIds = new List<int>();
                                            if (keepItem)
                                            {
                                                // The material rule applies to NAC_ID 1 when
                                                // MebDistinctMaterial is set and to NAC_ID 2 when
                                                // MetDistinctMaterial is set. The accepted materials
                                                // are the row's MAT_ID plus any MAT_ID_SUBST of the
                                                // item's nesting detail.
                                                bool distinctMaterial;
                                                if (nestBarRow["NAC_ID"].ToInt32(0) == 1 && Param.MebDistinctMaterial)
                                                    distinctMaterial = true;
                                                else
                                                    distinctMaterial = nestBarRow["NAC_ID"].ToInt32(0) == 2 && Param.MetDistinctMaterial;

                                                if (distinctMaterial && nestBarRow.NST_ID != DBNull.Value)
                                                {
                                                    Neststk_Row materialStockRow = GetNeststkTable().FindPrimaryKey(nestBarRow.NST_ID);
                                                    materialIds.Add(fabdetRow["MAT_ID"].ToInt32(-1));

                                                    if (materialStockRow != null)
                                                    {
                                                        Nestdet_Row substNestdet = nestdetTable.FindById(nestItemRow["NED_ID"].ToInt32(0));
                                                        if (substNestdet != null && !substNestdet["MAT_ID_SUBST"].IsNullOrDbNull())
                                                            materialIds.Add(substNestdet["MAT_ID_SUBST"].ToInt32(-1));

                                                        // For example, row material 10 with substitute 11 on
                                                        // stock of material 11 is accepted. Otherwise, with
                                                        // EquivNuance, the project must have COM_MAT_EQUIV=1
                                                        // and the equivalence table must hold a row mapping
                                                        // one of the accepted materials to the stock
                                                        // material.
                                                        if (!materialIds.Contains(materialStockRow.MAT_ID.ToInt32(-1)))
                                                        {
                                                            if (!Param.EquivNuance)
                                                            {
                                                                keepItem = false;
                                                            }
                                                            else
                                                            {
                                                                var projectRow = GetProjectTable().FindPrimaryKey(fabdetRow["PRU_ID"]);
                                                                if (projectRow != null && projectRow.COM_MAT_EQUIV.ToInt32(0) == 1)
                                                                {
                                                                    DataRow[] result = LoadEquivalenceTable().SelectDataRows(
                                                                        "MAT_ID in (" + string.Join(",", materialIds) + ") AND MAT_ID_EQU = " +
                                                                        materialStockRow.MAT_ID.ToInt32(-1));
                                                                    keepItem = result != null && result.Length != 0;
                                                                }
                                                                else
                                                                {
                                                                    keepItem = false;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // A final chance through the material-equality
                                                    // table: the item is accepted when any accepted
                                                    // material has an equality whose BradavanMaterialId
                                                    // list contains the stock material. The loop stops
                                                    // at the first match, and a material without an
                                                    // equality leaves keepItem false.
                                                    if (!keepItem)
                                                    {
                                                        if (LoadMaterialEqualityTable() != null && materialEquality.MaterialEqualityTable.Count > 0)
                                                        {
                                                            foreach (int materialId in materialIds)
                                                            {
                                                                var equality = materialEquality.Find(materialId);
                                                                if (equality != null)
                                                                    keepItem = equality.BradavanMaterialId.IndexOf(materialStockRow.MAT_ID.ToInt32(-1)) >= 0;

                                                                if (keepItem)
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }

                                                // On a rejected NAC_ID 2 bar the flag is set on the
                                                // piece's first nest item, not necessarily on the
                                                // item being checked.
                                                if (!keepItem && nestBarRow["NAC_ID"].ToInt32(0) == 2)
                                                    nestItemRows[0].ToSpRow().Tag = true;
                                            }

                                            // contrôle du profil
                                            if (keepItem && nestBarRow.NST_ID != DBNull.Value)
                                            {
                                                // The profile is checked only when the bar has
                                                // stock. The row's PRF_ID is replaced by the item's
                                                // PRF_ID_SUBST when one is present, and identical
                                                // profiles pass without further checks.
                                                Neststk_Row nestDorrevikRow = GetNeststkTable().FindPrimaryKey(nestBarRow.NST_ID);
                                                if (nestDorrevikRow != null)
                                                {
                                                    int prfId = fabdetRow["PRF_ID"].ToInt32(-1);
                                                    Nestdet_Row profileNestdet = nestdetTable.FindById(nestItemRow["NED_ID"].ToInt32(0));
                                                    if (profileNestdet != null && !profileNestdet["PRF_ID_SUBST"].IsNullOrDbNull())
                                                        prfId = profileNestdet["PRF_ID_SUBST"].ToInt32(-1);

                                                    bool withinTolerance = false;
                                                    // Only for NAC_ID 2 with a positive profile id: a
                                                    // PRF_A difference below
                                                    // Param.ProfileThicknessTolerance counts as a match.
                                                    // For example, 10 against 12 with a tolerance of 3
                                                    // gives 2, which is within. Both profiles must be in
                                                    // ProfileTable, because PRF_A is read from the
                                                    // FirstOrDefault result directly.
                                                    if (nestBarRow["NAC_ID"].ToInt32(0) == 2 && prfId > 0 &&
                                                        Math.Abs(ProfileTable.FirstOrDefault(profile => profile.PRF_ID.ToInt32(0) == prfId).PRF_A.ToInt32(0) -
                                                                 ProfileTable.FirstOrDefault(profile => profile.PRF_ID.ToInt32(0) == nestDorrevikRow.PRF_ID.ToInt32(0)).PRF_A.ToInt32(0)) <
                                                        Param.ProfileThicknessTolerance)
                                                    {
                                                        withinTolerance = true;
                                                    }

                                                    if (!withinTolerance && prfId != nestDorrevikRow.PRF_ID.ToInt32(-1))
                                                    {
                                                        bool sameProfile = false;
                                                        // A variant row whose PRF_ID_EQU is the stock
                                                        // profile accepts the item at once. Without one,
                                                        // EquivProfile and the project's COM_PRF_EQUIV=1
                                                        // allow a lookup in the profile-equivalence table.
                                                        DataRow[] profileVariants = GetProfileVariantTable().Select("PRF_ID=" + prfId);
                                                        if (profileVariants != null)
                                                        {
                                                            foreach (DataRow profileVariant in profileVariants)
                                                            {
                                                                sameProfile = profileVariant["PRF_ID_EQU"].ToInt32(0) == nestDorrevikRow.PRF_ID.ToInt32(0);
                                                                if (sameProfile)
                                                                    break;
                                                            }
                                                        }

                                                        if (sameProfile)
                                                            keepItem = true;
                                                        else if (!Param.EquivProfile)
                                                        {
                                                            keepItem = false;
                                                        }
                                                        else
                                                        {
                                                            var profileProjectRow = GetProjectTable().FindPrimaryKey(fabdetRow["PRU_ID"]);
                                                            if (profileProjectRow != null && profileProjectRow.COM_PRF_EQUIV.ToInt32(0) == 1)
                                                            {
                                                                // For example, profile 20 on stock of profile 21
                                                                // with materials 10 and 11 gives "PRF_ID=20 AND
                                                                // PRF_ID_EQU=21 AND MAT_ID IN (10,11)". The material
                                                                // clause is left out when the material check
                                                                // collected no ids.
                                                                string filter = "PRF_ID=" + prfId + " AND PRF_ID_EQU=" + nestDorrevikRow.PRF_ID.ToInt32(-1);
                                                                if (materialIds.Count > 0)
                                                                    filter = filter + " AND MAT_ID IN (" + string.Join(",", materialIds) + ")";

                                                                DataRow[] profileEquivalences = LoadProfileEquivalenceTable().SelectDataRows(filter);
                                                                if (profileEquivalences == null || profileEquivalences.Length == 0)
                                                                {
                                                                    // When no material-specific equivalence exists, a
                                                                    // row with MAT_ID null accepts the pair for any
                                                                    // material.
                                                                    DataRow[] anyMaterialEquivalences = LoadProfileEquivalenceTable().SelectDataRows(
                                                                        "PRF_ID=" + prfId + " AND PRF_ID_EQU=" + nestDorrevikRow.PRF_ID.ToInt32(-1) + " AND MAT_ID IS NULL");
                                                                    keepItem = anyMaterialEquivalences != null && anyMaterialEquivalences.Length != 0;
                                                                }
                                                                else
                                                                {
                                                                    keepItem = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                keepItem = false;
                                                            }
                                                        }

                                                        if (!keepItem && LoadProfileEqualityTable() != null && profileEqTable.Count > 0)
                                                        {
                                                            // The profile-equality table is the last fallback.
                                                            // The item is kept only when the equal profile it
                                                            // returns is the stock profile.
                                                            int? equalProfileId = profileEqTable.FindEquality(prfId);
                                                            keepItem = equalProfileId.HasValue && nestDorrevikRow.PRF_ID.ToInt32(-1) == equalProfileId.Value;
                                                        }
                                                    }
                                                }
                                            }

                                            // contrôle de la barre pour les pièces gérées en stock
                                            if (keepItem)
                                            {
                                                Part_Row rowPartDenote = partTable.FindPrimaryKey(lintPceId);
                                                // A stock-managed piece (PCE_DORREVIK = 1) may stay only
                                                // on a controlled bar (BAR_CTL = 1), unless the
                                                // nesting line has its control disabled.
                                                if (rowPartDenote != null && rowPartDenote.PCE_DORREVIK.ToInt32(0) == 1)
                                                {
                                                    // Uses the nesting detail of the bar's first item,
                                                    // which must exist because the FindById result is
                                                    // dereferenced directly.
                                                    if (nestdetTable.FindById(nestItemRow["NED_ID"].ToInt32(0)).NED_CTL_DISABLE.ToInt32(0) == 0)
                                                    {
                                                        if (nestBarRow.BAR_CTL.ToInt32(0) != 1)
                                                            keepItem = false;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Runs for every item of a rejected bar. The item's share of
                                    // QTY_USE is taken back, using BAR_QTY of the bar reached by
                                    // the climb. For example, NIT_QTY 2 and BAR_QTY 3 lower
                                    // QTY_USE from 10 to 4. The item is then removed and its
                                    // detail's production entity is flagged for a booking check.
                                    if (!keepItem)
                                    {
                                        Nestdet_Row usedNestdet = nestdetTable.FindById(nestItemRow["NED_ID"].ToInt32(0));
                                        if (usedNestdet != null)
                                            usedNestdet.QTY_USE = usedNestdet.QTY_USE.ToInt32(0) - nestItemRow["NIT_QTY"].ToInt32(0) * nestBarRow.BAR_QTY.ToInt32(0);

                                        nestItemTable.Remove(nestItemRow.ToSpRow<NestItem_Row>());

                                        Production_Entity_Row productionEntityRow = usedNestdet != null ? productionEntityTable.GetProductionEntityRow(ProductionEntityType.Nestdet, usedNestdet.NED_ID.ToInt32(0)) : null;
                                        if (productionEntityRow != null)
                                            productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                                    }
                                }
                            }

                            // regroupement des lignes en pré-assemblage sur l'imbrication principale
                            if (isPreAssembled)
                            {
                                // The main nesting is the first one with NES_TYP 0, which must
                                // exist because First throws otherwise. Details are keyed by
                                // KeyWsComDwgAssPce, and the first main-nesting row per key is
                                // kept. Rows of other nestings are either added into the matching
                                // kept row and removed, or moved to the main nesting. For example,
                                // main key K with 4 and another nesting's K with 2 leaves a single
                                // row of 6.
                                var pieceNestdetRows = nestdetTable.Select("PCE_ID=" + lintPceId);
                                if (pieceNestdetRows != null)
                                {
                                    var keptNestdetRows = new Dictionary<string, Nestdet_Row>();
                                    var otherNestdetRows = new List<Nestdet_Row>();
                                    int mainNesId = nestingTable.Select(string.Format("NES_TYP={0}", 0)).First().NES_ID.ToInt32(0);

                                    foreach (Nestdet_Row pieceNestdetRow in pieceNestdetRows)
                                    {
                                        if (pieceNestdetRow.NES_ID.ToInt32(0) == mainNesId)
                                        {
                                            if (!keptNestdetRows.ContainsKey(pieceNestdetRow.KeyWsComDwgAssPce))
                                                keptNestdetRows.Add(pieceNestdetRow.KeyWsComDwgAssPce, pieceNestdetRow);
                                        }
                                        else
                                        {
                                            otherNestdetRows.Add(pieceNestdetRow);
                                        }
                                    }

                                    foreach (Nestdet_Row otherNestdetRow in otherNestdetRows)
                                    {
                                        if (keptNestdetRows.ContainsKey(otherNestdetRow.KeyWsComDwgAssPce))
                                        {
                                            Nestdet_Row keptNestdetRow = keptNestdetRows[otherNestdetRow.KeyWsComDwgAssPce];
                                            keptNestdetRow.NED_QTY = keptNestdetRow.NED_QTY.ToInt32(0) + otherNestdetRow.NED_QTY.ToInt32(0);
                                            nestdetTable.Remove(otherNestdetRow);
                                        }
                                        else
                                        {
                                            otherNestdetRow.NES_ID = mainNesId;
                                            keptNestdetRows.Add(otherNestdetRow.KeyWsComDwgAssPce, otherNestdetRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // lignes dont la quantité a été modifiée
                DataRow[] modifiedRows = fabdetTable.SelectDataRows("LMF_MOD=" + 3 + " AND LAN_ID=" + 4, "PCE_ID");
                if (modifiedRows != null && modifiedRows.Length != 0)
                {
                    // The reader supplies the new quantity per fabdet row. DiffQty keeps the old
                    // value minus the new one, so 10 lowered to 7 gives 3. Every LMF_ID read must
                    // be present in fabdetTable, since the row found is used without a null check.
                    using (DbDataReader reader = Fabdet_Factory.GetNewQuantityFabdetModify(prmMefId))
                    {
                        while (reader.Read())
                        {
                            Fabdet_Row rr = fabdetTable.FindPrimaryKey(reader["LMF_ID"]);

                            rr.DiffQty = rr.LMF_QTY.ToInt32(0) - reader["LMF_QTY"].ToInt32(0);
                            rr.LMF_QTY = reader["LMF_QTY"].ToInt32(0);
                        }
                    }

                    // Not reset between rows, so a row whose piece has no nesting details reuses
                    // the previous row's expression with its own DiffQty.
                    var oldAss = string.Empty;

                    foreach (DataRow modifiedRow in modifiedRows)
                    {
                        Fabdet_Row drRow = modifiedRow.ToSpRow<Fabdet_Row>();

                        var outDt = nestdetTable.SelectDataRows(string.Format("PCE_ID={0}", drRow.PCE_ID.ToInt32(0)));
                        if (outDt != null && outDt.Length != 0)
                        {
                            Nestdet_Row rwNestdet = outDt[0].ToSpRow<Nestdet_Row>();
                            oldAss = GetExpExeNes(rwNestdet, drRow);
                        }

                        if (!string.IsNullOrWhiteSpace(oldAss))
                        {
                            PreAssemblageInSubGroup(drRow.DiffQty, oldAss, prmMefId, Database, drRow.KEYDI_ID.ToInt32(-1), drRow.KEYRI_ID.ToInt32(-1), drRow.PREASSI_ID.ToInt32(-1), listNestdetSolrozo);
                        }
                    }
                }

                // barres à recalculer
                bool barDeleted = false;
                // The bar-dependent tables are loaded only when at least one bar needs
                // recalculation. They are registered with Database so their deletions are saved
                // together with the bars.
                DataRow[] listCoupe = GetNestBarTable().SelectDataRows("BAR_NEED_RECALC=1");
                if (listCoupe != null && listCoupe.Length != 0)
                {
                    nestBarToolTable = NestBar_Tool_Factory.GetByMefId(prmMefId);
                    Database.Add(nestBarToolTable);
                    Database.AddDependency(nestBarToolTable, new[] { "BAR_ID" }, nestBarTable, new[] { "BAR_ID" }, "NESTBAR_TOOL_NESTBAR");
                    nestBarPbSuiviTable = NestBar_Pb_Suivi_Factory.GetByMefId(prmMefId);
                    Database.Add(nestBarPbSuiviTable);
                    Database.AddDependency(nestBarPbSuiviTable, new[] { "BAR_ID" }, nestBarTable, new[] { "BAR_ID" }, "NESTBAR_PB_SUIVI_NESTBAR");
                    nestBarPbGrugeageTable = NestBar_Pb_Grugeage_Factory.GetByMefId(prmMefId);
                    Database.Add(nestBarPbGrugeageTable);
                    Database.AddDependency(nestBarPbGrugeageTable, new[] { "BAR_ID" }, nestBarTable, new[] { "BAR_ID" }, "NESTBAR_PB_GRUGEAGE_NESTBAR");

                    // A bar still holding any nest item is skipped and keeps its flag, so the
                    // rebuilt view recalculates it. Only empty bars are deleted, together with
                    // their tool, suivi and grugeage rows.
                    foreach (DataRow rwCoupe in listCoupe)
                    {
                        Bundle_Row bundleToDelete = null;

                        DataRow[] barItems = GetNestItemTable().SelectDataRows("BAR_ID=" + rwCoupe["BAR_ID"]);
                        if (barItems != null && barItems.Length != 0)
                            continue;

                        // la barre n'a plus de pièce : suppression de la barre et de ses dépendances
                        foreach (DataRow toolRow in nestBarToolTable.SelectDataRows(string.Format("BAR_ID={0}", rwCoupe["BAR_ID"].ToInt32(0))))
                            nestBarToolTable.Remove(toolRow.ToSpRow<NestBar_Tool_Row>());

                        foreach (DataRow suiviRow in nestBarPbSuiviTable.SelectDataRows(string.Format("BAR_ID={0}", rwCoupe["BAR_ID"].ToInt32(0))))
                            nestBarPbSuiviTable.Remove(suiviRow.ToSpRow<NestBar_Pb_Suivi_Row>());

                        foreach (DataRow grugeageRow in nestBarPbGrugeageTable.SelectDataRows(string.Format("BAR_ID={0}", rwCoupe["BAR_ID"].ToInt32(0))))
                            nestBarPbGrugeageTable.Remove(grugeageRow.ToSpRow<NestBar_Pb_Grugeage_Row>());

                        // A bundle is deleted only when no other bar has the same BDL_ID. The test
                        // runs before this bar is removed, which is why it excludes this bar's own
                        // BAR_ID.
                        if (rwCoupe["BDL_ID"].ToInt32(0) > 0)
                        {
                            DataRow[] otherBundleBars = GetNestBarTable().SelectDataRows(string.Format("BAR_ID<>{0} AND BDL_ID={1}", rwCoupe["BAR_ID"], rwCoupe["BDL_ID"]));
                            if (otherBundleBars == null || otherBundleBars.Length == 0)
                                bundleToDelete = mefBundleTable.FindPrimaryKey(rwCoupe["BDL_ID"]);
                        }

                        // Both feedback tables are loaded into fields on the first empty bar and
                        // registered once. Their rows are kept: only the BAR_ID reference, and
                        // BDL_ID when the bundle goes, is set to null.
                        if (feedbackFbkRawTable == null)
                        {
                            feedbackFbkRawTable = FeedbackFbkRaw_Factory.GetByMefId(prmMefId);
                            Database.Add(feedbackFbkRawTable);
                            Database.AddDependency(feedbackFbkRawTable, new[] { "BAR_ID" }, nestBarTable, new[] { "BAR_ID" }, "FEEDBACK_FBK_RAW_NESTBAR");
                        }

                        DataRow[] rawRows = feedbackFbkRawTable.SelectDataRows(string.Format("BAR_ID={0}", rwCoupe["BAR_ID"]));
                        if (rawRows != null)
                        {
                            foreach (DataRow rawRow in rawRows)
                                rawRow["BAR_ID"] = DBNull.Value;
                        }

                        if (feedbackFbkCslTable == null)
                        {
                            feedbackFbkCslTable = FeedbackFbkCsl_Factory.GetByMefId(prmMefId);
                            Database.Add(feedbackFbkCslTable);
                            Database.AddDependency(feedbackFbkCslTable, new[] { "BAR_ID" }, nestBarTable, new[] { "BAR_ID" }, "FEEDBACK_FBK_CSL_NESTBAR");
                        }

                        DataRow[] cslRows = feedbackFbkCslTable.SelectDataRows(string.Format("BAR_ID={0}", rwCoupe["BAR_ID"]));
                        if (cslRows != null)
                        {
                            foreach (DataRow cslRow in cslRows)
                                cslRow["BAR_ID"] = DBNull.Value;
                        }

                        if (bundleToDelete != null)
                        {
                            rawRows = feedbackFbkRawTable.SelectDataRows(string.Format("BDL_ID={0}", bundleToDelete.BDL_ID));
                            if (rawRows != null)
                            {
                                foreach (DataRow rawRow in rawRows)
                                    rawRow["BDL_ID"] = DBNull.Value;
                            }

                            cslRows = feedbackFbkCslTable.SelectDataRows(string.Format("BDL_ID={0}", bundleToDelete.BDL_ID));
                            if (cslRows != null)
                            {
                                foreach (DataRow cslRow in cslRows)
                                    cslRow["BDL_ID"] = DBNull.Value;
                            }
                        }

                        // With the ProductionManager module, the production entities of the
                        // deleted bar and of its bundle are flagged for a booking check.
                        if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                        {
                            Production_Entity_Row barEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.NestBar, rwCoupe["BAR_ID"].ToInt32(0));
                            if (barEntityRow != null)
                                barEntityRow.PDE_BOO_NEED_CHECK = 1;

                            if (rwCoupe["BDL_ID"].ToInt32(0) > 0)
                            {
                                barEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Bundle, rwCoupe["BDL_ID"].ToInt32(0));
                                if (barEntityRow != null)
                                    barEntityRow.PDE_BOO_NEED_CHECK = 1;
                            }
                        }

                        // A child bar is removed with the item pointing to it only when the child
                        // bar holds no items of its own. Otherwise that item and the child bar are
                        // left in place, and the parent bar is removed anyway.
                        DataRow[] childItems = GetNestItemTable().SelectDataRows("BAR_ID=" + rwCoupe["BAR_ID"] + " AND BAR_ID_CHILD IS NOT NULL");
                        if (childItems.Length != 0)
                        {
                            for (int childIndex = childItems.Length - 1; childIndex >= 0; childIndex--)
                            {
                                DataRow[] childBarItems = GetNestItemTable().SelectDataRows("BAR_ID=" + childItems[childIndex]["BAR_ID_CHILD"]);
                                if (childBarItems != null && childBarItems.Length != 0)
                                    continue;

                                NestBar_Row childBar = GetNestBarTable().FindPrimaryKey(childItems[childIndex]["BAR_ID_CHILD"]);
                                if (childBar != null)
                                    GetNestBarTable().Remove(childBar);

                                GetNestItemTable().Remove(childItems[childIndex].ToSpRow<NestItem_Row>());
                            }
                        }

                        GetNestBarTable().Remove(rwCoupe.ToSpRow<NestBar_Row>());
                        barDeleted = true;

                        if (bundleToDelete != null)
                            bundleTable.Remove(bundleToDelete);
                    }

                    // renumérotation des barres
                    if (barDeleted)
                    {
                        // Bars are renumbered 1, 2, 3 and so on in table order only when no
                        // remaining bar has BAR_PRD=1. If any bar has that flag, the existing
                        // numbers are kept.
                        DataRow[] producedBars = GetNestBarTable().SelectDataRows("BAR_PRD=1");
                        if (producedBars == null || producedBars.Length == 0)
                        {
                            for (int barIndex = 0; barIndex < nestBarTable.Count; barIndex++)
                                nestBarTable[barIndex].BAR_IDT = barIndex + 1;
                        }
                    }

                    // The nesting details receive the workstation parameters, workstations and
                    // workstation-part rows, and their substitutions are updated, before the view
                    // below is built from them.
                    nestdetTable.WsParamTable = GetWsParamTable();
                    nestdetTable.WsTable = GetWsTable();

                    nestdetTable.NestwsPartTable = Nestwspart_Factory.GetByMefId(prmMefId);
                    nestdetTable.UpdateNestDetTableSubstitutions(GetSubstitutionMaterialTable());

                    Neststk_Table neststkTable = GetNeststkTable();

                    // Only the flagged bars are recalculated, unless every bar is flagged, in
                    // which case null is passed. For example, 2 flagged bars out of 5 pass a set
                    // of 2, while 5 out of 5 pass null.
                    var recalcBarIds = new HashSet<int>(nestBarTable
                        .Where(bar => bar.BAR_NEED_RECALC.ToInt32(0) > 0)
                        .Select(bar => bar.BAR_ID.ToInt32(0)));

                    tmpOptimizeCuttingViewTable = new OptimizeCuttingViewTable(Core.Base.Enums.NestingType.PART,
                        nestingTable, nestBarTable, nestwsphpTable, nestItemTable, nestdetTable, GetWsParamTable(), GetPaperTable(),
                        GetSubstitutionMaterialTable(), GetPlpTable(), GetWsTable(), GetPrbTable(), GetPofTable(),
                        nestBarPbSuiviTable, nestBarPbGrugeageTable, mefBundleTable, nestBarToolTable,
                        recalcBarIds.Count != nestBarTable.Count ? recalcBarIds : null);

                    // The nesting manager is loaded with the new view here and unloaded at the end
                    // of this block.
                    if (nestingManager != null)
                        nestingManager.Load(tmpOptimizeCuttingViewTable);

                    // When a selected stock exists and bars were deleted or the view changed, the
                    // check-only mode sets lloNotCreateBundle. Otherwise export arguments with
                    // reusable plate offcuts are prepared and OnSaveOk is subscribed, so the
                    // export runs after a successful save.
                    if (selectedNstId > 0)
                    {
                        DataRow[] selectedStockRows = neststkTable.SelectDataRows("NST_ID=" + selectedNstId);
                        if (selectedStockRows != null && selectedStockRows.Length != 0)
                        {
                            if (barDeleted || HasOptimizeChanges(tmpOptimizeCuttingViewTable))
                            {
                                tmpOptimizeCuttingViewTable.NestDorrevikRabTable = GetNestDorrevikRabTable();
                                if (onlyCheck)
                                {
                                    lloNotCreateBundle = true;
                                }
                                else
                                {
                                    evtArgs = new DataExportEventArgs(tmpOptimizeCuttingViewTable, exportContext, exportOptions, exportTarget, -1);
                                    evtArgs.PlateOffcutTable = PlateOffcut_Factory.GetReusable();
                                    Database.OnSaveOK += OnSaveOk;
                                }
                            }
                        }
                    }

                    if (!lloNotCreateBundle)
                    {
                        DataRow[] barsToRecalc = GetNestBarTable().SelectDataRows("BAR_NEED_RECALC=" + 1);
                        if (barsToRecalc != null && barsToRecalc.Length != 0)
                        {
                            // GestionT works on the same Database and receives the view's
                            // workstation parameters, the nesting details, the virtual
                            // key-assembly table (null without sub-assembly projects) and the part
                            // table before GetGestionT is called.
                            gestionT = new GestionT(Database);
                            gestionT.WsParamTable = tmpOptimizeCuttingViewTable.WsParamTable;
                            gestionT.NestdetTable = nestdetTable;
                            gestionT.KeyAssTable = keyAssTableVirtual;
                            gestionT.PartTable = partTable;

                            // A new cutting is created only when GetGestionT returns a non-zero
                            // value. NumrefBar is attached so inserted bars get numbered, and it
                            // is detached when the method ends, after the save or on an error.
                            if (gestionT.GetGestionT() != 0)
                            {
                                nestBarTable.OnAfterInsertRowInDatabase += NumrefBar;
                                numrefBarAttached = true;
                                gestionT.OptimizeCuttingViewTable = tmpOptimizeCuttingViewTable;
                                gestionT.FabjobRow = FabjobTable.FindPrimaryKey(prmMefId);

                                CamFromManager tmpCamFromManager = null;

                                // A copy of the nesting manager's CamFromManager is passed only
                                // when that manager is loaded. Otherwise CreatePart gets null.
                                if (nestingManager != null && nestingManager.IsLoaded)
                                    tmpCamFromManager = new CamFromManager(nestingManager.CamFromManager);

                                gestionT.CreatePart(null, tmpCamFromManager);
                            }
                        }

                        // When the nest items have pending changes, the accept-order command for
                        // the job is queued in dbcExecAfterLastTable, so it runs after the tables
                        // are saved.
                        NestItem_Table changedNestItemTable = GetNestItemTable();
                        if (changedNestItemTable != null && changedNestItemTable.GetTableChanges().Rows.Count > 0)
                        {
                            nestItemAccpOrder = NestItem_Factory.GetCommandForAcceptOrderModificationForMef(Convert.ToInt32(FabjobTable.FindPrimaryKey(prmMefId).MEF_ID));
                            Database.dbcExecAfterLastTable.Add(nestItemAccpOrder);
                        }
                    }

                    if (GetStockTable().Rows.Count > 0)
                    {
                        // Bundles are built only when stock rows exist. The storage flag is true
                        // when the storage table has rows, and Generate, Validate and Dispose are
                        // called in that order.
                        var bundleCreator = new BundleCreator(tmpOptimizeCuttingViewTable, GetStockTable(), GetStockErrorTable(), GetTreatmentTable(), mefBundleTable, GetStorageTable().Count > 0, false, true);
                        bundleCreator.Generate();
                        bundleCreator.Validate();
                        bundleCreator.Dispose();
                    }

                    if (nestingManager != null)
                    {
                        nestingManager.Unload();
                    }
                }

                // traitement des bundles concernés
                for (var k1 = 0; k1 < bundleIds.Count; k1++)
                {
                    // Bundles that were removed, or that are left without bars, are skipped. The
                    // treatment of the rest is taken from the bundle's first bar.
                    Bundle_Row row1 = mefBundleTable.FindPrimaryKey(bundleIds[k1]);
                    if (row1 == null)
                        continue;

                    DataRow[] barDt = nestBarTable.SelectDataRows("BDL_ID=" + row1.BDL_ID.ToInt32(0));
                    if (barDt == null || barDt.Length == 0)
                        continue;

                    // With a rebuilt view, TRT_ID comes from the first child row of that bar, or
                    // becomes null when there is none. Without a view, it comes from the nesting
                    // detail of the bar's first item by NIT_ID, and it stays unchanged when the
                    // bar has no item with a NED_ID.
                    if (tmpOptimizeCuttingViewTable != null)
                    {
                        var optRow = tmpOptimizeCuttingViewTable.FindByBAR_ID(barDt[0]["BAR_ID"].ToInt32(0));
                        if (optRow != null && optRow.ChildRows.Count > 0 && optRow.ChildRows[0].NestDetRow.TRT_ID != DBNull.Value)
                            row1.TRT_ID = optRow.ChildRows[0].NestDetRow.TRT_ID.ToInt32(0);
                        else
                            row1.TRT_ID = DBNull.Value;
                    }
                    else
                    {
                        DataRow[] bundleItems = nestItemTable.SelectDataRows("BAR_ID=" + barDt[0]["BAR_ID"].ToInt32(0) + " AND NED_ID IS NOT NULL", "NIT_ID");
                        if (bundleItems != null && bundleItems.Length != 0)
                        {
                            Nestdet_Row bundleNestdet = nestdetTable.FindById(bundleItems[0]["NED_ID"].ToInt32(0));
                            if (bundleNestdet != null)
                                row1.TRT_ID = bundleNestdet.TRT_ID.ToInt32(0);
                            else
                                row1.TRT_ID = DBNull.Value;
                        }
                    }
                }

                if (!lloNotCreateBundle)
                {
                    // palettisation : suppression des piles de pièces des éléments supprimés
                    if (ModuleManager.Manager.HaveModule(Features.Palletization))
                    {
                        // With the Palletization module, the deleted nest items are taken from the
                        // rows in the Deleted state. The pallet tables are loaded and registered
                        // only when there are such items.
                        NestItem_Table palletNestItemTable = GetNestItemTable();
                        DataRow[] deletedNestItems = null;
                        if (palletNestItemTable != null)
                            deletedNestItems = palletNestItemTable.SelectDataRows("", "", DataViewRowState.Deleted);

                        if (deletedNestItems.Length != 0)
                        {
                            var palletIds = new List<int>();
                            palletNestingTable = Pallet_Nesting_Factory.GetByMefId(prmMefId);
                            Database.Add(palletNestingTable);
                            Database.AddDependency(palletNestingTable, new[] { "NES_ID" }, nestingTable, new[] { "NES_ID" }, "");
                            palletPartsStackTable = Pallet_PartsStack_Factory.GetByMefId(prmMefId);
                            Database.Add(palletPartsStackTable);
                            Database.AddDependency(palletPartsStackTable, new[] { "PAN_ID" }, palletNestingTable, new[] { "PAN_ID" }, "");

                            foreach (DataRow deletedNestItem in deletedNestItems)
                            {
                                // A deleted row only exposes its original values, so NIT_ID is
                                // read from the Original version. Every parts stack of the item is
                                // removed, and its pallet is remembered.
                                DataRow[] stackRows = palletPartsStackTable.SelectDataRows("NIT_ID=" + deletedNestItem["NIT_ID", DataRowVersion.Original]);
                                for (int stackIndex = stackRows.Length - 1; stackIndex >= 0; stackIndex--)
                                {
                                    Pallet_PartsStack_Row stackRow = stackRows[stackIndex].ToSpRow<Pallet_PartsStack_Row>();
                                    if (palletIds.IndexOf(stackRow.PAN_ID.ToInt32(0)) < 0)
                                        palletIds.Add(stackRow.PAN_ID.ToInt32(0));

                                    palletPartsStackTable.Remove(stackRow);
                                }
                            }

                            foreach (int palletId in palletIds)
                            {
                                // A pallet nesting is removed only when none of its parts stacks
                                // remain after these removals.
                                if (palletPartsStackTable.SelectDataRows("PAN_ID=" + palletId).Length == 0)
                                {
                                    Pallet_Nesting_Row pcydaTiaw = palletNestingTable.FindPrimaryKey(palletId);
                                    if (pcydaTiaw != null)
                                        palletNestingTable.Remove(pcydaTiaw);
                                }
                            }
                        }
                    }

                    // suppression des imbrications vides
                    var bradavanNestIdDeleted = new List<int>();
                    // Walks the nestings from their end so removals do not shift the indexes still
                    // to be visited. Nestings with NES_TYP 0 or below are kept, and only those
                    // with no nesting details left are removed, together with their stock,
                    // stock-rab, workstation-part and gap rows.
                    for (int nestingIndex = nestingTable.Count - 1; nestingIndex >= 0; nestingIndex--)
                    {
                        if (nestingTable[nestingIndex].NES_TYP.ToInt32(0) <= 0)
                            continue;

                        DataRow[] nestingDetails = nestdetTable.SelectDataRows(string.Format("NES_ID={0}", nestingTable[nestingIndex].NES_ID));
                        if (nestingDetails == null || nestingDetails.Length != 0)
                            continue;

                        DataRow[] stockRows = GetNeststkTable().SelectDataRows(string.Format("NES_ID={0}", nestingTable[nestingIndex]["NES_ID"]));
                        if (stockRows != null)
                        {
                            foreach (DataRow stockRow in stockRows)
                                GetNeststkTable().Remove(stockRow.ToSpRow<Neststk_Row>());
                        }

                        DataRow[] stockRabRows = GetNestDorrevikRabTable().SelectDataRows(string.Format("NES_ID={0}", nestingTable[nestingIndex]["NES_ID"]));
                        if (stockRabRows != null)
                        {
                            foreach (DataRow stockRabRow in stockRabRows)
                                nestDorrevikRabTable.Remove(stockRabRow.ToSpRow<NestDorrevikRab_Row>());
                        }

                        DataRow[] wsPartRows = GetNestwspartTable().SelectDataRows(string.Format("NES_ID={0}", nestingTable[nestingIndex]["NES_ID"]));
                        if (wsPartRows != null)
                        {
                            foreach (DataRow wsPartRow in wsPartRows)
                                nestwspartTable.Remove(wsPartRow.ToSpRow<Nestwspart_Row>());
                        }

                        DataRow[] gapRows = GetNestingGapTable().SelectDataRows(string.Format("NES_ID={0}", nestingTable[nestingIndex]["NES_ID"]));
                        if (gapRows != null)
                        {
                            foreach (DataRow gapRow in gapRows)
                                nestingGapTable.Remove(gapRow.ToSpRow<Nesting_Gap_Row>());
                        }

                        // One delete command for the job's status history is queued before the
                        // first table for each nesting removed.
                        Database.dbcExecBeforeFirstTable.Add(Nesting_Status_Evol_Factory.GetCommandDeleteByMefId(prmMefId));

                        // Production entities pointing to the removed nesting are moved to the
                        // main nesting (NES_TYP 0) of the same job, when one exists.
                        if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                        {
                            DataRow[] mainNestings = nestingTable.SelectDataRows("MEF_ID=" + nestingTable[nestingIndex].MEF_ID + " AND NES_TYP=" + 0);
                            if (mainNestings.Length != 0)
                            {
                                int mainNestingId = mainNestings[0]["NES_ID"].ToInt32(0);
                                foreach (DataRow entityRow in productionEntityTable.SelectDataRows("NES_ID=" + nestingTable[nestingIndex].NES_ID))
                                    entityRow["NES_ID"] = mainNestingId;
                            }
                        }

                        bradavanNestIdDeleted.Add(nestingTable[nestingIndex].NES_ID.ToInt32(0));
                        nestingTable.Remove(nestingTable[nestingIndex]);
                    }

                    // The removed nestings are reloaded by id for the export. They are attached to
                    // existing export arguments, or new arguments are created and OnSaveOk is
                    // subscribed.
                    if (bradavanNestIdDeleted.Count > 0)
                    {
                        nestingTableDeleted = Nesting.Nesting_Factory.GetByNesId(bradavanNestIdDeleted);
                        if (evtArgs != null)
                        {
                            evtArgs.NestingTableDelete = nestingTableDeleted;
                        }
                        else
                        {
                            evtArgs = new DataExportEventArgs(nestingTableDeleted, -1, false);
                            Database.OnSaveOK += OnSaveOk;
                        }
                    }

                    // Every handled fabdet row returns to LMF_MOD 0 with LMF_MOD_QTY 0, so a later
                    // call's LMF_MOD filters no longer select it.
                    foreach (DataRow treatedRow in fabdetTable.SelectDataRows("LMF_MOD>0", "PCE_ID"))
                    {
                        treatedRow["LMF_MOD"] = 0;
                        treatedRow["LMF_MOD_QTY"] = 0;
                    }
                }

                if (!lloNotCreateBundle)
                {
                    // With the PlateNesting module and pending detail changes, every changed
                    // detail with NAC_ID 2 is queued in listNestdetSolrozo. Its quantity is 0 when
                    // its Tag is true and NED_QTY otherwise.
                    if (ModuleManager.Manager.HaveModule(Features.PlateNesting) &&
                        nestdetTable.IsUpdate(false))
                    {
                        DataTable asynchronousTaskTable = nestdetTable.GetChanges(true);

                        if (asynchronousTaskTable != null)
                        {
                            foreach (DataRow d in asynchronousTaskTable.Rows)
                            {
                                Nestdet_Row nestDet = d.ToSpRow<Nestdet_Row>();
                                if (nestDet["NAC_ID"].ToInt32(0) == 2)
                                {
                                    listNestdetSolrozo.Add(new NestdetUpdateInfo(nestDet.NES_BON.ToInt32(0), nestDet.NED_ID.ToInt32(0), nestDet.NED_GUID.ToString(), prmMefId, (nestDet.Tag.ToBoolean(false) ? 0 : nestDet.NED_QTY.ToInt32(0))));
                                }
                            }
                        }
                    }

                    if (nestingTableDeleted != null)
                    {
                        // The export handler is raised before the save with BeforeSave set. Having
                        // no handler throws, so nothing is saved.
                        evtArgs.BeforeSave = true;
                        if (BeforeExportTable != null)
                            BeforeExportTable.Invoke(this, evtArgs);
                        else
                            throw new NotImplementedException("Les args ont étés chargé mais il n'y a aucun événement pour gérer l'exportation.");
                    }

                    if (nestBarTable != null)
                    {
                        // Bars deleted with BAR_SUP=2 are read from their original values. If any
                        // nesting uses a plate offcut of those bars, PlateOffcutInUseException
                        // stops the process before the save. Otherwise two offcut commands, for
                        // produced and non-produced bars, are queued before the first table.
                        DataRow[] deletedCutBarRows =
                            nestBarTable.SelectDataRows("BAR_SUP=" + 2,
                                null,
                                DataViewRowState.Deleted);
                        if (deletedCutBarRows.Length != 0)
                        {
                            HashSet<int> deletedCutBarIds = new HashSet<int>(deletedCutBarRows.Select(dr => dr["BAR_ID", DataRowVersion.Original].ToInt32(0)));
                            string nesBonListWithUsedPlateOffCut = PlateOffcut_Factory.GetNesBonUsingPlateOffcutFromBarId(deletedCutBarIds);

                            if (!string.IsNullOrWhiteSpace(nesBonListWithUsedPlateOffCut))
                            {
                                throw new PlateOffcutInUseException(nesBonListWithUsedPlateOffCut);
                            }

                            Database.dbcExecBeforeFirstTable.Add(PlateOffcut_Factory.UpdatePlateOffcutNestbarProduced(prmMefId, deletedCutBarIds));
                            Database.dbcExecBeforeFirstTable.Add(PlateOffcut_Factory.DeletePlateOffcutNestbarNotProduced(prmMefId, deletedCutBarIds));
                        }
                    }

                    // The Lazy wrapper loads the company's groups only if SetWorkstationFromGrpFab
                    // asks for them.
                    var lazyGrpFab = new Lazy<GrpFab_Table>(() => GrpFab_Factory.GetForCompany(CurrentCompany.ID));
                    nestdetTable.SetWorkstationFromGrpFab(lazyGrpFab);

                    // mise à jour des réservations de stock
                    if (isManageMobilite)
                    {
                        // For deleted bars the whole original BAR_QTY is released, and for
                        // modified bars the original minus the current value, so 5 lowered to 3
                        // releases 2. Only bars whose original stock is a reserved stock row are
                        // kept, paired with that row's BOO_ID.
                        DataRow[] nestBarDeletedDrs = GetNestBarTable().SelectDataRows(null, null,
                            DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);

                        if (nestBarDeletedDrs.Length != 0)
                        {
                            var hashSet = new HashSet<(int, int, int, int)>();
                            foreach (var v in nestBarDeletedDrs)
                            {
                                var barId = v["BAR_ID", DataRowVersion.Original].ToInt32(0);
                                var qtyChg = v["BAR_QTY", DataRowVersion.Original].ToInt32(0);
                                var nstId = v["NST_ID", DataRowVersion.Original].ToInt32(0);
                                if (v.RowState == DataRowState.Modified)
                                    qtyChg -= v["BAR_QTY", DataRowVersion.Current].ToInt32(0);

                                if (nstId > 0)
                                {
                                    DataRow[] dr = GetNeststkTable().SelectDataRows(string.Format("NST_ID={0} AND NST_TYP={1}", nstId, (int)StockType.Reserved));
                                    if (dr.Length != 0)
                                    {
                                        hashSet.Add((barId, nstId, qtyChg, dr[0]["BOO_ID"].ToInt32(0)));
                                    }
                                }
                            }

                            if (hashSet != null && hashSet.Count > 0)
                            {
                                // Each booking is lowered by the released quantity. At zero or
                                // below it is removed, and its stock, if still Reserved, becomes
                                // Reel. For example, a booking of 4 with 5 released reaches -1 and
                                // is removed.
                                bookingTable = Booking_Factory.GetByIds(hashSet.Select(x => x.Item4).ToHashSet(), null);
                                Database.Add(bookingTable);

                                foreach (var (_, stockId, itemQty, bookingId) in hashSet)
                                {
                                    Booking_Row booRow = bookingTable.FindPrimaryKey(bookingId);
                                    if (booRow != null)
                                    {
                                        booRow.BOO_QTY = booRow.BOO_QTY.ToInt32(0) - itemQty;

                                        if (booRow.BOO_QTY.ToInt32(0) <= 0)
                                        {
                                            bookingTable.Remove(booRow);

                                            Neststk_Row dorrevik = GetNeststkTable().FindPrimaryKey(stockId);
                                            if (dorrevik != null && dorrevik.NST_TYP.ToEnumType<StockType>() == StockType.Reserved)
                                            {
                                                dorrevik.NST_TYP = StockType.Reel;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Writes every table registered above, running the queued commands before the
                    // first table and after the last. OnSaveOk is detached afterwards whenever
                    // export arguments were set, since both subscriptions set them.
                    Database.Save(null);
                    if (evtArgs != null)
                    {
                        Database.OnSaveOK -= OnSaveOk;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception goes on to the caller after the finally block has run.
                throw ex;
            }
            finally
            {
                // Runs on success and on error alike, so NumrefBar never stays attached to
                // nestBarTable and a table manager created by this call is disposed.
                if (numrefBarAttached)
                {
                    nestBarTable.OnAfterInsertRowInDatabase -= NumrefBar;
                }

                if (tableManager != null)
                {
                    tableManager.Dispose();
                    tableManager = null;
                }
            }
        }
    }
}
