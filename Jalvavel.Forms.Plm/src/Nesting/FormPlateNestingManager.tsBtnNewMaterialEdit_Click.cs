/*
 * Handles the plate nesting manager's toolbar actions: creating or editing material plates,
 * pre-nesting selected optimisation rows, importing plate offcuts and opening the offcut and
 * folder managers. Each click handler first calls ForceUserToSave while the cancel button is
 * enabled, then re-reads a toolbar button before doing any work. The material paths take
 * MaterialData from GetMaterialData and pick the nestBarTable rows whose material data has the
 * same Index. They build a cause dictionary from those rows and pass it to agiFiManager.UpdateAgi.
 * On Actcut v1000 nesting is refreshed per material; otherwise the new-material and pre-nesting
 * paths run one document viewer process over all processed materials.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin.Base.Lock;
using NormeLin.Plm;
using Jalvavel.Processes.Plm.Met;
using NormeLin;
using NestBar_Row = NormeLin.Plm.NestBar.NestBar_Row;
using OptimizeCutting = NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        /// <summary>
        /// Edits the plate of the material behind the selected optimisation row, then refreshes
        /// offcut thicknesses, the agi data and the material nesting for that material.
        /// </summary>
        private void tsBtnNewMaterialEdit_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Process, "Debut utilisation tsBtnNewMaterialEdit", "", "");
            // The guard below re-reads the cancel button, so work goes on only if it is disabled
            // after this call.
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            InitializeSizeGridsPlate();

            if (!Form.tsBtnCancel.Enabled &&
                this.selectedOptimizeCutting != null)
            {
                try
                {
                    List<MaterialData> materialData = GetMaterialData();

                    // Find returns the first material whose code matches the selected row's
                    // TMAT_ID, or null, in which case nothing is updated.
                    MaterialData md = materialData.Find(x => x.MaterialCodeId == (int)this.selectedOptimizeCutting.TMAT_ID);

                    if (md != null)
                    {
                        // Rows are grouped by Index, not by code, so rows of every material
                        // sharing md's Index are included; rows with no material data are dropped.
                        List<NestBar_Row> nestBars = nestBarTable.Where(n =>
                            GetMaterialDataByMaterialNesting(n) != null &&
                            GetMaterialDataByMaterialNesting(n).Index == md.Index).ToList();

                        if (Param.MetDistinctMaterial && Param.EquivNuance)
                        {
                            // A Cancel answer ends the handler here; the finally block still
                            // resets the wait cursor.
                            if (NuanceEquivalenceManagement(md, true, out _, false) == DialogResult.Cancel)
                                return;
                        }

                        AddOrEditPlate(md, nestBars);

                        // The wait cursor is only raised for Actcut v1000, but the finally block
                        // clears it for every version.
                        if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
                        {
                            Application.UseWaitCursor = true;
                        }

                        // Offcut thicknesses are reloaded for the current nesting row after the
                        // plate has been added or edited.
                        GetAllPlateOffcutsThickness(
                            nestingRow.NES_ID.ToInt32(),
                            nestingRow.NES_BON.ToInt32(),
                            plateOffcutTable);

                        Dictionary<int, string> bradavanMoveOutCausePPDict = BuildBradavanCauses(nestBars);

                        // No temporary stock dictionary is passed to UpdateAgi.
                        Dictionary<string, string> rStockTemp = null;
                        agiFiManager.UpdateAgi(md, DefaultStockType, false, false, rStockTemp, true, null, bradavanMoveOutCausePPDict);
                        UpdateMaterialNesting(md, nestBars);

                        // Passing false here, unlike the true used by tsBtnNewMaterial_Click,
                        // keeps the edit path apart from the new-plate path.
                        UpdateMaterialNestingAfterOptimizeCutting(md, false);
                    }

                    Application.UseWaitCursor = false;
                }
                catch (Exception ct)
                {
                    MessageBox.Show(ct);
                }
                finally
                {
                    // Runs on normal exit, on the Cancel return and after an exception, so the
                    // cursor is never left waiting.
                    Application.UseWaitCursor = false;
                }
            }
        }

        /// <summary>
        /// Runs the agi update for each distinct material among the selected optimisation rows,
        /// then either refreshes nesting per material on v1000 or shows them all in one document
        /// viewer run.
        /// </summary>
        private void AddPreNesting()
        {
            if (!Form.tsBtnCancel.Enabled &&
                this.selectedOptimizeCutting != null)
            {
                // Retriveve MaterialData from NestBarTable
                List<MaterialData> mda = GetMaterialData();

                // Retrieve MaterialData corresponding to selected Optimize cutting
                List<MaterialData> mdToAddPreNesting = new List<MaterialData>();

                // Rows whose bound item is not an OptimizeCutting are skipped.
                foreach (DataGridViewRow row in dgvOptimizeCutting.SelectedRow)
                {
                    OptimizeCutting optimizeCutting = row.DataBoundItem as OptimizeCutting;

                    if (optimizeCutting != null)
                    {
                        MaterialData iterateMd = mda.Find(x => x.MaterialCodeId == (int)optimizeCutting.TMAT_ID);

                        // Selecting two rows of the same material adds it once, so UpdateAgi runs
                        // once per material.
                        if (iterateMd != null && !mdToAddPreNesting.Contains(iterateMd))
                        {
                            mdToAddPreNesting.Add(iterateMd);
                        }
                    }
                }

                foreach (MaterialData md in mdToAddPreNesting)
                {
                    List<NestBar_Row> nestBars = nestBarTable.Where(n =>
                        GetMaterialDataByMaterialNesting(n) != null &&
                        GetMaterialDataByMaterialNesting(n).Index == md.Index).ToList();

                    Dictionary<int, string> bradavanMoveOutCausePPDict = BuildBradavanCauses(nestBars);

                    // Update agi & material
                    agiFiManager.UpdateAgi(md, DefaultStockType, false, false, null, true, null, bradavanMoveOutCausePPDict);

                    // On v1000 nesting is refreshed per material inside the loop; other versions
                    // skip this and use the document viewer below.
                    if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
                    {
                        UpdateMaterialNestingAfterOptimizeCutting(md, false);
                    }
                }

                if (ActcutManager.DetectedVersion != ActcutVersion.v1000)
                {
                    // Document viewer
                    Jalvavel.Processes.Plm.Import.Objects.DocViewerArgs docViewerArgs = new Jalvavel.Processes.Plm.Import.Objects.DocViewerArgs(mdToAddPreNesting, true);
                    // These using declarations dispose the process and the form when the enclosing
                    // if block ends.
                    using var docViewerProcess = new Jalvavel.Processes.Plm.Import.Objects.DocViewerProcess();
                    using var formQuote = new FormProcess(docViewerProcess, false, true, false, false);
                    formQuote.RunWorkerCompleted += FormQuoteOnRunWorkerCompleted;
                    formQuote.RunWorkerAsync(docViewerArgs);
                }
            }
        }

        /// <summary>
        /// Adds a new plate for one material per distinct Index and updates its nesting and agi
        /// data.
        /// </summary>
        private void tsBtnNewMaterial_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Process, "Debut utilisation tsBtnNewMaterial", "", "");
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            InitializeSizeGridsPlate();

            if (!Form.tsBtnCancel.Enabled)
            {
                if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
                {
                    Application.UseWaitCursor = true;
                }

                List<MaterialData> materialData = GetMaterialData();
                List<MaterialData> materialDataToPlate = new List<MaterialData>();

                // Keeps the first material of each Index after sorting: Indexes 1, 1, 2, 3, 3 give
                // three entries. Because precIndex starts at 0, a material with Index 0 is never
                // added.
                int precIndex = 0;
                foreach (MaterialData md in materialData.OrderBy(md => md.Index))
                {
                    if (precIndex != md.Index)
                    {
                        precIndex = md.Index;
                        materialDataToPlate.Add(md);
                    }
                }

                foreach (MaterialData md in materialDataToPlate)
                {
                    // Called on each loop pass with the same nesting row values.
                    GetAllPlateOffcutsThickness(
                        nestingRow.NES_ID.ToInt32(),
                        nestingRow.NES_BON.ToInt32(),
                        plateOffcutTable);

                    // Nesting is updated with no nest bars before AddNewPlate; the nest bars are
                    // read only after the plate is added.
                    UpdateMaterialNesting(md, null);

                    AddNewPlate(md);

                    List<NestBar_Row> nestBars = nestBarTable.Where(n =>
                        GetMaterialDataByMaterialNesting(n) != null &&
                        GetMaterialDataByMaterialNesting(n).Index == md.Index).ToList();

                    Dictionary<int, string> bradavanMoveOutCausePPDict = BuildBradavanCauses(nestBars);

                    Dictionary<string, string> rStockTemp = null;
                    StockType stockTypeParam = default(StockType);

                    // With isPlmStock the default stock type is used; otherwise stockTypeParam
                    // keeps default(StockType).
                    if (isPlmStock)
                    {
                        stockTypeParam = DefaultStockType;
                    }
                    else
                    {
                        NormeLin.Base.Param.Param_Factory.GetParam(CurrentCompany.ID,
                            Function.Parameters.Module.PLM.ID + ".NEW_OUT_OF_STOCK_PARAM");
                    }

                    agiFiManager.UpdateAgi(md, stockTypeParam, false, false, rStockTemp, true, null,
                        bradavanMoveOutCausePPDict);

                    if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
                    {
                        // Passes true, unlike the edit path.
                        UpdateMaterialNestingAfterOptimizeCutting(md, true);
                    }
                }

                if (ActcutManager.DetectedVersion != ActcutVersion.v1000)
                {
                    // Document viewer
                    Jalvavel.Processes.Plm.Import.Objects.DocViewerArgs docViewerArgs = new Jalvavel.Processes.Plm.Import.Objects.DocViewerArgs(materialDataToPlate, true);
                    using var docViewerProcess = new Jalvavel.Processes.Plm.Import.Objects.DocViewerProcess();
                    using var formQuote = new FormProcess(docViewerProcess, false, true, false, false);
                    formQuote.RunWorkerCompleted += FormQuoteOnRunWorkerCompleted;
                    formQuote.RunWorkerAsync(docViewerArgs);
                }

                // Clears the cursor that was raised only for v1000.
                Application.UseWaitCursor = false;
            }
            
        }

        /// <summary>
        /// Locks every material, then runs a plate offcut import on the materials whose lock was
        /// obtained.
        /// </summary>
        private void tsBtnUseOffCut_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Process, "Debut utilisation tsBtnUseOffCut", "", "");
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            if (!Form.tsBtnCancel.Enabled)
            {
                FocusStockTab();

                List<MaterialData> materialListMd = GetMaterialData();

                // Walk backwards so that RemoveAt does not shift the entries still to be visited.
                // Each material whose lock is held stays in the import list and its lock is kept
                // in lockRequestList. Any material whose lock cannot be obtained is dropped, so the importer
                // only sees locked materials.
                for (int index = materialListMd.Count - 1; index >= 0; index--)
                {
                    // The lock key combines the material's thickness and material code id, so one
                    // lock covers one thickness of one material.
                    LockKey lockKey = LockKey.Key(materialListMd[index].Thickness.ToString(), materialListMd[index].MaterialCodeId.ToString());

                    Lock verr = null;
                    // Only a LockOk result keeps the material; the lock object is stored in
                    // lockRequestList.
                    if (LockFonction.AddVerrou(LockType.Production, Form.Name, "Plateaux2" + ((char)91).ToString() + "Edit" + ((char)93).ToString(), lockKey, false, out verr) == ValvoNia.Base.Enums.Verrou.LockOk)
                    {
                        lockRequestList.Add(verr);
                    }
                    else
                    {
                        materialListMd.RemoveAt(index);
                    }
                }

                // The importer gets the filtered list along with the nesting detail, offcut tables
                // and bradavanMaterialEquality.
                var importer = new PlateOffcutsImporter(nestingRow.MEF_ID.ToInt32(),
                    nestingRow.NES_ID.ToInt32(), nestingRow.NES_BON.ToInt32(),
                    materialListMd, nestdetTable, nestDorrevikTable, plateOffcutTable, true, bradavanMaterialEquality);
                
                try
                {
                    // The export link and stock values are set only when bddInfoExport is above
                    // 64.
                    if (bddInfoExport > 64)
                    {
                        importer.LnkIdExport = lnkIdExport;
                        importer.DtGestStock = GetDtGestStockValues();
                    }

                    // The form is disposed when the using block ends; OnImportCompleted is
                    // attached before the worker starts.
                    using (FormProcess formImport = new FormProcess(importer, false, true, false, false))
                    {
                        formImport.RunWorkerCompleted += OnImportCompleted;
                        formImport.RunWorkerAsync();
                    }

                    // Keeps the importer's lock request in lockImportOffcut after the import
                    // process has been started.
                    lockImportOffcut = importer.LockRequete;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception);
                }
                finally
                {
                    // The importer is disposed whether or not the import threw.
                    importer.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens the plate offcut manager for the current nesting with delete and modify rights.
        /// </summary>
        private void btnOffCutsManager_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Process, "Debut utilisation btnOffCutsManager", "", "");
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            if (!Form.tsBtnCancel.Enabled)
            {
                // Sets up a function descriptor for FormPlateOffcutsManager; its parameters are
                // the nesting's NES_BON, the current stored unit and false.
                Function ribbonManager = new Function();

                ribbonManager.TypeFunction = typeof(FormPlateOffcutsManager);
                ribbonManager.bDelete = true;
                ribbonManager.bModification = true;
                ribbonManager.Parameter = new object[]
                {
                    nestingRow.NES_BON.ToInt32(), GetCurrentStoredUM(false), false
                };

                // The form returned is kept in _managedForm, and it may be null.
                _managedForm = SendRibbonDroitManager(ribbonManager);

                if (_managedForm != null)
                {
                    // FPlateOffcutsManager_SpDisposing is attached only when a form was returned.
                    _managedForm.SpDisposing += FPlateOffcutsManager_SpDisposing;
                }
            }
        }

        /// <summary>
        /// Opens the form described by _funcPlateOffcut and hooks the same disposal handler as the
        /// offcut manager.
        /// </summary>
        private void btnFolderManaging_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Process, "Debut utilisation btnFolderManaging", "", "");
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }
            
            // This handler checks the save button rather than the cancel button before opening the
            // form.
            if (!Form.tsBtnSave.Enabled)
            {
                _managedForm = SendRibbonDroitManager(_funcPlateOffcut);

                if (_managedForm != null)
                {
                    _managedForm.SpDisposing += FPlateOffcutsManager_SpDisposing;
                }
            }
        }
    }
}
