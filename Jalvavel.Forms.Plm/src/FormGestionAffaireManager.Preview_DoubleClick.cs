/*
 * Event handlers for the business management form's manager. They open the drawing dialog for the
 * selected part, start drags from the grids, route the New button and the Enter key, check
 * contract and project deletions, and keep the state message current. OpenSelectedPartDessin runs
 * through a chain of guards and takes a lock keyed on the five selected element IDs before it
 * shows any dialog, and it releases that lock afterwards. The handlers share the loading,
 * closingRequested and gridEditing flags, the lockManager, and the currently selected contract,
 * project, drawing, assembly and part elements.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : Jalvavel.Forms.Data.FormStandardManager<Jalvavel.Forms.Plm.FormGestionAffaire>,
        Jalvavel.Processes.Plm.PartAction.IPartActionContext,
        Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        /// <summary>
        /// Only forwards to UpdateButtonStates, so the button states are recomputed from the
        /// current selection and form state.
        /// </summary>
        private void dhp()
        {
            this.UpdateButtonStates();
        }
        /// <summary>
        /// Does nothing while loading is set, so clicks made during a reload are ignored.
        /// BeginInvoke queues the open for later on the form's UI thread, so the modal dialog
        /// appears only after this double-click handler has returned, not inside the preview's
        /// mouse event.
        /// </summary>
        private void Preview_DoubleClick(object sender, System.EventArgs e)
        {
            if (!this.loading)
            {
                ((System.Windows.Forms.Control)this.Form).BeginInvoke(new FormGestionAffaireManager.OpenDessin(OpenSelectedPartDessin));
            }
        }
        /// <summary>
        /// Each nested guard must pass before a lock is taken: a part is selected, Save is disabled
        /// so there are no pending edits, the contract tab is active, the part grid grants
        /// modification rights, a part view row exists and its PRD_ID is null or DBNull. If any
        /// guard fails the method does nothing, and focus is not restored.
        /// </summary>
        private void OpenSelectedPartDessin()
        {
            if (this.partElement.ID != -1)
            {
                if (!((DevComponents.DotNetBar.BaseItem)this.Form.tsBtnSave).Enabled && this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem)
                {
                    if (this.Form.dgvPart.Function.bModification)
                    {
                        if (this.currentPartView != null)
                        {
                            if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this.currentPartView.PRD_ID))
                            {
                                // The key joins the contract, project, drawing, assembly and part
                                // IDs, each turned into a string by concatenation and kept in that
                                // order. The same selection therefore always produces the same
                                // key, and an unselected level contributes its own ID value, such
                                // as -1, to that key.
                                NormeLin.Base.Lock.LockKey lockKey =
                                    NormeLin.Base.Lock.LockKey.Key((this.contractElement.ID + ""), (this.projectElement.ID + ""), (this.drawingElement.ID + ""), (this.assemblyElement.ID + ""), (this.partElement.ID + ""));
                                // When Add does not return true, nothing is opened and
                                // CancelCurrentLock is not called, because this call took no lock.
                                // Focus still returns to the form below.
                                if (this.lockManager.Add(lockKey) == true)
                                {
                                    // Only simple parts go further. Complex parts and
                                    // custom-profile parts take no action here, but their lock is
                                    // still released at the end.
                                    if (this.currentPartView.IsComplex == false)
                                    {
                                        if (this.currentPartView.IsCustomProfile == false)
                                        {
                                            if (this.currentPartView.RowIsSubAssembly == false)
                                            {
                                                // Preview redraws are blocked while the dialog is
                                                // open. Which viewport is blocked depends on
                                                // Display3DUseBReps and PreviewEyeshot2D, and when
                                                // both are true nothing is blocked. The block is
                                                // lifted, with the same choice of viewport, once the
                                                // dialog closes.
                                                if (this.Form.btnShowPreview.Checked)
                                                {
                                                    if (!ValvoNia.Base.Param.Display3DUseBReps)
                                                    {
                                                        if (ValvoNia.Base.Param.PreviewEyeshot2D)
                                                        {
                                                            ((ElnoRa.Graphics.Preview.PartPreview.PartPreviewEyeshotCam2DViewport)((ElnoRa.Graphics.GraphicControl)this.preview).GetViewport(ElnoRa.Graphics.ViewportType.EyeshotCam2D)).
                                                                AuthorizeRefresh = false;
                                                        }
                                                        else
                                                        {
                                                            ((ElnoRa.Graphics.Preview.PartPreview.PartPreviewViewportCAM2D)((ElnoRa.Graphics.GraphicControl)this.preview).GetViewport(ElnoRa.Graphics.ViewportType.CAM2D)).
                                                                AuthorizeRefresh = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!ValvoNia.Base.Param.PreviewEyeshot2D)
                                                        {
                                                            ((ValvoNia.UI.Cad.Viewports.VGraphic.ViewportVGraphic2D)((ValvoNia.UI.Cad.Controls.GraphicControl)this.cadPreview).GetViewport(
                                                                ValvoNia.Cad.Graphics.DisplayType.Display2D, ValvoNia.UI.Cad.ModellerType.Unknown)).SuspendRefresh = true;
                                                        }
                                                    }
                                                }
                                                // Stays true for the whole time the modal dialog is
                                                // open and is cleared as soon as ShowDialog returns.
                                                this.SuspendBindingNormeLinBase = true;
                                                // Passes the parent form's window handle to the
                                                // dialog before it opens.
                                                this.Form.sP_Dessin1.ParentHandle = this.Form.ParentForm.Handle;
                                                // The dialog receives the full selection hierarchy
                                                // and the current part view row, and these must all
                                                // be set before ShowDialog.
                                                this.Form.sP_Dessin1.SelectedProject = this.projectElement;
                                                this.Form.sP_Dessin1.SelectedDrawing = this.drawingElement;
                                                this.Form.sP_Dessin1.SelectedAssembly = this.assemblyElement;
                                                this.Form.sP_Dessin1.SelectedPart = this.partElement;
                                                this.Form.sP_Dessin1.PartViewRow = this.currentPartView;
                                                // Modal, so everything after this line runs only
                                                // once the user has closed the dialog.
                                                this.Form.sP_Dessin1.ShowDialog();
                                                this.SuspendBindingNormeLinBase = false;
                                                // Reloads the additional data after the dialog,
                                                // because edits made in it may have changed what the
                                                // form shows.
                                                this.LoadAdditionals();
                                                // Mirrors the suspension above: it turns refresh
                                                // back on for the same viewport and then forces a
                                                // Refresh, so the preview shows the part's state
                                                // after the dialog.
                                                if (this.Form.btnShowPreview.Checked)
                                                {
                                                    if (!ValvoNia.Base.Param.Display3DUseBReps)
                                                    {
                                                        if (ValvoNia.Base.Param.PreviewEyeshot2D)
                                                        {
                                                            ((ElnoRa.Graphics.Preview.PartPreview.PartPreviewEyeshotCam2DViewport)((ElnoRa.Graphics.GraphicControl)this.preview).GetViewport(ElnoRa.Graphics.ViewportType.EyeshotCam2D)).
                                                                AuthorizeRefresh = true;
                                                        }
                                                        else
                                                        {
                                                            ((ElnoRa.Graphics.Preview.PartPreview.PartPreviewViewportCAM2D)((ElnoRa.Graphics.GraphicControl)this.preview).GetViewport(ElnoRa.Graphics.ViewportType.CAM2D)).
                                                                AuthorizeRefresh = true;
                                                        }
                                                        ((System.Windows.Forms.Control)this.preview).Refresh();
                                                    }
                                                    else
                                                    {
                                                        // With B-Reps on and the Eyeshot 2D preview also on,
                                                        // nothing was suspended earlier, so nothing is
                                                        // restored here.
                                                        if (!ValvoNia.Base.Param.PreviewEyeshot2D)
                                                        {
                                                            ((ValvoNia.UI.Cad.Viewports.VGraphic.ViewportVGraphic2D)((ValvoNia.UI.Cad.Controls.GraphicControl)this.cadPreview).GetViewport(
                                                                ValvoNia.Cad.Graphics.DisplayType.Display2D, ValvoNia.UI.Cad.ModellerType.Unknown)).SuspendRefresh = false;
                                                            ((System.Windows.Forms.Control)this.cadPreview).Refresh();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Sub-assembly rows do not open the drawing dialog.
                                                // Their CAM text, read from the part row's manager
                                                // obtained with GetManager(false), is shown instead.
                                                string camString = ((NormeLin.Plm.Part.Part_Base_Row)this.currentPartView.GetPartRow()).GetManager(false).CamString;
                                                // An empty or null CAM string shows nothing, and no
                                                // file is written.
                                                if (!string.IsNullOrEmpty(camString))
                                                {
                                                    // Builds the path from the temp directory and the
                                                    // export file name, so every call reuses the same
                                                    // path.
                                                    string temp_cam = System.IO.Path.Combine(
                                                        ValvoNia.Base.Variables.TempDirectory, ValvoNia.Base.Variables.TempExportCamFileName);
                                                    // File.CreateText overwrites any existing file at
                                                    // that path. The using block flushes and closes the
                                                    // writer before FicheDebit.Show reads the file.
                                                    using (StreamWriter tempcam = System.IO.File.CreateText(temp_cam))
                                                    {
                                                        tempcam.Write(camString);
                                                    }
                                                    FicheDebit.Show(temp_cam);
                                                }
                                            }
                                        }
                                    }
                                    // Releases the lock on every branch that acquired it, whether
                                    // the dialog opened, CAM text was shown, or nothing happened.
                                    this.lockManager.CancelCurrentLock();
                                }
                                ((System.Windows.Forms.Control)this.Form).Focus();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Any change in the part selection refreshes the state message.
        /// </summary>
        private void partSelection_SelectChange(object sender, System.EventArgs e)
        {
            UpdateMessageForState();
        }
        /// <summary>
        /// A reinitialized selection ends the loading phase, which lets preview double-clicks
        /// through again, and restarts the timer.
        /// </summary>
        private void partSelection_SelectReinitialized(object sender, System.EventArgs e)
        {
            this.UpdateMessageForState();
            this.loading = false;
            this.EnableTimer();
        }
        /// <summary>
        /// A drag starts only when Save is disabled, meaning there are no unsaved edits, and at
        /// least one row is selected.
        /// </summary>
        private void OnGridDragStart(object sender, System.EventArgs e)
        {
            if (!((DevComponents.DotNetBar.BaseItem)this.Form.tsBtnSave).Enabled)
            {
                // The sender is the inner grid, and its grandparent is taken to be the
                // SP_DataGridView wrapper. This cast throws if the control nesting differs.
                ElnoRa.SP_DataGridView source = (ElnoRa.SP_DataGridView)(object)((ElnoRa.SP_DataGridViewX)sender).Parent.Parent;
                if (source.SelectedRow.Count > 0)
                {
                    ValvoNia.Base.ContractElementDefCollection elementsContractData;
                    // The wrapper is identified by name. Only the part grid passes itself as the
                    // source to GetElementsContractData, and every other grid passes null.
                    if (source.Name == Form.dgvPart.Name)
                    {
                        elementsContractData = this.GetElementsContractData(true, source);
                    }
                    else
                    {
                        elementsContractData = this.GetElementsContractData(true, null);
                    }
                    // The selection panel is shown before DoDragDrop, because DoDragDrop blocks
                    // until the drop ends. Data is offered with the Copy effect only.
                    this.ShowSelectionPanel();
                    ((System.Windows.Forms.Control)source).DoDragDrop(elementsContractData, System.Windows.Forms.DragDropEffects.Copy);
                }
            }
        }
        /// <summary>
        /// New on the product grid adds a product to the current part. For any other sender,
        /// including one that is not an SP_DataGridView, the current level is reinitialized
        /// instead.
        /// </summary>
        private void OnGridClickBtnNew(object sender, System.EventArgs e)
        {
            if ((sender as ElnoRa.SP_DataGridView) == this.Form.dgvProduct)
            {
                this.BtnAddProductInPart_Click(sender, e);
            }
            else
            {
                this.Initialize(this.currentLevel);
            }
        }
        /// <summary>
        /// Enter in a known grid acts as that grid's Edit button. A grid with no matching branch
        /// leaves editerBtn null, and null is still passed to OpenSelectedElement.
        /// </summary>
        private void OnGridKeyPressEnter(object sender, System.EventArgs e)
        {
            ElnoRa.SP_DataGridView gridView = sender as ElnoRa.SP_DataGridView;
            if (gridView != null)
            {
                DevComponents.DotNetBar.ButtonItem editerBtn = null;
                if (gridView == this.Form.dgvAssembly)
                {
                    editerBtn = this.Form.btnEditerAssembly;
                }
                else if (gridView == this.Form.dgvContract)
                {
                    editerBtn = this.Form.btnEditerContract;
                }
                else if (gridView == this.Form.dgvDrawing)
                {
                    editerBtn = this.Form.btnEditerDrawing;
                }
                else if (gridView == this.Form.dgvPart)
                {
                    editerBtn = this.Form.btnEditerPart;
                }
                else if (gridView == this.Form.dgvPhaseContract)
                {
                    editerBtn = this.Form.btnEditerPhaseContract;
                }
                else if (gridView == this.Form.dgvPhaseJob)
                {
                    editerBtn = this.Form.btnEditerPhaseJob;
                }
                else if (gridView == this.Form.dgvPhaseJob)
                {
                    editerBtn = this.Form.btnStatusPhaseJob;
                }
                else if (gridView == this.Form.dgvPhaseJobDet)
                {
                    editerBtn = this.Form.btnEditerPhaseJobDet;
                }
                else if (gridView == this.Form.dgvPhasePhase)
                {
                    editerBtn = this.Form.btnEditerPhasePhase;
                }
                else if (gridView == this.Form.dgvPhaseProject)
                {
                    editerBtn = this.Form.btnEditerPhaseProject;
                }
                else if (gridView == this.Form.dgvProject)
                {
                    editerBtn = this.Form.btnEditerProject;
                }
                this.OpenSelectedElement(editerBtn, e);
            }
        }
        /// <summary>
        /// Applies SetBoolCellReadOnly to the contract edit grid when a new contract row is created
        /// in the database grid.
        /// </summary>
        private void dgvContract_ClickBtnNewInDataBase(object sender, System.EventArgs e)
        {
            this.SetBoolCellReadOnly(this.Form.dgvContract.EditGrid);
        }
        /// <summary>
        /// The deletion is cancelled when the row is not a Contract_Row or when the lock manager
        /// refuses deletion at the Contract level with the current selection. Because a null row
        /// always cancels, row is never null past the check below.
        /// </summary>
        private void dgvContract_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            NormeLin.Base.Contract.Contract_Row row = e.Row.DataBoundItem as NormeLin.Base.Contract.Contract_Row;
            if (row != null)
            {
                e.Cancel = this.lockManager.CanDeleteContractElement(ValvoNia.Base.Enums.Level.Contract,
                    System.Convert.ToInt32(row.CNT_ID), this.projectElement.ID,
                    this.drawingElement.ID, this.assemblyElement.ID, this.partElement.ID) == false;
            }
            else
            {
                e.Cancel = true;
            }
            if (e.Cancel == false)
            {
                // Only saved contracts, whose ID converts to a value above 0, are checked for
                // feedback. Unsaved rows, whose ID is null or 0, convert to 0 and are deleted with
                // no prompt.
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.CNT_ID, 0) > 0)
                {
                    // When the contract has feedback, the user must confirm with OK. Cancel, or
                    // closing the box, keeps the row.
                    if (NormeLin.Base.Contract.Contract_Factory.HasFeedback(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.CNT_ID, 0)))
                    {
                        if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(Properties.SpText.GestionAffaireTxtdeleteContract),
                                ValvoNia.Base.Traduction.TradWord(Properties.SpText.Title.SpConfirmation), ValvoNia.Base.Enums.SP_Message_Image.Interrogation,
                                MessageBoxButtons.OKCancel) != DialogResult.OK)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Skipped while the form is closing, so grid changes made during teardown do not rebuild
        /// the message.
        /// </summary>
        private void dgvContract_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            if (this.closingRequested == false)
            {
                this.UpdateMessageForState();
            }
        }
        /// <summary>
        /// Same guard as for added rows: removals refresh the state message unless closing was
        /// requested.
        /// </summary>
        private void dgvContract_EndRowsRemoved(object sender, ElnoRa.NormeLinGridViewEndRemovedEventArgs e)
        {
            if (this.closingRequested == false)
            {
                this.UpdateMessageForState();
            }
        }
        /// <summary>
        /// Any click in the contract grid ends the loading phase and restarts the timer.
        /// </summary>
        private void dgvContract_DataGridViewClic(object sender, ElnoRa.NormeLinGridViewClicEventArgs e)
        {
            this.loading = false;
            this.EnableTimer();
        }
        /// <summary>
        /// Ignored while a grid edit is in progress or when the active level is not Contract. The
        /// cast throws if DataBoundItem is not a Contract_Row.
        /// </summary>
        private void dgvContract_CurrentRowChanged(object sender, System.EventArgs e)
        {
            if (!this.gridEditing)
            {
                if (this.currentLevel == ValvoNia.Base.Enums.Level.Contract)
                {
                    if (this.Form.dgvContract.CurrentRow != null)
                    {
                        if (this.Form.dgvContract.CurrentRow.DataBoundItem != null)
                        {
                            NormeLin.Base.Contract.Contract_Row row = (NormeLin.Base.Contract.Contract_Row)this.Form.dgvContract.CurrentRow.DataBoundItem;
                            if (row != null)
                            {
                                if (this.currentContract != null)
                                {
                                    if (this.currentContract.IsDelete == false)
                                    {
                                        // An unchanged contract is not reloaded. For example, if
                                        // currentContract has CNT_ID 12, selecting row 12 does
                                        // nothing, while row 15 calls OnContractRowChanged. A
                                        // deleted or missing currentContract always triggers the
                                        // call.
                                        if ((int)this.currentContract.CNT_ID == (int)row.CNT_ID)
                                        {
                                        }
                                        else
                                        {
                                            this.OnContractRowChanged(this.Form.dgvContract.CurrentRow);
                                        }
                                    }
                                    else
                                    {
                                        this.OnContractRowChanged(this.Form.dgvContract.CurrentRow);
                                    }
                                }
                                else
                                {
                                    this.OnContractRowChanged(this.Form.dgvContract.CurrentRow);
                                }
                            }
                        }
                        else
                        {
                            // A current row with no bound item, or no current row at all, reports
                            // a cleared selection by passing null.
                            this.OnContractRowChanged(null);
                        }
                    }
                    else
                    {
                        this.OnContractRowChanged(null);
                    }
                }
            }
        }
        /// <summary>
        /// New project rows use SetBoolCellContractReadOnly on the project edit grid, not the
        /// contract grid's helper.
        /// </summary>
        private void dgvProject_ClickBtnNewInDataBase(object sender, System.EventArgs e)
        {
            this.SetBoolCellContractReadOnly(this.Form.dgvProject.EditGrid);
        }
        /// <summary>
        /// Rights are checked first, then the lock, then feedback confirmation, and each step runs
        /// only if the previous one still allows deletion. A row that is not a Project_Row is
        /// always cancelled.
        /// </summary>
        private void dgvProject_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            e.Cancel = false;
            NormeLin.Base.Project.Project_Row row = e.Row.DataBoundItem as NormeLin.Base.Project.Project_Row;
            if (row != null)
            {
                // Non-Base project types need the composer function's delete right. A missing
                // function counts as no right.
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<ValvoNia.Base.Enums.ProjectTypeStd>(row.COM_STD) != ValvoNia.Base.Enums.ProjectTypeStd.Base)
                {
                    e.Cancel = this.projectComposerFunction == null || this.projectComposerFunction.bDelete == false;
                }
                else
                {
                    // Base projects can be deleted when either the project function or the
                    // send-to-production function grants delete. Deletion is cancelled only when
                    // neither does.
                    e.Cancel = (this.projectFunction == null || this.projectFunction.bDelete == false) && (this.sendToProductionFunction == null || this.sendToProductionFunction.bDelete == false);
                }
                if (e.Cancel == false)
                {
                    // The lock check uses the Project level, with the row's COM_ID in the project
                    // position and the other current element IDs kept.
                    e.Cancel = this.lockManager.CanDeleteContractElement(ValvoNia.Base.Enums.Level.Project, this.contractElement.ID, System.Convert.ToInt32(row.COM_ID), this.drawingElement.ID,
                        this.assemblyElement.ID, this.partElement.ID) == false;
                }
                if (e.Cancel == false)
                {
                    // As with contracts, only saved projects, whose ID is above 0, prompt when
                    // they have feedback. The contract deletion message text is reused here.
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.COM_ID, 0) > 0)
                    {
                        if (NormeLin.Base.Project.Project_Factory.HasFeedback(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.COM_ID, 0)))
                        {
                            if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(Properties.SpText.GestionAffaireTxtdeleteContract), ValvoNia.Base.Traduction.TradWord(Properties.SpText.SpConfirmation), ValvoNia.Base.Enums.SP_Message_Image.Interrogation, MessageBoxButtons.OKCancel) != DialogResult.OK)
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Refreshes the state message when project rows are added, except during closing.
        /// </summary>
        private void dgvProject_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            if (this.closingRequested == false)
            {
                this.UpdateMessageForState();
            }
        }
        /// <summary>
        /// Refreshes the state message when project rows are removed, except during closing.
        /// </summary>
        private void dgvProject_EndRowsRemoved(object sender, ElnoRa.NormeLinGridViewEndRemovedEventArgs e)
        {
            if (this.closingRequested == false)
            {
                this.UpdateMessageForState();
            }
        }
        /// <summary>
        /// When no project is selected (ID -1) but a current project object and a bound current row
        /// both exist, the click is treated as a row change so the selection catches up. Loading
        /// always ends afterwards.
        /// </summary>
        private void dgvProject_DataGridViewClic(object sender, ElnoRa.NormeLinGridViewClicEventArgs e)
        {
            if (this.projectElement.ID == -1)
            {
                if (this.currentProject != null)
                {
                    if (this.Form.dgvProject.CurrentRow != null)
                    {
                        if (this.Form.dgvProject.CurrentRow.DataBoundItem != null)
                        {
                            this.OnProjectRowChanged(this.Form.dgvProject.CurrentRow);
                        }
                    }
                }
            }
            this.loading = false;
            this.EnableTimer();
        }
    }
}
