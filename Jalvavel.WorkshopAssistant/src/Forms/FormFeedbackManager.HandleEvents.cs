/*
 * Attaches and detaches the feedback manager's handlers for its form controls, filter boxes,
 * grids, binding sources, timers, the on-screen keyboard and an import link button. HandleEvents
 * wires each control event to a handler on this manager. UnhandleEvents removes every one of those
 * subscriptions in the same order and, where the objects exist, handlers on _feedbackView and the
 * OperationHelper columns. Both methods call the base version before doing their own work.
 */
using ElnoRa;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using DevComponents.DotNetBar.Keyboard;
using System.Windows.Forms;
using ElnoRa.Data;
using DevComponents.DotNetBar;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        protected override void HandleEvents()
        {
            // The base subscriptions are attached first, so where a shared event invokes its
            // delegates in subscription order, the base handlers run before the ones added here.
            base.HandleEvents();

            // _importButton and _keyboard are fields of this manager rather than controls on
            // base.Form. Both are dereferenced here and in UnhandleEvents without a null check, so
            // they must exist before either method runs.
            _importButton.RunLink += RunLink;
            // For a single key, KeyDown is raised before KeyPress, so Form_KeyDown sees it before
            // OnKeyboardKeyPress. KeyPress fires only for keys that produce a character.
            base.Form.KeyDown += Form_KeyDown;
            base.Form.KeyPress += OnKeyboardKeyPress;
            base.Form.btnShowKbd.Click += OpenOptions;

            // Handler names do not always follow the control names, as the checking buttons below
            // show, so the subscription line is the place to learn which method a control runs.
            base.Form.btnValidate.Click += btnValidate_Click;
            base.Form.btnTotal.Click += btnTotal_Click;
            base.Form.btnlogOut.Click += btnLogOut_Click;
            base.Form.btnChangeWorkstation.Click += btnSelectWorkstation_Click;

            base.Form.btnClearFilters.Click += btnClearFilters_Click;
            base.Form.btnRefresh.Click += btnReload_Click;
            // The four checking buttons run OnRefreshClick, OnSyncFilesClick, OnMigrationClick and
            // OnPrintLabelsClick in turn. Changing what one of them does means editing the handler
            // wired here, not a method named after the button.
            base.Form.btnCheckingRecordPause.Click += OnRefreshClick;
            base.Form.btnCheckingStop.Click += OnSyncFilesClick;

            base.Form.btnCheckingPartialStop.Click += OnMigrationClick;
            base.Form.btnCheckingCancel.Click += OnPrintLabelsClick;
            // btnCheckingEdit is wired through CheckedChanged, so OnCheckingSaveClick runs on each
            // change of its checked state, both when it is checked and when it is unchecked,
            // rather than once per click.
            base.Form.btnCheckingEdit.CheckedChanged += OnCheckingSaveClick;
            base.Form.btnCurrentCheckings.Click += CurrentProductionJobs_Click;

            base.Form.btnShowAssemblyInfos.Click += btnShowAssemblyInfos_Click;
            base.Form.btnShowDocuments.Click += btnShowDocuments_Click;
            base.Form.btnDisplayPreviewPart.Click += btnDisplayPreviewPart_Click;
            base.Form.btnDisplayPreviewAss.Click += btnDisplayPreviewAss_Click;

            base.Form.btnWeld.Click += btnWeld_Click;
            base.Form.btnTraceability.Click += btnTraceability_Click;
            base.Form.btnUnselectNext.Click += btnUnselectNext_Click;
            base.Form.btnCncSent.Click += btnCncSent_Click;

            base.Form.btnPrintLabels.Click += btnPrintLabels_Click;
            base.Form.btnDetails.Click += btnDetails_Click;
            // A click on lblCheckingTime runs OnCheckingTimerTick; no timer is wired to that
            // handler in this method.
            base.Form.lblCheckingTime.Click += OnCheckingTimerTick;
            // All filter boxes share gestImmagine1_RefreshRequested, so a change in any one filter goes through the same
            // handler.
            base.Form.dbstbWorkstation.PropertyChanged += gestImmagine1_RefreshRequested;

            base.Form.dbstbFabjob.PropertyChanged += gestImmagine1_RefreshRequested;
            base.Form.dbstbProject.PropertyChanged += gestImmagine1_RefreshRequested;
            base.Form.dbstbNesting.PropertyChanged += gestImmagine1_RefreshRequested;
            base.Form.dbstbProfile.PropertyChanged += gestImmagine1_RefreshRequested;

            base.Form.dbstbThickness.PropertyChanged += gestImmagine1_RefreshRequested;
            base.Form.dbstbDrawing.PropertyChanged += gestImmagine1_RefreshRequested;
            base.Form.dbstbAssembly.PropertyChanged += gestImmagine1_RefreshRequested;
            base.Form.dbstbBarTyp.PropertyChanged += gestImmagine1_RefreshRequested;

            base.Form.dbstbPhase.PropertyChanged += gestImmagine1_RefreshRequested;
            base.Form.dbstbJob.PropertyChanged += gestImmagine1_RefreshRequested;
            // SelectedTabChanging fires before SelectedTabChanged, so TabStrip1_TabChanging sees the old tab and TabStrip1_TabChanged
            // sees the new one.
            base.Form.tsModeChoser.SelectedTabChanging += TabStrip1_TabChanging;
            base.Form.tsModeChoser.SelectedTabChanged += TabStrip1_TabChanged;

            // Storage and location share tbStorageLocation_TextChanged, so editing either text box takes the same path.
            base.Form.tbStorage.TextChanged += tbStorageLocation_TextChanged;
            base.Form.tbLocation.TextChanged += tbStorageLocation_TextChanged;
            // Each filter box gets its own numbered handler on focus entry, eleven boxes to eleven
            // handlers, on top of the shared PropertyChanged handler above. The numbers follow
            // Fabjob, Project, Workstation, Drawing, Assembly, Profile, BarTyp, Thickness,
            // Nesting, Phase, Job, which is not the order of the PropertyChanged block.
            base.Form.dbstbFabjob.Enter += btnCommand1_Click;
            base.Form.dbstbProject.Enter += btnCommand2_Click;

            base.Form.dbstbWorkstation.Enter += btnCommand3_Click;
            base.Form.dbstbDrawing.Enter += btnCommand4_Click;
            base.Form.dbstbAssembly.Enter += btnCommand5_Click;
            base.Form.dbstbProfile.Enter += btnCommand6_Click;

            base.Form.dbstbBarTyp.Enter += btnCommand7_Click;
            base.Form.dbstbThickness.Enter += btnCommand8_Click;
            base.Form.dbstbNesting.Enter += btnCommand9_Click;
            base.Form.dbstbPhase.Enter += btnCommand10_Click;

            base.Form.dbstbJob.Enter += btnCommand11_Click;
            // All four grids share the double-click handler OnGridCellContentClick, but the mouse enter and leave
            // handlers are attached to dgvParts only.
            base.Form.dgvParts.CellDoubleClick += OnGridCellContentClick;
            base.Form.dgvParts.CellMouseEnter += OnPartsCellMouseEnter;
            base.Form.dgvParts.CellMouseLeave += OnPartsCellMouseLeave;

            base.Form.dgvBars.CellDoubleClick += OnGridCellContentClick;
            base.Form.dgvBundles.CellDoubleClick += OnGridCellContentClick;
            base.Form.dgvPlates.CellDoubleClick += OnGridCellContentClick;
            // All four grids send their DataGridViewClic event to dgvGrid_Action, so any behaviour
            // that differs per grid there has to come from the sender or the event data.
            base.Form.dgvParts.DataGridViewClic += dgvGrid_Action;

            base.Form.dgvBars.DataGridViewClic += dgvGrid_Action;
            base.Form.dgvBundles.DataGridViewClic += dgvGrid_Action;
            base.Form.dgvPlates.DataGridViewClic += dgvGrid_Action;
            // dgvPlates gets no CellFormatting handler; only the parts, bars and bundles grids use
            // dgvParts_CellPainting.
            base.Form.dgvParts.CellFormatting += dgvParts_CellPainting;

            // CellFormatting is raised for each cell whenever it is formatted for display, so
            // dgvParts_CellPainting runs for every visible cell on each repaint of these three
            // grids.
            base.Form.dgvBars.CellFormatting += dgvParts_CellPainting;
            base.Form.dgvBundles.CellFormatting += dgvParts_CellPainting;
            // Both "previous" check boxes share OnPartialPreviousChanged.
            base.Form.chbPartialPrevious.CheckedChanged += OnPartialPreviousChanged;
            base.Form.chbTotalPrevious.CheckedChanged += OnPartialPreviousChanged;

            base.Form.chbDaySchedule.CheckedChanged += OnDayScheduleChanged;
            base.Form.btnSelectAll.Click += btnSelectAll_Click;
            base.Form.btnUnSelect.Click += btnUnSelect_Click;
            base.Form.btnInvert.Click += btnInvert_Click;

            // _keyboard raises KeySent for the on-screen keyboard, which btnShowKbd opens.
            _keyboard.KeySent += keypad_KeyboardKeyPressed;
            // Each tick of timerDateTime runs btnDateTimeNow_Click, so that handler fires once per
            // interval while the timer is enabled. timer1 drives timerMilliSeconds_Tick in the
            // same way, and cbEnableDateTime's change handler is wired alongside them.
            base.Form.timerDateTime.Tick += btnDateTimeNow_Click;
            base.Form.timer1.Tick += timerMilliSeconds_Tick;
            base.Form.cbEnableDateTime.CheckedChanged += cbDateTimeEnabled_CheckedChanged;

            // BindingSource.ListChanged is raised when items are added, removed or changed and
            // when the list is reset. viewFeedbackManBar_ListChanged therefore runs on a full
            // reload of the bar list as well as on single-row edits.
            base.Form.viewFeedbackManBar_TableBindingSource.ListChanged += viewFeedbackManBar_ListChanged;
            base.Form.btnMessage.Click += this.BtnMessageClick;
            // The bar and part previews each follow their own binding source, so moving the
            // current row in one list refreshes only that list's preview.
            base.Form.viewFeedbackManBar_TableBindingSource.CurrentChanged += BtnRefreshBarPreview_Click;
            base.Form.viewFeedbackManPce_TableBindingSource.CurrentChanged += BtnRefreshPartPreview_Click;

            // Like btnCheckingEdit, btnPreview2D is wired through CheckedChanged, so its handler
            // runs both when the 2D preview is turned on and when it is turned off.
            base.Form.btnPreview2D.CheckedChanged += BtnPreview2D_CheckedChanged;
            // The MouseEnter handler sits on the panel's ExpandButton, not on the panel, so only
            // hovering that button triggers it. ExpandedChanged covers the actual expand and
            // collapse.
            base.Form.expandablePanelFilter.ExpandButton.MouseEnter += ExpandButton_MouseEnter;
            base.Form.expandablePanelFilter.ExpandedChanged += expandablePanelFilter_ExpandedChanged;
            // A click on btnScanMode runs CbbScanMode_SelectedIndexChanged, a handler whose name
            // refers to a selection change; it is reached here only by the button click.
            base.Form.btnScanMode.Click += CbbScanMode_SelectedIndexChanged;

            base.Form.btnGuid.Click += btnGuid_Click;
            // Each label has its own Click handler here, while the shared markup link handler is
            // added just below.
            base.Form.lblTotalPrevious.Click += lblTotalPrevious_Click;
            base.Form.lblPartialPrevious.Click += lblPartialPrevious_Click;
            // Both labels share labelContinue_MarkupLinkClick for markup link clicks but have separate plain Click handlers.
            base.Form.lblTotalPrevious.MarkupLinkClick += labelContinue_MarkupLinkClick;
            base.Form.lblPartialPrevious.MarkupLinkClick += labelContinue_MarkupLinkClick;
        }

        /// <summary>
        /// Removes the subscriptions made in HandleEvents and also detaches handlers from _feedbackView and
        /// the OperationHelper columns, which are not subscribed in HandleEvents. Removing a
        /// handler that was never added is a no-op in C#, so this method may run even if
        /// HandleEvents did not.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // The base detach runs first, matching the order used in HandleEvents.
            base.UnhandleEvents();

            // Every += in HandleEvents has a matching -= below, in the same order, with the
            // _feedbackView detach placed after the storage and location text boxes. A -= removes
            // only one occurrence of a handler, so two HandleEvents calls without an
            // UnhandleEvents between them would leave one copy of each handler attached after a
            // single UnhandleEvents.
            _importButton.RunLink -= RunLink;
            base.Form.KeyDown -= Form_KeyDown;
            base.Form.KeyPress -= OnKeyboardKeyPress;
            base.Form.btnShowKbd.Click -= OpenOptions;
            base.Form.btnValidate.Click -= btnValidate_Click;
            base.Form.btnTotal.Click -= btnTotal_Click;
            base.Form.btnlogOut.Click -= btnLogOut_Click;
            base.Form.btnChangeWorkstation.Click -= btnSelectWorkstation_Click;
            base.Form.btnClearFilters.Click -= btnClearFilters_Click;
            base.Form.btnRefresh.Click -= btnReload_Click;
            base.Form.btnCheckingRecordPause.Click -= OnRefreshClick;
            base.Form.btnCheckingStop.Click -= OnSyncFilesClick;
            base.Form.btnCheckingPartialStop.Click -= OnMigrationClick;
            base.Form.btnCheckingCancel.Click -= OnPrintLabelsClick;
            base.Form.btnCheckingEdit.CheckedChanged -= OnCheckingSaveClick;
            base.Form.btnCurrentCheckings.Click -= CurrentProductionJobs_Click;
            base.Form.btnShowAssemblyInfos.Click -= btnShowAssemblyInfos_Click;
            base.Form.btnShowDocuments.Click -= btnShowDocuments_Click;
            base.Form.btnDisplayPreviewPart.Click -= btnDisplayPreviewPart_Click;
            base.Form.btnDisplayPreviewAss.Click -= btnDisplayPreviewAss_Click;
            base.Form.btnWeld.Click -= btnWeld_Click;
            base.Form.btnTraceability.Click -= btnTraceability_Click;
            base.Form.btnUnselectNext.Click -= btnUnselectNext_Click;
            base.Form.btnCncSent.Click -= btnCncSent_Click;
            base.Form.btnPrintLabels.Click -= btnPrintLabels_Click;
            base.Form.btnDetails.Click -= btnDetails_Click;
            base.Form.lblCheckingTime.Click -= OnCheckingTimerTick;
            base.Form.dbstbWorkstation.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbFabjob.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbProject.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbNesting.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbProfile.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbThickness.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbDrawing.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbAssembly.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbBarTyp.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbPhase.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.dbstbJob.PropertyChanged -= gestImmagine1_RefreshRequested;
            base.Form.tsModeChoser.SelectedTabChanging -= TabStrip1_TabChanging;
            base.Form.tsModeChoser.SelectedTabChanged -= TabStrip1_TabChanged;
            base.Form.tbStorage.TextChanged -= tbStorageLocation_TextChanged;
            base.Form.tbLocation.TextChanged -= tbStorageLocation_TextChanged;

            // _feedbackView may be null here, and its ListChanged subscription is made elsewhere, so it is
            // only detached when the list exists.
            if (_feedbackView != null)
            {
                _feedbackView.ListChanged -= DataSourceListChanged;
            }

            // The Enter detaches pair each filter box with the same numbered handler it was given
            // in HandleEvents, so the mapping must be kept identical in both places.
            base.Form.dbstbFabjob.Enter -= btnCommand1_Click;
            base.Form.dbstbProject.Enter -= btnCommand2_Click;
            base.Form.dbstbWorkstation.Enter -= btnCommand3_Click;
            base.Form.dbstbDrawing.Enter -= btnCommand4_Click;
            base.Form.dbstbAssembly.Enter -= btnCommand5_Click;
            base.Form.dbstbProfile.Enter -= btnCommand6_Click;
            base.Form.dbstbBarTyp.Enter -= btnCommand7_Click;
            base.Form.dbstbThickness.Enter -= btnCommand8_Click;
            base.Form.dbstbNesting.Enter -= btnCommand9_Click;
            base.Form.dbstbPhase.Enter -= btnCommand10_Click;
            base.Form.dbstbJob.Enter -= btnCommand11_Click;
            base.Form.dgvParts.CellDoubleClick -= OnGridCellContentClick;
            base.Form.dgvParts.CellMouseEnter -= OnPartsCellMouseEnter;
            base.Form.dgvParts.CellMouseLeave -= OnPartsCellMouseLeave;
            base.Form.dgvBars.CellDoubleClick -= OnGridCellContentClick;
            base.Form.dgvBundles.CellDoubleClick -= OnGridCellContentClick;
            base.Form.dgvPlates.CellDoubleClick -= OnGridCellContentClick;
            base.Form.dgvParts.DataGridViewClic -= dgvGrid_Action;
            base.Form.dgvBars.DataGridViewClic -= dgvGrid_Action;
            base.Form.dgvBundles.DataGridViewClic -= dgvGrid_Action;
            base.Form.dgvPlates.DataGridViewClic -= dgvGrid_Action;
            // Only the three grids that received dgvParts_CellPainting are detached here,
            // mirroring the subscription that leaves dgvPlates out.
            base.Form.dgvParts.CellFormatting -= dgvParts_CellPainting;
            base.Form.dgvBars.CellFormatting -= dgvParts_CellPainting;
            base.Form.dgvBundles.CellFormatting -= dgvParts_CellPainting;
            base.Form.chbPartialPrevious.CheckedChanged -= OnPartialPreviousChanged;
            base.Form.chbTotalPrevious.CheckedChanged -= OnPartialPreviousChanged;
            base.Form.chbDaySchedule.CheckedChanged -= OnDayScheduleChanged;
            base.Form.btnSelectAll.Click -= btnSelectAll_Click;
            base.Form.btnUnSelect.Click -= btnUnSelect_Click;
            base.Form.btnInvert.Click -= btnInvert_Click;
            // _keyboard is detached without the null check used for _feedbackView and the
            // OperationHelper columns, so it must still be set when this method runs.
            _keyboard.KeySent -= keypad_KeyboardKeyPressed;
            base.Form.timerDateTime.Tick -= btnDateTimeNow_Click;
            base.Form.timer1.Tick -= timerMilliSeconds_Tick;
            base.Form.cbEnableDateTime.CheckedChanged -= cbDateTimeEnabled_CheckedChanged;
            base.Form.viewFeedbackManBar_TableBindingSource.ListChanged -= viewFeedbackManBar_ListChanged;
            base.Form.btnMessage.Click -= this.BtnMessageClick;
            base.Form.viewFeedbackManBar_TableBindingSource.CurrentChanged -= BtnRefreshBarPreview_Click;
            base.Form.viewFeedbackManPce_TableBindingSource.CurrentChanged -= BtnRefreshPartPreview_Click;
            base.Form.btnPreview2D.CheckedChanged -= BtnPreview2D_CheckedChanged;
            base.Form.expandablePanelFilter.ExpandButton.MouseEnter -= ExpandButton_MouseEnter;
            base.Form.expandablePanelFilter.ExpandedChanged -= expandablePanelFilter_ExpandedChanged;
            base.Form.btnScanMode.Click -= CbbScanMode_SelectedIndexChanged;
            base.Form.btnGuid.Click -= btnGuid_Click;
            base.Form.lblTotalPrevious.Click -= lblTotalPrevious_Click;
            base.Form.lblPartialPrevious.Click -= lblPartialPrevious_Click;
            base.Form.lblTotalPrevious.MarkupLinkClick -= labelContinue_MarkupLinkClick;
            base.Form.lblPartialPrevious.MarkupLinkClick -= labelContinue_MarkupLinkClick;

            // Setting dgcComName to null after removing its handler makes a repeat call skip this
            // block.
            if (OperationHelper.dgcComName != null)
            {
                OperationHelper.dgcComName.ValueChanged -= btnOpsApiDisableShortCuts_Click;
                OperationHelper.dgcComName = null;
            }
            // dgcDrawingName loses both its Enter and ValueChanged handlers but keeps its
            // reference. A repeat call therefore runs these removals again, which has no effect
            // once the handlers are gone.
            if (OperationHelper.dgcDrawingName != null)
            {
                OperationHelper.dgcDrawingName.Enter -= btnOpsApiSetDrawingCode_Click;
                OperationHelper.dgcDrawingName.ValueChanged -= btnOpsApiSetDrawingName_Click;
            }
            // The phase and job columns are handled as a pair. Their four handlers are removed and
            // both references cleared only when both are non-null, so if just one of them exists
            // this block leaves it untouched.
            if (OperationHelper.dgcPhaseName != null && OperationHelper.dgcJobName != null)
            {
                OperationHelper.dgcPhaseName.Enter -= btnOpsApiSetStageCode_Click;
                OperationHelper.dgcJobName.Enter -= btnOpsApiSetJobCode_Click;
                OperationHelper.dgcPhaseName.ValueChanged -= btnOpsApiSetStageName_Click;
                OperationHelper.dgcJobName.ValueChanged -= btnOpsApiSetJobName_Click;
                OperationHelper.dgcPhaseName = null;
                OperationHelper.dgcJobName = null;
            }
        }
    }
}
