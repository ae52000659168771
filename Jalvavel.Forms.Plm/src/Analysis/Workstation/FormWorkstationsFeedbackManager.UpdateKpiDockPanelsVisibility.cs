/*
 * Refreshes whichever level tab is selected in the feedback manager form, either by reloading that
 * tab's grid or, for the information tab, by starting the bgwKpi background worker, and sets the
 * chart dock panels' visibility from the graphics button and per-chart license checks.
 * FindChartDockPanels fills the seven dockPanel fields that UpdateKpiDockPanelsVisibility reads,
 * so it must run first or those panels are skipped as null. AddKpis turns the workstation's
 * parameter rows into KPI tiles in wsFbkKpiContainer1. The bar, part and operation binding sources
 * are shared by the refresh, totals and detail-dialog methods.
 */
using ElnoRa;
using ElnoRa.Data.Alridex.Analysis;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Traductions;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Data;
using ZalneBex;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
    {
        /// <summary>
        /// Each panel is shown only when the graphics button is checked and that chart's license
        /// check passes; a panel that FindChartDockPanels could not find stays null and is left
        /// untouched.
        /// </summary>
        void UpdateKpiDockPanelsVisibility()
        {
            if (dockPanel1 != null) dockPanel1.SetVisibility(Form.btnGraphics.Checked && IsGraphic1Licensed());
            if (dockPanel2 != null) dockPanel2.SetVisibility(Form.btnGraphics.Checked && IsGraphic2Licensed());
            if (dockPanel3 != null) dockPanel3.SetVisibility(Form.btnGraphics.Checked && IsGraphic3Licensed());
            if (dockPanel4 != null) dockPanel4.SetVisibility(Form.btnGraphics.Checked && IsGraphic4Licensed());
            if (dockPanel5 != null) dockPanel5.SetVisibility(Form.btnGraphics.Checked && IsGraphic5Licensed());
            if (dockPanel6 != null) dockPanel6.SetVisibility(Form.btnGraphics.Checked && IsGraphic6Licensed());
            if (dockPanel7 != null) dockPanel7.SetVisibility(Form.btnGraphics.Checked && IsGraphic7Licensed());
        }

        /// <summary>
        /// Each field is reset to null before lookup, so a chart panel that the docking extender
        /// returns no properties for leaves its field null rather than keeping a panel from an
        /// earlier call.
        /// </summary>
        void FindChartDockPanels()
        {
            SpDockingExtenderProperties dockProperties;

            dockPanel1 = null;
            dockProperties = Form.spDockingExtender.GetSpDockProperties(Form.pnlChart1);
            if (dockProperties != null)
            {
                if (dockPanel1 == null) dockPanel1 = dockProperties.DockPanel;
            }

            dockPanel2 = null;
            dockProperties = Form.spDockingExtender.GetSpDockProperties(Form.pnlChart2);
            if (dockProperties != null)
            {
                if (dockPanel2 == null) dockPanel2 = dockProperties.DockPanel;
            }

            dockPanel3 = null;
            dockProperties = Form.spDockingExtender.GetSpDockProperties(Form.pnlChart3);
            if (dockProperties != null)
            {
                if (dockPanel3 == null) dockPanel3 = dockProperties.DockPanel;
            }

            dockPanel4 = null;
            dockProperties = Form.spDockingExtender.GetSpDockProperties(Form.pnlChart4);
            if (dockProperties != null)
            {
                if (dockPanel4 == null) dockPanel4 = dockProperties.DockPanel;
            }

            dockPanel5 = null;
            dockProperties = Form.spDockingExtender.GetSpDockProperties(Form.pnlChart5);
            if (dockProperties != null)
            {
                if (dockPanel5 == null) dockPanel5 = dockProperties.DockPanel;
            }

            dockPanel6 = null;
            dockProperties = Form.spDockingExtender.GetSpDockProperties(Form.pnlChart6);
            if (dockProperties != null)
            {
                if (dockPanel6 == null) dockPanel6 = dockProperties.DockPanel;
            }

            dockPanel7 = null;
            dockProperties = Form.spDockingExtender.GetSpDockProperties(Form.pnlChart7);
            if (dockProperties != null)
            {
                if (dockPanel7 == null) dockPanel7 = dockProperties.DockPanel;
            }
        }

        /// <summary>
        /// If the selected tab matches none of the five level buttons, no grid is refreshed, but
        /// the two buttons below are still updated; bRefreshGraphicPanel only reaches the
        /// information refresh.
        /// </summary>
        void OnRefreshView(bool bRefreshGraphicPanel = true)
        {
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelWorkstation)
            {
                OnRefreshWorkstation();
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelInformations)
            {
                OnRefreshInformations(bRefreshGraphicPanel);
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelBars)
            {
                OnRefreshBars();
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelParts)
            {
                OnRefreshParts();
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelOperations)
            {
                OnRefreshOperations();
            }
            
            // Waiting is usable on the Bars and Parts tabs, Times only on Bars; UpdateInfoWaiting
            // may later narrow Times further.
            Form.btnWaiting.Enabled = Form.spTabStrip1.SelectedTab == Form.btnLevelBars || Form.spTabStrip1.SelectedTab == Form.btnLevelParts;
            Form.btnTimes.Enabled = Form.spTabStrip1.SelectedTab == Form.btnLevelBars;
        }

		void OnRefreshInformations(bool bRefreshGraphicPanel = true)
		{
               // While the worker is still running, the call does nothing at all, because
               // BackgroundWorker.RunWorkerAsync throws if the worker is already busy.
               if ((this.Form.bgwKpi.IsBusy == false))
            {
                this.Form.lblNoData.Visible = false;
                // With false, existing KPI tiles stay visible and loaded, so AddKpis can update
                // them in place instead of rebuilding them.
                if (bRefreshGraphicPanel)
                {
                    this.Form.wsFbkKpiContainer1.Visible = false;
                    this.Form.wsFbkKpiContainer1.ClearKpi();
                }
                // The wait animation is shown and the period, tab and ribbon controls are locked
                // before the worker starts.
                this.Form.waitAnimControl1.Visible = true;
                this.EnableControls(false);
                this.Form.bgwKpi.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Reads the workstation's parameter rows for the name CFGWS_IDT; each row's WPL_NAM is the
        /// KPI key and its integer value is the optimal point. A key already in the container is
        /// updated with fresh values for the toolbar period; a new key gets a tile only when the
        /// optimal point is above zero, so a row valued 0 adds nothing. The efficiency key also
        /// drives a second tile keyed with "_UNITS", fed by the actual weight-per-hour value.
        /// </summary>
        void AddKpis()
        {
            string strWPL_IDT;
            double dPQT_OPTIMALPOINT;

            var oTable = WSPARAM_Factory.GetByWsIdWithNam(this.data.ID, "CFGWS_IDT");
            if (oTable is object && oTable.Count > 0)
            {
                foreach (WSPARAM_Row oRow in oTable)
                {
                    // The integer parameter is widened to double, so a stored 85 becomes an
                    // optimal point of 85.0.
                    dPQT_OPTIMALPOINT = oRow.GetValue(WsParamType.Integer).ToDouble();
                    strWPL_IDT = oRow.WPL_NAM.ToString();
                    if (Form.wsFbkKpiContainer1.Contains(strWPL_IDT))
                    {
                        WorkstationFeedbackKpiFactory.UpdateWorkstationFeedbackKpi(Form.wsFbkKpiContainer1.GetKpi(strWPL_IDT), FeedbackFbkCsl_Factory.GetWorkstationFeedbackKpiValue(strWPL_IDT, this.data.ID, this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.EndDate), dPQT_OPTIMALPOINT, null, null);
                    }
                    else if (dPQT_OPTIMALPOINT > 0)
                    {
                        var oKpiWorkstationEfficiency = WorkstationFeedbackKpiFactory.CreateKpi(strWPL_IDT, Traduction.TradWord(oRow.WPL_DES.ToString()), dPQT_OPTIMALPOINT, FeedbackFbkCsl_Factory.GetWorkstationFeedbackKpiValue(strWPL_IDT, this.data.ID, this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.EndDate));
                        Form.wsFbkKpiContainer1.AddKpi(oKpiWorkstationEfficiency);
                        if (strWPL_IDT == WorkstationFeedbackKpiType.EFFICIENCY.ToString())
                        {
                            // The efficiency tile's title is the translated description, the
                            // translated word PRODUCTION and " %", replacing the title given at
                            // creation.
                            oKpiWorkstationEfficiency.Title = Traduction.TradWord(oRow.WPL_DES.ToString()) + " " + Traduction.TradWord("PRODUCTION") + " %";
                        }
                    }

                    // This runs for the efficiency row whichever branch above was taken, so the
                    // units tile is kept current even when the main tile already existed.
                    if (strWPL_IDT == WorkstationFeedbackKpiType.EFFICIENCY.ToString())
                    {
                        if (Form.wsFbkKpiContainer1.Contains(strWPL_IDT + "_UNITS"))
                        {
                            WorkstationFeedbackKpiFactory.UpdateWorkstationFeedbackKpi(Form.wsFbkKpiContainer1.GetKpi(strWPL_IDT + "_UNITS"), FeedbackFbkCsl_Factory.GetWeightPerHour(this.data.ID, this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.EndDate, "actual"), dPQT_OPTIMALPOINT, null, null);
                        }
                        else if (dPQT_OPTIMALPOINT > 0)
                        {
                            var oKpiWorkstationEfficiency = WorkstationFeedbackKpiFactory.CreateKpi(strWPL_IDT + "_UNITS", Traduction.TradWord(oRow.WPL_DES.ToString()) + " " + Traduction.TradWord("UNITÀ") + " %", dPQT_OPTIMALPOINT, FeedbackFbkCsl_Factory.GetWeightPerHour(this.data.ID, this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.EndDate, "actual"));
                            Form.wsFbkKpiContainer1.AddKpi(oKpiWorkstationEfficiency);
                        }
                    }
                }
            }
            // With no rows, or only rows at zero or below and no earlier tiles, the count is 0 and
            // the no-data label appears instead of the container.
            if (Form.wsFbkKpiContainer1.KpiCount > 0)
            {
                Form.wsFbkKpiContainer1.Visible = true;
            }
            else
            {
                Form.lblNoData.Visible = true;
            }
        }

		/// <summary>
		/// Clears the selected element of every other level tab and empties the bar, part and
		/// operation detail sources before reloading the workstation filter grid, skipping the
		/// reload if that grid is still busy.
		/// </summary>
		void OnRefreshWorkstation()
        {
            Form.btnLevelInformations.SelectedElement = string.Empty;
            Form.btnLevelBars.SelectedElement = string.Empty;
            Form.btnLevelParts.SelectedElement = string.Empty;
            Form.btnLevelOperations.SelectedElement = string.Empty;

            InitKeepDetailBar();
            InitKeepDetailPart();
            InitKeepDetailOperation();

            if (Form.dgvWorkstationFilter.IsBusy == false) Form.dgvWorkstationFilter.LoadDataAuto();
        }

        void OnRefreshBars()
        {           
            // The part detail is emptied on every bar refresh, even when the bar grid is busy and
            // does not reload.
            InitKeepDetailPart();
            if (Form.dgvBars.IsBusy == false)
            {
                // Called with false before each bar load, so the grid is loaded with that setting
                // every time.
                BarsShowOnlyWithFeedback(false);
                Form.dgvBars.LoadDataAuto();
            }
        }

        void OnRefreshParts()
        {
            if (Form.dgvParts.IsBusy == false)
            {
                Form.dgvParts.LoadDataAuto();
            }
        }

        void OnRefreshOperations()
        {
            if (Form.dgvOperations.IsBusy == false)
            {
                Form.dgvOperations.LoadDataAuto();
            }
        }

        /// <summary>
        /// Binding a Type gives the BindingSource the columns of FeedbackFbkCsl_Table with no rows,
        /// which empties the bound detail without losing its schema.
        /// </summary>
        void InitKeepDetailBar()
        {
            Form.bsBarFeedbackFbkCsl.DataSource = typeof(FeedbackFbkCsl_Table);
        }

        void InitKeepDetailPart()
        {
            Form.bsPartFeedbackFbkCsl.DataSource = typeof(FeedbackFbkCsl_Table);
        }

        void InitKeepDetailOperation()
        {
            Form.bsOperationFeedbackFbkCsl.DataSource = typeof(FeedbackFbkCsl_Table);
        }

        /// <summary>
        /// On the Parts tab it totals the part source for state PART_STATE, otherwise the bar
        /// source for state COMPLETED. Both sums run DataTable.Compute over rows whose FBK_STATE
        /// equals that state: durations in seconds become a time string (5400 seconds is a TimeSpan
        /// of 1 h 30 min), and FBK_COUNT gives the piece count.
        /// </summary>
        void UpdateTotalByHour()
        {
            var tab1 = Form.spTabStrip1;
            string textToFind = @"COMPLETED";
            BindingSource b = Form.bsBarFeedbackFbkCsl;
            if (tab1.SelectedTab == Form.btnLevelParts)
            {
                b = Form.bsPartFeedbackFbkCsl;
                textToFind = @"PART_STATE";
            }

            // After an InitKeepDetail call the DataSource is a Type, so this cast yields null and
            // the status text is not changed.
            var t = b.DataSource as FeedbackFbkCsl_Table;
            if (t is object)
            {
                var sTime = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(((DataTable)t.GetTable()).Compute("sum(FBK_DURATION_IN_SEC)", "FBK_STATE = " + textToFind.SingleQuotes()).ToDouble()), false, false, false);
                var message = new System.Text.StringBuilder();

                // The first placeholder is filled with the selected tab's translated level text.
                message.AppendFormat("Rows: {0}    |    Completed pieces: {1}", Traduction.TradWord(tab1.SelectedTab.LevelText), ((DataTable)t.GetTable()).Compute("sum(FBK_COUNT)", "FBK_STATE = " + textToFind.SingleQuotes()).ToInt32());
                message.AppendFormat(" | {0}    |    Worked time: {1}", Traduction.TradWord("TIME"), sTime);
                SetStateString(message.ToString());
            }
        }

        /// <summary>
        /// Opens the detail dialog on the bar binding source, loaded and read-only, and disposes it
        /// in finally even when Load or ShowDialog throws.
        /// </summary>
        void OpenTimeDetail()
        {
            var oForm = new FormWorkstationFbkDetailsManager(Form.bsBarFeedbackFbkCsl);
            try
            {
                (oForm as ObjectManager<FormWorkstationFbkDetails>).Load();
                oForm.SetReadOnly(true);
                oForm.ShowDialog();
            }
            finally 
			{
				if (oForm != null)
				{
					oForm.Dispose();
				}
			}
		}


        /// <summary>
        /// Locks or unlocks the period toolbar, tab strip and ribbon tab together and switches to
        /// the wait cursor while locked; on unlock, focus returns to the period toolbar.
        /// </summary>
        void EnableControls(bool bValue)
        {
            Form.periodToolBar1.Enabled = bValue;
            Form.spTabStrip1.Enabled = bValue;
            RibbonToolPanel.TabEnabled = bValue;
            Form.Cursor = (bValue ? Cursors.Default : Cursors.WaitCursor);
            if (bValue)
            {
                Form.periodToolBar1.Select();
                Form.periodToolBar1.Focus();
            }
        }

        /// <summary>
        /// Times ends up enabled only when fbkCslTable holds at least one WAITING row; a null or
        /// empty table disables it, overriding what OnRefreshView set.
        /// </summary>
        void UpdateInfoWaiting()
        {
            DataRow[] oRows;
            if (fbkCslTable is object && fbkCslTable.Count > 0)
            {
                oRows = fbkCslTable.SelectDataRows("FBK_STATE = 'WAITING'");
                Form.btnTimes.Enabled = oRows.Length != 0;
            }
            else
            {
                Form.btnTimes.Enabled = false;
            }
        }
    }
}
