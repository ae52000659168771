/*
 * Builds the status drop-down and the enabled states of the ribbon and menu buttons for the rows
 * selected in the MEF grid. StatusChange fills btnStatusChange with one ButtonItem per allowed
 * target status and wires every item to ChangeStatus. ChangeStatus filters the selection, locks
 * the chosen rows, sets their status in memory and queues a delete command to run with the save.
 * StatusChangeFinish releases that lock. VisibilityButton recomputes the button states from the
 * selection and fabjobElement, while ErrorChanged opens a MEF builder child form and
 * VisibilityManagePopupOpen adjusts popup items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock;
using NormeLin.Base.Param;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using Jalvavel.Fnc;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.MefBuilder;
using Jalvavel.Logic;
using TeldaRia;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Nesting;

public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
{
    /// <summary>
    /// Does nothing while tsBtnSave is enabled. Otherwise it calls SendToInProduction first, then
    /// asks SendRibbonDroitManager for a FormMefBuilderManager opened in modification mode and
    /// keeps the result in childForm.
    /// </summary>
    private void ErrorChanged
    (
        object sender,
        EventArgs e
    )
    {
        if (Form.tsBtnSave.Enabled)
            return;

        var datasetTypeAndParam = new Function();

        datasetTypeAndParam.TypeFunction = typeof(FormMefBuilderManager);
        datasetTypeAndParam.bModification = true;
        SendToInProduction();
        childForm = SendRibbonDroitManager(datasetTypeAndParam);

        if (childForm != null)
        {
            // The handler lets OnNestingFormDisposing run when the child form is disposed.
            childForm.SpDisposing += OnNestingFormDisposing;
            if (childForm is FormMefBuilderManager formMefBuilderManager)
            {
                // SetValueForRibbonDroit runs before isRefreshing, isSelecting, isEditing and
                // selectedIndex are read and copied onto the builder's four Usinage properties.
                SetValueForRibbonDroit();
                formMefBuilderManager.UsinageStandard = isRefreshing;
                formMefBuilderManager.UsinageTraitement = isSelecting;
                formMefBuilderManager.UsinageFinition = isEditing;
                formMefBuilderManager.UsinageAssemblage = selectedIndex;
            }
        }
    }

    /* ##################################MEF_STATUS_CHANGE##################################*/
    private void StatusChange()
    {
        // With no selection the menu and the buttons keep whatever state they already had.
        if (Form.dgvMef.SelectedRow.Count > 0)
        {
            // Stays null when no selected row is eligible, which leads to the else branch that
            // disables btnStatusChange.
            DrawingStatusCollection list = null;
            foreach (DataGridViewRow selectedRow in Form.dgvMef.SelectedRow)
            {
                if (selectedRow.DataBoundItem is not Fabjob_Row fabjobRow)
                    continue;

                // Rows already AProduire or InProductionQualityControl add no options, but Archive
                // rows do.
                if (fabjobRow.MEF_STA.ToInt32() != (int)DrawingStatus.AProduire &&
                    fabjobRow.MEF_STA.ToInt32()!=(int)DrawingStatus.InProductionQualityControl)
                {
                    // The collection is fetched once, then FilterForFabjobBy is applied again to
                    // the same collection for every eligible row's status.
                    list ??= Param_Factory.GetDrawingStatusCollection();
                    list.FilterForFabjobBy((DrawingStatus)fabjobRow.MEF_STA.ToInt32());

                    if (fabjobRow.MEF_STA.ToInt32() == (int)DrawingStatus.Archive)
                    {
                        list.ArchiveOnly();
                    }
                }
            }

            if (list != null && list.Count > 0)
            {
                // Old items are cleared so that repeated openings do not pile up duplicate
                // entries.
                Form.btnStatusChange.SubItems.Clear();
                // Translation must run before TradText is read below.
                SP_Traduction.TradProjectStatusTypeCollection(list);

                foreach (var drawingStatus in list)
                {
                    var button = new ButtonItem();
                    // The status index stored in Tag is read back and cast to DrawingStatus in
                    // ChangeStatus.
                    button.Tag = drawingStatus.Index;
                    button.Click += ChangeStatus;
                    button.Text = drawingStatus.TradText;
                    Form.btnStatusChange.SubItems.Add(button);
                }
            }
            else
            {
                Form.btnStatusChange.Enabled = false;
            }

            // Stays true when every bound selected row is Archive or AProduire, and also when no
            // selected row is bound to a Fabjob_Row.
            bool archiveCancel = true;
            foreach (DataGridViewRow selectedRow in Form.dgvMef.SelectedRow)
            {
                if (selectedRow.DataBoundItem is not Fabjob_Row fabjobRow)
                    continue;

                if(fabjobRow.Status is DrawingStatus.Archive or DrawingStatus.AProduire)
                    continue;

                archiveCancel = false;
                break;
            }

            if (archiveCancel)
            {
                Form.btnUnlock.Visible = true;
            }
        }
    }
    private void ChangeStatus(object sender, EventArgs e)
    {
        // Acts only when the sender is a ButtonItem whose Tag reads as a non-negative status
        // index.
        if (sender is ButtonItem button && button.Tag.ToInt32(-1) >= 0)
        {
            var status = (DrawingStatus)button.Tag.ToInt32();
            var bradavanMefIds = new HashSet<int>();
            // The field is replaced on every click, so it holds only the rows from this click.
            selectedFabjobs = new List<Fabjob_Row>();
            foreach (DataGridViewRow selectedRow in Form.dgvMef.SelectedRow)
            {
                if (selectedRow.DataBoundItem is not Fabjob_Row fabjobRow)
                    continue;

                // This skips more rows than the menu filter in StatusChange, because rows already
                // in Archive are excluded here as well.
                if (fabjobRow.MEF_STA.ToInt32() == (int)DrawingStatus.AProduire ||
                    fabjobRow.MEF_STA.ToInt32() == (int)DrawingStatus.InProductionQualityControl ||
                    fabjobRow.MEF_STA.ToInt32() == (int)DrawingStatus.Archive)
                    continue;

                selectedFabjobs.Add(fabjobRow);
                bradavanMefIds.Add(fabjobRow.MEF_ID.ToInt32());
            }

            var bradavanSelection = new List<Fabjob_Row>();

            // For the three production or archive targets, CheckForQtyArchive chooses which rows
            // go on. Any other target uses every row that passed the filter.
            switch (status)
            {
                case DrawingStatus.AProduire:
                case DrawingStatus.InProductionQualityControl:
                case DrawingStatus.Archive:
                {
                    bradavanSelection = CheckForQtyArchive(selectedFabjobs);
                    break;
                }

                default:
                {
                    bradavanSelection = selectedFabjobs;
                    break;
                }
            }

            // The translated item text is passed on as libStatus.
            ChangeStatus(bradavanSelection, button.Text, status);
        }

        // The handlers are removed from every item whether or not a status change ran, because
        // StatusChange builds new items next time.
        foreach (ButtonItem item in Form.btnStatusChange.SubItems)
            item.Click -= ChangeStatus;
    }
    /// <summary>
    /// Changes only the bound rows in memory and queues SQL. Nothing is written to the database
    /// here.
    /// </summary>
    private void ChangeStatus
    (
        List<Fabjob_Row> bradavanMefFabJob, string libStatus, DrawingStatus status
    )
    {
        // The lock covers every row about to change; if it cannot be taken, no status is touched
        // and lockRequest is left null so StatusChangeFinish has nothing to release.
        lockRequest = new LockRequete("Fabjob", bradavanMefFabJob.Select(fabjobRow=>fabjobRow.MEF_ID.ToInt32()), Name);
        if (!lockRequest.Add(true))
        {
            lockRequest = null;
            return;
        }

        var bradavanToDelete = new HashSet<int>();

        foreach (var fabjobRow in bradavanMefFabJob)
        {
            fabjobRow.Status = status;

            if (status is DrawingStatus.Archive or DrawingStatus.AProduire)
            {
                // InProductionQualityControl sets the status without marking the row ToArchive.
                fabjobRow.StatusArchive =MefArchiveStatus.ToArchive;
            }

            if (status is DrawingStatus.AProduire or DrawingStatus.Archive
                or DrawingStatus.InProductionQualityControl)
            {
                // Example: three rows moved to Archive all get Status Archive and StatusArchive
                // ToArchive, and their three IDs end up in one delete command.
                bradavanToDelete.Add(fabjobRow.MEF_ID.ToInt32());
            }
        }

        if (bradavanToDelete.Count > 0)
        {
            // The command is added to dbcExecAfterLastTable rather than run at once.
            SpDatabase.dbcExecAfterLastTable.Add(
                Fabjob_Factory.GetCommandForDeleteHandling(bradavanToDelete));
        }
    }

    private void StatusChangeFinish()
    {
        if (lockRequest != null)
        {
            // Releases the lock taken in ChangeStatus; lockRequest is cleared so a second call does
            // nothing.
            lockRequest.Delete();
            lockRequest = null;
        }
    }
    /// <summary>
    /// Ajuste les boutons 'Ruban'/'Menu' selon la sélection des MEF
    /// </summary>
    private void VisibilityButton()
    {
        // Becomes true on the first selected row that is AProduire or Archive. The loop then
        // stops, so currentFabjobRow may stay unset if the matching row comes later.
        bool canControl = false;
        Fabjob_Row currentFabjobRow = null;
        foreach (DataGridViewRow dgvRow in Form.dgvMef.SelectedRow)
        {
            Fabjob_Row plateMMC = null;
            try
            {
                plateMMC = dgvRow.DataBoundItem as Fabjob_Row;
            }
            catch
            {
                // ignored
            }

            if (plateMMC == null)
                continue;

            if (fabjobElement != null && plateMMC.MEF_ID.ToInt32() == fabjobElement.ID)
            {
                currentFabjobRow = plateMMC;
            }

            if (plateMMC.Status is DrawingStatus.AProduire or DrawingStatus.Archive) // validé ou archivé
            {
                canControl = true;
                break;
            }
        }

        bool isUniqueSelection = Form.dgvMef.SelectedRow.Count == 1;
        bool mefIsDone = false;
        bool stocked = false;
        if (isUniqueSelection)
        {
            // mefIsDone and stocked are read only for a single selection in read-only mode.
            // Otherwise both stay false and block nothing below.
            if (isReadOnly)
            {
                var fabjobRow = Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
                if (fabjobRow != null)
                {
                    mefIsDone = fabjobRow.MEF_DORREVIK.ToInt32() == (int)MefStockName.Finish;
                    stocked = fabjobRow.MEF_DORREVIK_MIN.ToInt32() == (int)MefStockName.Finish;
                }
            }
        }

        // Sending needs no validated or archived row in the selection, a positive fabjobElement
        // ID, a fabjobFunction and exactly one selected row.
        Form.btnSendToProduction.Enabled = canControl == false && fabjobElement != null &&
                                      fabjobElement.ID > 0 && fabjobFunction != null &&
                                      isUniqueSelection;
        Form.btnSendToProductionRub.Enabled = Form.btnSendToProduction.Enabled;
        // When fabjobElement's row is not in the selection, it is looked up by primary key so the
        // in-production check still has a row.
        if (currentFabjobRow == null && fabjobElement != null && fabjobTable != null)
        {
            currentFabjobRow = fabjobTable.FindPrimaryKey(new object[] { fabjobElement.ID });
        }

        // Example: a user holding ProductionViewer whose current row's MEF_PCS is not YES gets
        // canExport false. A user with neither authorisation passes this check regardless of
        // MEF_PCS.
        bool canExport = !canControl &&
                         ((!VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.ProductionManager) &&
                           !VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.ProductionViewer)) ||
                          (currentFabjobRow != null &&
                           currentFabjobRow.MEF_PCS.ToInt32() == (int)MefInProduction.YES));
        Form.btnExport.Enabled = canExport && fabjobElement != null && fabjobElement.ID > 0 && nestingFunction != null &&
                                 isUniqueSelection && !stocked;

        Form.btnExportRub.Enabled = Form.btnExport.Enabled;
        Form.btnControl.Enabled = !canControl;
        Form.btnRecalcTimes.Enabled = !canControl;
        Form.btnControlMef.Enabled = !canControl;
        Form.btnCheckPart.Enabled = !canControl;
        // Depends on btnExport.Enabled being computed just above. Both action buttons receive the
        // same value.
        Form.btnActionRub.Enabled = Form.btnAction.Enabled =
            Form.btnExport.Enabled && Form.btnAction.Visible && !mefIsDone;

        Form.btnSaveMef.Enabled = Form.dgvMef.SelectedRow.Count > 0;
    }

    private void VisibilityManagePopupOpen(object sender, PopupOpenEventArgs e)
    {
        // PCE_CHK is converted with None as the default passed in. The item shows only when part
        // checking is on, a nestdet is current and the state is Error.
        Form.btnCompositionVentilationError.Visible = Param.PartChecking && currentNestdet != null &&
                                                 currentNestdet.PCE_CHK.ToEnumType(typeof(PartCheckState), PartCheckState.None) is PartCheckState.Error;

        if (CurrentUser.IsUserSelbeRel && Variables.ProtectUserNameIsSelbeRel() && currentNestdet!=null)
        {
            // The text holds the connection's database name and three SQL queries built from
            // currentNestdet.NED_ID.
            var debugInfo = $@"Database: {ConnexionManager.PlmMain.Connection.Database}, 
Fabjob_Base : SELECT DISTINCT * FROM FABJOB WHERE MEF_ID = {currentNestdet.NED_ID};
Nestdet : SELECT DISTINCT * FROM NESTDET WHERE MEF_ID = {currentNestdet.NED_ID};
Part_Base : SELECT DISTINCT PAR.* FROM PART PAR JOIN NESTDET NED ON PAR.PAR_ID = NED.PAR_ID AND NED.MEF_ID = {currentNestdet.NED_ID};";

            // The popup that raised the event is passed as sender, so the debug button is created
            // or updated on it.
            SP_DataGridView.CreateOrUpdateDebugInfoButton(sender, debugInfo);
        }
    }
}
