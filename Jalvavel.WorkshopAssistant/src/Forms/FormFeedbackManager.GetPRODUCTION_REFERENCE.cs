/*
 * Helpers for the feedback manager. Two lookups turn a feedback row's nesting bar id into the
 * distinct REVERSE_ID_REF values of matching rows in _phases, joined with CRLF. Another lookup
 * resolves the default workstation's alias through Context.WsTable. BindTaskList rebuilds the task
 * list by refreshing buttons, visibility, search tables and filters in a fixed order.
 * ClearProductionChecks either unselects operations or resets both production check columns on the
 * selected feedback rows.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>,IWorkstationSwitch
    {
        /// <summary>
        /// 获得NB_WORK参考代码
        /// </summary>
        /// <param name="feedbackRow">所选反馈记录</param>
        /// <returns>参考代码</returns>
        string GetPRODUCTION_REFERENCE(View_Feedback_Man_Row feedbackRow)
        {
            string productionReference = string.Empty;
            // An id that converts to 0 or less, or a null or empty phase table, skips the query
            // and returns an empty string.
            if (feedbackRow.NESTING_BAR_ID.ToInt32(0) > 0 && _phases != null && _phases.Count > 0)
            {
                var phaseRow = _phases.SelectDataRows($"PHASE_ID = {feedbackRow.NESTING_BAR_ID.ToInt32(0)}");
                if (phaseRow.Length > 0)
                {
                    // Several phase rows can match one id, so Distinct drops repeated references;
                    // for example, refs A, A and B give "A\r\nB".
                    productionReference = string.Join("\r\n", phaseRow.Select(a => a["REVERSE_ID_REF"]).Distinct());
                }
            }
            return productionReference;
        }
        /// <summary>
        /// 获得NB_WORK计划代码
        /// </summary>
        /// <param name="feedbackRow">所选反馈记录</param>
        /// <returns>参考代码</returns>
        string GetPLAN_REFERENCE(View_Feedback_Man_Row feedbackRow)
        {
            string planReference = string.Empty;
            if (feedbackRow.NESTING_BAR_ID.ToInt32(0) > 0 && _phases != null && _phases.Count > 0)
            {
                var phaseRow = _phases.SelectDataRows($"PHASE_ID = {feedbackRow.NESTING_BAR_ID.ToInt32(0)}");
                if (phaseRow.Length > 0)
                {
                    // This uses the same filter and column as GetPRODUCTION_REFERENCE, so both
                    // return identical text for a given row.
                    planReference = string.Join("\r\n", phaseRow.Select(a => a["REVERSE_ID_REF"]).Distinct());
                }
            }
            return planReference;
        }
        /// <summary>
        /// 当前默认工作站WS_ALIAS
        /// </summary>
        /// <returns>当前默认工作站WS_ALIAS</returns>
        int? DefaultWsAlias()
        {
            if (DefaultWsRow != null)
            {
                // The first workstation whose WS_COD matches the default row's WS_ID is taken, or
                // null if none matches.
                var ws = Context.WsTable.Select($"WS_COD IN ({DefaultWsRow.WS_ID})").FirstOrDefault();
                if (ws != null)
                {
                    // A null or DBNull alias falls through to return null, so callers can tell a
                    // missing alias from alias 0.
                    if (!ws.WS_ALIAS.IsNullOrDbNull())
                    {
                        return ws.WS_ALIAS.ToInt32(0);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 绑定反馈、指派
        /// </summary>
        void BindTaskList(bool refresh = false, bool isSelfMachineSelected = false)
        {
            Console.WriteLine($"绑定反馈、指派");
            // Buttons and visibility are set before the search tables are built, and filters are
            // reset before filters for the default entity type are added.
            RefreshButtons();
            SetControlsVisible();
            InitializeSearchTables();
            ResetFilters(refresh, isSelfMachineSelected);
            AddFilters(default(ProductionEntityType));
        }
        /// <summary>
        /// 清除所选记录的生产选项
        /// </summary>
        /// <param name="unselectOnly">true仅取消选择</param>
        void ClearProductionChecks(bool unselectOnly)
        {
            try
            {
                // The details view is closed by clicking its button, only when checks are really
                // being cleared.
                if (!unselectOnly && Form.btnDetails.Checked)
                {
                    Form.btnDetails.PerformClick();
                }
                var selection = GetEditor();
                if (selection == null || unselectOnly)
                {
                    // With no selection outside the operations tab, the throw is caught below and
                    // shown to the user, and no row is changed.
                    if (Form.tsModeChoser.SelectedTab != Form.tiOpsApi && !unselectOnly)
                    {
                        throw new InvalidOperationException("");
                    }
                    if (_operations != null && _operations.Count > 0)
                    {
                        _operations.UnselectAll();
                    }
                    return;
                }
                // _isKeyboardVisible stays true while the rows are written. If a row assignment throws, it is not
                // reset to false.
                _isKeyboardVisible = true;
                // Each selected row gets both INPUT_DONE and PARTIAL_PRODUCTION_CHECK set to
                // Unchecked.
                foreach (View_Feedback_Man_Row row in (IEnumerable)selection)
                {
                    row.INPUT_DONE = CheckState.Unchecked;
                    row.PARTIAL_PRODUCTION_CHECK = CheckState.Unchecked;
                }
                _isKeyboardVisible = false;
            }
            catch (Exception ex)
            {
                // Any failure, including the throw above, is shown in a message box instead of
                // propagating.
                ElnoRa.MessageBox.Show(ex);
            }
        }
    }
}
