/*
 * Runs a linear nesting job behind a progress form. When the form is shown, a background worker
 * turns eligible nesting-detail rows into cutting entries, builds the profile collection and runs
 * the algorithm. Event handlers write progress into shared fields, and a separate polling thread
 * copies changed values onto the form's controls. When the algorithm finishes, its solutions are
 * sorted and one may be chosen by the user. A second worker then creates that solution's bars
 * while three tables sit between BeginProcess and EndProcess. A cancel removes the cutting entries
 * added at the start and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.LinearAuto;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Processes.Plm.Nesting.LinearAuto;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting.LinearAuto
{
	public class FormAlgoManager : FormManager<FormAlgo>
	{
		/// <summary>
		/// Latest counts reported by the algorithm; written on the algorithm's thread and read by
		/// RefreshWorker.
		/// </summary>
		private int nbSolution;

		private int nbBarNotProcessed;

		/// <summary>
		/// Latest progress text and percent, set by both ProcessTime handlers.
		/// </summary>
		private string pgbTimeText;

		private int pgbTimeValue;

		/// <summary>
		/// The fields ending in Old hold the values last pushed to the form, so RefreshWorker
		/// invokes onto the form only when something changed.
		/// </summary>
		private string nbBarNotProcessedOld;

		private string nbSolutionOld;

		private string pgbTimeTextOld;

		private int pgbTimeValueOld;

		/// <summary>
		/// Set by the Cancel button; it ends RefreshWorker's loop and blocks any of its queued
		/// writes that have not yet run.
		/// </summary>
		private bool cancelled;

		/// <summary>
		/// Set by RefreshWorker as its last step; btnCancel_Click waits on it before cancelling
		/// bgwAlgo.
		/// </summary>
		private bool stopRefreshWorker;

		private ProfileAutoCollection profileAutoCollection;

		private NormeLin.Plm.LinearAuto.LinearAuto linearAuto;

		private Algo algo;

		private MultiThreading multiThreading;

		/// <summary>
		/// Cutting entries added by AddNestdetRowsToOptimizeCutting, removed from the table again
		/// if the run is cancelled.
		/// </summary>
		private List<OptimizeCutting> optimizeCuttingRowList = new List<OptimizeCutting>();

		/// <summary>
		/// Number of CreateBar events seen during bar creation, shown in lblSolutionFound.
		/// </summary>
		private int nbPartFound;

		/// <summary>
		/// Raised with the same arguments for each CutPart event from the profile collection during
		/// bar creation.
		/// </summary>
		public event CutEventHandler CutPart;

		public FormAlgoManager(NormeLin.Plm.LinearAuto.LinearAuto linearAuto)
		{
			this.linearAuto = linearAuto;
			form.Text = Traduction.TradWord(form.Text);
			form.btnCancel.Focus();
			multiThreading = new MultiThreading(form.lblSolutionFound);
		}

		protected override void HandleEvents()
		{
			base.Form.Shown += Form_Shown;
			form.bgwAlgo.RunWorkerCompleted += algo_RunWorkerCompleted;
			form.btnCancel.Click += btnCancel_Click;
			form.bgwAlgo.DoWork += algo_DoWork;
			base.Form.FormClosing += Form_FormClosing;
			form.bgwCreateBar.DoWork += bgwCreateBar_DoWork;
			form.bgwCreateBar.RunWorkerCompleted += bgwCreateBar_RunWorkerCompleted;
		}

		protected override void UnhandleEvents()
		{
			base.Form.Shown -= Form_Shown;
			form.bgwAlgo.RunWorkerCompleted -= algo_RunWorkerCompleted;
			form.btnCancel.Click -= btnCancel_Click;
			form.bgwAlgo.DoWork -= algo_DoWork;
			base.Form.FormClosing -= Form_FormClosing;
			form.bgwCreateBar.DoWork -= bgwCreateBar_DoWork;
			form.bgwCreateBar.RunWorkerCompleted -= bgwCreateBar_RunWorkerCompleted;
		}

		private void Form_Shown(object sender, EventArgs e)
		{
			form.pgbTime.Visible = true;
			// The Algo and its handlers exist only between Shown and FormClosing.
			algo = new Algo();
			algo.ProcessTime += algo_ProcessTime;
			algo.SolutionProcess += algo_SolutionProcess;
			form.pgbTime.TextVisible = true;
			algo.SelectBar += algo_SelectBar;
			// Starts algo_DoWork; every later step follows from that worker's completion.
			form.bgwAlgo.RunWorkerAsync();
		}

		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			algo.ProcessTime -= algo_ProcessTime;
			algo.SelectBar -= algo_SelectBar;
			algo.SolutionProcess -= algo_SolutionProcess;
			algo = null;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// After setting the flag, messages are pumped until RefreshWorker has left its loop,
			// and only then is bgwAlgo asked to cancel.
			cancelled = true;
			while (!stopRefreshWorker)
			{
				Application.DoEvents();
			}
			form.bgwAlgo.CancelAsync();
		}

		private void algo_DoWork(object sender, DoWorkEventArgs e)
		{
			// Started before any work, so progress from the row pass and the collection build is
			// shown too; it first waits one second.
			Thread thread = new Thread(RefreshWorker);
			thread.Start();
			AddNestdetRowsToOptimizeCutting();
			profileAutoCollection = new ProfileAutoCollection();
			// Attached only around the build call, so the build's progress feeds the same fields
			// as the algorithm's.
			profileAutoCollection.ProcessTime += ProfileAutoCollection_ProcessTime;
			profileAutoCollection.DefaultStockType = linearAuto.DefaultStockType;
			profileAutoCollection.SetProfileAutoCollection(linearAuto);
			profileAutoCollection.ProcessTime -= ProfileAutoCollection_ProcessTime;
			algo.LinearAuto = linearAuto;
			algo.ProfileAutoCollection = profileAutoCollection;
			multiThreading.InvokeMethod(delegate
			{
				// With an AuthorizedTime of 0 the bar is hidden for the whole algorithm run, and
				// algo_ProcessTime then drops its progress.
				if (linearAuto.LinearParameter.AuthorizedTime > 0)
				{
					form.pgbTime.Visible = true;
				}
				else
				{
					form.pgbTime.Visible = false;
				}
			});
			multiThreading.InvokeMethod(delegate
			{
				form.pgbTime.TextVisible = false;
			});
			// Start runs on this worker thread. CancellationPending is checked only after it
			// returns, and e.Cancel then tells algo_RunWorkerCompleted to take the cancel path.
			algo.Start();
			if (form.bgwAlgo.CancellationPending)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Walks every nesting-detail row and shows the share of rows handled on the bar. Each add
		/// runs through InvokeMethod and is recorded for a possible cancel.
		/// </summary>
		private void AddNestdetRowsToOptimizeCutting()
		{
			int nb = 0;
			multiThreading.InvokeMethod(delegate
			{
				form.pgbTime.Text = Traduction.TradWord("");
			});
			DataRow[] rows = linearAuto.NestdetTable.SelectDataRows("");
			foreach (DataRow row in rows)
			{
				// Rows whose typed form the table does not contain are skipped and not counted.
				if (!linearAuto.NestdetTable.Contains(row.ToSpRow<Nestdet_Row>()))
				{
					continue;
				}
				nb++;
				multiThreading.InvokeMethod(delegate
				{
					// The count is divided by all rows, so skipped rows keep it below 100; e.g. 3
					// counted out of 4 gives 75.
					form.pgbTime.Value = (int)Math.Truncate((double)nb / (double)rows.Length * 100.0);
				});
				if (row == null)
				{
					continue;
				}
				Nestdet_Row nestdetRow = row.ToSpRow<Nestdet_Row>();
				if (nestdetRow == null)
				{
					continue;
				}
				// A PCE_DORREVIK of 1 adds a cut-to-length entry. A PCE_DORREVIK of 3 with no quantity used
				// and an even NED_QTY adds a bar cut in two. Any other row is left out.
				if (nestdetRow.PCE_DORREVIK.ToInt32(0) == 1)
				{
					multiThreading.InvokeMethod(delegate
					{
						RecordAddedBars(() => linearAuto.OptimizecuttingViewTable.AddCutToLength(nestdetRow));
					});
				}
				else if (nestdetRow.PCE_DORREVIK.ToInt32(0) == 3 && nestdetRow.QTY_USE.ToInt32(0) == 0 && nestdetRow.NED_QTY.ToInt32(0) % 2 == 0)
				{
					multiThreading.InvokeMethod(delegate
					{
						RecordAddedBars(() => linearAuto.OptimizecuttingViewTable.AddBarInTwo(nestdetRow));
					});
				}
			}
		}

		private void RecordAddedBars(System.Action add)
		{
			// The table's add methods return nothing, so the bars they add are found by comparing
			// with the bars held before; a cancel removes them again.
			List<OptimizeCutting> before = linearAuto.OptimizecuttingViewTable.OfType<OptimizeCutting>().ToList();
			add();
			// Entries that were already present before the call are not recorded, so a cancel
			// leaves them in the table.
			optimizeCuttingRowList.AddRange(linearAuto.OptimizecuttingViewTable.OfType<OptimizeCutting>().Except(before));
		}

		/// <summary>
		/// Polls every 100 ms. Each pass first copies the shared fields into locals, so the
		/// delegate and the Old fields use the same values even if handlers overwrite the fields in
		/// between.
		/// </summary>
		public void RefreshWorker()
		{
			Thread.Sleep(1000);
			while (!cancelled && form != null && form.bgwAlgo != null && form.bgwAlgo.IsBusy)
			{
				if (!form.bgwAlgo.CancellationPending)
				{
					string text = pgbTimeText;
					int num = pgbTimeValue;
					string text2 = nbSolution.ToString();
					string text3 = nbBarNotProcessed.ToString();
					bool refreshPgbTimeValue = num != pgbTimeValueOld;
					bool refreshPgbTimeText = text != pgbTimeTextOld;
					bool refreshNbSolution = text2 != nbSolutionOld;
					bool refreshNbBarNotProcessed = text3 != nbBarNotProcessedOld;
					if (refreshPgbTimeText || refreshPgbTimeValue || refreshNbSolution || refreshNbBarNotProcessed)
					{
						multiThreading.InvokeMethod((MethodInvoker)delegate
						{
							// Checked again inside the delegate because a cancel can arrive
							// between queuing and running.
							if (!cancelled && !form.bgwAlgo.CancellationPending)
							{
								// Exceptions from setting the controls are swallowed so polling
								// goes on.
								try
								{
									if (refreshPgbTimeText)
									{
										form.pgbTime.Text = text;
									}
									if (refreshPgbTimeValue)
									{
										form.pgbTime.Value = num;
									}
									if (refreshNbSolution)
									{
										form.lblSolutionFound.Text = text2;
									}
									if (refreshNbBarNotProcessed)
									{
										form.lblBarNotProcessed.Text = text3;
									}
								}
								catch
								{
								}
							}
						});
						// Recorded as shown even when the delegate skipped its writes because of a
						// cancel.
						pgbTimeTextOld = text;
						pgbTimeValueOld = num;
						nbSolutionOld = text2;
						nbBarNotProcessedOld = text3;
					}
				}
				Thread.Sleep(100);
			}
			// Reached on cancel, when the form or worker is gone, or once bgwAlgo is no longer
			// busy.
			stopRefreshWorker = true;
		}

		private void ProfileAutoCollection_ProcessTime(object sender, ProcessTimeEventArgs e)
		{
			pgbTimeText = e.Text;
			// The percent is truncated, e.g. 42.9 gives 42.
			pgbTimeValue = (int)Math.Truncate(e.Percent);
		}

		private void algo_ProcessTime(object sender, ProcessTimeEventArgs e)
		{
			// Progress is kept only while the bar is visible, which algo_DoWork decides from
			// AuthorizedTime.
			if (form.pgbTime.Visible)
			{
				pgbTimeText = e.Text;
				pgbTimeValue = (int)Math.Truncate(e.Percent);
			}
		}

		private void algo_SelectBar(object sender, SelectBarEventArgs e)
		{
			// Shows the manual bar dialog through InvokeMethod and writes the user's choices back
			// into e for the algorithm. A Retry result sets Automatic.
			multiThreading.InvokeMethod((MethodInvoker)delegate
			{
				using (FormSelectManualBarManager formSelectManualBarManager = new FormSelectManualBarManager(e.ProfileAuto, e.BarCompleted))
				{
					formSelectManualBarManager.TimeSecond = e.TimeSecond;
					formSelectManualBarManager.PercentRiblon = e.PourcentRiblon;
					formSelectManualBarManager.NbRepereMaxi = e.NbRepereMaxi;
					formSelectManualBarManager.NestdetTable = linearAuto.NestdetTable;
					formSelectManualBarManager.NbSolutionManual = e.NbSolution;
					formSelectManualBarManager.Load();
					DialogResult dialogResult = formSelectManualBarManager.ShowDialog();
					e.Automatic = dialogResult == DialogResult.Retry;
					e.SelectBar = formSelectManualBarManager.SelectedBar;
					e.TimeSecond = formSelectManualBarManager.TimeSecond;
					e.NbSolution = formSelectManualBarManager.NbSolutionManual;
					e.NbRepereMaxi = formSelectManualBarManager.NbRepereMaxi;
					e.PourcentRiblon = formSelectManualBarManager.PercentRiblon;
				}
			});
		}

		/// <summary>
		/// Runs with the chosen solution number as its argument. It switches the form to a marquee
		/// bar and a found-parts counter, then has the collection create that solution's entries in
		/// the cutting view table.
		/// </summary>
		private void bgwCreateBar_DoWork(object sender, DoWorkEventArgs e)
		{
			multiThreading.InvokeMethod(delegate
			{
				form.pgbTime.Visible = true;
			});
			multiThreading.InvokeMethod(delegate
			{
				form.pgbTime.ProgressType = eProgressItemType.Marquee;
			});
			multiThreading.InvokeMethod(delegate
			{
				form.lblBarNotProcessed.Visible = false;
			});
			multiThreading.InvokeMethod(delegate
			{
				form.lblTextSolutionAttente.Visible = false;
			});
			multiThreading.InvokeMethod(delegate
			{
				form.lblTextSolution.Text = Traduction.TradWord("Pièce(s) trouvée(s)");
			});
			multiThreading.InvokeMethod(delegate
			{
				form.lblSolutionFound.Text = nbPartFound.ToString();
			});
			profileAutoCollection.CutPart += profileAutoCollection_CutPart;
			profileAutoCollection.CreateBar += profileAutoCollection_CreateBar;
			profileAutoCollection.CreateSolutionInOptimizeCuttingViewTable(linearAuto, Convert.ToInt32(e.Argument));
		}

		private void algo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error == null)
			{
				try
				{
					// Solution 0 is used unless manual choice is on and HasNotSameSolution lets
					// the user pick another.
					int num = 0;
					if (!e.Cancelled)
					{
						// With NbRepereMaxi at 0, solutions are sorted by priority, passing
						// whether BarWithSamePriority is Not_Last_Bar; otherwise the plain sort is
						// used.
						if (linearAuto.LinearParameter.NbRepereMaxi == 0)
						{
							profileAutoCollection.SortSolutionsByPriority(linearAuto.LinearParameter.BarWithSamePriority == PriorityNesting.Not_Last_Bar);
						}
						else
						{
							profileAutoCollection.SortSolutions();
						}
						if (linearAuto.LinearParameter.ManualChoice && profileAutoCollection.HasNotSameSolution())
						{
							using (FormSelectSolutionManager formSelectSolutionManager = new FormSelectSolutionManager(profileAutoCollection.GetSolutions(), profileAutoCollection))
							{
								formSelectSolutionManager.Load();
								formSelectSolutionManager.TreatmentTable = linearAuto.OptimizecuttingViewTable.TreatmentTable;
								formSelectSolutionManager.ShowDialog();
								num = formSelectSolutionManager.NoSolution;
							}
						}
						algo.ProcessCatalogPart(num);
						// These tables stay in process mode until bgwCreateBar_RunWorkerCompleted
						// calls EndProcess. The return keeps the form open until then.
						linearAuto.NestdetTable.BeginProcess();
						linearAuto.OptimizecuttingViewTable.BeginProcess();
						linearAuto.StockViewTable.BeginProcess();
						form.bgwCreateBar.RunWorkerAsync(num);
						return;
					}
					else
					{
						// Cancel path: removes the entries added before the algorithm ran, then
						// closes the form.
						foreach (OptimizeCutting item in optimizeCuttingRowList)
						{
							linearAuto.OptimizecuttingViewTable.Remove(item);
						}
						profileAutoCollection = null;
					}
					base.Form.DialogResult = DialogResult.OK;
					return;
				}
				catch
				{
					// Any exception while handling the result also closes the form with OK.
					base.Form.DialogResult = DialogResult.OK;
					return;
				}
			}
			// A worker error is shown, then the form closes.
			ElnoRa.MessageBox.Show(e.Error);
			base.Form.DialogResult = DialogResult.OK;
		}

		private void bgwCreateBar_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Ends process mode on the same three tables, detaches the collection's handlers and
			// closes the form.
			linearAuto.NestdetTable.EndProcess();
			linearAuto.OptimizecuttingViewTable.EndProcess();
			linearAuto.StockViewTable.EndProcess();
			profileAutoCollection.CreateBar -= profileAutoCollection_CreateBar;
			profileAutoCollection.CutPart -= profileAutoCollection_CutPart;
			profileAutoCollection = null;
			base.Form.DialogResult = DialogResult.OK;
		}

		private void profileAutoCollection_CreateBar(object sender, EventArgs e)
		{
			// Incremented on the bar-creation thread; the label is updated through InvokeMethod.
			nbPartFound++;
			multiThreading.InvokeMethod((MethodInvoker)delegate
			{
				form.lblSolutionFound.Text = nbPartFound.ToString();
			});
		}

		private void algo_SolutionProcess(object sender, SolutionProcessEventArgs e)
		{
			// Only stored here; RefreshWorker pushes the values to the labels.
			nbSolution = e.NbSolution;
			nbBarNotProcessed = e.NbBarNotProcessed;
		}

		private void profileAutoCollection_CutPart(object sender, CutEventArgs e)
		{
			OnCutPart(e);
		}

		private void OnCutPart(CutEventArgs e)
		{
			if (CutPart != null)
			{
				// Forwarded with this manager as the sender.
				CutPart(this, e);
			}
		}
	}
}
