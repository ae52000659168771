namespace Jalvavel.WorkshopAssistant.Forms
{
   using global::System;
   using global::System.Collections.Generic;
   using global::System.ComponentModel;
   using global::System.Data;   
   using global::System.Globalization;
   using global::System.IO;
   using global::System.Linq;
   using global::System.Windows.Forms;   
   using ElnoRa;
   using ElnoRa.Data;
   using ElnoRa.Graphics.Options;
   using ValvoNia.Base;
   using ValvoNia.Base.Data;
   using ValvoNia.Base.Enums;   
   using NormeLin;
   using NormeLin.Base;
   using NormeLin.Base.Employee;
   using NormeLin.Plm;
   using NormeLin.Plm.Drawing;
   using NormeLin.Plm.Feedback;
   using NormeLin.Plm.Feedback.View_Feedback_Man;
   using NormeLin.Plm.Phase;
   using NormeLin.Plm.WSPARAM;
   using ValvoNia.Base.Extensions;
   using ValvoNia.Base.Ini;
   using Jalvavel.Forms.Base;
   using Jalvavel.Forms.Data;
   using Jalvavel.Forms.Metro;
   using ZalneBex;
   using ZalneBex.Enums;
   using Jalvavel.Processes.Api.Model;
   using Jalvavel.Processes.Plm;
   using Jalvavel.Processes.Plm.Api.Service;
   using Jalvavel.Processes.Plm.Ancillary;
   using Jalvavel.Processes.Plm.ViewModels;
   using Jalvavel.RabbitMQ;
   using Jalvavel.WorkshopAssistant.Modules;
   using Jalvavel.WorkshopAssistant.ScanMode;
   using Helper = Jalvavel.WorkshopAssistant.Helper;

   #region Partial Jalvavel.WorkshopAssistant.Forms.FormFeedbackManager
   /// <summary>
   /// Manager of the <see cref="FormFeedback"/> user control.
   /// </summary>
   /// <seealso cref="MetroUserControlManager{TControl, TContext}"/>
   internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Modules.Context>, IWorkstationSwitch
   {
      /// <summary>
      /// Checks that the entered badge number belongs to a supervisor.
      /// </summary>
      private void OnTransactionValidation(object sender, CancelEventArgs e)
      {
         // Called as a cancelable validation handler; setting e.Cancel rejects the entered badge
         // and keeps the login prompt open.
         var ask = (FormAskLoginManager)sender;
         // If user has canceled input, then he doesnt intend to logon.
         if (!string.IsNullOrWhiteSpace(ask.EnteredText))
         {
            // Only the first employee row matching the badge number is checked; a badge with no
            // row counts as an unknown operator.
            var employeeRow = Employee_Factory.GetByBadgeNum(ask.EnteredText).GetFirst();
            if (employeeRow is null)
            {
               Helper.AlertUnknownOperator(Form.ParentForm);
               e.Cancel = true;
               return;
            }

            // A supervisor flag of zero or below is treated as not a supervisor, so the badge is
            // refused even though the employee exists.
            if (employeeRow.EMP_SUPER.ToInt32() <= 0)
            {
               Helper.AlertSupervisorRequired(Form.ParentForm);
               e.Cancel = true;
               return;
            }
         }
         else
         {
            // Empty or whitespace input is also cancelled, so closing the prompt without a badge
            // never validates the transaction.
            e.Cancel = true;
         }
      }

      /// <summary>
      /// Selects the starting tab; a tab is only chosen when it has work, otherwise the current
      /// selection is left unchanged.
      /// </summary>
      private void SelectDefaultTab()
      {
         // An operation already being checked in takes precedence over the workstation's
         // configured default tab.
         if (_operations?.HasOperationInCheckingProgress() == true)
         {
            Form.tsModeChoser.SelectedTab = Form.tiOpsApi;
            return;
         }

         switch (WSPARAM_Factory.GetWorkshopAssitantDefaultTab(Context.WsId))
         {
            case WorkshopAssitantDefaultTab.Part:
            // Unknown default tab values fall back to the parts behaviour.
            default:
               if (_currentRowIndex > 0)
                  Form.tsModeChoser.SelectedTab = Form.tiParts;
               break;
            case WorkshopAssitantDefaultTab.Bar:
               if (_currentColumnIndex > 0)
                  Form.tsModeChoser.SelectedTab = Form.tiBars;
               break;
            case WorkshopAssitantDefaultTab.Bundle:
               if (_topRowIndex > 0)
                  Form.tsModeChoser.SelectedTab = Form.tiBundle;
               break;
            case WorkshopAssitantDefaultTab.Operation:
               // The operations tab needs both view models and workstation operations, matching
               // the visibility rule applied in OnDataLoaded.
               if (_operations?.Count > 0 && workstationOperations.Count > 0)
               {
                  Form.tsModeChoser.SelectedTab = Form.tiOpsApi;
               }
               break;
         }
      }

      /// <summary>
      /// Event handler called when OperationViewModel collection list changes.
      /// </summary>
      private void OnOperationContextChanged()
      {
         // The flag makes the ListChanged subscription happen once, so repeated context changes do
         // not call viewModels_ListChanged several times per change.
         if (_operations is not null && !_operationsListChangedHooked)
         {
            _operations.ListChanged += viewModels_ListChanged;
            _operationsListChangedHooked = true;
         }
      }

      /// <summary>
      /// Load number of element to made and associated them to related TabItem and methods.
      /// </summary>
      private void OnDataLoaded()
      {
         DisplayAssemblyTrackingInfo();
         if (_scanModeData is not null)
         {
            // The three views are filtered again before counting, because the counts below read
            // them.
            AddFilters(ProductionEntityType.Part);
            AddFilters(ProductionEntityType.Bundle);
            AddFilters(ProductionEntityType.Nesting);

            // For Element all data are reloaded into memory, so we can just count.
            _currentRowIndex = _primaryView.Count;
            // For Nesting all data are reloaded into memory, so we can just count.
            _currentColumnIndex = _secondaryView.Count;
            // For Packaging all data are reloaded into memory, so we can just count.
            _topRowIndex = _tertiaryView.Count;
         }

         // Activate tabs userInterface regarding to showed production entities.
         Form.tiParts.Visible = _currentRowIndex > 0;
         // Tab and panel visibility follow the same count, so a hidden tab never leaves its panel
         // showing.
         Form.pnlParts.Visible = _currentRowIndex > 0;
         Form.tiBars.Visible = _currentColumnIndex > 0;
         Form.pnlBars.Visible = _currentColumnIndex > 0;
         Form.tiBundle.Visible = _topRowIndex > 0;

         // Manage the visibility of FormOperation tab.
         Form.tiOpsApi.Visible = _operations?.Count > 0 && workstationOperations.Count > 0;

         // The attached control of the selected tab is brought to front so it is not left behind a
         // panel of a tab that just became hidden.
         var activeTab = Form.tsModeChoser.SelectedTab;
         activeTab?.AttachedControl?.BringToFront();

         if (_autoControlEnabled)
         {
            if (_previousWsFilter != FbkPreviousWsFilter.NotActive)
            {
               // Non-supervisors can only change the previous workstation filters when the setting
               // allows everyone.
               var isVisible = Context.EmpSuper || _previousWsFilter == FbkPreviousWsFilter.ALL;
               Form.chbTotalPrevious.Checked = true;
               Form.chbTotalPrevious.Enabled = isVisible;
               Form.chbPartialPrevious.Enabled = isVisible;
               // With a supervisor-only setting, non-supervisors get the filters reset after they
               // were checked above, so the restriction wins.
               if (_previousWsFilter == FbkPreviousWsFilter.SupervisorOnly && !Context.EmpSuper)
               {
                  ResetTotalPreviousFilter();
                  ResetPartialPreviousFilter();
               }
            }
         }

         if (_scanModeData is not null)
         {
            // Fall back on parts tab when no tab is visible.
            if (Form.tsModeChoser.Tabs.Cast<DevComponents.DotNetBar.TabItem>().All(p => !p.Visible))
            {
               // When every tab is hidden, the parts tab is selected so the strip still has a
               // selection.
               Form.tsModeChoser.SelectedTab = Form.tiParts;
            }
         }
         else
         {
            var dgv = GetDataGridView();
            // DataGridView could be null if user changed active workstation.
            if (dgv is not null)
            {
               // Sorting is only applied when at least one row is checked in, checked in manually,
               // or checked.
               var scanItem = _feedbackView.Where(row => row.CheckingState is CheckingState.CheckinManualModification or CheckingState.CheckinAutomatic or CheckingState.Checked).ToList();
               if (scanItem.Any())
               {
                  if (Form.tsModeChoser.SelectedTab == Form.tiBundle && scanItem.Any())
                  {
                     // On the bundle tab, checked rows are ordered by bundle check-out time,
                     // oldest first.
                     dgv.SortString = nameof(View_Feedback_Man_Row.BundleCheckOutDateTime) + " ASC";
                  }
                  else if (dgv.Columns.Contains(nameof(View_Feedback_Man_Row.PFL_NUM)) && dgv.Columns[nameof(View_Feedback_Man_Row.PFL_NUM)].Visible)
                  {
                     // Elsewhere the sort uses PFL_NUM, but only when that column exists and is
                     // shown, so sorting never relies on a hidden column.
                     dgv.SortString = nameof(View_Feedback_Man_Row.PFL_NUM) + " ASC";
                  }
               }
            }
         }

         if (manualConfigPending)
         {
            // The flag is cleared before the grid is fetched, so a pending manual configuration is
            // dropped when no grid is available.
            manualConfigPending = false;
            var dgv = GetDataGridView();
            if (dgv is null)
            {
               return;
            }

            dgv.ManualConfig();
         }
      }

      /// <summary>
      /// Displays the assembly tracking number of the current context.
      /// </summary>
      private void DisplayAssemblyTrackingInfo()
      {
         if (!string.IsNullOrWhiteSpace(_assemblyTrackingInfo?.TrackingNumber))
            Form.lblTrackId.Text = $"{Traduction.TradWord($"Numéro de Sous-Ensemble")} : {_assemblyTrackingInfo.TrackingNumber}";
         else Form.lblTrackId.Text = string.Empty;
      }

      private void OnActivateOperationApiView()
      {
         try
         {
            Form.dgvOpsApi.EnableWaitAnim = true;
            // Unchecked details mode shows the editable selection grid bound to the view models;
            // checked mode shows today's operations read-only.
            if (!Form.btnDetails.Checked)
            {
               Form.btnSelectAll.Enabled = true;
               Form.btnUnSelect.Enabled = true;
               Form.btnInvert.Enabled = true;
               Form.btnValidate.Enabled = true;
               // The checkbox column and start time column swap visibility so each mode shows only
               // its relevant column.
               OperationHelper.dgcCheckbox.Visible = true;
               Form.dgvOpsApi.CanEditGrid = true;
               OperationHelper.dgcStartDateTime.Visible = false;
               Form.dgvOpsApi.Function = null;
               Form.dgvOpsApi.DataSource = _operations;
               return;
            }

            Form.btnSelectAll.Enabled = false;
            Form.btnUnSelect.Enabled = false;
            Form.btnInvert.Enabled = false;
            Form.btnValidate.Enabled = false;
            OperationHelper.dgcCheckbox.Visible = false;
            Form.dgvOpsApi.CanEditGrid = false;
            OperationHelper.dgcStartDateTime.Visible = true;
            Form.dgvOpsApi.Function = Function.ReadOnlyFunction();
            // Without a service the grid keeps its previous data source in details mode.
            var service = _operations.GetService();
            if (service is not null)
            {
               var _operations = service.GetTodayOperationDetails(Context.EmpId, Context.WsId);
               Form.dgvOpsApi.DataSource = _operations.ToViewModelList(null, true);
            }
         }
         catch (Exception ex)
         {
            ElnoRa.MessageBox.Show(ex);
         }
         finally
         {
            // The wait animation is turned off in every case, including after an error shown to
            // the user.
            Form.dgvOpsApi.EnableWaitAnim = false;
         }
      }

      /// <summary>
      /// Loads once the phases and jobs of the checked nesting bars.
      /// </summary>
      private void RecordAutoPhase()
      {
         // Phases and jobs are loaded only once; later calls keep the first result even if the
         // checked rows change.
         if (_phases is not null)
         {
            return;
         }

         // Filter possible checked item.
         var dtrs = _feedbackView.SelectDataRows("CHECKING_STATE = 1");
         if (dtrs.Length == 0)
         {
            return;
         }

         // Strong type the rows retrieved from the selection.
         var hsNestingBarId = new HashSet<int>();
         for (int i = 0; i < dtrs.Length; i++)
         {
            var row = dtrs[i].ToSpRow<View_Feedback_Man_Row>();
            hsNestingBarId.Add(row.NestingBarId);
         }

         _phases = Phase_Factory.GetPhasesAndJobs(hsNestingBarId);
      }

      /// <summary>
      /// Representation is load using Preview2DOptions content, otherwise default Representation2DOptions is provided.
      /// </summary>
      private void OnLoadRepresentation()
      {
         // Options are built only once; later calls keep the first representation.
         if (_representationOptions is null)
         {
            try
            {
               // Any failure while reading the company options is ignored and replaced by the
               // exact mode default below.
               Preview2DOptions previewOptions = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
               if (previewOptions is not null)
               {
                  _representationOptions = previewOptions.RepresentationOptions;
               }
            }
            catch
            {
            }

            // As We could catch Exception, we still need to control null instance, Representation2DOptions must be provided.
            if (_representationOptions is null)
            {
               _representationOptions = new ValvoNia.Cad.Graphics.Options.Representation2DOptions(RepresentationMode.Exact);
            }

            // Load representation is then defined by the file LocalIniFile, which could be empty.
            IniFile iniReader = new IniFile();
            if (File.Exists(Variables.LocalIniFile))
            {
               iniReader.Open(Variables.LocalIniFile);
               // When the key is missing, VECTOR is used, so profiles switch to vector mode
               // whenever the local ini file exists.
               string value = iniReader.GetString("OPTIONS", "PDF_PRINT_DEFAULT", "VECTOR");
               if (!string.IsNullOrEmpty(value) && value.Length > 0)
               {
                  // Only existing profiles are changed; with no profiles the ini value has no
                  // effect.
                  if (_representationOptions.RepresentationProfiles?.Count > 0)
                  {
                     foreach (var profileRepresentation2DOption in _representationOptions.RepresentationProfiles)
                     {
                        // 'E' selects the exact mode, any other value the vector mode.
                        profileRepresentation2DOption.RepresentationMode = value[0] == 'E'
                           ? RepresentationMode.Exact
                           : RepresentationMode.Vector;
                     }
                  }
               }
            }
         }
      }
   }
   #endregion
}
