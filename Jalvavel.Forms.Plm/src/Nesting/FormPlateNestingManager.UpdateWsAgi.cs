/*
 * Moves the plate nestings whose root names are the values of updatedPlateNames to another
 * workstation, or gives them a new material code when nextMaterialCodId is not -1. It first checks
 * the workstation configuration and copies each matching material into materialsToMove. It then
 * walks the grid rows: it updates WS_ID, collects their nest det rows and detects a result that
 * already exists for the target. Next it moves materials, cleans files and edits the nest det
 * rows, then either changes the destination material or merges files and renames plate nestings.
 * Nest bar change handling stays suspended and isAgiMoving stays set until the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using Jalvavel.Logic;
using ElnoRa;
using ElnoRa.Graphics;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm;
using OptimizeCutting = NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
using Math = System.Math;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        /// <summary>
        /// Returns null at once when there is no agiFiManager. Otherwise it returns the list from
        /// CheckWsConfig, which is null when the check is skipped or finds nothing missing. Each
        /// key of updatedPlateNames is kept as a name for the cleaner, and each value is a plate
        /// root name to move. A nextMaterialCodId of -1 means a workstation change. Any other value
        /// means a material code change, which skips validation, BAR_STAGE reset, moving and
        /// cleaning.
        /// </summary>
        private List<string> UpdateWsAgi(int plateNestinGateId, string plateNestingIndex, int newWsId, string newWsName, Dictionary<string, string> updatedPlateNames, bool interactive = true, List<MaterialData> agiMaterials = null, int nextMaterialCodId = -1)
        {
            // Nothing can be checked or moved without the file manager, and the null returned here
            // looks the same to callers as a check that found nothing missing.
            if (agiFiManager == null)
                return null;

            // Test validity.
            //--------------

            // Must test that the custom command(s) destination worksations actually contain parts matching the palte nesting worksation.
            // E.g. A custom command for a plate cutting worsation will not be AddToWaitingQueue to cut steel profiles.
            // Resulting files would be nonsense.

            List<string> missingCommand = null;
            // The configuration check runs only for a workstation change, so with a material code
            // id missingCommand stays null and is what the method returns.
            if (nextMaterialCodId == -1)
            {
                missingCommand = agiFiManager.CheckWsConfig(plateNestinGateId, plateNestingIndex, newWsId, newWsName);
                // Non-interactive callers are not asked; the move goes ahead and they get the list
                // of missing commands as the return value.
                if (interactive)
                {
                    if ((missingCommand != null) && (ElnoRa.MessageBox.Show(Traduction.TradWord(MsgFormPlateNesting.AlertMissingWsConfig) + Environment.NewLine + Environment.NewLine +
                        String.Join(Environment.NewLine, missingCommand), Traduction.TradWord(Form.Titre), SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel))
                    {
                        // Returning here happens before any grid row, material or flag has been
                        // touched, so nothing has to be undone.
                        return missingCommand; // Cancel the change.
                    }
                }
            }
            // End test validity.

            InvokeMethod(() => dgvOptimizeCutting.EnableHeadersVisualStyles = false);

            // Only a freshly loaded list has its statuses reset to Undefined; a list passed in by
            // the caller keeps whatever statuses it already holds.
            if (agiMaterials == null)
            {
                agiMaterials = GetAgiMaterials();
                agiMaterials.ForEach(m => m.AgiSyncFileStatus = AgiFileStatus.Undefined);
            }

            // agiMaterialsSaved gathers the names handed to PlateNestingCleaner, agiMaterialsTemp
            // the distinct plate root names being moved, and materialsToMove one copy per matched
            // material.
            var agiMaterialsSaved = new List<string>();
            var agiMaterialsTemp = new List<string>();
            var materialsToMove = new List<MaterialData>();
            foreach (var upn in updatedPlateNames)
            {
                var subKey = upn.Key;

                if (!agiMaterialsSaved.Contains(subKey))
                {
                    agiMaterialsSaved.Add(subKey);
                }

                // A root name that appears as several values creates a copy only the first time,
                // so each root yields at most one MaterialData.
                if (!agiMaterialsTemp.Contains(upn.Value))
                {
                    agiMaterialsTemp.Add(upn.Value);

                    // When no material has this root name, the name still marks grid rows to move
                    // but no material copy is made for it.
                    var ownMaterial = agiMaterials.FirstOrDefault(m => m.GetRootName() == upn.Value);
                    if (ownMaterial != default(MaterialData))
                    {
                        // The copy keeps the material's current workstation id; that old WsId is
                        // what MoveAgiMaterial later receives for each row of this plate.
                        var newMaterial = new MaterialData(new UnitConverter())
                        {
                            WsId = ownMaterial.WsId,
                            WsName = ownMaterial.WsName,
                            Thickness = ownMaterial.Thickness,
                            MaterialCode = ownMaterial.MaterialCode,
                            MaterialCodeId = ownMaterial.MaterialCodeId,
                            NextMaterialCodeId = ownMaterial.NextMaterialCodeId,
                            MaterialCodeTyp = ownMaterial.MaterialCodeTyp,
                            MaterialId = ownMaterial.MaterialId,
                            MaterialName = ownMaterial.MaterialName,
                            Index = ownMaterial.Index,
                            NestingNumber = ownMaterial.NestingNumber,
                            AgiSyncFileStatus = AgiFileStatus.Undefined, // Key element of the solution.
                            ProfileName = ownMaterial.ProfileName,
                            ProfileCategory = ownMaterial.ProfileCategory
                        };
                        newMaterial.NedIds.AddRange(ownMaterial.NedIds);
                        // The copy gets its own list holding the same plate nesting objects, so
                        // renaming one of them later also renames it in the original material; a
                        // null list stays null.
                        newMaterial.PlateNestings = ownMaterial.PlateNestings?.ToList();
                        materialsToMove.Add(newMaterial);
                    }
                }
            }

            // Row change handling on the nest bars stays suspended through all the edits below and
            // is resumed just before the final refresh.
            optimizeCuttingViewTable.SuspendNestBarRowChanged(true);
            var nestDetRowToUpdate = new List<Nestdet_Row>();
            // This becomes true when the target workstation already holds a result for a plate
            // being moved, which later selects the merge branch instead of ChangeWsAgi.
            var exclusiveAgiFileLocked = false;
            isAgiMoving = true;
            for (int i = 0; i < dgvOptimizeCutting.Rows.Count; i++)
            {
                var optimizeCutting = dgvOptimizeCutting.Rows[i].DataBoundItem as OptimizeCutting;

                if (optimizeCutting == null)
                {
                    continue;
                }

                // Only rows whose plate root is in the set being moved are reassigned; the others
                // are only checked for an existing result on the target.
                if (agiMaterialsTemp.Contains(optimizeCutting.GetPlateRootName()))
                {
                    #region Update WS_ID
                    optimizeCutting.WS_ID = newWsId;
                    if (nextMaterialCodId == -1)
                    {
                        // A material code change keeps the row's stage, while a workstation change
                        // sends it back to stage 0.
                        optimizeCutting.BAR_STAGE = 0;
                    }
                    optimizeCutting.NestBarRow.BAR_NEED_RECALC = 1;
                    foreach (var optimizeCuttingItem in optimizeCutting.ChildRows)
                    {
                        // Several child rows can share one nest det row, so rows are de-duplicated
                        // by NED_ID and each is collected and updated once.
                        if (nestDetRowToUpdate.Exists(nestDet => nestDet.NED_ID == optimizeCuttingItem.NestDetRow.NED_ID))
                            continue;

                        nestDetRowToUpdate.Add(optimizeCuttingItem.NestDetRow);
                        InvokeMethod(() => UpdateMaterialCodeToNestDetBar(optimizeCuttingItem.NestDetRow, plateNestingWsId: newWsId));
                    }
                    #endregion
                }
                else
                {
                    // Once one existing result has been found, the remaining rows skip this check.
                    if (exclusiveAgiFileLocked == false)
                    {
                        if (((NestBar_Base_Row)optimizeCutting.NestBarRow).WS_ID.ToInt32(default(int)) == (int)newWsId)
                        {
                            var firstChildRow = optimizeCutting.ChildRows.FirstOrDefault();
                            /// One  nestbar with same plate cut by 2 different machine 
                            if (materialsToMove.Exists(agi => agi.GetRootName() == optimizeCutting.GetPlateRootName()))
                            {
                                var modifiedMat = agiMaterials.FirstOrDefault(agi => agi.GetRootName() == optimizeCutting.GetPlateRootName());
                                if (modifiedMat != default(MaterialData))
                                {
                                    /// Check if exist
                                    if (Enum.IsDefined(typeof(ActcutVersion), ActcutManager.DetectedVersion) && ActcutManager.DetectedVersion == ActcutVersion.Act2018)
                                    {
                                        var agiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance());
                                        if (agiProxy != null)
                                        {
                                            var dicAgiVersions = agiProxy.Obj.ReadAgiVersions(optimizeCutting.GetPlateRootName());
                                            if (dicAgiVersions != null && dicAgiVersions.Count > 0)
                                            {
                                                exclusiveAgiFileLocked = true;
                                                // The status is set on the loaded material, not on
                                                // its copy in materialsToMove, which keeps
                                                // Undefined.
                                                modifiedMat.AgiSyncFileStatus = AgiFileStatus.Modified;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        var pathx = System.IO.Path.Combine(SolrozoPathHelper.GetMetResulPath(), optimizeCutting.GetPlateRootName() + ".agi3");
                                        if (!string.IsNullOrEmpty(pathx))
                                        {
                                            if (System.IO.File.Exists(pathx))
                                            {
                                                exclusiveAgiFileLocked = true;
                                                modifiedMat.AgiSyncFileStatus = AgiFileStatus.Modified;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Launch manager process to handle all modification automatically.
            //+----------------------------------------------------------------+
            if (nextMaterialCodId == -1)
            {
                // For each copied material, every list row with the same plate root is moved by
                // its BAR_ID, and its BAR_GUID is added to the names passed to the cleaner.
                foreach (var matData in materialsToMove)
                {
                    var ownOptimizeCuttingRow = optimizeCuttingViewTable.OptimizeCuttingList.Where(optimizeCutting =>
                        matData.GetRootName() == optimizeCutting.GetPlateRootName()).ToList();

                    ownOptimizeCuttingRow.ForEach(opCutRow =>
                    {
                        MoveAgiMaterial(opCutRow.NestBarRow.BAR_ID.ToInt32(default(int)), null, matData.WsId);
                        if (!agiMaterialsSaved.Contains(opCutRow.NestBarRow.BAR_GUID.ToString()))
                        {
                            agiMaterialsSaved.Add(opCutRow.NestBarRow.BAR_GUID.ToString());
                        }
                    });
                }
                // Delete all the material that are no longer in use.
                if (ActcutManager.DetectedVersion != ActcutVersion.Act2018)
                {
                    if (agiMaterialsSaved.Count > 0)
                    {
                        using (var cleaner = new PlateNestingCleaner(agiMaterialsSaved, onlyEmf: false, cleanAllExceptAgi: true))
                        {
                            cleaner.MefIdFilter = nestingRow.MEF_ID.ToInt32(0);
                            cleaner.Initialize();
                            cleaner.Run();
                        }
                    }
                }
            }
            #region By-passing NestDet for optimization 02/2021
            // The nest det rows are edited only when some were collected and a real workstation id
            // was given.
            if (nestDetRowToUpdate.Count > 0 && newWsId != -1)
            {
                /// For bom cut item we must ensure every bomcut item is associed with each nestdet from the append list
                ApplyPlateNestingWorkstationEdition(nestDetRowToUpdate.Select(nd => nd.NED_ID.ToInt32(default(int))).ToArray(), newWsId, null);
                if (Enum.IsDefined(typeof(ActcutVersion), ActcutManager.DetectedVersion) && ActcutManager.DetectedVersion == ActcutVersion.Act2018)
                {
                    RefreshPlateNestingMaterial(false);
                }
                // Only rows with NED_ERR 0 count here. When none are error-free, the material
                // code, WS_ID assignment and execution are all skipped, even though the
                // workstation edition above has already been applied.
                var nestDetResults = nestDetRowToUpdate.Where(nd => nd.NED_ERR.ToInt32(default(int)) == 0).Select(nd => nd.NED_GUID.ToString()).ToArray();
                if (nestDetResults.Length > 0)
                {
                    if (nextMaterialCodId != -1)
                    {
                        nestDetRowToUpdate.ForEach(nestDet => nestDet.CALC_MAT_COD_ID = nextMaterialCodId);
                    }
                    else
                    {
                        // One default material id is computed from the first collected row and
                        // given to every collected row.
                        int defaultMatCodId = NormeLin.Plm.Nestdet.Nestdet_Factory.GetDefaultMaterialForWS(nestDetRowToUpdate.First(), 0, 0);
                        nestDetRowToUpdate.ForEach(nestDet => nestDet.CALC_MAT_COD_ID = defaultMatCodId);
                    }
                    // WS_ID on the nest det rows is set only after their material codes have been
                    // chosen.
                    nestDetRowToUpdate.ForEach(nestDet => nestDet.WS_ID = newWsId);
                    if (nextMaterialCodId == -1)
                    {
                        // Only the GUIDs of error-free rows are executed, with existing files
                        // kept.
                        ExecutePlateNestingRows(nestDetResults, FileCreationMode.Keep, false, false, true);
                    }
                    else
                    {
                        RefreshPlateNestingMaterial(false);
                    }
                }
            }
            #endregion  

            // agiMaterialsSaved is non-empty whenever updatedPlateNames had any entry, because
            // every key was added to it.
            if (agiFiManager != null && agiMaterialsSaved.Count > 0)
            {
                if (!exclusiveAgiFileLocked)
                {
                    var isActcut2018 = Enum.IsDefined(typeof(ActcutVersion), ActcutManager.DetectedVersion) && ActcutManager.DetectedVersion == ActcutVersion.Act2018;
                    var currentAgiMaterials = GetAgiMaterials();
                    foreach (var mdSrc in materialsToMove)
                    {
                        // The first choice is any other material with the same thickness and code
                        // on the new workstation. Only if none exists is a material on the new
                        // workstation sought, and its workstation is set again.
                        var mdDest = currentAgiMaterials.Where(md => (md != mdSrc) && (md.WsId == newWsId) && (md.Thickness == mdSrc.Thickness) && (md.MaterialCode == mdSrc.MaterialCode)).FirstOrDefault();

                        if (mdDest == default(MaterialData))
                        {
                            // This second search is the same without the exclusion of the source,
                            // and a hit has its workstation id and name set to the new
                            // workstation.
                            mdDest = currentAgiMaterials.Where(md => (md.WsId == newWsId) && (md.Thickness == mdSrc.Thickness) && (md.MaterialCode == mdSrc.MaterialCode)).FirstOrDefault();
                            if (mdDest != default(MaterialData))
                            {
                                mdDest.WsId = newWsId;
                                mdDest.WsName = newWsName;
                            }

                            /// Do not change CodId Bom by a  new edition workstation 
                            if (mdDest == default(MaterialData) && mdSrc.NextMaterialCodeId == -1)
                            {
                                var nestDetIds = mdSrc.NedIds;
                                var firstNestDetRow = nestDetIds != null && nestDetIds.Count > 0 ? nestdetTable.FirstOrDefault(nd => nestDetIds.Contains(nd.NED_ID.ToInt32(default(int)))) : null;
                                if (firstNestDetRow != null)
                                {
                                    var defaultMatCodId = NormeLin.Plm.Nestdet.Nestdet_Factory.GetDefaultMaterialForWS(firstNestDetRow, newWsId, 0);
                                    mdDest = currentAgiMaterials.Where(md => (md != mdSrc) && (md.Thickness == mdSrc.Thickness) && (md.MaterialCode == mdSrc.MaterialCode) && md.MaterialCodeId == defaultMatCodId).FirstOrDefault();
                                }
                            }
                        }
                        // Only a found destination is changed; a source with no match in any
                        // search is left as it is.
                        if (mdDest != default(MaterialData))
                        {
                            //swap of Index so that Material Finals are in alphabetical order
                            MoveIndex(currentAgiMaterials, mdSrc.Index, mdDest.Index);
                            // The error handler is attached only around ChangeWsAgi and detached
                            // right after, so it does not pile up across loop iterations.
                            this.agiFiManager.Error += OnPlateError;
                            this.agiFiManager.ChangeWsAgi(new List<MaterialData> { mdDest }, isActcut2018);
                            this.agiFiManager.Error -= OnPlateError;

                            // We must find the nestbar to update the material
                            if (nextMaterialCodId == -1)
                            {
                                // A workstation change ends here; a material code change also
                                // writes the new code id into BAR_AMP of every list row with the
                                // source's root name.
                                continue;
                            }
                            var ownOptimizeCutt =
                                optimizeCuttingViewTable.OptimizeCuttingList.Where(
                                    opCut => opCut.GetPlateRootName() == mdSrc.GetRootName()).ToList();
                            ownOptimizeCutt.ForEach(opCut => opCut.BAR_AMP = nextMaterialCodId);
                        }
                    }
                }
                else
                {
                    /// We have to simulate result file created by move Agi Material to bypass the locked file problem
                    /// All the nestdet must be refresh 
                    foreach (var mdRenamed in materialsToMove)
                    {
                        // The merge branch searches the list loaded at the start, not a fresh one,
                        // and skips any source that has no material on the new workstation with
                        // the same thickness and code.
                        var mdDest = agiMaterials.Where(material => (material != mdRenamed) && (material.WsId == newWsId) && (material.Thickness == mdRenamed.Thickness) && (material.MaterialCode == mdRenamed.MaterialCode)).FirstOrDefault();
                        if (mdDest == default(MaterialData))
                        {
                            continue;
                        }

                        // The nest bar materials are merged only when source and destination
                        // indexes differ, with each nest bar passed once even if several list rows
                        // share it.
                        if (mdRenamed.Index != mdDest.Index) /// Suppress useless agi in dataTable
                        {
                            var rootPlateName = mdRenamed.GetRootName();
                            var ownedOptimizeCuttings = optimizeCuttingViewTable.OptimizeCuttingList.Where(optimizeCutting => rootPlateName == optimizeCutting.GetPlateRootName())?.ToList();
                            if (ownedOptimizeCuttings!= null && ownedOptimizeCuttings.Count > 0)
                            {
                                var ownedNestbar = new List<NestBar_Row>();
                                foreach (var optimize in ownedOptimizeCuttings)
                                {
                                    if (!ownedNestbar.Contains(optimize.NestBarRow))
                                    {
                                        ownedNestbar.Add(optimize.NestBarRow);
                                    }
                                }
                                if (ownedNestbar != null && ownedNestbar.Count > 0)
                                {
                                    MergeNestBarMaterial(ownedNestbar, true);
                                }
                            }
                        }
                        // The source files are merged into the destination first; the source's
                        // plate nestings are then renamed so they fit among the destination's
                        // names.
                        this.agiFiManager.MergeAgiFiles(mdRenamed, mdDest, mdRenamed.NedIds);
                        // The first candidate number lies above both the highest nesting number
                        // and the count. For example, with a highest number of 4 and three plate
                        // nestings, it is 1 + Max(3, 5) = 6, giving the prefix followed by "006".
                        int plateNestingNumber = (mdDest.PlateNestings?.Max(p => p.NestingNumber) ?? 0);
                        plateNestingNumber = 1 + Math.Max(mdDest.PlateNestings.Count, plateNestingNumber + 1);
                        var md = new Dictionary<string, string>();
                        for (int i = 0; i < dgvOptimizeCutting.Rows.Count; i++)
                        {
                            var optimizeCutting = dgvOptimizeCutting.Rows[i].DataBoundItem as OptimizeCutting;

                            if (optimizeCutting == null)
                            {
                                continue;
                            }

                            // A grid row is renamed only when one of the source's plate nestings
                            // has the row's plate root as its name.
                            var pnToUpdate = mdRenamed.PlateNestings.FirstOrDefault(p => p.Name == optimizeCutting.GetPlateRootName());
                            if (pnToUpdate != null)
                            {
                                string defaultAgiName = mdDest.GetBarPrefix() + plateNestingNumber.ToString("000");
                                // The number is raised until the name is unused in the
                                // destination. The loop stops once the number reaches 100 even if
                                // that name is taken, and the "000" format prints 100 and above as
                                // they are.
                                while (mdDest.PlateNestings.Exists(p => p.Name == defaultAgiName))
                                {
                                    defaultAgiName = mdDest.GetBarPrefix() + (++plateNestingNumber).ToString("000");
                                    if (plateNestingNumber >= 100)
                                    {
                                        break;
                                    }
                                }
                                pnToUpdate.Name = defaultAgiName;
                                // md maps each row's old BAR_GUID to its new name, keeping the
                                // first mapping per GUID; the row's BAR_GUID then takes the new
                                // name.
                                if(!md.ContainsKey((optimizeCutting as OptimizeCuttingViewRow).BAR_GUID.ToString()))
                                    md.Add((optimizeCutting as OptimizeCuttingViewRow).BAR_GUID.ToString(), defaultAgiName);
                                (optimizeCutting as OptimizeCuttingViewRow).BAR_GUID = defaultAgiName;

                                if(nextMaterialCodId != -1)
                                {
                                    optimizeCutting.BAR_AMP = nextMaterialCodId;
                                }
                                // Advancing the number makes the next renamed row start from a
                                // different candidate.
                                plateNestingNumber++;
                            }
                        }      
                        // For Act2018 the application proxy receives the old-to-new name map for
                        // the source and destination roots, but only when at least one row was
                        // renamed.
                        if(Enum.IsDefined(typeof(ActcutVersion), ActcutManager.DetectedVersion) && ActcutManager.DetectedVersion == ActcutVersion.Act2018)
                        {
                            var agiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance());
                            if (agiProxy != null&&md.Count>0)
                            {
                                agiProxy.Obj.UpdateListPlateName(mdRenamed.GetRootName(), mdDest.GetRootName(), md);
                            }
                        }                        
                    }
                }
            }
            // Row change handling is resumed only after all moves, merges and renames are done.
            optimizeCuttingViewTable.SuspendNestBarRowChanged(false);

            // The data ranges are refreshed and the moving flag cleared before the tab is focused
            // and the headers are restored.
            InvokeMethod(() => RefreshOptimizeCuttingDataRanges());
            isAgiMoving = false;
            FocusOptimizeCuttingTab();
            InvokeMethod(() => dgvOptimizeCutting.EnableHeadersVisualStyles = true);

            // Errors collected in plateErrorMessage are shown and cleared only in interactive
            // mode; a non-interactive call leaves the text in place.
            if (plateErrorMessage != string.Empty)
            {
                if (interactive)
                {
                    ElnoRa.MessageBox.Show(plateErrorMessage, Traduction.TradWord(MsgFormPlateNesting.AGIFileWsChanging));
                    plateErrorMessage = string.Empty;
                }
            }

            // The same missing-command list as the check produced, or null when the check was
            // skipped or found nothing.
            return missingCommand;
        }
    }
}
