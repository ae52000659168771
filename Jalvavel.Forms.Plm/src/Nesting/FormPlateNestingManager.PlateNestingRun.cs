/*
 * Runs nesting for one material when a material button is clicked. It first makes sure pending
 * edits are saved, then takes the MaterialData carried by the clicked item. From there it decides
 * whether parts still need converting or plates already exist, and merges NED ids from matching or
 * equivalent material entries. It then runs nesting and part processing, writes the result files
 * and, if enabled, parses them and moves the optimize-cutting selection. The steps share state
 * through fields such as SelectedMatPart, nestBarTable, nestingRow, agiFiManager and
 * errorInProcessing. Local flags set early (onlyParts, writePartsOnly, hasAlreadyConvertedPlates,
 * barIdsList, anyEquiv) decide which later calls run and with what arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        #region DarkBlue

        #region Events

        /// <summary>
        /// The sender is cast to ButtonItem, so any other sender type throws. The handler returns
        /// early when the conversion check is cancelled or agiFiManager reports an abort after
        /// conversion.
        /// </summary>
        private void ParsMatiereOptimize_RunClick(object sender, EventArgs e)
        {
            // Becomes true only when the cancel button was enabled on entry and ForceUserToSave
            // ran. Only in that case are the btnNester sub items searched for a MaterialData with
            // the same name.
            var saveIsNotNecessary = false;

            Log.WriteLog(LogEventType.ActionUser, nameof(ActionLocalMat.RunForUpdateMat));

            // An enabled cancel button leads to ForceUserToSave before anything else is done.
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();

                saveIsNotNecessary = true;
            }

            // Checked again after ForceUserToSave: if the cancel button is still enabled, the
            // click does nothing more.
            if (!Form.tsBtnCancel.Enabled)
            {
                // The optimized part list is refreshed before the clicked item's tag is read, so
                // the later lookups and merges run on the refreshed data.
                RefreshListOptimizedPart();

                Log.WriteLog(LogEventType.ActionUser, nameof(RefreshListOptimizedPart));

                var buttonItem = (ButtonItem)sender;

                if (!Form.tsBtnCancel.Enabled)
                {
                    // Check if it's a grouped "optimizedPart" case
                    if (buttonItem.Tag != null)
                    {
                        // Tags of any other type are ignored, and the click ends without action.
                        if (buttonItem.Tag is MaterialData currentMd)
                        {
                            string currentName;

                            // Check if better matchingcase in sub items is possible
                            if (saveIsNotNecessary
                                && Form.btnNester?.SubItems != null)
                            {
                                // The name comparison below uses string.Equals, which is ordinal
                                // and case-sensitive.
                                currentName = currentMd.GetName();

                                // The first sub item whose MaterialData has the same name replaces
                                // the clicked one. For example, if the clicked tag is named "A"
                                // and the sub items hold "B", "A", "A", the first "A" sub item is
                                // used.
                                foreach (BaseItem item in Form.btnNester.SubItems)
                                {
                                    if (item.Tag is not MaterialData materialData)
                                    {
                                        continue;
                                    }

                                    if (!materialData.GetName().Equals(currentName))
                                    {
                                        continue;
                                    }

                                    currentMd = materialData;

                                    break;
                                }
                            }

                            #region ProcessMaterialData

                            if (currentMd != null)
                            {
                                var writePartsOnly = false;

                                // Set before any processing, so later methods that read
                                // SelectedMatPart see this material.
                                SelectedMatPart = currentMd;

                                // Bar rows of the nesting that match this material; a non-empty
                                // list is what marks the quantities as already calculated.
                                var nestBarRowList = nestBarTable.Where(currentMd.FilterByItemByCoupleMatprofComp).ToList();
                                var nestingPartsCalculatedQuantity = nestBarRowList != null
                                    && nestBarRowList.Count != 0;

                                var onlyParts = false;

                                var hasAlreadyConvertedPlates = false;

                                var isNested = false;

                                var anyEquiv = false;

                                // Stays null unless plates are already converted; it is passed to
                                // MnmPnmParsing to identify those bars.
                                List<int> barIdsList = null;

                                // Block request in case of MET already present in project
                                if (CurrentUser.IsUserSelbeRel
                                    && !nestingPartsCalculatedQuantity
                                    && currentMd.GetRootName() != null
                                    && File.Exists(Path.Combine(SolrozoPathHelper.GetMetResulPath(),
                                            currentMd.GetFileName())))
                                {
                                    // Reached only for this user type, when no bar rows exist and
                                    // a file with the material's file name is present in the MET
                                    // result folder. Any exception from the AGI proxy or the
                                    // dialog is swallowed, which leaves both flags false.
                                    try
                                    {
                                        var partList = new List<int>();

                                        // The proxy is disposed by the using block once the part
                                        // ids have been read.
                                        using (var solrozoAgiApplication = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance()))
                                        {
                                            if (solrozoAgiApplication is not null)
                                            {
                                                if (currentMd.GetRootName() != null)
                                                {
                                                    var partsUsedInAgi = default(PartsUsedInAgi);

                                                    // In this block nestingPartsCalculatedQuantity is
                                                    // always false, so both ternaries pass null instead
                                                    // of the root name. For Vct2023 the ids returned are
                                                    // converted to PLM ids through nestdetTable.
                                                    if (ActcutManager.DetectedVersion == ActcutVersion.Vct2023)
                                                    {
                                                        var partsIdsList = solrozoAgiApplication.Obj.GetPartsUsedInAgi(
                                                            nestingRow.NES_BON.ToInt32(0),
                                                            nestingPartsCalculatedQuantity ? currentMd.GetRootName() : null);

                                                        partsUsedInAgi = ConvertCurrentGuidToPlmId(nestdetTable,
                                                            nestingPartsCalculatedQuantity ? currentMd.GetRootName() : null, partsIdsList);

                                                        partList.AddRange(partsUsedInAgi.PartsUsedInAgiList);
                                                    }
                                                    else
                                                    {
                                                        // Other versions pass the MET result path and the
                                                        // root name, and read PartsUsedInCurrentAgiList
                                                        // instead of PartsUsedInAgiList.
                                                        partsUsedInAgi = solrozoAgiApplication.Obj.GetPartsUsedInAgi(
                                                            nestingRow.NES_BON.ToInt32(0),
                                                            SolrozoPathHelper.GetMetResulPath(),
                                                            currentMd.GetRootName());

                                                        partList.AddRange(partsUsedInAgi.PartsUsedInCurrentAgiList);
                                                    }
                                                }
                                            }
                                        }

                                        // Only when parts were found and the user answers OK is
                                        // the material treated as calculated and nested. Cancel
                                        // leaves both flags false, so the conversion path below
                                        // runs.
                                        if (partList != null
                                            && partList.Count > 0
                                            && ElnoRa.MessageBox.Show(
                                                string.Concat("PnmpCantPartExist1Lgnd ", currentMd.GetRootName(), " ActionLocalMatMessage2"),
                                                "ActionLocalMatTitle",
                                                SP_Message_Image.Question,
                                                MessageBoxButtons.OKCancel) == DialogResult.OK)
                                        {
                                            // Setting this flag sends the flow to the merge branch
                                            // instead of conversion, even though nestBarRowList is
                                            // empty there.
                                            nestingPartsCalculatedQuantity = true;
                                            isNested = true;
                                        }
                                    }
                                    catch
                                    {
                                        // Ignored
                                    }
                                }

                                // Block request in case of ICAM or RICAM missing and especially in Bpi MET without them and more for equivalent MET
                                if (Param.MetDistinctMaterial
                                    && Param.EquivNuance)
                                {
                                    // Runs only when both parameters are set; otherwise onlyParts
                                    // keeps its false value. The last argument is true when MET
                                    // processing is queued or the quantities are not calculated.
                                    // Cancel ends the whole click with no further processing.
                                    if (PartsConversionPossbilityCheckInMetCaseWithoutIcamRicam(currentMd, nestingPartsCalculatedQuantity, out onlyParts, isMetProcessingInQueue || !nestingPartsCalculatedQuantity) == DialogResult.Cancel)
                                    {
                                        return;
                                    }
                                }

                                // A confirmed existing MET overrides whatever the check returned
                                // in onlyParts.
                                if (isNested)
                                {
                                    onlyParts = true;
                                }

                                // The conversion path: no bar rows were found and no existing MET
                                // was confirmed.
                                if (!nestingPartsCalculatedQuantity)
                                {
                                    Log.WriteLog(LogEventType.ActionUser, nameof(nestingPartsCalculatedQuantity));

                                    // Collects equivalent material ids passed to
                                    // ProcessPartsConversionInIcamCase together with the current
                                    // material.
                                    var equivMatId = new List<int>();

                                    if (Param.MetDistinctMaterial)
                                    {
                                        var mdWithoutGrouped = GetNestBarMessageBoxItems();

                                        // Remove uses Equals and drops only the first entry equal
                                        // to currentMd.
                                        mdWithoutGrouped.Remove(currentMd);

                                        // For each remaining item with a MaterialId, the first
                                        // entry whose MaterialIdEquiv points at it is looked up.
                                        // That id is recorded unless the found entry's own id
                                        // equals the item's equiv id. Example: item id 5, equiv 9,
                                        // and an entry id 7, equiv 5: since 7 differs from 9, id 5
                                        // is added, and any later item with id 5 is skipped by the
                                        // Contains check.
                                        foreach (var item in mdWithoutGrouped)
                                        {
                                            if (!item.MaterialId.HasValue
                                                || equivMatId.Contains(item.MaterialId.GetValueOrDefault()))
                                            {
                                                continue;
                                            }

                                            var found = mdWithoutGrouped.Find((x) => x.MaterialIdEquiv == item.MaterialId);

                                            if (found != null
                                                && found.MaterialId != item.MaterialIdEquiv)
                                            {
                                                equivMatId.Add(found.MaterialIdEquiv.GetValueOrDefault());
                                            }
                                        }
                                    }

                                    // Converts parts for the clicked material only, with the
                                    // collected equivalent ids.
                                    ProcessPartsConversionInIcamCase(
                                        new List<MaterialData>() { currentMd },
                                        equivMatId,
                                        convertParts: true);

                                    // An abort during conversion returns before any nesting or
                                    // file writing.
                                    if (agiFiManager.Aborted)
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    // The already-calculated path: related NED ids are merged into
                                    // currentMd before nesting runs.
                                    Log.WriteLog(LogEventType.ActionUser, nameof(Param.MetDistinctMaterial));

                                    if (Param.MetDistinctMaterial)
                                    {
                                        // The anonymous type lets the list be replaced below with
                                        // the same shape; it stays empty when nestItemTable is
                                        // null.
                                        var si = new
                                        {
                                            nestItemIdList = new List<int>()
                                        };

                                        if (nestItemTable != null)
                                        {
                                            // Distinct NED ids present in nestItemTable; NED_ID is
                                            // converted with 0 as the default.
                                            si = new
                                            {
                                                nestItemIdList = nestItemTable.Select(item
                                                        => item.NED_ID
                                                            .ToInt32(0))
                                                    .Distinct()
                                                    .ToList()
                                            };
                                        }

                                        var mdWithoutGrouped = GetNestBarMessageBoxItems();

                                        // Removes only the first entry equal to currentMd by
                                        // index. Further equal entries are left for the merge
                                        // loop, which handles them on the Equals checks.
                                        for (var index = 0; index < mdWithoutGrouped.Count; index++)
                                        {
                                            var item = mdWithoutGrouped[index];
                                            if (!item.Equals(currentMd))
                                            {
                                                continue;
                                            }

                                            mdWithoutGrouped.RemoveAt(index);

                                            break;
                                        }

                                        // Count before merging, compared afterwards to tell
                                        // whether any id was added.
                                        var countOfCurrentMd = currentMd.NedIds.Count;

                                        // Only entries with the same WsId, Thickness, MaterialCode
                                        // and ProfileName as the current material can contribute
                                        // ids.
                                        foreach (var item in mdWithoutGrouped)
                                        {
                                            if (currentMd.WsId != item.WsId
                                                || currentMd.Thickness != item.Thickness
                                                || currentMd.MaterialCode != item.MaterialCode
                                                || currentMd.ProfileName != item.ProfileName)
                                            {
                                                continue;
                                            }

                                            // Equal entries with no equivalent material contribute
                                            // their ids when they have no parts list or at least
                                            // one part with a non-zero UsedQuantity. Except keeps
                                            // NedIds free of duplicates.
                                            if (currentMd.Equals(item)
                                                && item.MaterialIdEquiv == null
                                                && (item.NestParts?.Any(part => part.UsedQuantity != 0) ?? true))
                                            {
                                                currentMd.NedIds.AddRange(item.NedIds.Except(currentMd.NedIds));

                                                continue;
                                            }

                                            // Other equal entries are skipped, and so are pairs
                                            // where neither side has an equivalent material.
                                            if (currentMd.Equals(item)
                                                || (item.MaterialIdEquiv == null
                                                    && currentMd.MaterialIdEquiv == null))
                                            {
                                                continue;
                                            }

                                            // Merges when both share an equivalent id or one's
                                            // equivalent is the other's id. For example, current
                                            // id 3 with no equivalent and item id 8 with
                                            // equivalent 3 match on the second test.
                                            if (currentMd.MaterialIdEquiv == item.MaterialIdEquiv
                                                || currentMd.MaterialId == item.MaterialIdEquiv
                                                || currentMd.MaterialIdEquiv == item.MaterialId)
                                            {
                                                currentMd.NedIds.AddRange(item.NedIds.Except(currentMd.NedIds));

                                                continue;
                                            }

                                            // Same MaterialId without equivalence: a matching
                                            // Index merges all ids. Otherwise, an item with ids
                                            // already in nestItemTable adds only its ids absent
                                            // from that table. Example: item {10,11,12}, table
                                            // {11}, current {10} adds just 12.
                                            if (currentMd.MaterialId == item.MaterialId)
                                            {
                                                if (currentMd.Index == item.Index)
                                                {
                                                    currentMd.NedIds.AddRange(item.NedIds.Except(currentMd.NedIds));
                                                }
                                                else if(si.nestItemIdList != null
                                                    && item.NedIds.Any(x=>si.nestItemIdList.Contains(x)))
                                                {
                                                    currentMd.NedIds.AddRange(item.NedIds.Except(si.nestItemIdList).Except(currentMd.NedIds));
                                                }
                                            }
                                        }

                                        // True when the merge added at least one NED id; it
                                        // triggers RefreshOptimizedParts at the end.
                                        anyEquiv = !(countOfCurrentMd == currentMd.NedIds.Count);
                                    }

                                    // Bars at the Send_Plate stage count as converted plates; for
                                    // Vct2023, Import_Plate bars also count.
                                    hasAlreadyConvertedPlates = nestBarRowList
                                        .Any(bar => bar.BAR_STAGE.ToEnumType<NestingStage>() == NestingStage.Send_Plate);

                                    if (!hasAlreadyConvertedPlates && ActcutManager.DetectedVersion == ActcutVersion.Vct2023)
                                    {
                                        hasAlreadyConvertedPlates = nestBarRowList
                                            .Any(bar => bar.BAR_STAGE.ToEnumType<NestingStage>() == NestingStage.Import_Plate);
                                    }

                                    if (hasAlreadyConvertedPlates)
                                    {
                                        // BAR_IDs of the converted bars, using the same stages as
                                        // the check above. They are compared as integers with 0 as
                                        // the default.
                                        var barIdsAll = nestBarRowList
                                           .Where(br => br.BAR_STAGE.ToInt32(0) == (int)NestingStage.Send_Plate)
                                           .Select(br => br.BAR_ID.ToInt32(0))
                                           .ToList();

                                        if (ActcutManager.DetectedVersion == ActcutVersion.Vct2023)
                                        {
                                            barIdsAll.AddRange(nestBarRowList
                                                .Where(br => br.BAR_STAGE.ToInt32(0) == (int)NestingStage.Import_Plate)
                                                    .Select(br => br.BAR_ID.ToInt32(0))
                                                        .ToList());
                                        }

                                        barIdsList = barIdsAll;
                                    }

                                    // Initializes the optimized part for this material with the
                                    // nesting's MEF_ID before the nesting run.
                                    InitialOptimizedPart(
                                            currentMd,
                                            nestingRow.MEF_ID.ToInt32(0));

                                    // The sign of the result chooses what follows. With onlyParts
                                    // false, a negative value only sets writePartsOnly, and zero
                                    // triggers neither step. A positive value, or onlyParts,
                                    // allows the AGI update.
                                    var value = NestingAndPartsRun(currentMd, nestBarRowList);

                                    if (!onlyParts
                                        && (value < 0))
                                    {
                                        writePartsOnly = true;
                                    }

                                    if (onlyParts
                                        || (value > 0))
                                    {
                                        if (agiFiManager != null)
                                        {
                                            if (isMetProcessingInQueue)
                                            {
                                                // The AGI update is made only while MET processing
                                                // is queued; it also makes the later file writing
                                                // parts-only.
                                                agiFiManager.UpdateAgi(currentMd,
                                                    DefaultStockType,
                                                    true,
                                                    onlyParts,
                                                    null,
                                                    false,
                                                    null,
                                                    null);

                                                writePartsOnly = true;
                                            }
                                        }
                                    }

                                    // Offcut relations are processed whatever the nesting result
                                    // was.
                                    ProcessOffcutRela(
                                        nestingRow.NES_ID.ToInt32(0),
                                        nestingRow.NES_BON.ToInt32(0),
                                        plateOffcutTable);

                                    // Reset so that only errors raised while recording the JSON
                                    // messages are shown below. The handler is attached just for
                                    // that call.
                                    errorInProcessing = string.Empty;

                                    agiFiManager.Error += ProcessNestingOrPartParseAnyError;

                                    RecordMessageInJsonFile(currentMd, nestBarRowList);

                                    agiFiManager.Error -= ProcessNestingOrPartParseAnyError;

                                    // Any error text collected is shown once and cleared, so it is
                                    // not shown again on the next run.
                                    if(errorInProcessing != string.Empty)
                                    {
                                        ElnoRa.MessageBox.Show(errorInProcessing, Traduction.TradWord("MessageBoxControl041"));

                                        errorInProcessing = string.Empty;
                                    }
                                }

                                // Checked after both branches. When agiFiManager is aborted no
                                // files are written, and the cancel action runs instead.
                                if (!agiFiManager.Aborted)
                                {
                                    Log.WriteLog(LogEventType.ActionUser, nameof(SelectedMatPart) + ' ' + nameof(FormPlateNesting) + ".Run()");

                                    // Result files are written in parts-only mode when
                                    // writePartsOnly was set above. Parsing follows only on
                                    // success, when parsing is enabled and the material has plate
                                    // nestings.
                                    var success = NfpFilesWriting(currentMd, writePartsOnly);

                                    Log.WriteLog(LogEventType.ActionUser, nameof(SelectedMatPart) + ' ' + nameof(FormPlateNesting) + ".Run().PnmParse");

                                    if (success)
                                    {
                                        if (isMnmParsingEnabled)
                                        {
                                            if (currentMd.PlateNestings?.Count > 0)
                                            {
                                                MnmPnmParsing(currentMd, nestBarRowList, hasAlreadyConvertedPlates, barIdsList);

                                                // Only when the grid has a single row is the
                                                // selection moved. A row matches when a nesting name
                                                // starts with its plate root name followed by "-",
                                                // such as "P12-1" for root "P12". The break exits
                                                // only the inner loop, so the last matching row sets
                                                // the position.
                                                if (dgvOptimizeCutting.Rows.Count == 1)
                                                {
                                                    int rowIndex = 0;
                                                    foreach (OptimizeCuttingViewRow row in bsOptimizeCutting.List)
                                                    {
                                                        for (int i = 0; i < currentMd.PlateNestings.Count; i++)
                                                        {
                                                            if (currentMd.PlateNestings[i].Name.StartsWith(row.GetPlateRootName() + "-"))
                                                            {
                                                                bsOptimizeCutting.Position = rowIndex;

                                                                break;
                                                            }
                                                        }

                                                        rowIndex++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Manage cancel case:
                                    Action_Cancel();
                                }

                                // Refreshes the optimized parts when the merge step added NED ids
                                // from related materials.
                                if (anyEquiv)
                                {
                                    RefreshOptimizedParts(true);
                                }
                            }

                            #endregion
                        }
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
