/*
 * Clears, refreshes and reloads whichever of three grid tabs (parts, nesting, bundles) is
 * selected, and starts a grid load here only when no load is marked current. Load requests go
 * through RequestLoad, which either starts the load at once or queues its kind a single time;
 * OnLoadCompleted clears the current kind and starts the next queued one. The queue, its companion
 * set, _currentLoad and the _isProcessingLoad flag are the shared state that keeps this ordering.
 * The Create*Table methods turn each tab's filter boxes into query tables, using -1 for any unset
 * filter. BindTables attaches the data sources and presets filters, and ResetDetailControls blanks
 * and disables the detail editors.
 */
using global::ElnoRa.Data;
using global::ValvoNia.Base.Extensions;
using global::NormeLin;
using global::NormeLin.Plm.Feedback.View_Feedback_Man;
using global::Jalvavel.Forms.Data;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback {
    public partial class FormFeedbackManualManager : FormStandardManager<FormFeedbackManual> {

        /// <summary>
        /// Detail editors are cleared before the tab-specific step. ChangePartMode runs afterwards
        /// even when none of the three tabs matches.
        /// </summary>
        private void ResetAndUpdateSelectedTab() {
            ResetDetailControls();

            if (IsPartTabSelected()) {
                RefreshPartSelection();
            }
            else if (IsNestingTabSelected()) {
                DeleteRow();
            }
            else if (IsBundleTabSelected()) {
                UpdateBundleSelection();
            }

            ChangePartMode();
        }

        /// <summary>
        /// Requests at most one load, for the selected tab only; with no matching tab nothing is
        /// loaded.
        /// </summary>
        private void LoadSelectedTab() {
            if (IsPartTabSelected()) {
                LoadParts();
                return;
            }
            if (IsNestingTabSelected()) {
                LoadNesting();
                return;
            }
            if (IsBundleTabSelected()) {
                LoadBundles();
            }
        }

        private void LoadParts() {
            RequestLoad(LoadRequest.Parts);
        }

        private void LoadNesting() {
            RequestLoad(LoadRequest.Nesting);
        }

        private void LoadBundles() {
            RequestLoad(LoadRequest.Bundles);
        }

        /// <summary>
        /// While _isProcessingLoad is set, requests are dropped, not queued. While a load is
        /// current, a kind is queued only if the set does not already hold it, so repeats collapse.
        /// For example, with Parts running, requests Nesting, Nesting, Bundles leave the queue as
        /// Nesting, Bundles. The set never holds the current kind, so a second Parts request is
        /// still queued and runs after the first.
        /// </summary>
        private void RequestLoad(LoadRequest kind) {
            if (_isProcessingLoad) {
                return;
            }

            if (_currentLoad != null) {
                if (_pendingLoadSet.Add(kind)) {
                    _pendingLoads.Enqueue(kind);
                }
                return;
            }

            // The kind is marked current before starting. Any request made while StartLoad runs is
            // then queued instead of starting a second load, and OnLoadCompleted can match the
            // kind.
            _currentLoad = kind;
            StartLoad(kind);
        }

        private void StartLoad(LoadRequest kind) {
            switch (kind) {
                case LoadRequest.Parts:
                    base.Form.dgvFbkManPart.LoadDataAuto();
                    break;
                case LoadRequest.Nesting:
                    base.Form.dgvFbkManNesting.LoadDataAuto();
                    break;
                case LoadRequest.Bundles:
                    base.Form.dgvFbkManBundle.LoadDataAuto();
                    break;
                default:
                    // Reached only for a LoadRequest value outside the three handled kinds.
                    throw new ArgumentOutOfRangeException(global::aps.aicm(518881));
            }
        }

        /// <summary>
        /// A completion whose kind differs from the current one is ignored, so a stale or repeated
        /// callback cannot start the next load.
        /// </summary>
        private void OnLoadCompleted(LoadRequest kind) {
            if (_currentLoad == null || _currentLoad.Value != kind) {
                return;
            }

            _currentLoad = null;
            // When the processing flag is set, every waiting request is discarded instead of
            // started.
            if (_isProcessingLoad) {
                _pendingLoads.Clear();
                _pendingLoadSet.Clear();
                return;
            }

            while (_pendingLoads.Count > 0) {
                var next = _pendingLoads.Dequeue();
                // Queue entries missing from the set are skipped, because the set is the record of
                // which kinds are still wanted.
                if (!_pendingLoadSet.Remove(next)) {
                    continue;
                }

                // Only the first valid entry starts here; the rest wait for its completion. With
                // queue Nesting, Bundles: Parts completes and Nesting starts, then Nesting
                // completes and Bundles starts.
                _currentLoad = next;
                StartLoad(next);
                return;
            }
        }

        private bool IsBundleTabSelected() {
            // The tab checks compare the selected tab item by reference.
            return ReferenceEquals(base.Form.stcGeneral.SelectedTab, base.Form.stiFbkManBundle);
        }

        private bool IsNestingTabSelected() {
            return ReferenceEquals(base.Form.stcGeneral.SelectedTab, base.Form.stiFbkManNesting);
        }

        private bool IsPartTabSelected() {
            return ReferenceEquals(base.Form.stcGeneral.SelectedTab, base.Form.stiFbkManPart);
        }

        private SOLVEVAN_Table CreatePartTable() {
            // Each filter stays -1 unless its box key converts to a positive int; ToInt32 falls
            // back to 0 for a missing key, which fails the test.
            int wsId = -1;
            int projectId = -1;
            int fabJobId = -1;
            int subContractorId = -1;

            if (ObjectExtensions.ToInt32(base.Form.dbstbWsPart.ValeurCleInt, 0) > 0) {
                wsId = ObjectExtensions.ToInt32(base.Form.dbstbWsPart.ValeurCleInt, 0);
            }

            if (ObjectExtensions.ToInt32(base.Form.dbstbProjectPart.ValeurCleInt, 0) > 0) {
                projectId = ObjectExtensions.ToInt32(base.Form.dbstbProjectPart.ValeurCleInt, 0);
            }
            else if (_comId > 0) {
                projectId = _comId;
            }

            if (ObjectExtensions.ToInt32(base.Form.dbstbFabJobPart.ValeurCleInt, 0) > 0) {
                fabJobId = ObjectExtensions.ToInt32(base.Form.dbstbFabJobPart.ValeurCleInt, 0);
            }
            else if (_mefId > 0) {
                fabJobId = _mefId;
            }

            if (ObjectExtensions.ToInt32(base.Form.dbstbSubContractorPart.ValeurCleInt, 0) > 0) {
                subContractorId = ObjectExtensions.ToInt32(base.Form.dbstbSubContractorPart.ValeurCleInt, 0);
            }
            // subContractorId is wrapped in a nullable but is never null here; it is -1 or
            // positive.
            var forPartFeedbackManual = View_Feedback_Man_Factory.GetForPartFeedbackManual(_emsId, wsId, fabJobId, projectId, new int?(subContractorId));
            // All three tables share the same _dbsWsParam.
            forPartFeedbackManual.WsParamTable = _dbsWsParam;
            return forPartFeedbackManual;
        }

        /// <summary>
        /// Unlike the part query, there is no project filter. The subcontractor id is passed as a
        /// plain int.
        /// </summary>
        private SOLVEVAN_Table CreateNestingTable() {
            int wsId = -1;
            int nestingId = -1;
            int fabJobId = -1;
            int subContractorId = -1;

            if (ObjectExtensions.ToInt32(base.Form.dbstbWsNesting.ValeurCleInt, 0) > 0) {
                wsId = ObjectExtensions.ToInt32(base.Form.dbstbWsNesting.ValeurCleInt, 0);
            }

            if (ObjectExtensions.ToInt32(base.Form.dbstbNestingNesting.ValeurCleInt, 0) > 0) {
                nestingId = ObjectExtensions.ToInt32(base.Form.dbstbNestingNesting.ValeurCleInt, 0);
            }

            if (ObjectExtensions.ToInt32(base.Form.dbstbFabJobNesting.ValeurCleInt, 0) > 0) {
                fabJobId = ObjectExtensions.ToInt32(base.Form.dbstbFabJobNesting.ValeurCleInt, 0);
            }
            else if (_mefId > 0) {
                fabJobId = _mefId;
            }

            if (ObjectExtensions.ToInt32(base.Form.dbstbSubContractorNesting.ValeurCleInt, 0) > 0) {
                subContractorId = ObjectExtensions.ToInt32(base.Form.dbstbSubContractorNesting.ValeurCleInt, 0);
            }
            // The argument order differs from the part query: fab job, nesting, workstation, then
            // _emsId.
            var forNestingFeedbackManual = View_Feedback_Man_Factory.GetForNestingFeedbackManual(fabJobId, nestingId, wsId, _emsId, subContractorId);
            forNestingFeedbackManual.WsParamTable = _dbsWsParam;
            return forNestingFeedbackManual;
        }

        /// <summary>
        /// The bundle query takes no subcontractor filter.
        /// </summary>
        private SOLVEVAN_Table CreateBundleTable() {
            int wsId = -1;
            int nestingId = -1;
            int fabJobId = -1;

            if (ObjectExtensions.ToInt32(base.Form.dbstbWsBundle.ValeurCleInt, 0) > 0) {
                wsId = ObjectExtensions.ToInt32(base.Form.dbstbWsBundle.ValeurCleInt, 0);
            }

            if (ObjectExtensions.ToInt32(base.Form.dbstbNestingBundle.ValeurCleInt, 0) > 0) {
                nestingId = ObjectExtensions.ToInt32(base.Form.dbstbNestingBundle.ValeurCleInt, 0);
            }

            if (ObjectExtensions.ToInt32(base.Form.dbstbFabJobBundle.ValeurCleInt, 0) > 0) {
                fabJobId = ObjectExtensions.ToInt32(base.Form.dbstbFabJobBundle.ValeurCleInt, 0);
            }
            else if (_mefId > 0) {
                fabJobId = _mefId;
            }
            var forBundleFeedbackManual = View_Feedback_Man_Factory.GetForBundleFeedbackManual(fabJobId, nestingId, wsId, _emsId);
            forBundleFeedbackManual.WsParamTable = _dbsWsParam;
            return forBundleFeedbackManual;
        }

        /// <summary>
        /// The three binding sources are attached before the filters are applied and refreshed.
        /// </summary>
        private void BindTables() {
            base.Form.bsViewFeedbackManPartTable.DataSource = (object)_dbsFeedbackPart;
            base.Form.bsViewFeedbackManNestingTable.DataSource = (object)_dbsFeedbackNesting;
            base.Form.bsViewFeedbackManBundleTable.DataSource = (object)_dbsFeedbackBundle;
            if (_comId > 0) {
                ((Control)base.Form.dbstbProjectPart).Text = _comName;
                // The project box is filled from _comId but left enabled, so the user can replace
                // it.
                base.Form.dbstbProjectPart.ValeurCleInt = (object)_comId;
            }
            // With _mefId set, all three fab job boxes get its key and are disabled. Each
            // Create*Table then reads that key from the box, so every tab stays on that fab job.
            if (_mefId > 0) {
                ((Control)base.Form.dbstbFabJobPart).Text = _mefName;
                ((Control)base.Form.dbstbFabJobNesting).Text = _mefName;
                ((Control)base.Form.dbstbFabJobBundle).Text = _mefName;
                base.Form.dbstbFabJobPart.ValeurCleInt = (object)_mefId;
                base.Form.dbstbFabJobNesting.ValeurCleInt = (object)_mefId;
                base.Form.dbstbFabJobBundle.ValeurCleInt = (object)_mefId;
                base.Form.dbstbFabJobPart.Enabled = false;
                base.Form.dbstbFabJobNesting.Enabled = false;
                base.Form.dbstbFabJobBundle.Enabled = false;
            }

            ApplyPartFilter(false);
            ApplyFilter(false);
            RefreshFilter();
        }

        /// <summary>
        /// Each control's bindings are removed before its text is blanked, so the blank value is
        /// not tied to the previously bound row. All editors and the dispatch button stay disabled
        /// until something enables them again.
        /// </summary>
        private void ResetDetailControls() {
            ((Control)base.Form.dbstbEmployee).DataBindings.Clear();
            ((Control)base.Form.dbstbEmployee).Text = "";
            base.Form.dbstbEmployee.Enabled = false;

            ((Control)base.Form.dbstbActWs).DataBindings.Clear();
            ((Control)base.Form.dbstbActWs).Text = "";
            base.Form.dbstbActWs.Enabled = false;

            ((Control)base.Form.dtecDteFin).DataBindings.Clear();
            ((Control)base.Form.dtecDteFin).Text = "";
            ((Control)base.Form.dtecDteFin).Enabled = false;

            ((Control)base.Form.tsiDuration).DataBindings.Clear();
            ((Control)base.Form.tsiDuration).Text = string.Empty;
            ((Control)base.Form.tsiDuration).Enabled = false;

            ((Control)base.Form.iiQty).DataBindings.Clear();
            ((Control)base.Form.iiQty).Text = (string)null;
            ((Control)base.Form.iiQty).Enabled = false;

            ((Control)base.Form.btnDispatch).Enabled = false;

            // The remaining three controls get the same clearing through ResetControl.
            ResetControl(base.Form.txtCoulee);
            ResetControl(base.Form.txtFournisseur);
            ResetControl(base.Form.dbstbTracking);
        }

        private void ResetControl(Control control) {
            control.DataBindings.Clear();
            control.Text = (string)null;

            // Setting Enabled through the DBSearchTextBox reference reaches that type's own
            // Enabled member if it declares one; through Control only the base property is set.
            var searchTextBox = control as DBSearchTextBox;
            if (searchTextBox != null) {
                searchTextBox.Enabled = false;
                return;
            }
            control.Enabled = false;
        }
    }
}
