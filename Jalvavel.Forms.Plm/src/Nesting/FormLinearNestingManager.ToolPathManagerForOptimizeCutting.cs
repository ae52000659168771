/*
 * Handles buttons and grid events of the linear nesting manager. It opens the toolpath manager for
 * the selected optimized cutting, blocks deletion of some cutting items, runs the drafter
 * application to build a cutting layout for the selected part's workstation, refreshes the
 * parts-per-workstation table, opens the plate offcut manager and imports available offcuts into
 * the nesting stock. Several handlers call ForceUserToSave first when the cancel button is
 * enabled, and some then check a toolbar button state before going on. Layout generation shares
 * the _sum field with the OnExportOutputLine handler subscribed to the proxy's Error event. Offcut
 * import locks the candidate plates before adding stock rows, then reloads the offcut table from
 * the collected ids.
 */
using System;
using Jalvavel.Forms.Plm.Nesting;
using ElnoRa;
using ValvoNia.Base;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using ZalneBex.Enums;
using ValvoNia.UI;
using ValvoNia.UI.Enums;

using Jalvavel.Forms;
using NormeLin;
using ElnoRa.Data;
using NormeLin.Plm;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Ws;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Processes.Plm;

using NormeLin.Plm.Plate_Offcut;

using NormeLin.Base.Lock;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Helpers;
using System.Windows.Forms;
using NormeLin.Base;
using ValvoNia.UI.Cad.Forms;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.Base.Utils;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Collections;
using System.Linq;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {
        #region Method

        /// <summary>
        /// Open toolpath manager form for the current selection
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ToolPathManagerForOptimizeCutting(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnToolPath);

            // On force le user a enregistrer pour gerer les validation de données
            if (this.Form.tsBtnCancel.Enabled)
            {
                base.ForceUserToSave();
            }

            // When OptimizeCuttingManagerToolPath returns null, no form is opened and nothing else
            // happens.
            string toolpath = OptimizeCuttingManagerToolPath();
            if (toolpath != null)
            {
                // The workstation is looked up by the selected cutting's WS_ID; when no row
                // matches, null is passed as the workstation name instead of failing.
                NormeLin.Plm.Ws.Ws_Row workStation = this.workStationTable.FindPrimaryKey(selectedOptimizeCutting.WS_ID);

                Function functionToolPath =
                        new Function
                        {
                            TypeFunction = typeof(FormToolPathManager),
                            Parameter =
                                new object[]
                                {
                                    toolpath,
                                    workStation == null ? null : workStation.WS_NAM,
                                    -1
                                },
                            bModification = true
                        };

                // The Function descriptor carries the form type to open and its parameters;
                // bModification is set so the opened form is allowed to modify data.
                this.SendRibbonDroitManager(functionToolPath);
            }
        }

        /// <summary>
        /// User deleting row event for NestBar config
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">DataGridViewRowCancelEventArgs</param>
        protected override void DgvOptimizeCuttingUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting = null;

            // A grid row is bound either to an OptimizeCuttingItem, whose ParentRow gives the
            // cutting, or directly to an OptimizeCutting; both cases end with optimizeCutting set
            // when the cast succeeds.
            OptimizeCuttingItem boundRow = e.Row.DataBoundItem as OptimizeCuttingItem;
            if (boundRow != null)
                optimizeCutting = boundRow.ParentRow;
            else
                optimizeCutting = e.Row.DataBoundItem as NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;

            // Only child items are checked: deleting an item whose parent's NestBarRow has a
            // BAR_ISO value is cancelled and the base handler is skipped. A row bound directly to
            // an OptimizeCutting always reaches the base handler.
            if (boundRow != null && optimizeCutting != null)
            {
                if (optimizeCutting.NestBarRow.BAR_ISO != DBNull.Value)
                {
                    e.Cancel = true;
                    return;
                }
            }

            base.DgvOptimizeCuttingUserDeletingRow(sender, e);
        }

        /// <summary>
        /// Evenement du bouton de calcul de debit barro
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void GenerateCuttingLayoutCorridor(object sender, EventArgs e)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, "Generation du calpin de corridor", "", "");

            // Runs only when exactly one part row is selected, it is a Nestdet_Row and its WS_ID
            // is set; in any other case the handler does nothing and shows no message.
            if (this.dgvPart.SelectedRow.Count == 1)
            {
                if (this.dgvPart.SelectedRow[0].DataBoundItem != null)
                {
                    NormeLin.Plm.Nestdet.Nestdet_Row nestdet = this.dgvPart.SelectedRow[0].DataBoundItem as NormeLin.Plm.Nestdet.Nestdet_Row;
                    if (nestdet != null && nestdet.WS_ID != DBNull.Value)
                    {
                        try
                        {
                            // Finds the workstation item whose WST_NAM equals the part's WS_ID as
                            // a string; when none matches, the handler returns without telling the
                            // user.
                            NormeLin.Plm.Nestdet.Nestdet_Row currentPsWorkstationItems = dgvPartWorkstationItems.FirstOrDefault(el => el.WST_NAM == nestdet.WS_ID.ToStringValue());
                            if (currentPsWorkstationItems == null)
                                return;

                            // The proxy wraps the drafter instance for this workstation name and
                            // is disposed in the finally block, even when Run throws.
                            var drafterAppProxy = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance(currentPsWorkstationItems.WS_NAM.ToString()));
                            try
                            {
                                drafterAppProxy.Obj.SetCurrentMachine(currentPsWorkstationItems.WS_NAM.ToStringValue());
                                drafterAppProxy.Error += OnExportOutputLine;
                                drafterAppProxy.PartConverted += OnExportPartCompleted;

                                // The argument is the item's NED_ID followed by the
                                // /UpdateXproData switch, for example "42 /UpdateXproData" for
                                // NED_ID 42.
                                var arguments = currentPsWorkstationItems.NED_ID.ToString() + " /UpdateXproData";
                                // _sum collects error text from OnExportOutputLine during the run.
                                // It is cleared first so an error from an earlier run is not shown
                                // again.
                                _sum = string.Empty;

                                // A 64-bit process goes through ActcutManager.WaitRunSolrozoProcess
                                // with the arguments in double quotes. Otherwise the drafter's Run
                                // method is called directly.
                                if (Environment.Is64BitProcess)
                                {
                                    ActcutManager.WaitRunSolrozoProcess(arguments.DoubleQuotes(), true, drafterAppProxy);
                                }
                                else
                                {
                                    drafterAppProxy.Obj.Run(arguments, -1, true, false);
                                }

                                // Handlers are removed after the run so later runs on a new proxy
                                // do not leave this one subscribed.
                                drafterAppProxy.Error -= OnExportOutputLine;
                                drafterAppProxy.PartConverted -= OnExportPartCompleted;

                                #region gestion erreur
                                // Any text gathered during the run is shown once in a single
                                // message and then cleared.
                                if (this._sum != string.Empty)
                                {
                                    ElnoRa.MessageBox.Show(this._sum, Traduction.TradWord("Error"));
                                    _sum = string.Empty;
                                }
                                #endregion gestion erreur
                            }
                            finally
                            {
                                drafterAppProxy?.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the lookup, proxy creation or the run are shown to
                            // the user and are not rethrown.
                            ElnoRa.MessageBox.Show(ex);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Refresh le tableau des pièces par poste
        /// </summary>
        private void DoRefreshNestDetTable()
        {
            // Recalculation is skipped entirely when Is3DCuttingEnabled(false) returns false, so
            // no progress is reported either.
            if (!Is3DCuttingEnabled(false))
                return;

            this.ReportLoadingProgress(0, "Calcul des pièces par postes");
            try
            {
                CalculPartWorkstationItem();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                // Progress is set to 100 in finally so the loading indicator completes even when
                // the calculation throws.
                this.ReportLoadingProgress(100, "Calcul de débit fonctionel");
            }
        }

        #region command
        private void CuttingLayoutCommand(object sender, EventArgs e)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, "Generer débit", "", "");

            // On force le user a enregistrer pour gerer les validation de données
            if (this.Form.tsBtnCancel.Enabled)
                base.ForceUserToSave();

            // The offcut manager opens only when the save button is disabled after the optional
            // save; if it is still enabled, the command does nothing.
            if (this.form.tsBtnSave.Enabled == false)
            {
                Function optimizeCuttingFunction = new Function();
                optimizeCuttingFunction.bModification = true;
                optimizeCuttingFunction.Parameter = new object[] { true };
                optimizeCuttingFunction.bDelete = true;

                optimizeCuttingFunction.TypeFunction = typeof(FormPlateOffcutsManager);

                // The form returned by SendRibbonDroitManager is kept in _managedForm for later
                // use by the manager.
                _managedForm = this.SendRibbonDroitManager(optimizeCuttingFunction);
            }
        }

        private void ImportOffcut(object sender, EventArgs e)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Info, "Import de gabarits", "", "");

            // On force le user a enregistrer pour gerer les validation de données
            if (Form.tsBtnCancel.Enabled)
                base.ForceUserToSave();

            if (Form.tsBtnCancel.Enabled == false)
            {
                var platesOffcut = optimizeCuttingViewTable.PlateOffcutTable;

                // platSet starts with the ids of offcuts already in the view table; imported ids
                // are added to it so the final reload covers both old and new plates.
                var platSet = platesOffcut.Select(o => o.PLO_ID.ToInt32()).ToHashSet();

                PlateOffcut_Table nestingOffcutsToAdd = null;
                // Gets the offcuts available for this nesting's NES_ID.
                nestingOffcutsToAdd = PlateOffcut_Factory.GetAvailableForBarNesting(nestingRow.NES_ID.ToInt32());

                // The stock tab is focused before the empty check, so it gets focus even when
                // there is nothing to import.
                FocusStockTab();
                if (nestingOffcutsToAdd.Count == 0)
                    return;

                //On met un verrou sur les plaques a ajouter
                this.lockImportOffcut = new LockRequete("PlateOffcut", nestingOffcutsToAdd.Select(plate => plate.PLO_ID.ToInt32()), Name);
                if (this.lockImportOffcut.Add() == true)
                {
                    bool ok = false;
                    foreach (var plateOffcut in nestingOffcutsToAdd)
                    {
                        // Plates already present in stock with the same PLO_ID are skipped, so
                        // importing twice does not create duplicate rows.
                        if (nestDorrevikTable.Any(nstk => nstk.PLO_ID == plateOffcut.PLO_ID) == false)
                        {
                            ok = true;
                            var nstk = new Neststk_Row(nestDorrevikTable.GetTable());
                            nstk.NES_ID = nestingRow.NES_ID.ToInt32();
                            // Stock quantity is the unused remainder of the offcut: PLO_QTY 5 with
                            // PLO_USED_QTY 2 gives NST_QTY 3.
                            nstk.NST_QTY = plateOffcut.PLO_QTY.ToInt32() - plateOffcut.PLO_USED_QTY.ToInt32();
                            nstk.NST_WDT = 0;
                            nstk.PRF_ID = plateOffcut.PRF_ID;
                            nstk.NST_UNI = (Int32)Param.Unite;
                            nstk.PLO_ID = plateOffcut.PLO_ID;
                            nstk.NST_LEN = plateOffcut.PLO_LEN;
                            nstk.OTHER_NES_BON = plateOffcut.NES_BON;
                            nstk.NST_CST = plateOffcut.PLO_CST;
                            nstk.PLO_PDS = plateOffcut.PLO_PDS;
                            nstk.MAT_ID = plateOffcut.MAT_ID;
                            nstk.TRT_ID = plateOffcut.TRT_ID;
                            nstk.NST_TYP = 9;

                            nestDorrevikTable.NewRow(nstk);
                            platSet.Add(plateOffcut.PLO_ID.ToInt32());
                        }
                    }

                    // The stock view is rebuilt only when at least one row was added, so a run
                    // that adds nothing leaves it as it was.
                    if (ok)
                        stockViewTable.BuildTable();
                }

                // The offcut table is reloaded only when the set has ids; an empty set leaves the
                // current table untouched.
                if (platSet.Count > 0)
                {
                    this.optimizeCuttingViewTable.PlateOffcutTable = PlateOffcut_Factory.GetForBarNestingByListId(platSet.ToList());
                }
            }
        }
        #endregion

        #endregion
    }


}
