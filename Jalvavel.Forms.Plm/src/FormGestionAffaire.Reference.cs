/*
 * The manager hands its part and assembly tables, its functions and its current level to part and
 * assembly action processes through two context interfaces, so those processes read the form's
 * state only through these members. It also sets filter strings on the assembly and contract
 * grids. It asks the user to confirm before changing modified rows in some category states, and it
 * starts the part-guid build dialog and process for the selected rows of the grid tied to the
 * clicked button. Worker-completion handlers refresh the part selection or reselect an element.
 * Small focus and mouse handlers activate or deactivate the 2D or CAD preview, and display
 * refreshes are sent to the form's thread through MultiThreading.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.ProjectManager;

using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;

using NormeLin.Base;
using NormeLin.Base.Project;
using Jalvavel.Forms.Base;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Classe FormGestionAffaireManager
    /// </summary>
    public sealed partial class FormGestionAffaireManager : Jalvavel.Forms.Data.FormStandardManager<Jalvavel.Forms.Plm.FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        #region Properties
        /// <summary>
        /// These explicit interface members can be reached only through IPartActionContext; both
        /// interfaces read the same projectComposerFunction and currentLevel fields, so a process
        /// sees the same state whichever context it uses.
        /// </summary>
        NormeLin.Plm.PartView.PartView_Table Jalvavel.Processes.Plm.PartAction.IPartActionContext.PartViewTable
        {
            get { return this.partViewTable; }
        }

        ValvoNia.Base.Function Jalvavel.Processes.Plm.PartAction.IPartActionContext.FunctionProjectComposer
        {
            get { return this.projectComposerFunction; }
        }

        ValvoNia.Base.Function Jalvavel.Processes.Plm.PartAction.IPartActionContext.FunctionPart
        {
            get { return this.partFunction; }
        }

        /// <summary>
        /// The assembly context returns currentLevel as a non-nullable Level, so this nullable
        /// getter never actually yields null.
        /// </summary>
        ValvoNia.Base.Enums.Level? Jalvavel.Processes.Plm.PartAction.IPartActionContext.SelectedLevel
        {
            get { return this.currentLevel; }
        }

        bool Jalvavel.Processes.Plm.PartAction.IPartActionContext.SubAssemblyManagement
        {
            // This reads a global parameter rather than form state, so every instance of the
            // manager reports the same value.
            get { return ValvoNia.Base.Param.bPreAssemblage; }
        }

        ValvoNia.Base.Function Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext.FunctionProjectComposer
        {
            get { return this.projectComposerFunction; }
        }

        public ValvoNia.Base.Function FunctionAssembly
        {
            get { return this.assemblyFunction; }
        }

        ValvoNia.Base.Enums.Level Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext.SelectedLevel
        {
            get { return this.currentLevel; }
        }

        public NormeLin.Plm.AssemblyView.AssemblyView_Table AssemblyViewTable
        {
            get { return this.assemblyViewTable; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Active le filtre sur la grille des assemblages
        /// </summary>
        private void UpdateAssemblyGridFilter()
        {
            // Nothing is applied until the assembly binding source exists.
            if (this.form.bsAssemblyViewTable != null)
            {
                var filter = "";
                // The filter text is taken from the button only while it is checked, so unchecking
                // it sends the grid its starting value instead of the previous filter.
                if (this.form.dgvAssembly.btnApplyFilter.Checked)
                {
                    filter = this.form.dgvAssembly.btnApplyFilter.Filter.Value;
                }
                this.form.dgvAssembly.SetFilterString(filter, null);
            }
        }
        
        /// <summary>
        /// Combines the project status filter with the user's commercial filter, joined with
        /// Param.FilterSeparator through JoinIgnoreNull.
        /// </summary>
        private void UpdateContractGridFilter()
        {
            if (this.form.bsContractTable != null)
            {
                string commercialFilter = string.Empty;

                if (this.form.dgvContract.btnApplyFilter.Checked)
                    commercialFilter = this.form.dgvContract.btnApplyFilter.Filter.Value;

                // Unlike the assembly grid, the combined string goes straight onto the binding
                // source instead of through SetFilterString.
                this.form.bsContractTable.Filter = ValvoNia.Base.Tools.StringFunctions.JoinIgnoreNull(ValvoNia.Base.Param.FilterSeparator, projectStatusFilter, commercialFilter);
                // projectStatusFilter is also given to the grid separately, so its own filter UI keeps the base
                // condition.
                this.form.dgvContract.SetAdditionalFilter(this.projectStatusFilter);
            }
        }

        /// <summary>
        /// Verification des lignes sélectionnées contenant des génération autre que 'En etude'
        /// </summary>
        /// <returns>rep : Boolean, true => le chargement doit étre arreté</returns>
        private bool CheckGenerationNotInStudy()
        {
            // With the null-conditional operator, a null list compares as false, so a null and an
            // empty selection both skip the loop and return false.
            if (this.selectedProjects?.Count > 0)
            {
                foreach (var projectRow in this.selectedProjects)
                {
                    // Only rows with pending edits are examined; unchanged rows pass whatever
                    // their category.
                    if (projectRow.RowInternalState == System.Data.DataRowState.Modified)
                    {
                        // The first modified row in one of these three categories decides the
                        // result. For example, if the first modified row has category 60 and the
                        // user clicks OK, the method returns false without looking at the
                        // remaining rows; Cancel returns true.
                        switch (projectRow.COM_CATint)
                        {
                            // Clôturé
                            case 20:
                                return ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Attention, le bon de commande est cloturé(E).\nLe mofidier ?"), ValvoNia.Base.Traduction.TradWord("Bon de commande"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
                            // Gelé
                            case 60:
                                return ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Attention, le bon de commande est gelé(G).\nLe mofidier ?"), ValvoNia.Base.Traduction.TradWord("Bon de commande"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
                            // Non ouvert
                            case 70:
                                return ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Attention, le bon de commande n'a pas été ouvert(o).\nLe mofidier ?"), ValvoNia.Base.Traduction.TradWord("Bon de commande"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Verification des lignes sélectionnées contenant des génération autre que 'En etude'
        /// </summary>
        /// <returns>rep : Boolean, true => le chargement doit étre arreté</returns>
        private bool CheckGenerationNotInStudy_PartView()
        {
            {
                // Reads the drawing grid's selection whatever grid is active, casting each entry
                // to a DataGridViewRow and its bound item to a Drawing_Row.
                foreach (object selectedRow in form.dgvDrawing.SelectedRow)
                {
                    var drw = (selectedRow as DataGridViewRow).DataBoundItem as NormeLin.Plm.Drawing.Drawing_Row;

                    if (drw.RowInternalState == System.Data.DataRowState.Modified)
                    {
                        // The same first-match rule as the contract check applies, with drawing
                        // wording in the dialogs.
                        switch (drw.DWG_CATint)
                        {
                            // Clôturé
                            case 20:
                                return ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Attention, le dessin est cloturé(E).\nLe mofidier ?"), ValvoNia.Base.Traduction.TradWord("dessin"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
                            // Gelé
                            case 60:
                                return ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Attention, le dessin est gelé(G).\nLe mofidier ?"), ValvoNia.Base.Traduction.TradWord("dessin"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
                            // Non ouvert
                            case 70:
                                return ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Attention, le dessin n'a pas été ouvert(o).\nle mofidier ?"), ValvoNia.Base.Traduction.TradWord("dessin"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Construit les guid des pièces pour les lignes sélectionnées de la grille liée au bouton
        /// </summary>
        /// <param name="sender"></param>
        /// <returns>Identifiants traités</returns>
        private System.Collections.Generic.HashSet<int> BuildPartGuid(object sender)
        {
            // Each known button maps to a level and a grid. With any other sender, level stays
            // null, so the currentLevel comparison below fails before grid is touched and an empty
            // set is returned.
            ValvoNia.Base.Enums.Level? level = null;
            ElnoRa.SP_DataGridView grid = null;
            string idColumn = null;
            // A HashSet keeps each id once even if several selected rows carry the same value.
            var ids = new System.Collections.Generic.HashSet<int>();

            if (sender == this.form.btnBuildPartGuidProject)
            {
                level = ValvoNia.Base.Enums.Level.Project;
                grid = this.form.dgvProject;
                idColumn = "";
            }
            else if (sender == this.form.btnBuildPartGuidDrawing)
            {
                level = ValvoNia.Base.Enums.Level.Drawing;
                grid = this.form.dgvDrawing;
                idColumn = "";
            }
            else if (sender == this.form.btnBuildPartGuidAssembly)
            {
                level = ValvoNia.Base.Enums.Level.Assembly;
                grid = this.form.dgvAssembly;
                idColumn = "";
            }

            // Work happens only on the contract tab, only when the button's level is the level
            // currently shown, and only when rows are selected.
            if (this.form.tabStripGeneral.SelectedTab == this.form.ContratTabItem && this.currentLevel == level && grid.SelectedRow.Count > 0)
            {
                for (int i = grid.SelectedRow.Count - 1; i >= 0; i--)
                {
                    var item = grid.SelectedRow[i].DataBoundItem;

                    // Generic rows are read through the idColumn indexer and assembly view rows
                    // through ASS_ID; bound items of any other type add nothing.
                    if (item is NormeLin.Row)
                        ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((NormeLin.Row)item)[idColumn], 0));
                    else if (item is NormeLin.Plm.AssemblyView.AssemblyView_Row)
                        ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((NormeLin.Plm.AssemblyView.AssemblyView_Row)item).ASS_ID, 0));
                }

                if (ids.Count > 0)
                {
                    // The options dialog is loaded before it is shown, and the process starts only
                    // on OK, receiving the level, the collected ids and the chosen options.
                    using (var buildPartGuidManager = new Jalvavel.Forms.Plm.ProjectManager.FormBuildPartGuidManager())
                    {
                        buildPartGuidManager.Load();

                        if (buildPartGuidManager.ShowDialog() == DialogResult.OK)
                        {
                            var args = new Jalvavel.Processes.Plm.BuildPartGuid.BuildPartGuidProcessArgs(level.Value, ids, buildPartGuidManager.Options);

                            using (var formProcess = new FormProcess(new Jalvavel.Processes.Plm.BuildPartGuid.BuildPartGuidProcess(), true, true, false, false))
                                formProcess.RunWorkerAsync(args);
                        }
                    }

                    // This reload sits outside the OK branch, so the assembly level is reloaded
                    // even when the dialog was cancelled.
                    if (level == ValvoNia.Base.Enums.Level.Assembly)
                        ReloadCurrentLevel();
                }
            }

            // The returned set holds the collected ids whether or not the process actually ran.
            return ids;
        }

        /// <summary>
        /// Selection mode returns the bound item of every selected row of activeGrid, Current
        /// returns at most the current row's item, and any other mode throws. In both modes, rows
        /// without a bound item are skipped.
        /// </summary>
        System.Collections.Generic.List<object> Jalvavel.Processes.Plm.PartAction.IPartActionContext.GetSelectedItem(Jalvavel.Processes.Plm.PartAction.PartActionMode mode)
        {
            var items = new System.Collections.Generic.List<object>();

            if (mode == Jalvavel.Processes.Plm.PartAction.PartActionMode.Selection)
            {
                foreach (DataGridViewRow row in this.activeGrid.SelectedRow)
                {
                    if (row.DataBoundItem != null)
                        items.Add(row.DataBoundItem);
                }
            }
            else if (mode == Jalvavel.Processes.Plm.PartAction.PartActionMode.Current)
            {
                if (this.activeGrid.CurrentRow != null && this.activeGrid.CurrentRow.DataBoundItem != null)
                    items.Add(this.activeGrid.CurrentRow.DataBoundItem);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }

            return items;
        }

        /// <summary>
        /// The assembly context has no mode and always returns the bound items of the selected rows
        /// of activeGrid.
        /// </summary>
        System.Collections.Generic.List<object> Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext.GetSelectedItem()
        {
            var items = new System.Collections.Generic.List<object>();

            foreach (DataGridViewRow row in this.activeGrid.SelectedRow)
            {
                if (row.DataBoundItem != null)
                    items.Add(row.DataBoundItem);
            }

            return items;
        }

        /// <summary>
        /// With lockSuspend the loaded flag is set to true; otherwise it is left as it is. In both
        /// cases RefreshDisplayFromResize is marshalled onto the form's thread.
        /// </summary>
        public void SuspendDisplay(bool lockSuspend = false)
        {
            var multiThreading = new ValvoNia.UI.MultiThreading(this.form);

            if (lockSuspend)
                this.loaded = true;

            multiThreading.InvokeMethod(new MethodInvoker(RefreshDisplayFromResize));
        }

        /// <summary>
        /// Clears loaded before marshalling EnableTimer onto the form's thread.
        /// </summary>
        public void RefreshDisplay()
        {
            this.loaded = false;
            new ValvoNia.UI.MultiThreading(this.form).InvokeMethod(new MethodInvoker(RefreshDisplayFunction));
        }

        /// <summary>
        /// Although named DoWork, this handles worker completion. Its Result must be an UpdateData
        /// array, and the selection is updated only when there is no error, the result is non-null,
        /// partSelection exists and it holds at least one part.
        /// </summary>
        private void OnDoWork_Refresh_All(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                if (e.Result != null)
                {
                    var lignesSelectionnees = (NormeLin.Base.EventClass.UpdateData[])e.Result;

                    if (partSelection != null)
                    {
                        if (partSelection.NbPartInSelectPart > 0)
                        {
                            partSelection.UpdateSelection(lignesSelectionnees);
                        }
                    }
                }
            }
        }

        /// <param name="rows"></param>
        /// <param name="row"></param>
        internal static void CheckIsProduct(System.Collections.Generic.List<NormeLin.Row> rows, NormeLin.Plm.PartView.PartView_Row row)
        {
            // A null row or a product row adds nothing; otherwise its part row is added once, with
            // existing entries compared through ==, so repeated calls do not duplicate it.
            if (row != null && !row.RowIsProduct)
            {
                if (rows.FirstOrDefault(r => r == row.GetPartRow()) == null)
                    rows.Add(row.GetPartRow());
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnComponentSearchFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Clears the field once the search form closes, so it no longer points at the closed
            // form.
            componentSearchManager = null;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterElement_DoWork(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            int parId;

            if (e.Error == null)
            {
                // The worker's Result must be an int. A value of zero or less falls back to the
                // current part, so a result of 0 with partElement.ID 15 reselects part 15 while
                // keeping the current contract, project, drawing and assembly elements.
                parId = (int)e.Result;
                if (parId <= 0)
                    parId = this.partElement.ID;

                this.Select(this.currentLevel, this.contractElement
                    , this.projectElement
                    , this.drawingElement
                    , this.assemblyElement
                    , new ValvoNia.Base.Element("", parId)
                    , true);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDoWorkMinosseRobotSimulation(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Both folders come from the global local settings, and the simulation object is
            // disposed once StartRobotSimulation returns for the current part view's part row.
            using (var m = new Jalvavel.Processes.Plm.Minosse.MinosseRobotSimulation(ValvoNia.Base.Variables.LocalSettings.GlobalOptions.SimulationMinosseFolder, ValvoNia.Base.Variables.LocalSettings.GlobalOptions.SimulationRobot3DFolder))
                m.StartRobotSimulation(this.currentPartView.GetPartRow());
        }

        /// <summary>
        /// Entering the 2D preview activates it in PartPreview mode; leaving it or moving the mouse
        /// over it deactivates it.
        /// </summary>
        private void OnEnterPreviewControl()
        {
            this.preview.Activate(ElnoRa.Graphics.ManagerType.PartPreview, true);
        }

        private void OnLeavePreviewControl()
        {
            this.preview.Deactivate();
        }

        private void OnMouseEnterPreviewControl()
        {
            this.preview.Deactivate();
        }

        /// <summary>
        /// When the preview takes focus, focus goes back to activeControl unless no control is
        /// recorded or it is already focused.
        /// </summary>
        private void OnGotFocus_PreviewControl()
        {
            if (activeControl == null)
                return;

            if (!activeControl.Focused)
                activeControl.Focus();
        }

        /// <summary>
        /// These handlers mirror the 2D ones for the CAD preview, using the Cad ManagerType.
        /// </summary>
        private void OnEnterPreviewControl3D()
        {
            this.cadPreview.Activate(ValvoNia.UI.Cad.ManagerType.PartPreview, true);
        }

        private void OnLeavePreviewControl3D()
        {
            this.cadPreview.Deactivate();
        }

        private void OnMouseEnterPreviewControl3D()
        {
            this.cadPreview.Deactivate();
        }

        private void OnGotFocus_PreviewControl3D()
        {
            if (activeControl == null)
                return;

            if (!activeControl.Focused)
                activeControl.Focus();
        }

        /// <summary>
        /// The BRep variants activate the same preview objects with Graphics3DManager instead of
        /// PartPreview, and deactivate them the same way.
        /// </summary>
        private void OnEnterPreviewControlBRep()
        {
            this.preview.Activate(ElnoRa.Graphics.ManagerType.Graphics3DManager, true);
        }

        private void OnLeavePreviewControlBRep()
        {
            this.preview.Deactivate();
        }

        private void OnMouseEnterPreviewControlBRep()
        {
            this.preview.Deactivate();
        }

        private void OnEnterPreviewControl3DBRep()
        {
            this.cadPreview.Activate(ValvoNia.UI.Cad.ManagerType.Graphics3DManager, true);
        }

        private void OnLeavePreviewControl3DBRep()
        {
            this.cadPreview.Deactivate();
        }

        private void OnMouseEnterPreviewControl3DBRep()
        {
            this.cadPreview.Deactivate();
        }

        private void RefreshDisplayFromResize()
        {
            // Display3DUseBReps chooses which preview is deactivated: the CAD preview when it is
            // true, the 2D preview otherwise.
            if (ValvoNia.Base.Param.Display3DUseBReps)
                this.cadPreview.Deactivate();
            else
                this.preview.Deactivate();
        }

        private void RefreshDisplayFunction()
        {
            // Refreshing only re-enables the timer.
            EnableTimer();
        }
        #endregion
    }
}
