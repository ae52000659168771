/*
 * Runs the steps that follow a validated part selection and keeps the toolbar buttons and filter
 * menu of the selection control in step. OnSelectionValidated handles the CAM export and the
 * production status updates, then starts a chain of steps: sendPrintShopDrawings, OnEditionEnded,
 * ImpressionPlansProductions and OnSendToProductionEnded. Each step either starts an action whose
 * ActionEnded event calls the next handler, or calls the next handler itself when its button is
 * not checked. The steps share the control's fields: selectionRow, sLength, sWidth, isBuildingCam,
 * isCancelling, contractElementDefs and the Checked state of the action buttons.
 * CheckProductionExportSpec sets isBuildingCam and isCancelling, and SetButtonActionAvailable
 * reads them, so visibility has to be reset before availability.
 */
using System;
using System.Collections.Generic;
using ValvoNia.UI;
using System.Data.Common;
using NormeLin.Plm;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm;
using NormeLin.Plm.Select_Part;
using NormeLin.Plm.Selection;
using NormeLin.Base;
using System.Windows.Forms;
using Newtonsoft.Json;
using Jalvavel.Processes.Base;
using NormeLin;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;

namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart : SpUserControl
    {
        /// <summary>
        /// The CAM and status work runs only when btnBuildCam is checked; the end-of-CAM signal and
        /// the print chain run on every call.
        /// </summary>
        private void OnSelectionValidated(Jalvavel.Forms.Data.Plm.ExportSelectManager elink)
        {
            if (btnBuildCam.Checked)
            {
                // The export dialog opens only when there is more than one link row, so a null
                // manager or one with zero or one row skips the dialog.
                if (elink != null && elink.BradavanLinkRow.Count > 1)
                {
                    ((FormManager<Jalvavel.Forms.Data.Plm.ExportSelect>)elink).ShowDialog();
                    ((ObjectManager<Jalvavel.Forms.Data.Plm.ExportSelect>)elink).Dispose();
                    // Setting the parameter to null changes only this method's local reference,
                    // after the manager is disposed.
                    elink = null;
                }

                // When isBuildingCam is set, the drawing, nesting and job status updates are skipped here.
                if (!isBuildingCam) //2478 export interface
                {
                    Select_Part_Factory.UpdateDrawingToProduction((int)selectionRow.SLC_ID);

                    if (sLength > 0)
                    {
                        // -1 means no nesting id is known yet, so it is read from the first row
                        // returned for sLength; an empty result would throw here.
                        if (sWidth == -1)
                            sWidth = Convert.ToInt32(Nesting_Factory.GetByMefIdSansProvisoire(sLength)[0][global::aps.aicm(84838)]);

                        // At this point sWidth holds either the id it already had or the one just
                        // read, and that nesting is marked for production before the fabjob for
                        // sLength is updated.
                        Nesting_Factory.UpdateNestingToProduction(sWidth);
                        Fabjob_Factory.UpdateFabjobStatus(sLength);
                    }
                }
            }

            // CAM end is flagged only when sLength is positive and btnRemove or btnCancelCam is checked.
            this.OnEndBuildCam(sLength > 0 && (btnRemove.Checked || btnCancelCam.Checked));

            // printBeforeShopDrawing runs at only one point, chosen by this parameter: when it is
            // true, the call happens later in OnEditionEnded, after the btnClear edition; when it
            // is false, it happens here, before that edition.
            if (ValvoNia.Base.Param.PrintBeforeShopDrawing)
            {
                sendPrintShopDrawings();
            }
            else
            {
                printBeforeShopDrawing();
                sendPrintShopDrawings();
            }

        }


        /// <summary>
        /// Does nothing unless btnTools is checked, so turning the parameter on or off only moves
        /// when the completion step runs.
        /// </summary>
        private void printBeforeShopDrawing()
        {
            if (btnTools.Checked)
            {
                CompletionShopDrawingsStart();
            }
        }


        /// <summary>
        /// Either path ends in OnEditionEnded, so the chain continues whether btnClear is checked or
        /// not.
        /// </summary>
        private void sendPrintShopDrawings()
        {
            if (btnClear.Checked)
            {
                SelectionActionEventArgs eventArgs = new SelectionActionEventArgs(((Selection_Row)selectionRow).SLC_ID.ToInt32(-1));
                // The handler is attached before OnStartEdition, so the chain still continues if
                // the edition raises ActionEnded before returning.
                eventArgs.ActionEnded += new EventHandler(OnEditionEnded);
                OnStartEdition(eventArgs);
            }
            else
            {
                // When no edition is requested, the next step is called directly with this control
                // as sender.
                OnEditionEnded(this, new EventArgs());
            }
        }
        private void OnEditionEnded(object sender, EventArgs e)
        {

            // This mirrors the branch in OnSelectionValidated, so printBeforeShopDrawing runs
            // after the edition only when the parameter is true.
            if (ValvoNia.Base.Param.PrintBeforeShopDrawing)
            {
                printBeforeShopDrawing();
                ImpressionPlansProductions();
            }
            else
            {
                ImpressionPlansProductions();
            }

        }

        /// <summary>
        /// Sending requires btnCancelCam and a positive sLength; otherwise the end handler is called directly so
        /// the selection is still processed.
        /// </summary>
        private void ImpressionPlansProductions()
        {

            if (btnCancelCam.Checked && sLength > 0)
            {
                // The production name is the MefNamePrefix followed by the selection id, so a
                // prefix "MEF" and an id of 12 give "MEF12".
                MefActionEventArgs eventArgs = new MefActionEventArgs(sLength, Param.MefNamePrefix + (((Selection_Row)selectionRow).SLC_ID).ToString());
                // The handler is attached before the send starts, for the same reason as in
                // sendPrintShopDrawings.
                eventArgs.ActionEnded += OnSendToProductionEnded;
                OnStartSendToProduction(eventArgs);
            }
            else
            {
                OnSendToProductionEnded(this, new EventArgs());
            }
        }

        private void OnSendToProductionEnded(object sender, EventArgs e)
        {
            // When bVideSelectionAction is false, contractElementDefs is copied before ProcessSend and put back
            // afterwards, so the selection survives the send.
            if (Param.bVideSelectionAction)
            {
                ProcessSend();
            }
            else
            {
                // The elements are copied one by one into a separate collection, so the copy stays
                // the same whatever ProcessSend does to contractElementDefs.
                ContractElementDefCollection elements = new ContractElementDefCollection();
                foreach (var item in contractElementDefs)
                {
                    elements.Add(item);
                }
                ProcessSend();
                // A new set replaces contractElementDefs before AddToSelection, so the copied elements are added
                // into an empty set.
                contractElementDefs = new HashSet<ContractElementDef>();
                // AddToSelection receives the copy taken before the send.
                AddToSelection(elements);
            }
        }




        /// <summary>
        /// btnAdd and btnRemove are shown only in ProjectManager mode. btnCancelCam is shown in
        /// ProductionManager mode, or in ProjectManager mode when the ProductionManager module is
        /// present.
        /// </summary>
        private void ResetSelectionButtonAction()
        {
            SetButtonVisible(btnAdd, mode == ProjectManagerMode.ProjectManager);
            SetButtonVisible(btnRemove, mode == ProjectManagerMode.ProjectManager);
            // CheckProductionExportSpec runs here for its side effects too, and
            // SetButtonActionAvailable relies on the isBuildingCam value it leaves.
            SetButtonVisible(btnBuildCam, CheckProductionExportSpec());
            SetButtonVisible(btnCancelCam, ((mode == ProjectManagerMode.ProjectManager) && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager)) || mode == ProjectManagerMode.ProductionManager);
        }

        private void SetButtonActionAvailable()
        {
            // btnBuildCam is disabled when btnCancelCam is checked, readOnly is set, or non-exportable parts exist
            // without isBuildingCam; otherwise isClosing decides.
            SetButtonEnabled(btnBuildCam, btnCancelCam.Checked || readOnly || (!isBuildingCam && selctInfo.NbPartNonExportable_valide != 0) ? false : isClosing);
            // btnAdd also needs isEditing, and btnRemove below needs isSelecting; both are blocked
            // by any nesting-impossible or no-cut part.
            SetButtonEnabled(btnAdd, !(btnCancelCam.Checked || readOnly || !isEditing || selctInfo.NbPartNestingImpossible_valide != 0 || selctInfo.NbPartNoCut_valide != 0));
            SetButtonEnabled(btnRemove, !(btnCancelCam.Checked || readOnly || !isSelecting || selctInfo.NbPartNestingImpossible_valide != 0 || selctInfo.NbPartNoCut_valide != 0));

            // While btnCancelCam is checked, btnTools and btnClear are disabled.
            SetButtonEnabled(btnTools, !btnCancelCam.Checked);
            SetButtonEnabled(btnClear, !btnCancelCam.Checked);

            // btnCancelCam is exclusive: it is only available when no other action is checked and no part
            // is nesting-impossible or no-cut.
            var available = (!btnAdd.Checked && !btnBuildCam.Checked && !btnTools.Checked && !btnClear.Checked && !btnRemove.Checked && isSorting && selctInfo.NbPartNestingImpossible_valide == 0 && selctInfo.NbPartNoCut_valide == 0);
            // readOnly is checked only here, so it can disable btnCancelCam even when the computed
            // availability is true.
            SetButtonEnabled(btnCancelCam, available && !readOnly);
        }

        /// <summary>
        /// Sets isBuildingCam and isCancelling as side effects; they are only ever set to true here, never reset.
        /// </summary>
        private bool CheckProductionExportSpec()
        {
            // In ProductionManager mode the result is true only when the module and a project
            // export spec are both present, and only that case sets isCancelling.
            if (mode == ProjectManagerMode.ProductionManager)
            {
                if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                {
                    if (NormeLin.Base.Link.Link_Factory.HaveProjectExportSpecCurrentCompany())
                    {
                        isCancelling = true;
                        return true;
                    }
                    return false;
                }
                return false;
            }
            else if (mode == ProjectManagerMode.ProjectManager)
            {
                // Without the ProductionManager module, ProjectManager mode always shows
                // btnBuildCam and leaves both flags as they are.
                if (!ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                    return true;

                if (NormeLin.Base.Link.Link_Factory.HaveProjectExportInterfaceCurrentCompany())
                    isBuildingCam = true;

                if (NormeLin.Base.Link.Link_Factory.HaveProjectExportSpecCurrentCompany())
                    isCancelling = true;

                // With the module, an export interface alone hides the button. An export spec,
                // alone or with an interface, shows it, and so does having neither.
                if (isBuildingCam && !isCancelling)
                    return false;
            }
            // Any mode other than the two handled above also returns true.
            return true;

        }

        /// <summary>
        /// Availability is recomputed first. btnRefresh is then enabled whenever at least one of
        /// the six action buttons is checked.
        /// </summary>
        private void ResetEdition()
        {
            SetButtonActionAvailable();
            ((BaseItem)btnRefresh).Enabled = btnAdd.Checked || btnBuildCam.Checked || btnTools.Checked || btnClear.Checked || btnRemove.Checked || btnCancelCam.Checked;
        }

        /// <summary>
        /// Rebuilds the filter submenu of ckbSelectAll by clearing it and adding one item per
        /// filter row of the current company, each wired to btnConfigSelect_Click.
        /// </summary>
        private void ResetFilters()
        {
            ((System.Collections.CollectionBase)((BaseItem)ckbSelectAll).SubItems).Clear();

            DbDataReader reader = NormeLin.Plm.Select_Filter.Select_Filter_Factory.drFilterForCompanyCourante();

            try
            {
                while (reader.Read())
                {
                    // Each item takes its text and tag from two columns of the row, and
                    // customization is turned off for it.
                    ButtonItem item = new ButtonItem();

                    ((BaseItem)item).CanCustomize = false;

                    ((BaseItem)ckbSelectAll).SubItems.AddRange(new BaseItem[] { item });
                    ((BaseItem)item).Text = reader[global::aps.aicm(84921)].ToString();
                    ((BaseItem)item).Tag = reader[global::aps.aicm(84914)].ToString();
                    ((BaseItem)item).Click += btnConfigSelect_Click;

                }
            }
            finally
            {
                // Closing in finally releases the reader even when building an item throws.
                reader.Close();
                reader.Dispose();
            }
        }

        /// <summary>
        /// The checked state of ckbSelectAll picks one of two translated words. When the filter has
        /// a name, a separator and that name are added after the word.
        /// </summary>
        private void SetTooltipFilter()
        {
            if (ckbSelectAll.Checked)
            {
                if (filtreSelection.Name != string.Empty)
                    ((BaseItem)ckbSelectAll).Tooltip = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(84865)) + global::aps.aicm(84882) + filtreSelection.Name;
                else
                    ((BaseItem)ckbSelectAll).Tooltip = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(84865));
            }
            else
            {
                if (filtreSelection.Name != string.Empty)
                    ((BaseItem)ckbSelectAll).Tooltip = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(84884)) + global::aps.aicm(84882) + filtreSelection.Name;
                else
                    ((BaseItem)ckbSelectAll).Tooltip = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(84884));
            }
        }
    }
}
