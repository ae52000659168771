/*
 * A WinForms user control that shows a two-slice pie chart comparing items produced completely
 * with items not produced completely. The data comes from a background analysis worker. The
 * constructor stores the loader arguments, sets LoadOnlyProductionTime to false, attaches a new
 * pie chart and calls StartLoad. StartLoad resets both slices and starts the worker manager. When
 * a loader reports back, LoaderMgrResultAvailable passes the first result table to
 * LoadNestingsChart, which fills each slice by matching its Tag and picking one measure column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Project;
using Jalvavel.Processes.Plm.Analysis;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopDisplay.Controls.BalanceControls
{
    public class BalanceNestingControl : UserControl
    {
        private string title = String.Empty;
        public ChartControl NestingsChartControl => this.nestingsChartControl;

        public string Title => this.title;
        /// <summary>
        /// Created lazily on the first enabled StartLoad and then reused, so the ResultAvailable
        /// handler is attached only once however often loading restarts.
        /// </summary>
        BilanAnalysisWorkerManager workerMgr = null;


        BilanAnalysisLoaderArgs arguments = null;




        PiePoint[] nestingsPoints = null;


        /// <summary>
        /// Cast to int to index the Count, PlannedTime and PlannedWeight array in
        /// LoadNestingsChart, so its value must be 0, 1 or 2.
        /// </summary>
        ChartMeasure nestingsChartMode;

        public BalanceNestingControl()
        {
            this.InitializeComponent();
        }

        public BalanceNestingControl(BilanAnalysisLoaderArgs args)
        {
            this.InitializeComponent();

            this.arguments = args;

            this.arguments.LoadOnlyProductionTime = false;

            this.nestingsChart = new PieChart();


            this.nestingsChartControl.SetChart(this.nestingsChart);



            this.StartLoad();
        }

        private DataTable nestingsDataTable;

        /// <summary>
        /// Only results from a BilanNestingsLoader update the chart, while exceptions from any
        /// loader are shown unless cancellation was requested.
        /// </summary>
        private void LoaderMgrResultAvailable(object sender, BilanAnalysisLoaderResult result)
        {
            //Result
            var loaderMgr = (IBilanAnalysisLoaderWorker)sender;

            var loaderProcess = loaderMgr.LoaderProcess;

            var isCancel = loaderMgr.IsCancellationRequested;


            if (loaderProcess is BilanNestingsLoader)
            {
                if (isCancel.Not())
                {
                    if (result != null)
                    {
                        LoadNestingsChart(result.GetFirstResult());
                    }
                }

                // The wait animation is switched off even when the load was cancelled or returned
                // no result, so it does not keep running.
                this.nestingsChartControl.EnableWaitAnim = false;
            }


            if (isCancel.Not())
            {
                if (result != null)
                {
                    var exceptions = result.Exceptions;
                    // A null Exceptions list makes the lifted comparison false, so no message box
                    // appears.
                    if (exceptions?.Count > 0)
                    {
                        ElnoRa.MessageBox.Show(new AggregateException(result.Exceptions));
                    }
                }
            }
        }



        /// <summary>
        /// Rebuilds the title and recreates both slices at zero, so each StartLoad discards the
        /// values from the previous load. The Tags assigned at the end must match the values in the
        /// CompletelyProduced column.
        /// </summary>
        private void InitializeNestingsChart()
        {
            var company = Project_Factory.GetById(this.arguments.AnalysisFilterObject.ComId).GetFirst();

            this.title = Traduction.TradWord("FICHES") + " " + Traduction.TradWord("BON");

            if (company != null)
            {
                this.title += " - " + company.COM_NAM;
            }

            this.title = this.title.ToUpper();
            var completelyItems = new PiePoint(Traduction.TradWord("Produits intégralement"),
                0d,
                Constants.CompletelyProducedColor
            );

            var notCompletelyItems = new PiePoint(Traduction.TradWord("Produits non-intégralement"),
                0d,
                Constants.NotYetProducedColor
            );

            this.nestingsPoints  = new []{notCompletelyItems, completelyItems};
            this.nestingsChart.SetPoints(this.nestingsPoints);

            completelyItems.Tag = "EntryCompletelyProduced";
            notCompletelyItems.Tag = "EntryNotYetProduced";
        }

        /// <summary>
        /// Re-applies the cached table to the slices without starting a new load.
        /// </summary>
        private void LoadNestingsChart()
        {
            this.LoadNestingsChart(this.nestingsDataTable);
        }

        private void LoadNestingsChart(DataTable nestingsDataTable)
        {
            this.nestingsDataTable = nestingsDataTable;
            foreach (var point in this.nestingsPoints)
            {
                // A null or empty table hides every slice and zeroes it, rather than showing an
                // empty pie.
                if (nestingsDataTable != null && nestingsDataTable.Rows.Count > 0)
                {
                    point.Formatter = ChartControl.GetFormatter(this.nestingsChartMode);
                    point.Visible = true;
                    // The filter string becomes e.g. "CompletelyProduced =
                    // 'EntryCompletelyProduced'", so the point's Tag is the text compared against
                    // the column; changing the Tag strings set in InitializeNestingsChart changes
                    // which row each slice reads.
                    var row = nestingsDataTable.Select("CompletelyProduced = '" + point.Tag + "'")
                        .FirstOrDefault();

                    // Only the first matching row is used, and a slice with no matching row gets
                    // 0.
                    if (row != null)
                    {
                        // Example: with Count 12, PlannedTime 3.5 and PlannedWeight 80, a mode
                        // index of 1 gives the slice the value 3.5.
                        point.Value = new double[]
                        {
                            row["Count"].ToInt32(0),
                            row["PlannedTime"].ToDouble(),
                            row["PlannedWeight"].ToDouble()
                        }[(int) this.nestingsChartMode];
                    }
                    else
                    {
                        point.Value = 0d;
                    }
                }
                else
                {
                    point.Visible = false;
                    point.Value = 0d;
                }
            }
        }
        public void StartLoad()
        {
            this.InitializeNestingsChart();

            // A disabled control still has its slices reset but neither starts the worker nor
            // shows the wait animation.
            if (this.Enabled)
            {

                this.nestingsChartControl.EnableWaitAnim = true;

                if (this.workerMgr == null)
                {
                    this.workerMgr = new BilanAnalysisWorkerManager();
                    this.workerMgr.ResultAvailable += this.LoaderMgrResultAvailable;
                }

                this.workerMgr.Start(this.arguments);
            }
        }

        /// <summary>
        /// Does nothing if no load has ever started the worker manager.
        /// </summary>
        public void CancelLoading()
        {
            if (this.workerMgr != null)
            {
                this.workerMgr.Cancel();
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // The worker manager and the chart control are disposed whatever the disposing flag
            // is.
            this.workerMgr?.Dispose();
            this.nestingsChartControl.Dispose();
            base.Dispose(disposing);
        }




        #region Code généré par le Concepteur de composants

        internal System.Windows.Forms.Panel pnlGraphic;
        internal ElnoRa.Chart.ChartControl nestingsChartControl;

        
        private System.ComponentModel.IContainer components = null;
        private PieChart nestingsChart;

        /// <summary>
        /// Builds the layout: the panel fills the control, and the chart control fills the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGraphic = new System.Windows.Forms.Panel();
            this.nestingsChartControl = new ElnoRa.Chart.ChartControl();
            this.pnlGraphic.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGraphic
            // 
            this.pnlGraphic.Controls.Add(this.nestingsChartControl);
            this.pnlGraphic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGraphic.Location = new System.Drawing.Point(0, 0);
            this.pnlGraphic.Name = "pnlGraphic";
            this.pnlGraphic.Size = new System.Drawing.Size(400, 250);
            this.pnlGraphic.TabIndex = 10;
            // 
            // nestingsChartControl
            // 
            this.nestingsChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nestingsChartControl.EnableWaitAnim = false;
            this.nestingsChartControl.Location = new System.Drawing.Point(0, 0);
            this.nestingsChartControl.Name = "nestingsChartControl";
            this.nestingsChartControl.Size = new System.Drawing.Size(400, 250);
            this.nestingsChartControl.TabIndex = 10;
            this.nestingsChartControl.BackColor = System.Drawing.Color.White;
            // 
            // BalanceNestingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGraphic);
            this.Name = "BalanceNestingControl";
            this.Size = new System.Drawing.Size(400, 250);
            this.BackColor = System.Drawing.Color.White;
            this.pnlGraphic.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
