/*
 * Background workers load and draw the analysis charts of a workstation feedback manager.
 * UpdateCharts clears the charts, prepares or resets ManualResetEvent handles for licensed charts
 * that have data, copies the toolbar period, and starts bgwLoadGraphs. That worker runs AddKpis on
 * the panel's thread, and its completion hides the wait animation and re-enables the controls. The
 * quantity worker groups article feedbacks by day; its completion draws the quantity chart through
 * Invoke and then signals eventHandleChart7. BeginAbortLoading aborts each busy chart worker
 * before cancelling the loader.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Chart;
using ElnoRa.Chart.Xy;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
	public sealed partial class FormWorkstationsFeedbackManager:FormStandardManager<FormWorkstationsFeedback>
	{
		#region Methods
		private void QuantityWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// With articleFeedbacks null, e.Result stays null.
			if (articleFeedbacks != null)
			{
				// A non-zero value sums FFC_MAR over scrap feedbacks, and zero sums FFC_PER over
				// valid ones. Grouping on .Date drops the time of day. For example, two scrap
				// feedbacks ending at 08:00 and 17:00 on one day, with FFC_MAR 3 and 4, give one
				// QuantityInfo with Quantity 7 for that date.
				if (toolingTypeProperty.Value != 0)
				{
					// ToList runs the query here on the worker thread, so reading e.Result later
					// does not run it again.
					e.Result = articleFeedbacks.Where(fbk =>
						fbk.FFC_TYP.ToStringValue() == Res.Feedback_Type_Scrap)
						.GroupBy(fbk => fbk.FFC_DAT_FIN.ToDateTime(true).Date)
						.Select(g => new QuantityInfo
						{
							Quantity = g.Sum(fbk => fbk.FFC_MAR.ToInt32()),
							Date = g.Key
						})
						.ToList();
				}
				else
				{
					e.Result = articleFeedbacks.Where(fbk =>
						fbk.FFC_TYP.ToStringValue() == Res.Feedback_Type_Valid)
						.GroupBy(fbk => fbk.FFC_DAT_FIN.ToDateTime(true).Date)
						.Select(g => new QuantityInfo
						{
							Quantity = g.Sum(fbk => fbk.FFC_PER.ToInt32()),
							Date = g.Key
						})
						.ToList();
				}
			}
		}

		private void QuantityWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Invoke blocks until UpdateQuantityChart returns, so the handle below is set only
			// after the chart update. The update also runs when e.Error is set.
			base.Form.Invoke(new Action(() => UpdateQuantityChart(e)));
			// The handle is signalled before the error box is shown, so anything waiting on it is
			// released even when the work failed.
			if (eventHandleChart7 != null) eventHandleChart7.Set();
			if (e.Error != null)
			{
				MessageBox.Show(e.Error.Message, Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
			}
		}

		private void bgwLoadGraphs_DoWork(object sender, DoWorkEventArgs e)
		{
			// The worker thread only waits here while AddKpis runs on the panel's thread.
			Form.pnlPrincipal.Invoke(new Action(AddKpis));
		}

		private void bgwLoadGraphs_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// This runs whether the load succeeded or failed, so the controls are re-enabled in
			// every case.
			Form.waitAnimControl1.Visible = false;
			EnableControls(true);
			if (e.Error != null)
			{
				MessageBox.Show(e.Error.Message, Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
			}
		}

		private void CleanChart(bool cleanQuantityOnly = false)
		{
			Form.bgwChart5.ClearChart();
			Form.bgwChart7.ClearChart();
			// Charts 5 and 7 are cleared in both cases; the other five are cleared only on a full
			// clean.
			if (cleanQuantityOnly) return;
			{
				Form.bgwChart1.ClearChart();
				Form.bgwChart2.ClearChart();
				Form.bgwChart3.ClearChart();
				Form.bgwChart4.ClearChart();
				Form.bgwChart6.ClearChart();
			}
		}

		/// <summary>
		/// Charts 1 to 7 are aborted here, and the loader worker is cancelled last.
		/// </summary>
		private void BeginAbortLoading()
		{
			AbortGraphic1();
			AbortGraphic2();
			AbortGraphic3();
			AbortGraphic4();
			AbortGraphic5();
			AbortGraphic6();
			AbortGraphic7();
			if(Form.bgwLoadGraphs.IsBusy)Form.bgwLoadGraphs.CancelAsync();
		}

		private void AbortGraphic1()
		{
			if(Form.bgwChart1.IsBusy)Form.bgwChart1.AbortLoading();
		}
		private void AbortGraphic2()
		{
			if (Form.bgwChart2.IsBusy) Form.bgwChart2.AbortLoading();
		}
		private void AbortGraphic3()
		{
			if (Form.bgwChart3.IsBusy) Form.bgwChart3.AbortLoading();
		}
		private void AbortGraphic4()
		{
			if (Form.bgwChart4.IsBusy) Form.bgwChart4.AbortLoading();
		}
		private void AbortGraphic5()
		{
			if (Form.bgwChart5.IsBusy) Form.bgwChart5.AbortLoading();
		}
		private void AbortGraphic6()
		{
			if (Form.bgwChart6.IsBusy) Form.bgwChart6.AbortLoading();
		}
		private void AbortGraphic7()
		{
			if (Form.bgwChart7.IsBusy) Form.bgwChart7.AbortLoading();
		}

		private void UpdateCharts(bool cleanQuantityOnly = false)
		{
			// When the graphics button is unchecked, this returns without re-enabling the
			// controls.
			if (!Form.btnGraphics.Checked) return;
			// While a load is still running, no second load starts, and only the controls are
			// re-enabled.
			if (!Form.bgwLoadGraphs.IsBusy)
			{
				CleanChart(cleanQuantityOnly);
				if (articleFeedbacks != null && articleFeedbacks.Count > 0)
				{
					// A handle is created only when none exists and the chart is licensed. An
					// existing handle is reset to unsignalled whatever the licence. With no handle
					// and no licence it stays null, and ?. skips the reset.
					if (eventHandleChart5 == null && IsGraphic5Licensed())
					{
						eventHandleChart5 = new ManualResetEvent(false);
					}
					else eventHandleChart5?.Reset();
					if (eventHandleChart7 == null && IsGraphic7Licensed())
					{
						eventHandleChart7 = new ManualResetEvent(false);
					}
					else eventHandleChart7?.Reset();
				}
				if (!cleanQuantityOnly)
				{
					if (workstationTimeFeedbacks != null && workstationTimeFeedbacks.Count > 0)
					{
						if (eventHandleChart1 == null && IsGraphic1Licensed())
						{
							eventHandleChart1 = new ManualResetEvent(false);
						}
						else eventHandleChart1?.Reset();
						if (eventHandleChart3 == null && IsGraphic3Licensed())
						{
							eventHandleChart3 = new ManualResetEvent(false);
						}
						else eventHandleChart3?.Reset();
						if (eventHandleChart6 == null && IsGraphic6Licensed())
						{
							eventHandleChart6 = new ManualResetEvent(false);
						}
						else eventHandleChart6?.Reset();
					}
					// Unlike the three handles above, the handle for chart 4 does not depend on
					// workstationTimeFeedbacks holding any rows.
					if (eventHandleChart4 == null && IsGraphic4Licensed())
					{
						eventHandleChart4 = new ManualResetEvent(false);
					}
					else eventHandleChart4?.Reset();
				}
				periodStart = Form.periodToolBar1.StartDate;
				periodEnd = Form.periodToolBar1.EndDate;
				// The start and end dates are copied into periodStart and periodEnd before the worker starts,
				// so later changes on the toolbar do not alter the period of a load already under
				// way.
				Form.bgwLoadGraphs.RunWorkerAsync(cleanQuantityOnly);
				return;
			}
			EnableControls(true);
		}

		private void UpdateTonnageChart(List<TonnageInfo> tValid)
		{
			// The chart is created once, attached to Chart2 of bgwChart1, and reused on later
			// calls.
			if (tonnageChart == null)
			{
				tonnageChart = new XyChart(null, false, true, false);
				Form.bgwChart1.Chart2.SetChart(tonnageChart, false);
			}
			List<DateTimeXyPoint> xyPoints = new List<DateTimeXyPoint>();
			Console.WriteLine("");
			tonnageChart.Title = UnitConverter.GetUnitTitle(MeasurementType.Weight) + string.Format(" {0}", data.Name);
			if (tValid != null && tValid.Count > 0)
			{
				foreach (TonnageInfo tonnageInfo in tValid)
				{
					// The weight is divided by 1000 to match ChartMeasure.WeightTonne, so 2500
					// becomes 2.5.
					double val2 = tonnageInfo.Weight / 1000.0;
					DateTimeXyPoint item2 = new DateTimeXyPoint(tonnageInfo.Date, val2);
					xyPoints.Add(item2);
				}
			}
			// When tValid is null or empty, the title is still updated and SetPoints receives an
			// empty list.
			tonnageChart.SetPoints(string.Empty, xyPoints, ChartMeasure.WeightTonne, false);
		}
		#endregion Methods
	}
}
