/*
 * Drives a form that charts, per week number, three time series for one workstation over a start
 * and end date. When the form is shown, LoadChart(true) is called on the chart control, and that
 * control's DoWork handler marshals LoadChart back onto the UI thread through the principal panel.
 * LoadChart builds the chart on first use, titles it with the workstation name and fills three
 * series from one query. The chart control stays disabled from construction until the worker
 * completes. Events attached in HandleEvents are detached the same way in UnhandleEvents, and
 * Close aborts any running load before closing.
 */
namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    using ValvoNia;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Plm;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.Feedback.ViewFbkBarTimeCompare;
    using ElnoRa;
    using ElnoRa.Chart;
    using ElnoRa.Chart.Xy;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Manager class for <see cref="FormWsWeekTimes"/>.
    /// </summary>
    public class FormWsWeekTimesManager : FormManager<FormWsWeekTimes>
    {
        /// <summary>
        /// The workstation id, date range and table are fixed at construction and only read by
        /// LoadChart.
        /// </summary>
        private int wsId;
        private DateTime startDate;
        private DateTime endDate;
        private Ws_Table wsTable;

        /// <summary>
        /// Holds the result of the latest query and is replaced on every LoadChart call.
        /// </summary>
        private ViewFbkBarTimeCompare_Table mViewFbkBarTimeCompare_Table;
        /// <summary>
        /// Created lazily by the first LoadChart and then reused, so later loads refill the same
        /// chart instead of attaching another one.
        /// </summary>
        private XyChart chart;

        /// <summary>
        /// Constructor of <see cref="FormWsWeekTimesManager"/>.
        /// </summary>
        public FormWsWeekTimesManager(int wsId, DateTime startDate, DateTime endDate, Ws_Table wsTable)
        {
            this.wsId = wsId;
            this.startDate = startDate;
            this.endDate = endDate;
            this.wsTable = wsTable;

            // Stays disabled until RunWorkerCompleted turns it back on, so the control is not
            // usable while the first load runs.
            this.Form.bgwChart1.Enabled = false;
            this.Form.bgwChart1.ShowBarMenu = false;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.KeyDown += this.FormManager_KeyDown;
            this.Form.btnClose.Click += this.FormManager_btnClose_Click;
            this.Form.bgwChart1.DoWork += this.FormManager_bgwChart1_DoWork;
            this.form.bgwChart1.RunWorkerCompleted += this.FormManager_bgwChart1_RunWorkerCompleted;

            this.Form.Shown += new EventHandler(FormPersonalSettingsEditAddManager_Shown);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.KeyDown -= this.FormManager_KeyDown;
            this.Form.btnClose.Click -= this.FormManager_btnClose_Click;
            this.Form.bgwChart1.DoWork -= this.FormManager_bgwChart1_DoWork;
            this.form.bgwChart1.RunWorkerCompleted -= this.FormManager_bgwChart1_RunWorkerCompleted;

            // A new delegate for the same method and instance compares equal to the one added in
            // HandleEvents, so this removes that subscription.
            this.Form.Shown -= new EventHandler(FormPersonalSettingsEditAddManager_Shown);
        }

        private void FormPersonalSettingsEditAddManager_Shown(object? sender, EventArgs e)
        {
            this.Form.bgwChart1.LoadChart(true);
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        public override void Close()
        {
            // A running load is stopped before the base close runs.
            this.AbortLoading();

            base.Close();
        }

        private void FormManager_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Escape takes the same path as the close button.
                this.FormManager_btnClose_Click(this.Form.btnClose, new EventArgs());
            }
        }

        private void AbortLoading()
        {
            // AbortLoading is only called while the worker reports IsBusy, so closing an idle form
            // does nothing here.
            if (this.form.bgwChart1.IsBusy)
            {
                this.form.bgwChart1.AbortLoading();
            }
        }

        private void LoadChart()
        {
            // Chart
            if (this.chart is null)
            {
                this.chart = new XyChart(null, false, true, false, DateTimeDisplay.Week);
                this.Form.bgwChart1.Chart2.SetChart(this.chart, false);
            }
            // FindPrimaryKey below looks rows up by WS_ID, so the key must be set first; if wsId
            // has no row, reading WS_NAM fails.
            this.wsTable.SetPrimaryKey(Ws_Table.WS_ID);

            // Paramètre du graphe
            this.chart.Title = this.wsTable.FindPrimaryKey(this.wsId).WS_NAM.ToString().Trim();

            // Données
            this.mViewFbkBarTimeCompare_Table = ViewFbkBarTimeCompare_Factory.GetWeekNumberPlannedAndRealTimes(this.wsId, this.startDate, this.endDate);
            // There is one list per series, and each point is keyed by the same week-number
            // string, so the three series share their x labels.
            List<StringXyPoint> points = new List<StringXyPoint>();
            List<StringXyPoint> points2 = new List<StringXyPoint>();
            List<StringXyPoint> points3 = new List<StringXyPoint>();

            // A null or empty result skips the loop, and SetPoints still receives three empty
            // lists.
            if (this.mViewFbkBarTimeCompare_Table is not null && this.mViewFbkBarTimeCompare_Table.Count > 0)
            {
                foreach (ViewFbkBarTimeCompare_Row row in this.mViewFbkBarTimeCompare_Table)
                {
                    // Each stored time is divided by 3600 so the series read in hours, as their
                    // labels say. For example, 5400 becomes 1.5.
                    points.Add(
                        new StringXyPoint(
                            row.WEEKNUMBER.ToString(),
                            row.PREV_TIM.ToDouble(0) / 3600
                            )
                        );

                    points2.Add(
                        new StringXyPoint(
                            row.WEEKNUMBER.ToString(),
                            row.REAL_TIM.ToDouble(0) / 3600
                            )
                        );

                    points3.Add(
                        new StringXyPoint(
                            row.WEEKNUMBER.ToString(),
                            row.FFC_RMT1.ToDouble(0) / 3600
                            )
                        );
                }
            }

            // Series names go through Traduction, so the legend follows the user's language.
            this.chart.SetPoints(
                    Traduction.TradWord("Heures_prévisionelles"),
                    points,
                    ChartMeasure.None, false
                    );

            this.chart.SetPoints(
                    Traduction.TradWord("Heures_réelles"),
                    points2,
                    ChartMeasure.None, true
                    );

            this.chart.SetPoints(
                    Traduction.TradWord("heures_négociés"),
                    points3,
                    ChartMeasure.None, true
                    );
        }

        private void FormManager_btnClose_Click(object? sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown as a dialog.
            this.Form.DialogResult = DialogResult.Cancel;
        }

        private void FormManager_bgwChart1_DoWork(object? sender, DoWorkEventArgs e)
        {
            // Invoke runs LoadChart synchronously on the UI thread, so the chart and tables are
            // touched only there, and the worker waits until it returns.
            this.form.pnlPrincipal.Invoke(new Action(this.LoadChart));
        }

        private void FormManager_bgwChart1_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the control however the work ended, because neither e.Error nor
            // e.Cancelled is checked.
            this.form.bgwChart1.Enabled = true;
        }
    }
}
