/*
 * Keeps a plate nesting's in-memory offcut rows in step with its bars and with the offcut files
 * listed for the nesting. UpdateStage detaches or flags offcuts on validated bars whose cutting no
 * longer matches the nesting or whose file is no longer listed, then hands the stage change to
 * PlateNestingHelper. AddPlateOffcutRemainderToActcut turns listed offcut files into offcut rows,
 * either adding new rows or updating rows already tied to a nesting. For those updated rows it
 * calls PlateOffcutDirLogic to apply their placement rotations to the Drafter file. All three
 * methods work on the form's shared offcut, bar and nesting tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.PlateScrap;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Forms.Plm.Nesting.Actcut;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        /// <summary>
        /// Returns the helper's result. The offcut clean-up before it runs for any requested stage,
        /// but it only touches bars whose cutting row is already Validated. A null materialData or
        /// PlateNestings skips the clean-up but still reaches the helper call.
        /// </summary>
        private bool UpdateStage(MaterialData materialData, NestingStage nestingStage, int barId = -1)
        {
            NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table plateOffcutDirTable = null;
            // The directory table is loaded at most once per call, and only when a validated bar
            // has an offcut. The flag, not a null check, guards the load, so a loader that returns
            // null is not called again.
            var loadPlateOffcutDirTable = true;
            Log.WriteLog(LogEventType.Debug, DataResources.Finalisation);
            if (materialData?.PlateNestings != null)
            {
                foreach (var plateNesting in materialData.PlateNestings)
                {
                    // When several cutting rows share the same BAR_ID, ordering by BAR_GUID text
                    // and then BAR_IDT decides which one is used: the first in that order.
                    var optimizeCutting = optimizeCuttingViewTable.OptimizeCuttingList
                        .OrderBy(oc => oc.BAR_GUID.ToString()).ThenBy(oc => oc.BAR_IDT.ToInt32(0))
                        .FirstOrDefault(oc => plateNesting.BarId == oc.NestBarRow.BAR_ID.ToInt32(0));
                    if (optimizeCutting != null && optimizeCutting.BAR_STAGE.ToEnumType<NestingStage>() == NestingStage.Validated)
                    {
                        var plateOffcuts = plateOffcutTable.Select(plateOffcut =>
                                plateOffcut.BAR_ID.ToInt32(0) == optimizeCutting.NestBarRow.BAR_ID.ToInt32(0));
                        foreach (var plateOffcut in plateOffcuts)
                        {
                            if (plateOffcut != null)
                            {
                                if (loadPlateOffcutDirTable)
                                {
                                    plateOffcutDirTable = GetPlateOffcutDirTable(nestingRow.NES_BON.ToInt32(0));
                                    loadPlateOffcutDirTable = false;
                                }
                                var notInPlateOffcutDir = false;
                                // A missing directory table counts as the offcut being absent from
                                // it, so every offcut of the bar becomes a removal candidate.
                                if (plateOffcutDirTable == null ||
                                    plateOffcutDirTable.FirstOrDefault(dir => dir.GUID.ToString() == plateOffcut.PLO_GUID.ToString()) == null)
                                {
                                    notInPlateOffcutDir = true;
                                }
                                // The non-short-circuit | evaluates IsCuttingMatchingNesting even
                                // when the offcut is already known to be absent from the
                                // directory.
                                if (!IsCuttingMatchingNesting(plateNesting, optimizeCutting) | notInPlateOffcutDir)
                                {
                                    // A removable offcut loses its BAR_ID and leaves the table.
                                    // Any other offcut is only logged and stays attached to the
                                    // bar.
                                    if (IsPlateOffcutRemovable(plateOffcut, 0))
                                    {
                                        plateOffcut.BAR_ID = DBNull.Value;
                                        Log.WriteLog(LogEventType.Debug, $"Utilisation d'un reste pour OptimizeCutting [PLO_ID = {plateOffcut.PLO_ID}] enlever son [BAR_ID]");
                                        plateOffcutTable.Remove(plateOffcut);
                                        continue;
                                    }
                                    Log.WriteLog(LogEventType.Debug, string.Format(DataResources.SuppressionRestePlanAff, plateOffcut.PLO_ID));
                                }
                            }
                        }
                    }
                }
            }
            // The bar list given to the helper is rebuilt from every cutting row, not only from
            // the validated ones handled above.
            var result = PlateNestingHelper.UpdateStage(materialData, nestingStage, optimizeCuttingViewTable.OptimizeCuttingList.Select(oc => (NestBar_Row)oc.NestBarRow).ToList(), nestbarToolTable, barId);
            // The preview panel is refreshed only after a successful move to Recorded.
            if (nestingStage == NestingStage.Recorded && result)
            {
                currentNestingPreviewPanel.UpdateTvOutils();
            }
            return result;

        }

        /// <summary>
        /// Ajoute les reste en fichier de découpe aux chutes de découpe
        /// </summary>
        /// <param name="saveActionDone">Sauvegarder le tableau ?</param>
        /// <param name="visible">GUID des nestings à prendre en compte</param>
        private void AddPlateOffcutRemainderToActcut(bool saveActionDone = true, List<string> visible = null, NestBar_Table data = null, bool isNoSave = false, string profilTypeId = "")
        {
            // With isNoSave, the table comes from the Actcut loader, filtered by profile type and
            // by the visible nestings. Otherwise the nesting's plain loader is used, and the
            // visible filter is applied per row below.
            var plateOffcutDirTable = isNoSave ? GetPlateOffcutDirTableActcut(nestingRow.NES_BON.ToInt32(0), profilTypeId, visible) : GetPlateOffcutDirTable(nestingRow.NES_BON.ToInt32(0));
            // An empty or missing table returns before Action_Save, so nothing is saved even when
            // saveActionDone is true.
            if (plateOffcutDirTable == null || plateOffcutDirTable.Count == 0)
            {
                return;
            }
            HashSet<int> ids = new HashSet<int>();
            foreach (NormeLin.Plm.PlateOffcutDir.PlateOffcut_Row typedPlateOffcutDirRow in plateOffcutDirTable)
            {
                if (!typedPlateOffcutDirRow.BAR_ID.IsNullOrDbNull())
                {
                    var barIdRep = new List<int>();
                    var qty = typedPlateOffcutDirRow.QTY.ToInt32(0);
                    // Example: QTY 3 on bar 12 whose BAR_GUID is G. If exactly three bars (12, 13,
                    // 14) share G, the offcut goes on each of them. If only two share G, it stays
                    // on bar 12 alone with quantity 3.
                    if (qty > 1)
                    {
                        if (nestBarTable != null)
                        {
                            var barRow = nestBarTable.FirstOrDefault(bs => bs.BAR_ID.ToInt32(0) == typedPlateOffcutDirRow.BAR_ID.ToInt32(0));
                            if (barRow != null && nestBarTable.Count(bs => bs.BAR_GUID.ToString() == barRow.BAR_GUID.ToString()) == qty)
                            {
                                // The offcut is attached to every bar of the group, including the
                                // bar already named in the file.
                                barIdRep = nestBarTable.Where(bs => bs.BAR_GUID.ToString() == barRow.BAR_GUID.ToString()).Select(bs => bs.BAR_ID.ToInt32(0)).ToList();
                            }
                        }
                    }

                    // A single bar keeps the file's full quantity. When the offcut is spread over
                    // a group, each bar gets quantity 1.
                    if (barIdRep.Count == 0)
                    {
                        barIdRep.Add(typedPlateOffcutDirRow.BAR_ID.ToInt32(0));
                    }
                    else
                    {
                        qty = 1;
                    }
                    foreach (var barId in barIdRep)
                    {
                        // A null visible list accepts every nesting GUID.
                        if (visible == null || visible.Contains(typedPlateOffcutDirRow.NST_GUID.ToString()))
                        {
                            var ascut = true;
                            PlateOffcut_Row plateOffcut = null;
                            if (plateOffcutTable != null && plateOffcutTable.Count > 0)
                            {
                                // The existing row is matched on both GUID and bar, so an offcut
                                // spread over a group has one row per bar.
                                plateOffcut = plateOffcutTable.FirstOrDefault(po => po.PLO_GUID.ToString() == typedPlateOffcutDirRow.GUID.ToString() && po.BAR_ID.ToInt32(0) == barId);
                                if (plateOffcut != null)
                                {
                                    // File dates no more than one second apart count as unchanged,
                                    // and that bar is skipped entirely.
                                    var timeSpan = plateOffcut.PLO_FILE_DAT.ToDateTime(true) - typedPlateOffcutDirRow.FILE_DAT.ToDateTime(true);
                                    //Si le fichier du reste n'a pas été modifié, pas besoin de l'ajouter en Actcut.
                                    if (Math.Abs(timeSpan.TotalSeconds) <= 1)
                                    {
                                        continue;
                                    }

                                    // A row that already has a nesting number is updated in place
                                    // after its rotations are applied. A row without one is
                                    // dropped with its files kept on disk, and a fresh row
                                    // replaces it.
                                    if (!DBNull.Value.Equals(plateOffcut.NES_BON))
                                    {
                                        ascut = false;
                                        PlateOffcutDirLogic(plateOffcut);
                                    }
                                    else
                                    {
                                        Log.WriteLog(LogEventType.Debug, string.Format(DataResources.RemplacementActcut, plateOffcut.PLO_ID));
                                        plateOffcutTable.Remove(plateOffcut);
                                        plateOffcut.KeepFilesOnDisk = true;
                                    }
                                }
                            }
                            // A failure on one bar is logged, and the loop goes on with the next
                            // bar and row.
                            try
                            {
                                var plateOffcutRow = new PlateOffcut_Row(plateOffcutTable.GetTable());
                                // The scratch row is filled from the directory row first. Its bar
                                // and quantity are then overridden with the values chosen above.
                                typedPlateOffcutDirRow.ToPlateOffcutRow(plateOffcutRow, nestBarTable, materialCodTable, false, true, false);
                                plateOffcutRow.BAR_ID = barId;
                                plateOffcutRow.PLO_QTY = qty;
                                // New rows are added under the current company. For updated rows,
                                // the scratch row only supplies values to copy.
                                if (ascut)
                                {
                                    plateOffcutRow.CPY_ID = CurrentCompany.ID;
                                    plateOffcutTable.NewRow(plateOffcutRow);
                                }
                                else
                                {
                                    if (plateOffcut != null)
                                    {
                                        plateOffcut.PLO_FILE_DAT = plateOffcutRow.PLO_FILE_DAT;
                                        plateOffcut.PLO_REUSABLE = plateOffcutRow.PLO_REUSABLE;
                                        plateOffcut.PLO_LEN = plateOffcutRow.PLO_LEN;
                                        plateOffcut.PLO_WDT = plateOffcutRow.PLO_WDT;
                                        plateOffcut.PLO_QTY = qty;
                                        plateOffcut.PLO_PDS = plateOffcutRow.PLO_PDS;
                                        plateOffcut.PLO_CST = plateOffcutRow.PLO_CST;
                                        plateOffcut.PLO_GEO = plateOffcutRow.PLO_GEO;
                                        // The PLO_ID of an updated row is recorded when its
                                        // PLO_COD field reports a change.
                                        if (plateOffcut.IsFieldUpdate(nameof(plateOffcut.PLO_COD)))
                                        {
                                            ids.Add(plateOffcut.PLO_ID.ToInt32(0));
                                        }

                                        // An existing bar link is never overwritten; BAR_ID is
                                        // filled only when it is empty.
                                        if (plateOffcut.BAR_ID.IsNullOrDbNull())
                                        {
                                            plateOffcut.BAR_ID = barId;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex, @"Erreur lors de l'action du Plateau partie", "", false);
                            }
                        }
                    }
                }
            }

            // Saving happens once, after all rows, and only when requested.
            if (saveActionDone)
            {
                Action_Save();
            }
        }

        /// <summary>
        /// Applique au fichier Drafter du reste les rotations de ses placements en nesting
        /// </summary>
        /// <param name="oldPlateOffcutRow">Reste avec l'id ancien reste</param>
        private void PlateOffcutDirLogic(PlateOffcut_Row oldPlateOffcutRow)
        {
            // Despite its name, this list holds distinct rotation numbers, not offcut ids.
            var plateOffcutToDelete = new List<int>();
            var neststks = Neststk_Factory.GetByPlateOffcut(
                oldPlateOffcutRow.PLO_ID.ToInt32(0),
                null);
            var rotate = neststks.Where(nst => nst.NST_ROT.ToInt32(0) != 0);
            foreach (var neststkRow in rotate)
            {
                if (neststkRow != null)
                {
                    // Rotations are reduced modulo 4. NST_ROT 1 and 5 both give 1, so that
                    // rotation is applied once, and 4 gives 0 and is skipped. The C# remainder
                    // keeps the sign, so -1 stays -1 and is distinct from 3.
                    var rotationNumber = neststkRow.NST_ROT.ToInt32(0) % 4;
                    if (rotationNumber != 0)
                    {
                        if (!plateOffcutToDelete.Contains(rotationNumber))
                        {
                            plateOffcutToDelete.Add(rotationNumber);
                        }
                    }
                }
            }

            // Plate scraps are loaded and the Drafter manager is built only when at least one
            // rotation was found. Each distinct rotation is applied once, in the order first seen.
            if (plateOffcutToDelete.Count > 0)
            {
                var plateScraps = PlateScrap_Factory.GetByCpyId(CurrentCompany.ID);
                var drafterFileManager = new DrafterFileManager(profileTable, plateScraps);
                foreach (var rotation in plateOffcutToDelete)
                {
                    drafterFileManager.PlateOffcutDoDrafterAction(DrafterFileManager.DrafterAction.Rotation,
                        oldPlateOffcutRow, rotation, true);
                }
            }
        }

    }
}
