/*
 * Shows a pie chart of produced versus not-yet-produced work for the project named in the loader
 * arguments. The constructor attaches a pie chart to the chart control and calls StartLoad.
 * StartLoad rebuilds the title and two zero-valued points and, when the control is enabled, passes
 * the arguments to a worker manager it creates on first use. The manager's ResultAvailable
 * callback fills the points from the first result table, stops the wait animation and shows any
 * loader exceptions. CancelLoading forwards to the manager when one exists.
 */
#region Using Directives
using System;
using System.Data;
using System.Linq;
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad;
using ValvoNia.UI;
using ElnoRa;
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project;
using Jalvavel.Forms;
using Jalvavel.Processes.Plm.Analysis;
using Jalvavel.WorkshopDisplay.Properties;
using Traduction = ValvoNia.Base.Traduction;
using Constants = ValvoNia.UI.Constants;
using ChartControl = ElnoRa.Chart.ChartControl;
using TradCombos = ValvoNia.Base.TradCombos;

#endregion

namespace Jalvavel.WorkshopDisplay.Controls.BalanceControls
{
	public partial class BalanceProductionControl
	{
		#region Fields

		/// <summary>
		/// Raised when a matching result row has a null or DBNull measure; LoadProductionChart then
		/// returns without filling the remaining points.
		/// </summary>
		public event EventHandler BilanProductionReloadRequired;
		private string title = string.Empty;

		/// <summary>
		/// Created on the first enabled StartLoad and subscribed to only then, so later loads reuse
		/// it without adding handlers.
		/// </summary>
		private BilanAnalysisWorkerManager workerMgr;
		private BilanAnalysisLoaderArgs arguments;

		/// <summary>
		/// Holds the not-yet-produced point first, then the completely produced one; each Tag is
		/// the value its result row is matched on.
		/// </summary>
		private PiePoint[] productionPoints;
		private PieChart productionChart;
		/// <summary>
		/// Selects which result columns supply each point's value and display value.
		/// </summary>
		private ChartMeasure productionChartMode;
		
		/// <summary>
		/// Last table passed to LoadProductionChart, kept even when it is null or empty.
		/// </summary>
		private DataTable productionDataTable;
		
		#endregion

		#region Properties
		
		public string Title
		{
			get { return title; }
		}
		
		#endregion
		
		#region Constructor
		
		public BalanceProductionControl(BilanAnalysisLoaderArgs args) : this()
		{
			// Analysis filter object
			arguments = args;
			arguments.LoadOnlyProductionTime = false;
			
			// Chart init
			productionChart = new PieChart();
			// The chart must be attached before StartLoad, because InitializeProductionChart sets
			// the points on it.
			productionChartControl.SetChart(productionChart, false);
			
			// Load member
			StartLoad();
		}
		
		#endregion
		
		#region Methods
		
		#region Event Handlers
		
		/// <summary>
		/// Loader manager result available handler
		/// </summary>
		/// <param name="sender"><see cref="IBilanAnalysisLoaderWorker"/></param>
		/// <param name="result"><see cref="BilanAnalysisLoaderResult"/></param>
		private void LoaderMgrResultAvailable(object sender, BilanAnalysisLoaderResult result)
		{
			IBilanAnalysisLoaderWorker loaderWorker = (IBilanAnalysisLoaderWorker)sender;
			BilanAnalysisLoader loaderProcess = loaderWorker.LoaderProcess;
			// Read once, so the chart update and the exception message use the same cancellation
			// state.
			bool isCanceled = loaderWorker.IsCancellationRequested;
			
			if (loaderProcess is BilanProductionLoader) {
				if (!isCanceled && result != null) {
					LoadProductionChart(result.GetFirstResult());
				}
				// Stopped even when the load was canceled or the result is null, so the wait
				// animation does not stay on after the production loader reports.
				productionChartControl.EnableWaitAnim = false;
			}

			// Evenutually shows loader exceptions
			if (!isCanceled && result != null && result.Exceptions != null && result.Exceptions.Count > 0) {
				MessageBox.Show(new AggregateException(result.Exceptions));
			}	
		}
		
		#endregion
		
		/// <summary>
		/// Initialize the chart
		/// </summary>
		private void InitializeProductionChart() {
            PiePoint pointFinish;
            PiePoint pointRemaining;

            ((TradComboList<ChartMeasureItem>)TradCombos.ChartMeasureCollection.GetAll()).DoTrad();

            // Assigned rather than appended, so repeated StartLoad calls do not stack project
            // names onto the title.
            title = Traduction.TradWord(MfgKeys.Produced)
					+ " " + Traduction.TradWord(MfgKeys.GlobalCapital);

            pointFinish = new PiePoint(
					Traduction.TradWord(AnalysisLoaderKeys.CompletelyProduced),
				    0,
				    Constants.CompletelyProducedColor);
            pointFinish.Tag = GlobalKeys.CompletelyProducedColumn;

            pointRemaining = new PiePoint(
					Traduction.TradWord(AnalysisLoaderKeys.NotYetProduced),
				    0,
				    Constants.NotYetProducedColor);
            pointRemaining.Tag = GlobalKeys.NotYetProducedColumn;

            // When no project matches the filter's ComId, the null check leaves the title without
            // a project suffix.
            var project = Project_Factory.GetById(arguments.AnalysisFilterObject.ComId).GetFirst();	
            if(project != null) {
                this.title += " - " + project.COM_NAM.ToString();
            }
            title = title.ToUpper();

            productionPoints = new PiePoint[] { pointRemaining, pointFinish };

            productionChart.SetPoints(productionPoints);
		}

		private void LoadProductionChart(DataTable productionDataTable)
		{
			this.productionDataTable = productionDataTable;

            PiePoint[] points = productionPoints;
			PiePoint point;
			for (int idxPoint = 0; idxPoint < points.Length; idxPoint++) {
				point = points[idxPoint];
				// A null or row-less table hides every point and resets its value to 0.
				if (productionDataTable != null && productionDataTable.Rows.Count > 0) {
					point.Formatter = ChartControl.GetFormatter(productionChartMode);
					// Get row
                    DataRow row = productionDataTable.Select(GlobalKeys.CompletelyProducedColumn + "='" +
						point.Tag + "'").FirstOrDefault();

                    if (row != null) {
						point.Visible = true;
						bool databaseValueIsNullOrDbNull = false;
						double value = 0.0;
						double? displayValue = null;
						// Workload sizes by the sigma column and shows productivity; Count sizes
						// by the count alone; WorkloadAndCount sizes by the combined column and
						// shows the count as an integer; any other mode leaves value 0 with no
						// display value.
						ChartMeasure mode = productionChartMode;
						switch (mode) {
							case ChartMeasure.Workload:
								if (!row[GlobalKeys.SigmaColumn].IsNullOrDbNull()) {
									value = row[GlobalKeys.SigmaColumn].ToDouble();
                                    displayValue = row[AnalysisLoaderKeys.ProductivityColumn].ToDouble();
								}
								else {
									databaseValueIsNullOrDbNull = true;
								}
								break;
							case ChartMeasure.Count:
								if (!row[GlobalKeys.CountColumn].IsNullOrDbNull()) {
									value = row[GlobalKeys.CountColumn].ToDouble();
								}
								else {
									databaseValueIsNullOrDbNull = true;
								}
								break;
							case ChartMeasure.WorkloadAndCount:
								if (!row[AnalysisLoaderKeys.WorkloadCountColumn].IsNullOrDbNull()) {
									value = row[AnalysisLoaderKeys.WorkloadCountColumn].ToDouble();
									displayValue = row[GlobalKeys.CountColumn].ToInt32();
								}
								else {
									databaseValueIsNullOrDbNull = true;
								}
								break;
						}

						// With a subscriber, the event fires and the method returns, leaving this
						// point and later ones as they were; with none, the point gets value 0 and
						// no display value.
						if (databaseValueIsNullOrDbNull) {
                            if (BilanProductionReloadRequired != null) {
                                BilanProductionReloadRequired(this, new EventArgs());
                                return;
                            }
						}

						point.Value = value;
						point.DisplayValue = displayValue;
					}
					else {
						// A missing row zeroes the point but keeps its current visibility.
						point.Value = 0;
						point.DisplayValue = null;
					}
				}
				else {
					point.Visible = false;
					point.Value = 0;
					point.DisplayValue = null;
				}
			}
		}  		
		
		/// <summary>
		/// Start a load with current arguments
		/// </summary>
		public void StartLoad()
		{
			InitializeProductionChart();
			// A disabled control keeps the freshly zeroed points and starts neither a load nor the
			// animation.
			if (this.Enabled) {
				productionChartControl.EnableWaitAnim = true;
				if (workerMgr == null) {
					workerMgr = new BilanAnalysisWorkerManager();
					this.workerMgr.ResultAvailable += LoaderMgrResultAvailable;
				}
				this.workerMgr.Start(arguments);
			}
        }
		
		/// <summary>
		/// Cancel current load
		/// </summary>
		public void CancelLoading()
		{
			// Does nothing when no load has been started yet.
			if (workerMgr != null) {
				this.workerMgr.Cancel();
			}
		}
		
		#endregion
	}
}
