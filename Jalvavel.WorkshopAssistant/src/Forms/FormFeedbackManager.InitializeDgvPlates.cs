/*
 * Sets up the plates grid and the operations API grid, saves pending feedback bookings and
 * rebuilds the views bound to the grids, and checks whether the editor's filtered rows match a
 * predicate before a key is selected. HandleSaveAll reads the employee and timestamp from the
 * form, may save a monitor bar first, stamps the changed rows, saves _feedbackView, then reloads
 * it and binds three new filtered views. _feedbackView, _database, _monitorBars and the binding
 * sources are state shared between these steps. SelectView depends on Any to decide what to do
 * with a key.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa;
using ElnoRa.Graphics;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Properties;
using Jalvavel.WorkshopAssistant.ScanMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopAssistant.Forms
{
    sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>,
        IWorkstationSwitch
    {
        private void InitializeDgvPlates()
        {
            // This is set before DataSource so the grid shows only the columns added below and
            // builds none from the bound table.
            Form.dgvPlates.AutoGenerateColumns = false;
            Form.dgvPlates.DataSource = Form.viewFeedbackManPlt_TableBindingSource;
            // Clearing first means a second call rebuilds the seven columns instead of adding
            // duplicates.
            Form.dgvPlates.Columns.Clear();
            // Each column's Name equals its DataPropertyName, so the same constant finds a cell
            // and names its bound field.
            Form.dgvPlates.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = Traduction.TradWord("Mark"),
                DataPropertyName = COL_FDM3_DRAWING_NAME,
                Name = COL_FDM3_DRAWING_NAME,
                ReadOnly = true
            });
            Form.dgvPlates.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = Traduction.TradWord("Qty Op"),
                DataPropertyName = COL_FDM3_QTY_PROD,
                Name = COL_FDM3_QTY_PROD,
                ReadOnly = true
            });
            Form.dgvPlates.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = Traduction.TradWord("Qty Progressed"),
                DataPropertyName = COL_FDM3_QTY_PROGRESSED,
                Name = COL_FDM3_QTY_PROGRESSED,
                ReadOnly = true
            });
            Form.dgvPlates.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = Traduction.TradWord("Qty Rejected"),
                DataPropertyName = COL_FDM3_QTY_REJECTED,
                Name = COL_FDM3_QTY_REJECTED,
                ReadOnly = true
            });
            Form.dgvPlates.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = Traduction.TradWord("Workstation"),
                DataPropertyName = COL_FDM3_PHQ_LABEL,
                Name = COL_FDM3_PHQ_LABEL,
                ReadOnly = true
            });
            Form.dgvPlates.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = Traduction.TradWord("Operation"),
                DataPropertyName = COL_FDM3_OPE_LABEL,
                Name = COL_FDM3_OPE_LABEL,
                ReadOnly = true
            });
            // Total Hours is the one editable column and uses LongTimeSpanEditColumn; the six
            // columns above are read-only.
            Form.dgvPlates.Columns.Add(new LongTimeSpanEditColumn
            {
                HeaderText = Traduction.TradWord("Total Hours"),
                DataPropertyName = COL_FDM3_DUR_USED,
                Name = COL_FDM3_DUR_USED,
                ReadOnly = false
            });
        }

        private void InitializeOpsApi()
        {
            // OperationsApi has to run first, because the column objects that get handlers below
            // are read from OperationHelper afterwards.
            OperationHelper.OperationsApi(Form.dgvOpsApi, Form.ilChecBoxImages, LockCheckInProduction(), _projects, null,
                Context.EmpId, Context.CncMode, Context.Company.Parameters.bPhase, true);

            OperationHelper.SetDrawingPhaseAndJobSPTable(_projects);
            // Each column may be null, and a null column is left without handlers.
            if (OperationHelper.dgcComName != null)
            {
                OperationHelper.dgcComName.ValueChanged += btnOpsApiDisableShortCuts_Click;
            }
            if (OperationHelper.dgcDrawingName != null)
            {
                OperationHelper.dgcDrawingName.Enter += btnOpsApiSetDrawingCode_Click;
                OperationHelper.dgcDrawingName.ValueChanged += btnOpsApiSetDrawingName_Click;
            }

            // The phase and job handlers are attached as a group: if either column is null,
            // neither one gets any.
            if (OperationHelper.dgcPhaseName != null && OperationHelper.dgcJobName != null)
            {
                OperationHelper.dgcPhaseName.Enter += btnOpsApiSetStageCode_Click;
                OperationHelper.dgcPhaseName.ValueChanged += btnOpsApiSetStageName_Click;
                OperationHelper.dgcJobName.Enter += btnOpsApiSetJobCode_Click;
                OperationHelper.dgcJobName.ValueChanged += btnOpsApiSetJobName_Click;
            }

            Form.lblOpsTodayDuration.Text = string.Empty;
            Form.lblOpsTodayDuration.Visible = false;
            SetTradControlException(Form.lblOpsTodayDuration);
        }

        /// <summary>
        ///     Save all bookings.
        /// </summary>
        private void HandleSaveAll()
        {
            // Any exception from saving or reloading is shown in a message box and not rethrown.
            try
            {
                // An empty badge means the logged-in badge is used. It is filled only when the
                // employee combo is visible and its selected badge differs from Context.Badge.
                string eimpBdge = "";

                if (Form.cbEmployee.Visible && (((DevComponents.Editors.ComboItem)Form.cbEmployee.SelectedItem).Tag.ToString() != Context.Badge))
                {
                    eimpBdge = ((DevComponents.Editors.ComboItem)Form.cbEmployee.SelectedItem).Tag.ToString();
                }

                // The date part comes from dateInput or today, and the time part from dtiTime or
                // the current time without seconds. For example, an empty dateInput and a dtiTime
                // of 14:30 give today at 14:30.
                DateTime dateModif = ((Form.dateInput.ValueObject == null) ? DateTime.Now.Date : Form.dateInput.Value.Date).Add(((Form.dtiTime.ValueObject == null) ? Extension.GetWithoutSeconds(DateTime.Now) : Form.dtiTime.Value).TimeOfDay);

                // empId stays -1 when no employee is found for the badge, and that value is then
                // written to each stamped row.
                int empId = -1;

                Employee_Row employeeByBadge = _employees.FindByBadge(eimpBdge.Length > 0 ? eimpBdge : Context.Badge);
                if (employeeByBadge != null)
                {
                    empId = employeeByBadge.EMP_ID.ToInt32(0);
                }
                // For a bar on a workstation that creates manual bars the monitoring row is saved
                // first, so its PMB_ID exists before the feedback rows below take it. PMB_VAL is 0
                // while the workstation's input waits for validation, 1 otherwise.
                if (_isPaused && GetType() == ProductionEntityType.Nesting)
                {
                    _currentMonitorBar.PMB_VAL = (_isDirty ? 0 : 1);
                    Processing_Monitor_Man_Bar_Factory.Save(_monitorBars, null);
                }

                // Only rows whose state is not Unchanged and whose INPUT_QTY is above zero get the
                // end date, the employee and possibly a PMB_ID.
                foreach (View_Feedback_Man_Row row in _feedbackView)
                {
                    if (row.State != DataRowState.Unchanged && row.INPUT_QTY.ToInt32(0) > 0)
                    {
                        row.INPUT_END_DATE = dateModif;
                        row.INPUT_EMP_ID = empId;
                        if (_isPaused && GetType() == ProductionEntityType.Nesting)
                        {
                            // The row takes the PMB_ID of the first monitor bar, which was saved
                            // just above.
                            row.PMB_ID = _monitorBars.FirstOrDefault().PMB_ID.ToInt32Nullable();
                        }
                    }
                }

                // dtDateModif holds the current time only while the feedback save runs and is
                // reset to DateTime.MinValue right after it.
                ConnexionManager.PlmMain.dtDateModif = DateTime.Now;

                // Call Save
                View_Feedback_Man_Factory.Save(_feedbackView, null);
                ConnexionManager.PlmMain.dtDateModif = DateTime.MinValue;

                // Both monitor bar references are dropped after saving. A later paused Nesting
                // save needs _currentMonitorBar to be set again, because PMB_VAL is written
                // through it.
                _monitorBars = null;
                _currentMonitorBar = null;

                // All four grids stay suspended until the three new views are bound, and all four
                // are resumed together.
                Form.dgvParts.SuspendLayout();
                Form.dgvBars.SuspendLayout();
                Form.dgvBundles.SuspendLayout();
                Form.dgvPlates.SuspendLayout();
                // The table is taken out of _database while it is reloaded and its views
                // rebuilt, and added back once the new views are bound.
                _database.Remove(_feedbackView);

                LoadFeedBackDataTable();

                // Recreate the SOLVEVAN_View
                _primaryView = _feedbackView.GetView(_primaryViewFilter, null, ListSortDirection.Ascending);
                Form.viewFeedbackManPce_TableBindingSource.DataSource = _primaryView;
                // The row count of each rebuilt view is stored in a field right after that view is
                // bound.
                _currentRowIndex = _primaryView.Count;

                _secondaryView = _feedbackView.GetView(dv.ceo(7176), null,
                                                    ListSortDirection.Ascending);
                Form.viewFeedbackManBar_TableBindingSource.DataSource = _secondaryView;
                _currentColumnIndex = _secondaryView.Count;

                _tertiaryView = _feedbackView.GetView(dv.ceo(7196), null,
                                        ListSortDirection.Ascending);
                Form.viewFeedbackManBundle_TableBindingSource.DataSource = _tertiaryView;
                _topRowIndex = _tertiaryView.Count;

                _database.Add(_feedbackView);

                Form.dgvParts.ResumeLayout();
                Form.dgvBars.ResumeLayout();
                Form.dgvBundles.ResumeLayout();
                Form.dgvPlates.ResumeLayout();

                // After a save the form returns to the parts tab.
                Form.tsModeChoser.SelectedTab = Form.tiParts;

                // Operations are reloaded only when the employee combo is visible, and today's
                // duration is refreshed only when scan mode data exists.
                if (Form.cbEmployee.Visible)
                {
                    LoadOperations();
                }

                if (_scanModeData != null)
                {
                    RefreshTodayDuration();
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// The predicate is tested against a temporary view built from the editor's current
        /// RowFilter, and the using block disposes that view. The method returns false when there
        /// is no editor or the filter is null.
        /// </summary>
        private bool Any(Func<View_Feedback_Man_Row, bool> filter)
        {
            if (GetEditor()?.RowFilter != null)
            {
                using (SOLVEVAN_View view = _feedbackView.GetView(GetEditor().RowFilter, null, ListSortDirection.Ascending))
                {
                    return view.OfType<View_Feedback_Man_Row>().Any(filter);
                }
            }
            return false;
        }
#pragma warning disable CC0021
        /// <summary>
        /// The method returns false and does nothing when key is zero or negative; every other key
        /// returns true. For a matching key the task list is bound and then the key is selected. On
        /// the Ops API tab the key is selected without binding, and otherwise an unknown-item alert
        /// is shown.
        /// </summary>
        private bool SelectView(global::ElnoRa.Data.DBSearchTextBox field, int key, System.Func<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row,bool> filter, bool bCloseForm = false, bool bMoveEmployeeNext = false)
        {
            if (key <= 0)
            {
                return false;
            }

            if (Any(filter))
            {
                BindTaskList(bCloseForm, bMoveEmployeeNext);
                field.SelectKey(key);
            }
            else if (Form.tsModeChoser.SelectedTab == Form.tiOpsApi)
            {
                field.SelectKey(key);
            }
            else
            {
                Helper.AlertUnknownItem(Context.FormMainManager.Form);
            }
            return true;
        }
#pragma warning restore CC0021
    }
}
