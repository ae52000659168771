/*
 * Links the part grid of this form to a Tekla model, and refreshes 3D data for the rows selected
 * at each level. Two background handlers collect the names of the selected parts, plus the names
 * of the current drawing and assembly. They pass these to a TeklaLinkManager to select or filter
 * the parts, and call Show on it when the manager reports success. GetTeklaLinkManager is the
 * shared gate for both handlers: it loads the library, connects, and checks the model against the
 * current project. Both handlers read the duplicateWorker field, which FilterPartsInTekla_Click
 * assigns before starting the work. Four Refresh*3D_Click handlers send the IDs of the selected
 * rows to a Refresh3D process and then reload the current level.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Tekla.TeklaLink;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Methods / Functions
        /// <summary>
        /// Runs as DoWork of the worker held in duplicateWorker. It reads ReportProgress and
        /// CancellationPending from that field rather than from sender, so the field must hold that
        /// worker while this runs.
        /// </summary>
        private void SelectPartsInTekla_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                duplicateWorker.ReportProgress(-1);
                // Cancellation is checked again before connecting, before naming the parts and
                // before selecting. A cancel therefore stops the flow at the next check, and Show
                // is then not reached.
                if (!duplicateWorker.CancellationPending)
                {
                    TeklaLinkManager manager = this.GetTeklaLinkManager();
                    if (manager != null)
                    {
                        if (!duplicateWorker.CancellationPending)
                        {
                            // A non-null manager means currentProject was non-null when
                            // GetTeklaLinkManager ran. This is the same COM_SRC value that
                            // CheckModel accepted.
                            String modelName = currentProject.COM_SRC.ToString();
                            String drawingName = String.Empty;
                            // drawingName stays empty when there is no current drawing or
                            // drawingElement.ID is -1. The empty string is then passed on to the
                            // manager as it is.
                            if ((currentDrawing != null) && (drawingElement.ID != -1))
                            {
                                drawingName = currentDrawing.DWG_NAM.ToString();
                            }
                            String assemblyName = String.Empty;
                            // Same rule as for the drawing: the assembly name is sent only when
                            // both the view and an element ID other than -1 are present.
                            if ((currentAssemblyView != null) && (assemblyElement.ID != -1))
                            {
                                assemblyName = currentAssemblyView.ASS_NAM.ToString();
                            }
                            String[] partNames = null;
                            if (!duplicateWorker.CancellationPending)
                            {
                                // The array is sized to the selection and filled in SelectedRow
                                // order. For example, three selected rows give three names, with
                                // index 0 taken from the first selected row.
                                partNames = new String[this.Form.dgvPart.SelectedRow.Count];
                                for (Int32 index = 0; index < this.Form.dgvPart.SelectedRow.Count; index++)
                                {
                                    // A DataBoundItem that is not a PartView_Row throws an
                                    // InvalidCastException here, which the catch below shows in a
                                    // message box.
                                    PartView_Row partRow = (PartView_Row)this.Form.dgvPart.SelectedRow[index].DataBoundItem;
                                    partNames[index] = partRow.PCE_NAM.ToString();
                                }
                            }
                            // The && short-circuits, so SelectPartsByName is not called after a
                            // cancel, and a null partNames is never passed. Show runs only when
                            // the call returns true.
                            if ((!duplicateWorker.CancellationPending) && (manager.SelectPartsByName(modelName, drawingName, assemblyName, partNames)))
                            {
                                manager.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is shown to the user instead of escaping the
                // DoWork handler.
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Needs projectElement and at least one selected part row; otherwise the click does
        /// nothing. It builds the worker and a MultiThreading over dgvPart, wires
        /// FilterPartsInTekla_DoWork, and starts the work.
        /// </summary>
        private void FilterPartsInTekla_Click(object sender, EventArgs e)
        {
            if ((projectElement != null) && (this.Form.dgvPart.SelectedRow.Count > 0))
            {
                this.Form.UseWaitCursor = true;
                multiThreading = new MultiThreading(this.Form.dgvPart);
                duplicateWorker = new BackGroundWorkerForm(false, false, false);
                duplicateWorker.Text = aps.aicm(111038);
                // Both options are enabled because the DoWork handler calls ReportProgress and
                // polls CancellationPending.
                duplicateWorker.WorkerSupportsCancellation = true;
                duplicateWorker.WorkerReportsProgress = true;
                duplicateWorker.DoWork += FilterPartsInTekla_DoWork;
                duplicateWorker.RunWorkerAsync();
                duplicateWorker.Dispose();
                // Both fields are set back to null, and the wait cursor is restored, once
                // RunWorkerAsync has returned.
                duplicateWorker = null;
                multiThreading = null;
                this.Form.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Follows the same steps as SelectPartsInTekla_DoWork but calls FilterPartsByName instead.
        /// A change to how names are gathered or cancellation is checked has to be made in both
        /// handlers.
        /// </summary>
        private void FilterPartsInTekla_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                duplicateWorker.ReportProgress(-1);
                if (!duplicateWorker.CancellationPending)
                {
                    TeklaLinkManager manager = this.GetTeklaLinkManager();
                    if (manager != null)
                    {
                        if (!duplicateWorker.CancellationPending)
                        {
                            // Reaching this line implies currentProject was non-null, since
                            // GetTeklaLinkManager returns null without a project.
                            String modelName = currentProject.COM_SRC.ToString();
                            String drawingName = String.Empty;
                            if ((currentDrawing != null) && (drawingElement.ID != -1))
                            {
                                drawingName = currentDrawing.DWG_NAM.ToString();
                            }
                            String assemblyName = String.Empty;
                            if ((currentAssemblyView != null) && (assemblyElement.ID != -1))
                            {
                                assemblyName = currentAssemblyView.ASS_NAM.ToString();
                            }
                            String[] partNames = null;
                            if (!duplicateWorker.CancellationPending)
                            {
                                partNames = new String[this.Form.dgvPart.SelectedRow.Count];
                                for (Int32 index = 0; index < this.Form.dgvPart.SelectedRow.Count; index++)
                                {
                                    PartView_Row partRow = (PartView_Row)this.Form.dgvPart.SelectedRow[index].DataBoundItem;
                                    partNames[index] = partRow.PCE_NAM.ToString();
                                }
                            }
                            // FilterPartsByName is skipped after a cancel, and Show runs only when
                            // it reports success.
                            if ((!duplicateWorker.CancellationPending) && (manager.FilterPartsByName(modelName, drawingName, assemblyName, partNames)))
                            {
                                manager.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Returns a manager only when LoadLibrary, Connect and CheckModel all succeed, in that
        /// order. The first failing step shows its own message and ends with null. With no current
        /// project it returns null and shows no message.
        /// </summary>
        private TeklaLinkManager GetTeklaLinkManager()
        {
            TeklaLinkManager manager = null;
            if (currentProject != null)
            {
                // The manager is built with duplicateWorker, so this method is meant to be called
                // while that field holds the running worker.
                manager = new TeklaLinkManager(duplicateWorker);
                if (manager.LoadLibrary())
                {
                    if (manager.Connect())
                    {
                        String modelName = currentProject.COM_SRC.ToString();
                        // The model is checked against the project's COM_SRC, the same value the
                        // handlers later send as modelName.
                        if (manager.CheckModel(modelName))
                        {
                            return manager;
                        }
                        // A model mismatch is shown with an Information image, while a failure to
                        // load or connect uses Error.
                        ElnoRa.MessageBox.Show(Traduction.TradWord(aps.aicm(110643)), aps.aicm(110660), ValvoNia.Base.Enums.SP_Message_Image.Information, MessageBoxButtons.OK);
                    }
                    else
                    {
                        ElnoRa.MessageBox.Show(Traduction.TradWord(aps.aicm(110675)), aps.aicm(110660), ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
                    }
                }
                else
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(aps.aicm(110766)), aps.aicm(110660), ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
                }
            }
            // Reached after any failure message, or when no project is loaded.
            return null;
        }
        /// <summary>
        /// Collects COM_ID from each selected project row, runs a project-level Refresh3D on them,
        /// and then calls ReloadCurrentLevel. For example, two selected rows with COM_ID 12 and 15
        /// give the ids {12, 15}.
        /// </summary>
        private void RefreshProject3D_Click(object sender, EventArgs e)
        {
            if ((projectElement != null) && (this.Form.dgvProject.SelectedRow.Count > 0))
            {
                this.Form.UseWaitCursor = true;
                try
                {
                    Int32[] ids = new Int32[this.Form.dgvProject.SelectedRow.Count];
                    for (Int32 index = 0; index < this.Form.dgvProject.SelectedRow.Count; index++)
                    {
                        Project_Row row = (Project_Row)this.Form.dgvProject.SelectedRow[index].DataBoundItem;
                        ids[index] = row.COM_ID.ToInt32();
                    }
                    // The FormProcess is disposed when the using block ends, after RunWorkerAsync
                    // returns.
                    using (FormProcess process = new FormProcess(new Refresh3D(Refresh3DPartLevel.Project, ids, default, false), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }
                    // Reloading comes after the process call, so the grids are read again once
                    // RunWorkerAsync has returned.
                    this.ReloadCurrentLevel();
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
                // The wait cursor is reset after the catch, so it is also restored when building
                // the IDs or running the process throws.
                this.Form.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Same pattern as the project refresh, guarded by drawingElement and reading DWG_ID from
        /// each selected drawing row.
        /// </summary>
        private void RefreshDrawing3D_Click(object sender, EventArgs e)
        {
            if ((drawingElement != null) && (this.Form.dgvDrawing.SelectedRow.Count > 0))
            {
                this.Form.UseWaitCursor = true;
                try
                {
                    Int32[] ids = new Int32[this.Form.dgvDrawing.SelectedRow.Count];
                    for (Int32 index = 0; index < this.Form.dgvDrawing.SelectedRow.Count; index++)
                    {
                        Drawing_Row row = (Drawing_Row)this.Form.dgvDrawing.SelectedRow[index].DataBoundItem;
                        ids[index] = row.DWG_ID.ToInt32();
                    }
                    using (FormProcess process = new FormProcess(new Refresh3D(Refresh3DPartLevel.Drawing, ids, default, false), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }
                    this.ReloadCurrentLevel();
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
                this.Form.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Same pattern at assembly level, guarded by assemblyElement and reading ASS_ID from each
        /// AssemblyView_Row.
        /// </summary>
        private void RefreshAssembly3D_Click(object sender, EventArgs e)
        {
            if ((assemblyElement != null) && (this.Form.dgvAssembly.SelectedRow.Count > 0))
            {
                this.Form.UseWaitCursor = true;
                try
                {
                    Int32[] ids = new Int32[this.Form.dgvAssembly.SelectedRow.Count];
                    for (Int32 index = 0; index < this.Form.dgvAssembly.SelectedRow.Count; index++)
                    {
                        AssemblyView_Row row = (AssemblyView_Row)this.Form.dgvAssembly.SelectedRow[index].DataBoundItem;
                        ids[index] = row.ASS_ID.ToInt32();
                    }
                    using (FormProcess process = new FormProcess(new Refresh3D(Refresh3DPartLevel.Assembly, ids, default, false), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }
                    this.ReloadCurrentLevel();
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
                this.Form.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Same pattern at part level, guarded by partElement and reading PCE_ID from each selected
        /// PartView_Row.
        /// </summary>
        private void RefreshPart3D_Click(object sender, EventArgs e)
        {
            if ((partElement != null) && (this.Form.dgvPart.SelectedRow.Count > 0))
            {
                this.Form.UseWaitCursor = true;
                try
                {
                    Int32[] ids = new Int32[this.Form.dgvPart.SelectedRow.Count];
                    for (Int32 index = 0; index < this.Form.dgvPart.SelectedRow.Count; index++)
                    {
                        PartView_Row row = (PartView_Row)this.Form.dgvPart.SelectedRow[index].DataBoundItem;
                        ids[index] = row.PCE_ID.ToInt32();
                    }
                    // Refresh3DPartLevel.Part tells Refresh3D that the ids are part IDs. The other
                    // arguments match those used at the project, drawing and assembly levels.
                    using (FormProcess process = new FormProcess(new Refresh3D(Refresh3DPartLevel.Part, ids, default, false), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }
                    this.ReloadCurrentLevel();
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
                this.Form.UseWaitCursor = false;
            }
        }
        #endregion
    }
}
