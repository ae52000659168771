/*
 * Handles the nesting manager form's part actions, preview selection, dock panels, table
 * dependencies and status events. The split handler takes the selected nesting detail row and asks
 * a dialog for a quantity, capped at what is still free. It then saves pending data and runs a
 * split process in a progress form. After that it reloads the detail rows, lowers the original
 * quantity, saves again and reports the newly added rows. Several handlers set
 * SuspendBindingNormeLinBase while they change tables and reset it afterwards. The split handler
 * creates a GestionT helper once and reuses it on later splits, loading it again before each one.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Work;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Graphics.Items;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Jalvavel.Forms.Plm.Nesting {
    /// <summary>
    /// Formulaire des débits
    /// </summary>
	public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting {

        /// <summary>
        /// Event appelé lors d'un Split du nestdet courant sélectionné
        /// </summary>
        private void evtSplitPartButtonSplitClick(object sender, EventArgs e) {
            // The split runs only when ForceUserToSave returns false. Binding stays suspended from
            // here until the end of this branch.
            if (!ForceUserToSave()) {
                this.SuspendBindingNormeLinBase = true;

                // The grid's current row must be bound to a Nestdet_Row. Otherwise nothing happens
                // apart from setting and resetting the binding flag.
                NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow = this.dgvPart.CurrentRow.DataBoundItem as NormeLin.Plm.Nestdet.Nestdet_Row;
                if (nestdetRow != null) {
                    // The free quantity is the row quantity minus the quantity used, with null
                    // values read as 0. For example, NED_QTY 10 and QTY_USE 4 give 6. When the
                    // result is 0 or negative, no dialog opens.
                    int maxQty = nestdetRow.NED_QTY.ToInt32(0) - nestdetRow.QTY_USE.ToInt32(0);

                    if (maxQty > 0) {
                        double h = 0;
                        // The profile height comes from the profile found by PRF_ID. If no profile
                        // matches, a height of 0 goes to the dialog.
                        NormeLin.Base.Profile.Profile_Row profileRow = this.profileTable.FindPrimaryKey(nestdetRow.PRF_ID.ToInt32(0));
                        if (profileRow != null) {
                            h = profileRow.PRF_H.ToDouble(0);
                        }

                        // The dialog gets the part id, length, profile height, unit and profile
                        // category, with the free quantity as its upper bound.
                        Jalvavel.Forms.Plm.ProjectManager.PartAction.FormSplitPartManager splitPartForm = new Jalvavel.Forms.Plm.ProjectManager.PartAction.FormSplitPartManager(nestdetRow.PCE_ID.ToInt32(0), nestdetRow.PCE_LEN.ToDouble(0), h, nestdetRow.PCE_UNI.ToEnumType<Unite>(), nestdetRow.PRF_CAT.ToProfileCategory(), maxQty);

                        try {

                            // Load is called before ShowDialog so that the dialog is filled before
                            // it appears.
                            splitPartForm.Load();

                            if (splitPartForm.ShowDialog() == DialogResult.OK) {

                                int? nbSplit = splitPartForm.Quantity;
                                int qty = nbSplit.Value;

                                // The dialog's quantity is clamped to the free quantity. For
                                // example, 8 requested with 6 free gives 6.
                                if (qty > maxQty) {
                                    qty = maxQty;
                                }

                                //Met à jour les données nécessaires
                                if (this.gestionTObject == null) {
                                    // The helper is built only on the first split. Its nesting row
                                    // and tables are assigned only here, so later splits reuse the
                                    // objects given at that time.
                                    this.gestionTObject = new NormeLin.Plm.LinearNesting.GestionT(this.SpDatabase);
                                    this.gestionTObject.NestingRow = this.nestingRow;
                                    this.gestionTObject.NestdetTable = this.nestdetTable;
                                    this.gestionTObject.WsParamTable = this.wsParamTable;
                                    this.gestionTObject.OptimizeCuttingViewTable = this.optimizeCuttingViewTable;
                                }
                                // The helper is loaded again on every split. Pending changes are
                                // then saved before the split process starts.
                                this.gestionTObject.Load();
                                this.SpDatabase.Save();

                                // The process receives the detail id, the clamped quantity, the
                                // option chosen in the dialog and the assembly id from the
                                // helper's Assembly_Row. The using block disposes the progress
                                // form.
                                using (FormProcess openForm = new FormProcess(new Jalvavel.Processes.Plm.Nesting.SplitNestdetProcess(nestdetRow.NED_ID.ToInt32(0), qty, splitPartForm.SplitOption, gestionTObject.Assembly_Row.ASS_ID.ToInt32(0)), false, true, false, false)) {
                                    try {
                                        // The worker's return value is cast through object to the
                                        // split result type.
                                        var result = (Jalvavel.Processes.Plm.Nesting.SplitNestdetProcessResult)(object)openForm.RunWorkerAsync();

                                        //On recrée les résultats du split
                                        NormeLin.Plm.Nestdet.Nestdet_Table splitedNestiteRows = NormeLin.Plm.Nestdet.Nestdet_Factory.GetNestDetTableForNesting(this.nestingRow.MEF_ID.ToInt32(0), ValvoNia.Base.Enums.NestingType.Production, this.nestingType, this.nestingRow.NES_ID.ToInt32(0), false, true);
                                        // Only reloaded rows whose EXT_ID equals that of the split
                                        // row are added to the provisional table. The loop below
                                        // takes each of them out again.
                                        NormeLin.Plm.Nestdet.Nestdet_Row[] rowsAdded = this.nestdetTableProvisoire.AddRowFromTable(splitedNestiteRows, false, row => row.EXT_ID == nestdetRow.EXT_ID);

                                        //On retire les lignes ajoutées de la table provisoire
                                        for (int i = 0; i < rowsAdded.Length; ++i) {
                                            NormeLin.Plm.Nestdet.Nestdet_Row curNestdetRow = rowsAdded[i];
                                            this.nestdetTableProvisoire.Remove(curNestdetRow);
                                        }

                                        //On supprime les quantités utilisées dans le Nestdet actuel
                                        nestdetRow.NED_QTY = nestdetRow.NED_QTY.ToInt32(0) - qty;

                                        // When nesting happens after production, the first fabjob
                                        // row is flagged with MEF_CHK_PROD = 1. The save below
                                        // stores this flag with the other changes.
                                        if (this.nestingAfterProduction) {
                                            this.fabjobTable.GetFirst().MEF_CHK_PROD = 1;
                                        }

                                        List<string> partIdsToUpgrade = new List<string>();
                                        // Collects the ids of detail rows that are still in the
                                        // Added state, before the save that follows.
                                        DataRow[] addedRows = this.nestdetTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);
                                        if (addedRows.Length > 0) {
                                            foreach (DataRow addedRow in addedRows) {
                                                partIdsToUpgrade.Add(addedRow.ToSpRow<NormeLin.Plm.Nestdet.Nestdet_Row>().GetId());
                                            }
                                        }

                                        this.SpDatabase.Save();
                                        if (partIdsToUpgrade != null && partIdsToUpgrade.Count > 0) {
                                            // Listeners get the new ids and learn whether this
                                            // manager is a plate nesting manager. Nothing is
                                            // raised when no rows were added.
                                            this.OnNestdetAdded(partIdsToUpgrade.ToArray(), this is FormPlateNestingManager);
                                        }

                                        //On supprime le Nestdet actuellement sélecttionné s'il ne rest plus de quantité
                                        if (nestdetRow.NED_QTY.ToInt32(0) <= 0) {
                                            this.nestdetTable.Remove(nestdetRow);
                                            this.nestdetTable.AcceptChanges();
                                        }
                                    }
                                    catch (Exception ex) {
                                        // Any exception from the process or from the steps after
                                        // it is shown to the user. The finally block still
                                        // disposes the dialog.
                                        ElnoRa.MessageBox.Show(ex);
                                    }
                                }
                            }
                        }
                        finally {
                            if (splitPartForm != null) {
                                splitPartForm.Dispose();
                            }
                        }
                    }
                }

                // Binding is restored here whether or not a split took place.
                this.SuspendBindingNormeLinBase = false;
            }
        }

        /// <summary>
        /// Met à jour la prévisualisation des données du débit actuellement sélectionné
        /// </summary>
        protected virtual void UpdateCurrentOptimizeCutting() {
            var currentNestingPreviewPanelItem = (DockContainerItem)this.form.barManager.GetItem(this.config_CurrentNestingInfoDockPanel);

            // With a selected bar row, the preview gets that row and the workstation table.
            // Without one, only the bar row is cleared and WsTable keeps its earlier value.
            if (this.selectedOptimizeCutting != null) {
                this.currentNestingPreviewPanel.NestingBarRow = this.selectedOptimizeCutting;
                this.currentNestingPreviewPanel.WsTable = this.workStationTable;
            }
            else {
                this.currentNestingPreviewPanel.NestingBarRow = null;
            }
        }

        /// <summary>
        /// Forwards the currently selected cutting item to the preview selection with wait left
        /// false.
        /// </summary>
        protected virtual void UpdateCurrentOptimizeCuttingItem() {
            this.UpdatePreviewPanelSelectedItem(this.selectedOptimizeCuttingItem);
        }

        /// <summary>
        /// Does nothing when no preview exists. It selects the matching item in the preview, or
        /// clears the selection when no item can be built, and passes wait on to both calls.
        /// </summary>
        protected virtual void UpdatePreviewPanelSelectedItem(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem item, bool wait = false) {
            if (this.preview != null) {

                // Any exception from building the item or from the preview calls is caught and
                // ignored, so the preview stays as it was.
                try {
                    NestingItem nestingItem;

                    if (item != null) {
                        // An item whose ITM_ORD is null or DBNull clears the preview selection.
                        if (!CompareFunctions.NullOrDbNull(item.ITM_ORD)) {

                            int sameItemNb = -1; //Envoyé en tant que (variable de boucle)
                            // When the text does not parse, TryParse sets sameItemNb to 0, which
                            // the steps below turn into -1.
                            int.TryParse(item.ITM_ORD.ToString(), out sameItemNb);

                            int loopTime = sameItemNb;

                            //Permet de gérer les numérations valides à envoyer à l'API
                            if (loopTime > 0) {
                                loopTime--;
                            }
                            else if (loopTime <= 0) {
                                loopTime = System.Math.Abs(loopTime);
                                loopTime--;
                            }

                            //Gestion du coté de la flange
                            var flangPos = (ValvoNia.Cad.Cam3D.NestingItemFlangePosition)Enum.ToObject(typeof(ValvoNia.Cad.Cam3D.NestingItemFlangePosition), item.Flange);

                            // The preview item is identified by the bar order, the computed index
                            // and the flange position.
                            nestingItem = new NestingItem(item.BarOrder, loopTime, (int)flangPos);
                        }
                        else {
                            nestingItem = null;
                        }
                    }
                    else {
                        nestingItem = null;
                    }

                    if (nestingItem != null) {
                        this.preview.SelectItem(nestingItem, wait);
                    }
                    else {
                        this.preview.UnselectItems(wait);
                    }
                }
                catch {
                }
            }
        }

        /// <summary>
        /// Brings the current nesting info dock panel forward.
        /// </summary>
        protected void ShowCurrentNestingBar() {
            this.ShowDockContainerItem(this.config_CurrentNestingInfoDockPanel);
        }

        /// <summary>
        /// Looks up the dock item by name and makes it the selected tab of its bar only when it is
        /// visible. The item is returned in both cases.
        /// </summary>
        protected DockContainerItem ShowDockContainerItem(string containerName) {
            var item = (DockContainerItem)this.form.barManager.GetItem(containerName);

            if (item.Visible) {
                this.form.barManager.GetItemBar(item).SelectedDockContainerItem = item;
            }

            return item;
        }

        /// <summary>
        /// Evenement de chargement des rapports
        /// </summary>
        private void evtLoadReport() {
            // Registers links between tables and their key columns in SpDatabase. Each call names
            // a table and columns, a second table and columns, and a message resource.
            this.SpDatabase.AddDependency(this.fabdetTable, new string[] { RowKey.ID }, this.fabjobTable, new string[] { RowKey.ID }, NormeLin.Base.Res.Error_TranslatedID012);
            this.SpDatabase.AddDependency(this.nestDorrevikRabTable, new string[] { NormeLin.Plm.NestDorrevikRab.NestDorrevikRab.DORREVIK_ID }, this.nestDorrevikTable, new string[] { NormeLin.Plm.Neststk.Neststk.DORREVIK_ID }, NormeLin.Base.Res.Error_TranslatedID013);
            this.SpDatabase.AddDependency(this.nestDorrevikRabTable, new string[] { Neststk.DORREVIK_ID }, this.nestDorrevikTable, new string[] { Neststk.DORREVIK_ID }, NormeLin.Base.Res.Error_TranslatedID013);
            this.SpDatabase.AddDependency(this.nestItemTable, new string[] { NestBar.NP_ID }, this.nestBarTable, new string[] { NestBar.NP_ID }, NormeLin.Base.Res.Error_TranslatedID010);
            this.SpDatabase.AddDependency(this.nestItemTable, new string[] { NestBar.NP_ID }, this.nestBarTable, new string[] { NestBar.NP_ID }, NormeLin.Base.Res.Error_TranslatedID010);
            this.SpDatabase.AddDependency(this.nestItemTable, new string[] { Nestdet.NED_ID }, this.nestdetTable, new string[] { Nestdet.NED_ID }, NormeLin.Base.Res.Error_TranslatedID011);
            this.SpDatabase.AddDependency(this.nestdetFileTable, new string[] { Nestdet.NED_ID }, this.nestdetTable, new string[] { Nestdet.NED_ID }, NormeLin.Base.Res.Error_TranslatedID014);

            // The link for provisional detail files is registered only when that table exists.
            if (this.nestdetProvisoireFileTable != null) {
                this.SpDatabase.AddDependency(this.nestdetProvisoireFileTable, new string[] { Nestdet.NED_ID }, this.nestdetTableProvisoire, new string[] { Nestdet.NED_ID }, NormeLin.Base.Res.Error_TranslatedID014);
            }

            // The empty nest item table is linked to the provisional detail table by NED_ID.
            this.SpDatabase.AddDependency(this.nestItemTableVide, new string[] { Nestdet.NED_ID }, this.nestdetTableProvisoire, new string[] { Nestdet.NED_ID }, NormeLin.Base.Res.Error_TranslatedID011);
            this.SpDatabase.AddDependency(this.nestBarTable, new string[] { Neststk.DORREVIK_ID }, this.nestDorrevikTable, new string[] { Neststk.DORREVIK_ID }, NormeLin.Base.Res.Error_TranslatedID009);
            this.SpDatabase.AddDependency(this.nestdetTable, new string[] { NormeLin.Plm.Nesting.Nesting.NES_ID }, this.nestingTable, new string[] { NormeLin.Plm.Nesting.Nesting.NES_ID }, NormeLin.Base.Res.Error_TranslatedID003);
            this.SpDatabase.AddDependency(this.nestBarTable, new string[] { NormeLin.Plm.Nesting.Nesting.NES_ID }, this.nestingTable, new string[] { NormeLin.Plm.Nesting.Nesting.NES_ID }, NormeLin.Base.Res.Error_TranslatedID007);
            this.SpDatabase.AddDependency(this.nestDorrevikTable, new string[] { NormeLin.Plm.Nesting.Nesting.NES_ID }, this.nestingTable, new string[] { NormeLin.Plm.Nesting.Nesting.NES_ID }, NormeLin.Base.Res.Error_TranslatedID008);
            this.SpDatabase.AddDependency(this.nestwspartTable, new string[] { NormeLin.Plm.Nesting.Nesting.NES_ID }, this.nestingTable, new string[] { NormeLin.Plm.Nesting.Nesting.NES_ID }, NormeLin.Base.Res.Error_TranslatedID006);
            this.SpDatabase.AddDependency(this.nestBarPbSuiviTable, new string[] { NestBar.NP_ID }, this.nestBarTable, new string[] { NestBar.NP_ID }, NormeLin.Base.Res.Error_TranslatedID005);
            this.SpDatabase.AddDependency(this.nestBarPbGrugeageTable, new string[] { NestBar.NP_ID }, this.nestBarTable, new string[] { NestBar.NP_ID }, NormeLin.Base.Res.Error_TranslatedID004);
            this.SpDatabase.AddDependency(this.nwtTable, new string[] { Nestdet.NED_ID }, this.nestdetTable, new string[] { Nestdet.NED_ID }, "");
            this.SpDatabase.AddDependency(this.nestbarToolTable, new string[] { NestBar.NP_ID }, this.nestBarTable, new string[] { NestBar.NP_ID }, "");
        }

        /// <summary>
        /// Permet de gérer la validation de ton nestingRow pour l'affichage
        /// </summary>
        private void evtEditNestingStatusSaveClick(object sender, EventArgs e) {
            // Binding stays suspended while the revision dialog is open. The finally block
            // restores it even if the dialog throws.
            this.SuspendBindingNormeLinBase = true;

            try {
                ElnoRa.Data.SP_UserControlForm sp = new ElnoRa.Data.SP_UserControlForm();

                //Ouvre une fenetre pour changer le status du débit en validé
                sp.UserControlType = typeof(FormNestingRevisionManager);
                // The revision user control receives the nesting table as its parameter.
                sp.Parameter = new object[] { nestingTable };

                //Initialisation du userControl de gestion des débits
                sp.iValeurCle0 = System.Convert.ToInt32(nestingRow.NES_ID);
                sp.sValeurCle0 = nestingRow.NES_BON.ToString();
                sp.sValeurCle1 = (System.Convert.ToInt32(nestingRow.NES_NB_REV) + 1).ToString();

                sp.ShowModal();

                //On recherche à nouveau le produit que l'on a modifié
                this.nestingRow = this.nestingTable.FindPrimaryKey(nestingRow.NES_ID);
            }
            finally {
                this.SuspendBindingNormeLinBase = false;
            }
        }

        /// <summary>
        /// Permet de gérer la validation de ton nestingRow pour les nestdetFile pour la gestion des révisions
        /// </summary>
        private void evtEditNestingStatus(object sender, EventArgs e) {
            // Builds a row command from the nesting status update command for this nesting's
            // MEF_ID, bound to nestingRow.
            NormeLin.DbRowCommand dbUpdateStatus = new NormeLin.DbRowCommand(NormeLin.Plm.Nesting.Nesting_Factory.GetCommandUpdateNestingStatusForMef(this.nestingRow.MEF_ID.ToInt32(0)),
                this.nestingRow);
            // The command is only queued in the table's DbRowCommandExecAfterCollection and is not
            // executed here.
            this.nestingTable.DbRowCommandExecAfterCollection.Add(dbUpdateStatus);
        }

        /// <summary>
        /// Evenement générique lors d'une selection d'une ligne dans le dgvPart (à spécifier la variable dgvPart)
        /// </summary>
        private void evtSelectionChanged(object sender, EventArgs e) {
            // Selection changes are ignored while the form is loading or while the grid is
            // processing.
            if (!this.isLoading) {
                if (!this.dgvPart.IsProcessing) {

                    //Permet d'acceder au nestdet sélectionné et de l'envoyer au selectedNesdetRow
                    if (this.bsPart != null) {
                        if (this.bsPart.Current != null) {
                            this.selectedNesdetRow = (NormeLin.Plm.Nestdet.Nestdet_Row)this.bsPart.Current;
                        }
                        else {
                            this.selectedNesdetRow = null;
                        }
                    }
                    else {
                        this.selectedNesdetRow = null;
                    }

                    // The preview is refreshed only when the part control dock is active. Part
                    // tools are loaded on every handled selection change.
                    if (this.activeDock == this.config_PartControlDockPanel) {
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, NormeLin.Plm.Res.Log_TranslatedID01, "", "");
                        this.UpdatePreviewPanel();
                    }

                    this.LoadPartTools();
                }
            }
        }
    }
}
