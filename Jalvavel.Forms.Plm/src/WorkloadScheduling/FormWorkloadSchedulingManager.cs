/*
 * Drives a workload scheduling screen that pairs planning views (day and week) with data grids, a
 * period toolbar and feedback-type filtering. The constructor points the period toolbar at the
 * current week and keeps some controls out of translation. HandleEvents and UnhandleEvents attach
 * and detach the same set of handlers. AfterOpenAndNew restores layout and toggle states from
 * configuration attributes, builds the list of followed feedback types and then runs the loading
 * sequence while _isOff is true. BeforeClose writes those same attributes back. Refresh and Cancel
 * empty every resource's production items before calling ReloadScheduling.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ToolStripItemDisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        #region Private variables

        /// <summary>
        /// Starts true; AfterOpenAndNew sets it to true again at each open and clears it only after
        /// the loading sequence and the switch to week view, so it marks the loading phase.
        /// </summary>
        private bool _isOff = true;
        private Feedback_Type_Table _feedbackTypeTbl;
        /// <summary>
        /// Rebuilt on each open, either from the stored comma-separated list or from every loaded
        /// feedback type, and written back as a comma-joined string in BeforeClose.
        /// </summary>
        private List<int> _feedbackTypeIdList;
        private SP_DataTable _ganttDataTbl;
        private SP_DataTable _famillyProductTbl;
        private SP_DataTable _materialTbl;
        private bool _hasBundle;
        private Ws_Table _wsTbl;
        private Scheduling_Table _schedulingTbl;
        private bool _monitoringRun;
        /// <summary>
        /// Set once in the constructor to "FormWorkloadSchedulingManager.FormWorkloadScheduling.";
        /// every stored setting key is this prefix followed by a control name, or by the company ID
        /// for the feedback type list.
        /// </summary>
        private readonly string _appSettingsPrefix;
        private int _notSecondSaveId;

        #endregion

        #region Private structures

        /// <summary>
        /// Refresh and Cancel both clear the production items of each entry here before reloading,
        /// so a reload never reuses items that were already loaded.
        /// </summary>
        List<WorkloadSchedulingResource> _workloadSchedulingResources = new();
        /// <summary>
        /// Defaults to Week, matching the toolbar that AfterOpenAndNew sets to Week;
        /// PeriodSelectorOnValueChanged switches it between Day and Week.
        /// </summary>
        private WorkloadSchedulingDisplayMode _workloadSchedulingDisplayMode = WorkloadSchedulingDisplayMode.Week;
        private Data.WorkloadSchedulingFilter _workloadSchedulingFilter = new();

        #endregion

        #region Constructor

        public FormWorkloadSchedulingManager()
        {
            Form.btnScheduling.Icon = Jalvavel.Forms.Data.Properties.Resources.Function_Icon_164;
            Form.btnFeedbackType.Icon = Jalvavel.Forms.Data.Properties.Resources.Function_Icon_74;
            Form.btnFabjobPlanned.Icon = Jalvavel.Forms.Data.Properties.Resources.Function_Icon_39;

            // For example, the pnlRight width is stored under
            // "FormWorkloadSchedulingManager.FormWorkloadScheduling.pnlRight".
            _appSettingsPrefix = $"{nameof(FormWorkloadSchedulingManager)}.{nameof(FormWorkloadScheduling)}.";

            // Les éléments de menu ne doivent pas être traduits recursifs.
            SetTradControlRecursifException(Form.workloadSchedulingWeek);

            SetTradControlException(Form.lblWeekNumber);
            SetTradControlException(Form.btnFeedbackType);

            Form.periodToolBar1.PeriodSelector = Form.periodSelector;
            Form.periodToolBar1.SetFormatDateOnly();
            // Null, Fortnight and Month are hidden; PeriodSelectorOnValueChanged handles only Day
            // and Week.
            Form.periodSelector.HideButton(CalendarView.Null);
            Form.periodSelector.HideButton(CalendarView.Fortnight);
            Form.periodSelector.HideButton(CalendarView.Month);
            // Both the first weekday and the start date come from the week that contains today, so
            // the toolbar opens on the current week with matching day alignment; lblWeekNumber
            // shows that same week's number.
            Form.periodToolBar1.FirstDayOfWeek = WeekNumber.GetWeekNumber(DateTime.Today).FirstDate.DayOfWeek;
            Form.periodToolBar1.StartDate = WeekNumber.GetWeekNumber(DateTime.Today).FirstDate;
            var weekNum = WeekNumber.GetWeekNumber(DateTime.Today);
            Form.lblWeekNumber.Text = weekNum.Number.ToString();
            Form.workloadSchedulingWeek.DeactivateMultiSelect();
            // Attaches biMenuItems as the context menu of the day view's calendar; cmMenu_Opening
            // is hooked to its PopupOpen in HandleEvents.
            Form.cmbPartial.SetContextMenuEx(Form.workloadSchedulingDay.calendarView, Form.biMenuItems);

        }
        #endregion
        #region Methods
        #region HandleEvents

        /// <summary>
        /// Several handlers are shared: PeriodToolBarOnButtonClick serves Next, Previous and
        /// btnRefresh, dataGridView_LoadData serves day selection in both views, and
        /// dataGridView_MouseDown serves drag start on four grids. Each subscription here has a
        /// matching removal in UnhandleEvents, and a new one needs one too, otherwise a second call
        /// adds the handler again and it runs twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.periodToolBar1.NextButtonClick += PeriodToolBarOnButtonClick;
            Form.periodToolBar1.PreviousButtonClick += PeriodToolBarOnButtonClick;
            Form.spdgvEntities.CellFormatting += spdgvEntities_CellFormatting;
            Form.workloadSchedulingWeek.ProductionItemsDaySelected += dataGridView_LoadData;
            Form.btnApplyFilter.Click += BtnFilter_Click;
            Form.btnScheduling.CheckedChanged += SchedulingStripItem_Click;
            Form.workloadSchedulingDay.ResourceMoved += workloadSchedulingDay_ResourceMoved;
            Form.workloadSchedulingDay.ItemResourceChanged += Schedule_UpdateValue;
            Form.btnPartial.Click += cm_ChangeQty_Click;
            Form.btnQuantity.Click += cm_Quantity_Click;
            Form.btnUnsentProcessing.Click += UnsentProcessingStripItem_Click;
            Form.btnFeedbackType.Click += FeedbackTypeChooserItem_Click;
            Form.workloadSchedulingDay.ProductionItemsDaySelected += dataGridView_LoadData;
            Form.workloadSchedulingWeek.ProductionItemsAdded += workloadScheduling_ProductionItemsAdded;
            Form.workloadSchedulingDay.ProductionItemsAdded += workloadScheduling_ProductionItemsAdded;
            Form.btnRefresh.Click += PeriodToolBarOnButtonClick;
            Form.periodSelector.ValueChanged += PeriodSelectorOnValueChanged;
            Form.workloadSchedulingDay.ProductionItemsRemoved += workloadSchedulingDay_ProductionItemsRemoved;
            Form.spdgvEntities.BeforeDelete += spdgvEntities_BeforeDelete;
            Form.spdgvEntities.RowsRemoved += spdgvEntities_RowsRemoved;
            Form.periodToolBar1.StartDateChanged += PeriodToolBarOnStartDateChanged;
            Form.btnConfigureFilter.Click += BtnConfigureFilter_Click;
            Form.spdgvBundles.DataGridViewDragStart += dataGridView_MouseDown;
            Form.spdgvEntities.DataGridViewDragStart += dataGridView_MouseDown;
            Form.spdgvParts.DataGridViewDragStart += dataGridView_MouseDown;
            Form.spdgvBars.DataGridViewDragStart += dataGridView_MouseDown;
            Form.workloadSchedulingWeek.ProductionItemsDoubleClick += workloadSchedulingWeek_ProductionItemsDoubleClick;
            Form.biMenuItems.PopupOpen += cmMenu_Opening;
            Form.btnFabjobPlanned.Click += FabjobPlannedStripItem_Click;
        }

        /// <summary>
        /// Removes the same handlers HandleEvents adds, in a different order; removal order does
        /// not matter for .NET events.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.workloadSchedulingWeek.ProductionItemsDoubleClick -= workloadSchedulingWeek_ProductionItemsDoubleClick;
            Form.biMenuItems.PopupOpen -= cmMenu_Opening;
            Form.btnUnsentProcessing.Click -= UnsentProcessingStripItem_Click;
            Form.spdgvBundles.DataGridViewDragStart -= dataGridView_MouseDown;
            Form.spdgvEntities.DataGridViewDragStart -= dataGridView_MouseDown;
            Form.btnApplyFilter.Click -= BtnFilter_Click;
            Form.btnScheduling.CheckedChanged -= SchedulingStripItem_Click;
            Form.btnRefresh.Click -= PeriodToolBarOnButtonClick;
            Form.periodSelector.ValueChanged -= PeriodSelectorOnValueChanged;
            Form.workloadSchedulingDay.ProductionItemsAdded -= workloadScheduling_ProductionItemsAdded;
            Form.workloadSchedulingDay.ProductionItemsRemoved -= workloadSchedulingDay_ProductionItemsRemoved;
            Form.spdgvEntities.BeforeDelete -= spdgvEntities_BeforeDelete;
            Form.spdgvEntities.RowsRemoved -= spdgvEntities_RowsRemoved;
            Form.periodToolBar1.StartDateChanged -= PeriodToolBarOnStartDateChanged;
            Form.btnConfigureFilter.Click -= BtnConfigureFilter_Click;
            
            Form.workloadSchedulingWeek.ProductionItemsDaySelected -= dataGridView_LoadData;
            Form.workloadSchedulingWeek.ProductionItemsAdded -= workloadScheduling_ProductionItemsAdded;
            
            Form.spdgvParts.DataGridViewDragStart -= dataGridView_MouseDown;
            Form.spdgvBars.DataGridViewDragStart -= dataGridView_MouseDown;
            Form.spdgvEntities.CellFormatting -= spdgvEntities_CellFormatting;
            Form.workloadSchedulingDay.ProductionItemsDaySelected -= dataGridView_LoadData;
            Form.periodToolBar1.NextButtonClick -= PeriodToolBarOnButtonClick;
            Form.periodToolBar1.PreviousButtonClick -= PeriodToolBarOnButtonClick;
            Form.workloadSchedulingDay.ResourceMoved -= workloadSchedulingDay_ResourceMoved;
            Form.workloadSchedulingDay.ItemResourceChanged -= Schedule_UpdateValue;
            Form.btnPartial.Click -= cm_ChangeQty_Click;
            Form.btnQuantity.Click -= cm_Quantity_Click;
            Form.btnFeedbackType.Click -= FeedbackTypeChooserItem_Click;
            Form.btnFabjobPlanned.Click -= FabjobPlannedStripItem_Click;
        }
        #endregion

        #region Open and New

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            _isOff = true;
            Form.pnlTopCenter.Text = ValvoNia.Base.Traduction.TradWord("Disponibilité par ressource");

            // A missing or empty attribute leaves the designer value in place. Booleans were saved
            // as "1" or "0" and widths, heights and tab indexes as integers. Renaming a control
            // changes its key, so settings saved under the old name are ignored.
            var str = SpConfiguration.GetAttribute(_appSettingsPrefix + Form.pnlRight.Name, true);
            if (!string.IsNullOrEmpty(str))
            {
                Form.pnlRight.Width = str.ToInt32();
            }
            str = SpConfiguration.GetAttribute(_appSettingsPrefix + Form.pnlGrid.Name, true);
            if (!string.IsNullOrEmpty(str))
            {
                Form.pnlGrid.Height = str.ToInt32();
            }
            str = SpConfiguration.GetAttribute(_appSettingsPrefix + Form.btnScheduling.Name, true);
            if (!string.IsNullOrEmpty(str))
            {
                Form.btnScheduling.Checked = str.ToBoolean();
            }
            str = SpConfiguration.GetAttribute(_appSettingsPrefix + Form.btnUnsentProcessing.Name, true);
            if (!string.IsNullOrEmpty(str))
            {
                Form.btnUnsentProcessing.Checked = str.ToBoolean();
            }
            str = SpConfiguration.GetAttribute(_appSettingsPrefix + Form.tsGrids.Name, true);
            if (!string.IsNullOrEmpty(str))
            {
                Form.tsGrids.SelectedTabIndex = str.ToInt32();
            }
            str = SpConfiguration.GetAttribute(_appSettingsPrefix + Form.tsView.Name, true);
            if (!string.IsNullOrEmpty(str))
            {
                Form.tsView.SelectedTabIndex = str.ToInt32();
            }
            str = SpConfiguration.GetAttribute(_appSettingsPrefix + Form.btnFabjobPlanned.Name, true);
            if (!string.IsNullOrEmpty(str))
            {
                Form.btnFabjobPlanned.Checked = str.ToBoolean();
            }

            _hasBundle = Bundle_Factory.GetExistAnyBundle();

            // Must run before the list is built, because both branches below read
            // _feedbackTypeTbl.
            LoadSchedulingFeedbackTypes();
            _feedbackTypeIdList = new List<int>();

            // The key includes the company ID, so each company keeps its own list; for company 3
            // the key ends in "3_listFEE_TYP.ID".
            str = SpConfiguration.GetAttribute(_appSettingsPrefix + CurrentCompany.ID.ToString() + "_listFEE_TYP.ID", true);
            // A missing stored list falls back to every feedback type; a stored value goes
            // through the split branch below.
            if (string.IsNullOrEmpty(str))
            {
                foreach (var row in _feedbackTypeTbl)
                {
                    _feedbackTypeIdList.Add(row.FDB_TYP_ID.ToInt32());
                }
            }
            else
            {
                // An entry is kept only if a loaded feedback type has that FDB_TYP_ID. For
                // example, stored "2,5,9" with types 2 and 5 loaded gives [2, 5]. If no entry
                // matches, the list stays empty and does not fall back to all types. An ID stored
                // twice is added twice.
                var strArr = str.Split(',');
                for (var i = 0; i < strArr.Length; i++)
                {
                    var strParm = strArr[i];
                    if (_feedbackTypeTbl.Any(p => p.FDB_TYP_ID == strParm))
                    {
                        _feedbackTypeIdList.Add(strParm.ToInt32());
                    }
                }
            }

            // Runs after the list is complete so the chooser reflects the final selection.
            FeedbackTypeChooserItem_Update();

            // These steps run in this order while _isOff is still true.
            GanttInit();
            LoadFormData();
            FamillyProduct_Fill();
            Material_Fill();
            Scheduling_Init();

            // Force un refresh de la plage Ws pour initialiser le planning.
            ReloadScheduling();
            UnsentProcessingInit();

            // The view is forced to Week before _isOff is cleared, whatever period was last
            // selected.
            Form.periodToolBar1.PeriodSelector.Value = CalendarView.Week;
            _isOff = false;
            Form.btnFeedbackType.Tooltip = ValvoNia.Base.Traduction.TradWord("Phases suivies");

            // Loaded last, after _isOff has been cleared.
            Load_WorkloadSchedulingFilter();
        }
        #endregion

        #region Cancel
        protected override void Cancel()
        {
            base.Cancel();
            // on supprime les postes chargés pour éviter qu'il ne se chagent lors du refresh, si l'utilisateur a annulé la requête
            foreach (var r in _workloadSchedulingResources)
            {
                r.ClearProductionItems();
            }

            // Unlike Refresh, this reloads without checking tsBtnCancel, because base.Cancel has
            // already run.
            ReloadScheduling();
        }
        #endregion

        #region BeforeClose

        protected override void BeforeClose()
        {
            base.BeforeClose();

            // Writes every key that AfterOpenAndNew reads, using the same prefix and control
            // names; booleans are stored as "1" or "0" to suit ToBoolean on reload.
            SpConfiguration.SetAttribute(_appSettingsPrefix + Form.pnlRight.Name, Form.pnlRight.Width.ToString(), true);
            SpConfiguration.SetAttribute(_appSettingsPrefix + Form.pnlGrid.Name, Form.pnlGrid.Height.ToString(), true);
            SpConfiguration.SetAttribute(_appSettingsPrefix + Form.btnScheduling.Name, Form.btnScheduling.Checked ? "1" : "0", true);
            SpConfiguration.SetAttribute(_appSettingsPrefix + Form.btnUnsentProcessing.Name, Form.btnUnsentProcessing.Checked ? "1" : "0", true);
            SpConfiguration.SetAttribute(_appSettingsPrefix + Form.tsGrids.Name, Form.tsGrids.SelectedTabIndex.ToString(), true);
            SpConfiguration.SetAttribute(_appSettingsPrefix + Form.tsView.Name, Form.tsView.SelectedTabIndex.ToString(), true);
            SpConfiguration.SetAttribute(_appSettingsPrefix + Form.btnFabjobPlanned.Name, Form.btnFabjobPlanned.Checked ? "1" : "0", true);
            // An empty list is stored as an empty string, so the next open falls back to every
            // feedback type. A list of [2, 5] is stored as "2,5".
            SpConfiguration.SetAttribute(_appSettingsPrefix + CurrentCompany.ID.ToString() + "_listFEE_TYP.ID", string.Join(",", _feedbackTypeIdList), true);

        }
        #endregion

        #region OtherEvents
        private void PeriodToolBarOnButtonClick(object sender, EventArgs e)
        {
            // The bool returned by Refresh is ignored here.
            Refresh();
        }

        /// <summary>
        /// Returns true when the reload happened and false when edits are still pending.
        /// </summary>
        private bool Refresh()
        {
            var continu = true;
            // An enabled cancel button means there are pending edits. ForceUserToSave is called,
            // and the button is checked again because the user may still leave edits pending; in
            // that case nothing is cleared or reloaded.
            if (Form.tsBtnCancel.Enabled) ForceUserToSave();
            if (!Form.tsBtnCancel.Enabled)
            {
                foreach (var r in _workloadSchedulingResources)
                {
                    r.ClearProductionItems();
                }

                ReloadScheduling();
            }
            else
            {
                continu = false;
            }
            // Runs whether or not the reload happened.
            ToolBar_Refresh();
            return continu;
        }
        /// <summary>
        /// Only updates the display mode, GUI visibility and toolbar dates; it does not call
        /// Refresh. Any value other than Day or Week leaves the mode unchanged, and ToolBar_Refresh
        /// runs in every case.
        /// </summary>
        private void PeriodSelectorOnValueChanged(object sender, EventArgs e)
        {
            DateTime? selectedDay;
            if (Form.periodToolBar1.PeriodSelector.Value == CalendarView.Day)
            {
                _workloadSchedulingDisplayMode = WorkloadSchedulingDisplayMode.Day;
                SetGUIVisibility(null, false);
                // Day view opens on the date selected in the week view, with start and end both
                // set to it; if nothing is selected (null), the toolbar dates stay as they were.
                selectedDay = Form.workloadSchedulingWeek.SelectedDate();
                if (selectedDay != null)
                {
                    Form.periodToolBar1.StartDate = selectedDay.Value;
                    Form.periodToolBar1.EndDate = selectedDay.Value;
                }
            }
            else if (Form.periodToolBar1.PeriodSelector.Value == CalendarView.Week)
            {
                _workloadSchedulingDisplayMode = WorkloadSchedulingDisplayMode.Week;
                SetGUIVisibility(null, false);
            }
            ToolBar_Refresh();
        }
        #endregion
        
        #endregion RegionMethods-------------------------------------------------

    }
}
