using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Plm.ViewModels;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Members of the feedback screen's manager that the pieces use and that no piece declares.
    /// </summary>
    internal sealed partial class FormFeedbackManager
    {
        /// <summary>
        /// The elapsed time of the running checking: set when the checking state is refreshed, one second added per
        /// tick of the checking clock, shown by UpdateCheckingTimeLabel.
        /// </summary>
        private TimeSpan checkingTimer;

        /// <summary>
        /// The filter of the parts view (_primaryView) that the load sets before it takes the view from _feedbackView.
        /// </summary>
        private string _primaryViewFilter;

        /// <summary>
        /// The id whose preview is shown: a second request for the same id hides the preview and sets it back to -1.
        /// </summary>
        private int _previewedId;

        /// <summary>
        /// The company's plate workstations and its workstations of tool correction 15, read when the screen opens.
        /// </summary>
        private List<int> _plateWsIds;

        private List<int> _bradavanWsIds;

        /// <summary>
        /// The validate button (btnValidate): books the checked rows of the current list through ApplyFeedback, the
        /// routine that the ribbon's buttons region gives as the click per feedback.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            ApplyFeedback();
        }

        /// <summary>
        /// The operation types of the workstation's operations tab: the tab shows only when some exist (the active types of
        /// the operation type service), read once.
        /// </summary>
        private List<OperationType> workstationOperations => _workstationOperations ??= new OperationTypeService().GetAllActive() ?? new List<OperationType>();

        private List<OperationType> _workstationOperations;

        /// <summary>
        /// A manual configuration of the current grid asked for after its data were loaded; nothing in this version asks
        /// for one, so it stays false.
        /// </summary>
        private bool manualConfigPending;

        /// <summary>
        /// The translation keys of the assembly-infos button's tooltip per kind of list; each key is its own name.
        /// </summary>
        private static class ToLabel
        {
            internal const string BtnAssemblyInfos = nameof(BtnAssemblyInfos);
            internal const string BtnProdAssemblyInfos = nameof(BtnProdAssemblyInfos);
            internal const string BtnAssemblyOf = nameof(BtnAssemblyOf);
        }

        /// <summary>
        /// The rows of the bars (and of the bundles) tab in checking that the tab sorts first, as the parts tab does for
        /// its rows.
        /// </summary>
        private bool IsSortedCheckingBarRow(View_Feedback_Man_Row row)
        {
            return IsSortedCheckingRow(row) && _secondaryView != null && _secondaryView.Contains(row);
        }

        private bool IsSortedCheckingBundleRow(View_Feedback_Man_Row row)
        {
            return IsSortedCheckingRow(row) && _tertiaryView != null && _tertiaryView.Contains(row);
        }

        private static bool IsSortedCheckingRow(View_Feedback_Man_Row row)
        {
            return row.CheckingState == CheckingState.Pending || row.CheckingState == CheckingState.InProgress || row.CheckingState == CheckingState.Valid;
        }

        /// <summary>
        /// Run before the list is filtered again when the partial-previous or the day-schedule box changes; no piece shows
        /// its work.
        /// </summary>
        private void beg()
        {
            throw new NotImplementedException("FormFeedbackManager.beg: the step run before the previous and schedule filters is in no piece of this version");
        }

        /// <summary>
        /// The previous-quantity counters after a load: clickable, with the counter's detail tooltip
        /// (ProcessPartiallNumberPrevious, CreateTolTip), where the previous-workstation filters are in use (the automatic
        /// control with an active filter, as OnDataLoaded sets their boxes), else plain (ProcessNormalNumberPrevious,
        /// RemoveTolTip).
        /// </summary>
        private void ProcessPreviousCounters()
        {
            if (_autoControlEnabled && _previousWsFilter != FbkPreviousWsFilter.NotActive)
            {
                ProcessPartiallNumberPrevious();
                CreateTolTip();
            }
            else
            {
                ProcessNormalNumberPrevious();
                RemoveTolTip();
            }
        }

        /// <summary>
        /// True when the running checking of the employee is in a partial stop: cancelling it then puts its rows back in
        /// progress (RestoreCheckingState) instead of deleting it.
        /// </summary>
        private bool Get_PartialCheckingCancelEnable()
        {
            return _currentCheckingJob != null && _currentCheckingJob.IsInPartialStop();
        }

        /// <summary>
        /// After a cancelled checking of an operation, selects the next one: the last pending operation, as the
        /// operations screen does (FormOperationsManager.SelectOpe).
        /// </summary>
        private void DisplaySelectedOperation()
        {
            OperationViewModel operation = _operations?.GetLastPendingOperation();
            if (operation != null)
                operation.Selected = true;
            Form.dgvOpsApi.Refresh();
        }

        /// <summary>The previous-workstation filters that a non-supervisor may not keep (supervisor-only setting).</summary>
        private void ResetTotalPreviousFilter()
        {
            Form.chbTotalPrevious.Checked = false;
        }

        private void ResetPartialPreviousFilter()
        {
            Form.chbPartialPrevious.Checked = false;
        }

        // The options panel's handlers (OptionsSave, OptionsTouchscreenChanged, OptionsGuidPanelChanged,
        // OptionsSortChanged): no piece hooks them or shows the options they set.
        private void SetRelatedOptions()
        {
            throw new NotImplementedException("FormFeedbackManager.SetRelatedOptions: the options panel is in no piece of this version");
        }

        private void RefreshShow()
        {
            throw new NotImplementedException("FormFeedbackManager.RefreshShow: the options panel is in no piece of this version");
        }

        private void SetTouchscreenDefaultOptions()
        {
            throw new NotImplementedException("FormFeedbackManager.SetTouchscreenDefaultOptions: the options panel is in no piece of this version");
        }

        private void SetGuidPanelDefaultOptions()
        {
            throw new NotImplementedException("FormFeedbackManager.SetGuidPanelDefaultOptions: the options panel is in no piece of this version");
        }

        private void SetSortDefaultOptions(bool apply)
        {
            throw new NotImplementedException("FormFeedbackManager.SetSortDefaultOptions: the options panel is in no piece of this version");
        }

        /// <summary>
        /// After the input boxes of a whole list were ticked or cleared at once (the list's change handler held back
        /// meanwhile): the filter count and the checking buttons, which follow the ticked rows.
        /// </summary>
        private void CalculateNextStep()
        {
            UpdateFilterCount();
            RefreshCheckingMode();
        }

        /// <summary>The list's views are built (LoadFeedbackData).</summary>
        private bool TablesAreLoaded()
        {
            return _primaryView != null && _secondaryView != null && _tertiaryView != null;
        }

        /// <summary>The row the operator works on: the current row of the current tab's grid.</summary>
        private View_Feedback_Man_Row GetActivePceFromLoadedManager()
        {
            return GetDataGridView()?.CurrentRow?.DataBoundItem as View_Feedback_Man_Row;
        }

        /// <summary>The rows of the active row's assembly (the row alone when it belongs to none).</summary>
        private IEnumerable<View_Feedback_Man_Row> GetFeedbackRows(View_Feedback_Man_Row activePce)
        {
            int assId = activePce.PART_ASS_ID.ToInt32(0);
            if (assId <= 0 || _feedbackView == null)
                return new[] { activePce };
            return _feedbackView.Where(row => row.PART_ASS_ID.ToInt32(0) == assId).ToList();
        }

        /// <summary>The value of the instance's part whose keys are the row's (KEYRI_ID, KEYDI_ID); null when none.</summary>
        private static ValueTuple<GuidPartInstance, GuidPartValue> MatchGuidPartValue(GuidPartInstance instance, int keyRiId, int keyDiId)
        {
            GuidPartValue value = instance.Part?.GuidList?.FirstOrDefault(v => v.KeyRiId == keyRiId && v.KeyDiId == keyDiId);
            return new ValueTuple<GuidPartInstance, GuidPartValue>(instance, value);
        }

        // The other version's routines of the search boxes and the automatic times (DoPostTransaction*,
        // DoAutomaticOrreditTm): nothing calls them in this version.
        private bool IgnoreUnsupportedEntityType()
        {
            return false;
        }

        private bool IsProdFabOrBoardAndWorkMeasureExist()
        {
            throw new NotImplementedException("FormFeedbackManager.IsProdFabOrBoardAndWorkMeasureExist: the work measures of worktops and boards are in no piece of this version");
        }

        private bool IsProdOfAndSpeedWorkMeasureExist()
        {
            throw new NotImplementedException("FormFeedbackManager.IsProdOfAndSpeedWorkMeasureExist: the work measures of fabrication orders are in no piece of this version");
        }

        private void TryIfOpeeratedPieceFoundOpenEdittm()
        {
            throw new NotImplementedException("FormFeedbackManager.TryIfOpeeratedPieceFoundOpenEdittm: the time editor of an operated piece is in no piece of this version");
        }
    }
}

