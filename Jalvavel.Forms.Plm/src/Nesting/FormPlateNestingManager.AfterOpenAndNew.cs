/*
 * Finishes loading a plate nesting after it is opened or created, and regenerates its files after
 * a save. After opening, it loads the pallet, parts-stack, hole-paramset and plate-offcut tables,
 * registers them with SpDatabase and links them by key, and matches the nest rows to the loaded
 * offcuts. It then decides whether part files count as PNI-originated, runs the part creator,
 * cleans files of nestdet rows the run removed and saves pending changes. After a save, it
 * rebuilds the AGI, part, pallet and merged output files, then starts the draw-part tasks with a
 * continuation on the calling synchronization context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Pallet_Nesting;
using NormeLin.Base.Pallet_PartsStack;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Met;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Jalvavel.Forms.Plm.Nesting {

    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting> {

        /// <summary>
        /// The base load runs first because the steps below read nestingRow, nestdetTable and the
        /// other tables it fills.
        /// </summary>
        protected override void AfterOpenAndNew() {
            base.AfterOpenAndNew();

            // When iMef is zero or less, the pallet tables follow the nesting's NES_ID and the AGI
            // check follows Param.MetAutoCheckAgiFile; otherwise they are queried with id -1 and
            // the AGI check is forced on.
            if (iMef <= 0) {
                palletNestingTable = Pallet_Nesting_Factory.GetByNesId(Convert.ToInt32(nestingRow.NES_ID));
                palletPartsStackTable = Pallet_PartsStack_Factory.GetByNesId(Convert.ToInt32(nestingRow.NES_ID));
                checkAgiFileAvailability = Param.MetAutoCheckAgiFile;
            } else {
                palletNestingTable = Pallet_Nesting_Factory.GetByNesId(-1);
                palletPartsStackTable = Pallet_PartsStack_Factory.GetByNesId(-1);
                checkAgiFileAvailability = true;
            }

            wsHoleParamsetTable = WsHoleParamset_Factory.GetByCpyId(CurrentCompany.ID);


            // Concatenating with "" turns a null nestingRow or NES_BON into an empty string, which
            // is passed on to the offcut query.
            string palNestingId = nestingRow?.NES_BON + "";
            if (palNestingId is null) palNestingId = "";

            // An unsaved nesting (NES_ID 0) gets an empty offcut table; an unconvertible id
            // becomes -1 and takes the query branch.
            if (nestingRow.NES_ID.ToInt32(-1) == 0) {
                plateOffcutTable = PlateOffcut_Factory.GetEmptyTable();
            } else {
                plateOffcutTable = PlateOffcut_Factory.GetForNestingAndAvailableOffcuts(CurrentCompany.ID, nestingRow.NES_ID.ToInt32(-1), false, palNestingId);
            }


            SpDatabase.Add(plateOffcutTable);
            // The loop runs backwards so that removing a row does not shift the rows still to be
            // visited.
            for (int i = nestDorrevikTable.Count - 1; i >= 0; i--) {
                if (nestDorrevikTable[i].PLO_ID.ToInt32(-1) > 0) {
                    var plateOffcutRow = plateOffcutTable.FindPrimaryKey(nestDorrevikTable[i].PLO_ID);
                    // A nest row whose offcut is not in the loaded table is dropped only if its
                    // used quantity is 0; with a quantity above 0 it is kept unchanged.
                    if (plateOffcutRow is null && nestDorrevikTable[i].NST_USED_QTY.ToInt32(0) == 0) {
                        nestDorrevikTable.Remove(nestDorrevikTable[i]);
                    } else if (plateOffcutRow != null) {
                        // A found offcut takes the nest row's rotation so the offcut view shows
                        // the same orientation.
                        plateOffcutRow.NST_ROT = nestDorrevikTable[i].NST_ROT;
                    }
                }
            }
            // Links offcuts to nestBarTable through PLO_ID, after the row cleanup above.
            SpDatabase.AddDependency(plateOffcutTable, new[] { "PLO_ID" }, nestBarTable, new[] { "PLO_ID" }, "");

            optimizeCuttingViewTable.PlateOffcutTable = plateOffcutTable;
            // Pallet nesting depends on the nesting through NES_ID, and the parts stack depends on
            // both the pallet nesting and the nest items.
            SpDatabase.Add(palletNestingTable);
            SpDatabase.AddDependency(palletNestingTable, new[] { "NES_ID" }, nestingTable, new[] { "NES_ID" }, "");
            SpDatabase.Add(palletPartsStackTable);
            SpDatabase.AddDependency(palletPartsStackTable, new[] { "NES_ID" }, palletNestingTable, new[] { "NES_ID" }, "");
            SpDatabase.AddDependency(palletPartsStackTable, new[] { "NES_ID" }, optimizeCuttingViewTable.NestItemTable, new[] { "NES_ID" }, "");
            Form.bgwfLoad.InvokMethod(new MethodInvoker(LoadNestingDisplay));
            optimizeCuttingViewTable.OptimizeCuttingNestDorrevikRowChanged += NestDorrevikRowChanged;
            base.ReportLoadingProgress(-1, Traduction.TradWord("Chargement des propriétés..."));

            // isFromPni starts from the fabjob's PNI origin and is then refined from the first
            // nestdet row's GUID.
            var fabjob = fabjobTable.FirstOrDefault();
            bool isFromPni = fabjob != null && fabjob.IsPniOrigin();
            if (isFromPni) {
                var newFile = nestdetTable?.GetFirst()?.NED_GUID?.ToString();
                if (newFile is null) newFile = string.Empty;
                // For a PNI-origin fabjob, the flag stays true only when no "<guid>.met" exists in
                // the parts folder; an empty GUID leaves it true.
                if (!string.IsNullOrEmpty(newFile)) {
                    newFile = Path.Combine(SolrozoPathHelper.GetMetPartsPath(), newFile + ".met");
                    isFromPni = !File.Exists(newFile);
                }
            } else {
                var newIni = nestdetTable?.GetFirst()?.NED_GUID?.ToString();
                if (newIni is null) newIni = string.Empty;
                if (!string.IsNullOrEmpty(newIni)) {
                    var nestingIniPath = SolrozoPathHelper.GetMetIniPath(nestingRow.MEF_ID.ToInt32(0));
                    // Otherwise the flag becomes true only when the ini path ends with drafter.ini
                    // and "<guid>_Met.ini" exists beside it, for example folder\drafter.ini with
                    // GUID abc checks folder\abc_Met.ini.
                    if (nestingIniPath.EndsWith("drafter.ini")) {
                        newIni = Path.Combine(Path.GetDirectoryName(nestingIniPath), newIni + "_Met.ini");
                        isFromPni = File.Exists(newIni);
                        if (!isFromPni) {
                            SolrozoPathHelper.GetMetIniPath(0);
                            SolrozoPathHelper.GetMetPartsPath();
                        }
                    }
                }
            }
            // A null creator skips part creation and goes to the else branch, which unlocks and
            // refreshes the properties.
            drafterPartCreator = GetNestingPartCreatorProcess(isFromPni);
            if (drafterPartCreator != null) {
                // Deleted optimize rows are left out so their parts count as unplaced.
                var bradavanOptimizeItem = optimizeCuttingViewTable
                    .Where(x => (x as OptimizeCutting)?.Row.State != System.Data.DataRowState.Deleted)
                    .ToList();

                if (bradavanOptimizeItem != null && bradavanOptimizeItem.Count > 0) {
                    List<string> bradavanToClean = new List<string>();
                    foreach (var optimizeCuttingRow in bradavanOptimizeItem) {
                        var optimizeCuttingItem = optimizeCuttingRow as OptimizeCutting;
                        if (optimizeCuttingItem != null && optimizeCuttingItem.ChildRows != null) {
                            // Collects, without duplicates, the ids of nestdet rows already placed
                            // in a cutting item.
                            foreach (OptimizeCuttingItem item in optimizeCuttingItem.ChildRows) {
                                string id = item.NestDetRow.GetId();
                                if (!bradavanToClean.Contains(id)) {
                                    bradavanToClean.Add(id);
                                }
                            }
                        }
                    }

                    if (bradavanToClean.Count > 0) {
                        // The creator then handles only unplaced rows: with nestdet ids A, B and C
                        // where only A is placed, NestdetUids becomes B and C.
                        drafterPartCreator.NestdetUids = nestdetTable.Select(nd => nd.GetId()).Except(bradavanToClean).ToArray();
                    }
                }

                drafterPartCreator.Completed += DrafterPartCreatorCompleted;
                // A new nesting (NES_ID 0) creates files in Add mode; an existing one regenerates
                // its AGI before the run.
                if (nestingRow.NES_ID.ToInt32(0) == 0) {
                    drafterPartCreator.Mode = FileCreationMode.Add;
                } else {
                    GenerateAgi(true);
                }

                // The id sets before and after Run show which nestdet rows the run removed.
                var nestdetUidsBefore = nestdetTable.Select(nd => nd.GetId()).ToArray().ToHashSet();
                drafterPartCreator.Run();
                var nestdetUidsAfter = nestdetTable.Select(nd => nd.GetId()).ToArray().ToHashSet();

                // Files of removed rows are cleaned only when there were no live optimize items:
                // with ids {A, B} before and {A} after, the files for B are cleaned.
                if (bradavanOptimizeItem != null && bradavanOptimizeItem.Count == 0) {
                    var idsRemoved = new HashSet<string>();
                    foreach (var uid in nestdetUidsBefore) {
                        if (!nestdetUidsAfter.Contains(uid)) {
                            idsRemoved.Add(uid);
                        }
                    }

                    if (idsRemoved.Count > 0) {
                        drafterPartCreator.CleanListFilesFromGuid(idsRemoved.ToList());
                    }
                }

                if (drafterPartCreator != null) {
                    // Exceptions gathered during Run are passed on to be reported.
                    drafterPartCreator_RunException(drafterPartCreator.RunExceptions);
                } else {
                    Verrou = Verrou.Modifiable;
                    Form.bgwfLoad.InvokMethod(() => formPlateNestingProperties.RefreshNesting());
                }

                // This tests the fabjob itself, not isFromPni, which the file checks above may
                // have changed.
                if (fabjob != null && fabjob.IsPniOrigin()) {
                    currentNestingPreviewPanel.UpdateTvOutils();
                }

                // Only an already-saved nesting is saved here, and only if the run left changes in
                // nestdetTable or nestwspartTable.
                if (nestingRow.NES_ID.ToInt32(0) != 0) {
                    if (nestdetTable.IsUpdate(true) || nestwspartTable.IsUpdate(true)) {
                        SpDatabase.Save();
                    }
                }

                ReportLoadingProgress(100, null);
            } else {
                Verrou = Verrou.Modifiable;
                Form.bgwfLoad.InvokMethod(() => formPlateNestingProperties.RefreshNesting());
            }
        }

        /// <summary>
        /// When a nest row is replaced by one with a different NST_ID, the old NST_FORMAT is kept
        /// if the new row has none; an existing new format is not overwritten.
        /// </summary>
        void NestDorrevikRowChanged(object sender, OptimizeCuttingNestDorrevikRowChangedEventArgs e) {
            if (e.OldValue.NST_ID.ToInt32(0) != e.NewValue.NST_ID.ToInt32(0)) {
                if (e.OldValue.NST_FORMAT != DBNull.Value && e.NewValue.NST_FORMAT == DBNull.Value) {
                    e.NewValue.NST_FORMAT = e.OldValue.NST_FORMAT;
                }
            }
        }

        /// <summary>
        /// Edit mode is left first, then the file steps run in order: AGI, parts, pallets, the
        /// merge of outputs, then the draw-part task list.
        /// </summary>
        protected override void AfterSave() {
            base.AfterSave();

            if (dgvPart.EditGrid) {
                dgvPart.EditGrid = false;
            }
            GenerateAgi(true);
            UpdatePartFiles();
            UpdatePalletFiles();
            MergeOutputFiles();
            PrepareDrawPartTasks();

            try {
                // One GUID per batch tags every log line so the lines of one save can be grouped.
                var batchGuid = Guid.NewGuid();
                Log.WriteLog(LogEventType.Info, $"PostDrawPartMessage, Guid {batchGuid}", "", "");
                if (listTask != null) {
                    foreach (var task in listTask) {
                        Log.WriteLog(LogEventType.Info, $"PostDrawPartMessage, task status {task.Status}, Guid {batchGuid}", "", "");
                        // Only tasks still in Created state are started, because Task.Start throws
                        // on a task that has already started.
                        if (task.Status == TaskStatus.Created) {
                            task.Start();
                        }
                    }
                    Log.WriteLog(LogEventType.Info, $"PostDrawPartMessage, status before WhenAll, Guid {batchGuid}", "", "");
                    // DrawPartTasksCompleted runs once all tasks finish, scheduled on the current
                    // synchronization context; without a context,
                    // FromCurrentSynchronizationContext throws and the catch below logs it.
                    Task.Factory.ContinueWhenAll(listTask.ToArray(), new Action<Task[]>(DrawPartTasksCompleted), Task.Factory.CancellationToken, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                    Log.WriteLog(LogEventType.Info, $"PostDrawPartMessage, After WhenAll, Guid {batchGuid}", "", "");
                }
            } catch (Exception ex) {
                Log.WriteLog(ex, "PostDrawPartMessage", "SendMessageDrawPart failed", false);
            }
        }
    }
}
