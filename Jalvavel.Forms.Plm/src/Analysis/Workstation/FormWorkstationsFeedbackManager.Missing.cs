// The workstations feedback manager's fields and routines that its pieces use and no piece declares; written from their callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using DevComponents.DotNetBar;
using ElnoRa.Chart.Xy;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
    {
        // The feedback lists the chart workers read: the workstation-time feedbacks (charts 3 and 6), the article
        // feedbacks (charts 5 and 7) and the fabrication feedbacks (chart 1). No piece fills them, so the charts stay empty.
        private FeedbackFbkCsl_Table workstationTimeFeedbacks;
        private FeedbackFbkCsl_Table articleFeedbacks;
        private FeedbackFbkCsl_Table dtFeedback;
        // The parts grid's loaded table, kept in the database set while shown.
        private FeedbackFbkCsl_Table tablePart;
        // The company filter of the workstation and operation loads (-1: every company, the factories' own default).
        private int flagSelection = -1;

        // The chart workers' end signals (chart 2 has no worker of its own) and the handles the chart loader waits on.
        private ManualResetEvent eventHandleChart1;
        private ManualResetEvent eventHandleChart3;
        private ManualResetEvent eventHandleChart4;
        private ManualResetEvent eventHandleChart5;
        private ManualResetEvent eventHandleChart6;
        private ManualResetEvent eventHandleChart7;
        private WaitHandle[] resetEvents;

        // The period of the chart load under way, copied from the tool bar when it starts.
        private DateTime periodStart;
        private DateTime periodEnd;

        // The charts, each made once on its worker's chart: tonnage (1), runtime (2), cycle times (3), operative degrees (4),
        // manufactured units (5), restarts (6), failures (7).
        private XyChart tonnageChart;
        private XyChart runtimeChart;
        private XyChart cycleTimesChart;
        private XyChart operativeDegreesChart;
        private XyChart manufacturedUnitsChart;
        private XyChart restartsChart;
        private XyChart failuresChart;

        // The dock panels of the seven chart panels, found through the docking extender.
        private ElnoRa.DockPanel dockPanel1;
        private ElnoRa.DockPanel dockPanel2;
        private ElnoRa.DockPanel dockPanel3;
        private ElnoRa.DockPanel dockPanel4;
        private ElnoRa.DockPanel dockPanel5;
        private ElnoRa.DockPanel dockPanel6;
        private ElnoRa.DockPanel dockPanel7;

        /// <summary>
        /// The parts menu: each of its items (history, non-conformance create and delete) is enabled and shown by the
        /// same rules as the bars menu's history item.
        /// </summary>
        private void CmbBtnParts_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            foreach (ButtonItem item in new[] { Form.btnHistoPart, Form.btnNonConformanceCreate, Form.btnNonConformanceDelete })
            {
                item.Enabled = aLoadCharts_HasRight(item);
                item.Visible = aLoadCharts_Enable(item);
            }
        }

        /// <summary>
        /// Chart 7's completion: its worker's daily quantities go to the failures chart, the chart on that worker.
        /// </summary>
        private void UpdateQuantityChart(RunWorkerCompletedEventArgs e)
        {
            DisplayFailures(e.Error == null ? e.Result as List<QuantityInfo> : null);
        }

        private void SetupPeriodSelector(bool value)
        {
            throw new NotImplementedException("SetupPeriodSelector: no piece shows how the period selector is set up");
        }

        private void InitExpandButton()
        {
            throw new NotImplementedException("InitExpandButton: no piece shows which expand button it sets up");
        }

        private void SetErgoGantt()
        {
            throw new NotImplementedException("SetErgoGantt: no piece shows what it sets");
        }

        private void ShowLogNoPresenceReportPanel(bool show)
        {
            throw new NotImplementedException("ShowLogNoPresenceReportPanel: no piece shows the panel it shows or hides");
        }

        private void BarsShowOnlyWithFeedback(bool value)
        {
            throw new NotImplementedException("BarsShowOnlyWithFeedback: no piece shows how the bar list is filtered");
        }

        private void LoadDataFilter()
        {
            throw new NotImplementedException("LoadDataFilter: no piece shows what filter it loads");
        }

        private void BarPatrsInOperationsGetData()
        {
            throw new NotImplementedException("BarPatrsInOperationsGetData: no piece shows what it loads for the selected bar");
        }
    }
}
