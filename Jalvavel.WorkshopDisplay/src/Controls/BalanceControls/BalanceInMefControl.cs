/*
 * A WinForms user control that draws a three-slice pie chart from a background bilan analysis
 * load. The argument constructor creates the chart, forces LoadOnlyProductionTime to false,
 * attaches the chart and calls StartLoad. StartLoad rebuilds the title and the zero-valued slices,
 * then, if the control is enabled, shows the wait animation and starts the worker manager. When a
 * result arrives, LoaderMgrResultAvailable fills the slice values from the returned table, hides
 * the animation and shows any loader exceptions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using Jalvavel.Processes.Plm.Analysis;
using Jalvavel.WorkshopDisplay.Properties;
using static ElnoRa.Chart.ChartControl;
using ChartControl = ElnoRa.Chart.ChartControl;
using Traduction = ValvoNia.Base.Traduction;
using Constants = ValvoNia.UI.Constants;

namespace Jalvavel.WorkshopDisplay.Controls.BalanceControls
{
    public class BalanceInMefControl : UserControl
    {
        #region variables

        private BilanAnalysisWorkerManager                      workerMgr;

        private BilanAnalysisLoaderArgs arguments;
        /// <summary>
        /// The three slices, always in the order complete, not started, partial; each Tag selects
        /// its row in the result table.
        /// </summary>
        private PiePoint[] inMefChartPoints;

        /// <summary>
        /// Picks the slice formatter and whether a slice shows the UET_TOT count or the UET_TPS_RES
        /// hours.
        /// </summary>
        private ChartMeasure            inMefChartMode;
        private DataTable               inMefDataTable;

        private PieChart inMefChart;
        private string title                                        = string.Empty;

        private IContainer components;
        internal Panel pnlGraphic;
        internal ChartControl inMefChartControl;
        #endregion

        #region properties

        /// <summary>
        /// Hidden from the designer property grid and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public  ChartControl                        InMefChartControl => inMefChartControl;
        /// <summary>
        /// Empty until StartLoad has built it.
        /// </summary>
        public                  string              Title             => title;

        #endregion

        #region methods

        /// <summary>
        /// Only builds the child controls; arguments and inMefChart stay null, so StartLoad needs
        /// the argument constructor.
        /// </summary>
        public BalanceInMefControl()
        {
            InitializeComponent();
        }
        
        public BalanceInMefControl(BilanAnalysisLoaderArgs args)
            :this()
        {
            inMefChart = new PieChart();

            arguments = args;
            arguments.LoadOnlyProductionTime = false;

            inMefChartControl.SetChart(inMefChart);
            
            StartLoad();
        }

        private void LoaderMgrResultAvailable(
            object                      sender,
            BilanAnalysisLoaderResult   result )
        {
            // The sender is the worker whose load finished, so its process type and cancel flag
            // describe this result.
            var loader = (IBilanAnalysisLoaderWorker) sender;
            var loaderType = loader.LoaderProcess;

            var cancelled = loader.IsCancellationRequested;
            
            //inMef
            if (loaderType is BilanInMefLoader)
            {
                //Normal end
                if (cancelled == false)
                {
                    //Chargements des données
                    if (result != null)
                    {
                        var inMefProd = result.GetFirstResult();

                        LoadInMefChart(inMefProd);

                    }
                }
                
                // Turned off even when the load was cancelled or returned no result, so the
                // animation never stays on after this loader ends.
                inMefChartControl.EnableWaitAnim  = false;

            }

            // Exceptions are reported for any loader type, but only when the load was not
            // cancelled.
            if (cancelled == false)
            {
                if (result != null && result.Exceptions != null && result.Exceptions.Count > 0)
                {
                    ElnoRa.MessageBox.Show(new AggregateException(result.Exceptions));
                }
            }

            
        }

        private void InitializeInMefChart()
        {
            // The project may be missing; the title then has no project name.
            var proj = Project_Factory.GetById(arguments.AnalysisFilterObject.ComId).GetFirst();
                
            title = Traduction.TradWord("Analyse de avancement de la fabriction du projet - Affichage de l'esta d'avancement de la fabrication pour les UET") 
                    + PlmConstants.WhiteSpace + Traduction.TradWord("pour le projet"); 

            
            var        inMefCompleteUet = new PiePoint(Traduction.TradWord("production complète"), 0, Constants.CompletelyProducedColor);
            inMefCompleteUet.Tag = "COMPLETE";
            var        inMefNotStartedUet = new PiePoint(Traduction.TradWord("production non commencée"), 0, Constants.NotYetProducedColor);
            inMefNotStartedUet.Tag = "NOT_STARTED";
            var        inMefPartialUet = new PiePoint(Traduction.TradWord("production partielle"), 0, Constants.PartiallyProducedColor);
            inMefPartialUet.Tag = "PARTIAL";
            inMefChartPoints       = new PiePoint[] { inMefCompleteUet, inMefNotStartedUet, inMefPartialUet
            };
       
            // Setting zero-valued points on each StartLoad clears the previous values before the
            // new result arrives.
            inMefChart.SetPoints(inMefChartPoints);

            if (proj != null)
            {
                title += PlmConstants.WhiteSpace + "-" + proj.COM_NAM.ToString();
            }

            // Done after the name is appended, so the project name is upper-cased too.
            title = title.ToUpper();
        }

        private void LoadInMefChart(DataTable inMefData)
        {
            PiePoint[]  pts = inMefChartPoints;
            int         i   = 0;
            PiePoint    pt;
            
            inMefDataTable = inMefData;
            
            while (i < pts.Length)
            {
                pt      = pts[i];

                // A null or empty table hides every slice and sets its value to 0.
                if(inMefDataTable != null && inMefDataTable.Rows.Count > 0 )
                {
                    pt.Visible  = true;
                    pt.Formatter = ChartControl.GetFormatter(inMefChartMode);

                    switch (inMefChartMode)
                    {
                        default:
                        {
                            // The filter wraps the slice tag between the two ParamKeys pieces;
                            // only the first matching row is used.
                            var row = inMefDataTable.Select(
                                    ParamKeys.FilterTag + pt.Tag + ParamKeys.TimeFilterEnd).FirstOrDefault();

                            if (row != null)
                            {
                                var uetTot  = row["UET_TOT"].ToInt32();
                                var uetHour = row["UET_TPS_RES"].ToDouble();

                                // For example, a row with UET_TOT 12 and UET_TPS_RES 3.5 gives 12
                                // in Occupation mode and 3.5 in any other mode.
                                pt.Value = inMefChartMode == ChartMeasure.Occupation ? uetTot : uetHour;
                            }
                            else
                            {
                                // A slice with no matching row stays visible with a value of 0.
                                pt.Value = 0;
                            }

                            break;
                        }
                    }
                }
                else
                {
                    pt.Visible  = false;
                    pt.Value    = 0;
                }
                
                i++;
            }
        }

        public void StartLoad()
        {
            // Runs even when the control is disabled, so the title and the zeroed slices are still
            // reset.
            InitializeInMefChart();

            // Check if disabled
            if( Enabled == true )
            {
                inMefChartControl.EnableWaitAnim = true;

                // The manager is created and subscribed only once, so repeated calls never add a
                // second ResultAvailable handler.
                if (workerMgr == null)
                {
                    workerMgr = new BilanAnalysisWorkerManager();
                    workerMgr.ResultAvailable += LoaderMgrResultAvailable;
                }

                workerMgr.Start(arguments);
            }
        }

        public void CancelLoading()
        {
            // Does nothing if no load was ever started; a cancelled load still reaches the result
            // handler, which skips its data.
            if (workerMgr != null)
            {
                workerMgr.Cancel();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Disposed whether or not disposing is true, as is the chart control.
            workerMgr?.Dispose();

            inMefChartControl.Dispose();

            inMefDataTable          = null;
            inMefChartPoints         = null;            

            base.Dispose(disposing);

            inMefChart = null;
        }

        private void InitializeComponent()
        {
            pnlGraphic = new Panel();
            inMefChartControl = new ChartControl();
            pnlGraphic.SuspendLayout();
            SuspendLayout();
            // 
            // pnlGraphic
            // 
            pnlGraphic.Controls.Add(inMefChartControl);
            pnlGraphic.Dock = DockStyle.Fill;
            pnlGraphic.Location = new Point(0, 0);
            pnlGraphic.Name = "pnlGraphic";
            pnlGraphic.Size = new Size(400, 250);
            pnlGraphic.TabIndex = 11;
            // 
            // inMefChartControl
            // 
            inMefChartControl.BackColor = Color.White;
            inMefChartControl.Dock = DockStyle.Fill;
            inMefChartControl.EnableWaitAnim = false;
            inMefChartControl.Location = new Point(0, 0);
            inMefChartControl.Name = "inMefChartControl";
            inMefChartControl.Size = new Size(400, 250);
            inMefChartControl.TabIndex = 10;
            // 
            // BalanceInMefControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(pnlGraphic);
            Name = "BalanceInMefControl";
            Size = new Size(400, 250);
            pnlGraphic.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
