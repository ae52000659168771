/*
 * Handles the project form's buttons that act on the parts grid: deleting selected parts, applying
 * a chosen plate rotation, rotating or flipping a part, converting plates to offcuts or parts to
 * angles, and opening the revision dialog. Most handlers first require that no changes are pending
 * (tsBtnSave disabled), and some force a save before checking again. They then either change the
 * current part row directly or pass a list of grid rows to a process run inside a progress form.
 * Database binding is suspended around the transformation and revision steps and restored in
 * finally blocks. Exceptions are shown in a message box, except in the angle conversion and
 * revision handlers, where they reach the caller.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {

        #region snippets_form_events
        /// <summary>
        /// Deletion runs only when there are no unsaved changes and at least one grid row is
        /// selected, and only for projects whose COM_STD maps to the default ProjectTypeStd value;
        /// in any other case the click does nothing.
        /// </summary>
        private void btnSupprimer_Click(System.Object sender, System.EventArgs e)
        {
            if (Form.tsBtnSave.Enabled == false && Form.dgvPart.SelectedRow.Count > 0)
            {
                if (currentProject.COM_STD.ToEnumType<ProjectTypeStd>() == default(ProjectTypeStd))
                {
                    try
                    {
                        if (Form.dgvPart.SelectedRow.Count == 1)
                        {
                            // With exactly one selected row, the current part currentPartView is deleted; if
                            // currentPartView is null nothing is deleted, but the grid is still refreshed.
                            if (currentPartView != null)
                            {
                                currentPartView.GetPartRow().DeleteGuid();
                            }
                        }
                        else
                        {
                            // multiThreading holds the worker state for fnDelete_DoWork only while the worker
                            // form is in use; it is cleared in the finally block below.
                            this.multiThreading = new MultiThreading(Form.dgvPart);
                            // With several rows selected, the deletion runs through
                            // fnDelete_DoWork on a worker whose form is assigned to a
                            // BackgroundWorker variable, with cancellation and progress reporting
                            // switched on before the handler is attached.
                            using (BackGroundWorkerForm bwForm = new BackGroundWorkerForm(false, false, false) { Text = Resources.PartSuppression })
                            {
                                System.ComponentModel.BackgroundWorker w = bwForm;
                                w.WorkerSupportsCancellation = true;
                                w.WorkerReportsProgress = true;
                                w.DoWork += this.fnDelete_DoWork;
                                try
                                {
                                    // The finally block detaches fnDelete_DoWork even when
                                    // starting the worker throws, so a later click does not find
                                    // the handler already subscribed and run it twice.
                                    bwForm.RunWorkerAsync();
                                }
                                finally
                                {
                                    w.DoWork -= this.fnDelete_DoWork;
                                    multiThreading = null;
                                }
                            }
                        }

                        // The refresh runs on both paths, including the single-row case where
                        // currentPartView was null and nothing was deleted.
                        bar2ItemRefresh(Form.btnActualiser, new System.EventArgs());
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the deletion or the refresh is shown to the user and
                        // not rethrown.
                        ElnoRa.Data.MessageBox.Show(ex);
                    }
                }
            }
        }

        private void btnRotationPossibilities_Click(object sender, EventArgs e)
        {
            Cam3D cam3D = null;
            if (IsItemEnabled(Form.btnRotationPossibilities))
            {
                try
                {
                    if (Form.tsBtnSave.Enabled)
                    {
                        // The save state is tested again after ForceUserToSave, so the rotation
                        // goes on only if the pending changes were in fact saved.
                        ForceUserToSave();
                    }

                    if (Form.tsBtnSave.Enabled == false)
                    {
                        if (currentPartView != null)
                        {
                            using (FormSelectPlateRotationPossibilitieManager fc =
                         new FormSelectPlateRotationPossibilitieManager(currentPartView))
                            {
                                fc.Load();

                                // Cancelling the dialog returns before the property control is
                                // invalidated or refreshed.
                                if (fc.ShowDialog() != DialogResult.OK)
                                {
                                    return;
                                }

                                cam3D = currentPartView.Cam3D;

                                if (cam3D != null)
                                {
                                    // Only the first part of the 3D project structure is rotated.
                                    var part = cam3D.ProjectStructure.Parts.GetFirst();
                                    if (part != null)
                                    {
                                        // The selected possibility's RotationAngle is applied with
                                        // its sign reversed.
                                        part.RotatePlate(-fc.SelectedPossibility.RotationAngle);
                                        CCam camResult = CamConverter.ToCam(part);
                                        // The row is updated only when the conversion yields a
                                        // plate; PCE_LEN and PCE_WDT then take the rotated shape's
                                        // length and width, so the stored dimensions follow the
                                        // new orientation.
                                        if (camResult != null &&
                                            camResult.type == CamEntitee.CAM_PLATE)
                                        {
                                            currentPartView.GetPartRow().UpdateCam3DWithCam(camResult, false);

                                            currentPartView.GetPartRow().PCE_LEN = camResult.Shape.Length;
                                            currentPartView.GetPartRow().PCE_WDT = camResult.Shape.Width;
                                        }

                                    }


                                }

                                // Once the dialog returns OK, the property control is invalidated
                                // and refreshed even if cam3D was null or the conversion gave no
                                // plate.
                                InvalidatePartPropertyControl();
                                RefreshPartPropertyControl();
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
        }

        private void btnTransformationIconButton_Click(object sender, EventArgs e)
        {
            RotationType rotationType = RotationType.None;
            // The transformation applies only on the contract tab and at part level; any other
            // state ignores the click.
            if (IsItemEnabled(sender) && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                if (currentLevel == Level.Part)
                {
                    try
                    {
                        if (Form.tsBtnSave.Enabled)
                        {
                            ForceUserToSave();
                        }

                        if (Form.tsBtnSave.Enabled == false)
                        {

                            // Database binding is suspended while the transformation runs and
                            // re-enabled afterwards, also when an exception is thrown.
                            SuspendBindingNormeLinBase = true;
                            try
                            {

                            Profile_Category category = currentPartView.PRF_CAT.ToProfileCategory();

                            // For BAR and SHEET parts the 90, 180 and 270 buttons use combined X
                            // and Z rotations; other categories use Z rotations for 90 and 270 and
                            // Rx180Ry0Rz180 for 180. FlipX and ReverseAngle share Rx180Ry0Rz90,
                            // the same value as 180 for bars and sheets, while FlipZ shares
                            // Rx180Ry0Rz180. A sender that matches no button leaves
                            // RotationType.None.
                            if (sender == Form.btnPartRotate90)
                            {
                                if (category == Profile_Category.BAR || category == Profile_Category.SHEET)
                                {
                                    rotationType = RotationType.Rx270Ry0Rz90;
                                }
                                else
                                {
                                    rotationType = RotationType.RotationZ90Positive;
                                }
                            }
                            else if (sender == Form.btnPartRotate180)
                            {
                                if (category == Profile_Category.BAR || category == Profile_Category.SHEET)
                                {
                                    rotationType = RotationType.Rx180Ry0Rz90;
                                }
                                else
                                {
                                    rotationType = RotationType.Rx180Ry0Rz180;
                                }
                            }
                            else if (sender == Form.btnPartRotate270)
                            {
                                if (category == Profile_Category.BAR || category == Profile_Category.SHEET)
                                {
                                    rotationType = RotationType.Rx90Ry0Rz90;
                                }
                                else
                                {
                                    rotationType = RotationType.RotationZ90Negative;
                                }
                            }
                            else if (sender == Form.btnPartFlipX)
                            {
                                rotationType = RotationType.Rx180Ry0Rz90;
                            }
                            else if (sender == Form.btnPartFlipY)
                            {
                                rotationType = RotationType.Rx0Ry180Rz90;
                            }
                            else if (sender == Form.btnPartFlipZ)
                            {
                                rotationType = RotationType.Rx180Ry0Rz180;
                            }
                            else if (sender == Form.btnPartReverseAngle)
                            {
                                rotationType = RotationType.Rx180Ry0Rz90;
                            }


                            // The action receives this form as its context together with the
                            // chosen rotation, and the progress form is disposed as soon as
                            // RunWorkerAsync returns.
                            using (FormProcess frm = new FormProcess(new TransformationPartAction(this, rotationType), false, true, false, false))
                            {
                                frm.RunWorkerAsync();
                            }
                            }
                            finally
                            {
                                SuspendBindingNormeLinBase = false;
                            }
                            // Part properties are refreshed only after binding has been
                            // re-enabled, and only on the path where no changes were pending.
                            RefreshPartProperties();
                        }
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.Data.MessageBox.Show(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Plate-offcut conversion also requires the contract tab and part level, but does not
        /// check for unsaved changes first.
        /// </summary>
        private void btnConvertPlateOffcut_Click(object sender, EventArgs e)
        {
            if (IsItemEnabled(Form.btnPlateOffcutConvert) && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                List<PartView_Row> pvrBradavan = new List<PartView_Row>();


                if (currentLevel == Level.Part)
                {

                    // Only selected rows bound to a PartView_Row that is a plate are collected;
                    // other rows are skipped, and an empty list is still handed to the process.
                    foreach (DataGridViewRow item in Form.dgvPart.SelectedRow)
                    {
                        if (item.DataBoundItem is PartView_Row pvr)
                        {
                            if (pvr.IsPlate())
                            {
                                pvrBradavan.Add(pvr);
                            }
                        }

                    }
                    try
                    {
                        using (FormProcess frm = new FormProcess(new ConvertToPlateOffcutProcess(), true, true, false, false))
                        {
                            // The collected rows are passed as the worker argument that
                            // ConvertToPlateOffcutProcess receives.
                            frm.RunWorkerAsync(pvrBradavan);
                        }
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                    }
                }

            }

        }

        private void btnConvertAngle_Click(object sender, EventArgs e)
        {
            if (IsItemEnabled(Form.btnAngleConvert) && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                List<PartView_Row> pvrBradavan = new List<PartView_Row>();


                if (currentLevel == Level.Part)
                {


                    // Rows are gathered from the last selected to the first, so the process
                    // receives them in reverse selection order; any row bound to a PartView_Row is
                    // taken, without a plate check.
                    for (var i = Form.dgvPart.SelectedRow.Count - 1; i >= 0; i--)
                    {
                        if (Form.dgvPart.SelectedRow[i].DataBoundItem is PartView_Row pvr)
                        {
                            pvrBradavan.Add(pvr);
                        }

                    }
                    // This handler has no try/catch, so an exception from the process reaches the
                    // caller instead of a message box.
                    using (FormProcess frm = new FormProcess(new ConvertToAngleProcess(), false, true, false, false))
                    {

                        frm.RunWorkerAsync(pvrBradavan);
                    }


                }

            }
        }

        private void fnRevision_Click(System.Object sender, System.EventArgs e)
        {
            // A revision can start only when nothing is waiting to be saved and no other user
            // holds a lock on this project's COM_ID key.
            if (Form.tsBtnSave.Enabled == false && Lock_Factory.bLockTableForKeyByOther(Resources._PROJECT, currentProject.COM_ID.ToString()) == false)
            {
                // A project with no revisions yet (COM_NB_REV of 0) may always be revised; once
                // revisions exist, NeedRevision must return true or the click returns before
                // binding is suspended.
                if (System.Convert.ToInt32(currentProject.COM_NB_REV) != 0 && Project_Factory.NeedRevision(System.Convert.ToInt32(currentProject.COM_ID), System.Convert.ToInt32(currentProject.COM_NB_REV)) == false)
                {
                    return;
                }

                SuspendBindingNormeLinBase = true;

                try
                {
                    // The revision dialog receives projectTable as its parameter, the project id
                    // and name as the first keys and the next revision number as the second key;
                    // for example COM_NB_REV 2 gives "3".
                    ElnoRa.Data.SP_UserControlForm fc = new ElnoRa.Data.SP_UserControlForm();
                    fc.UserControlType = typeof (FormRevisionManager);
                    fc.Parameter = new object[]
                    {
                        projectTable
                    };
                    fc.iValeurCle0 = System.Convert.ToInt32(currentProject.COM_ID);
                    fc.sValeurCle0 = currentProject.COM_NAM.ToString();
                    System.Int32 iRevision = System.Convert.ToInt32(currentProject.COM_NB_REV) + 1;
                    fc.sValeurCle1 = iRevision.ToString();
                    fc.ShowModal();

                    // The project row is reloaded from projectTable so currentProject reflects the revision just
                    // created.
                    currentProject = projectTable.FindPrimaryKey(new object[] { currentProject.COM_ID });
                }
                finally
                {
                    // Binding is restored even if the dialog throws; there is no catch here, so
                    // the exception still reaches the caller.
                    SuspendBindingNormeLinBase = false;
                }
            }
        }



        #endregion

    }
}
