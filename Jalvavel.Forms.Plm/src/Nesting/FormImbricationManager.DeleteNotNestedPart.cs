/*
 * Removes parts from the fabrication jobs selected in the MEF grid and keeps the grid in step
 * afterwards. The not-nested command first gathers rows whose MEF_CHK_PROD reads 0 after the open
 * step. It then removes their not-nested parts in one transaction on the main PLM connection.
 * Depending on the button that raised the event, the removed parts go into a job the user picks or
 * into a new job built from a selection. Both commands rerun production progress for the touched
 * MEF ids before committing, then update and refresh rows that GetFabjobRows maps back from ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Tags;
using NormeLin;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Part;
using NormeLin.Base.Enums;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Selection;
using NormeLin.Plm.Ship;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Cn;
using ValvoNia.UI;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.ProgressMonitor;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using NormeLin.Plm.Select_Part;
using Jalvavel.Processes.Plm.Production;
using NormeLin.Plm.Production;
using ProgressBarLevel = NormeLin.Base.Enums.ProgressBarLevel;

namespace Jalvavel.Forms.Plm.Nesting
{
	public sealed partial class FormImbricationManager: FormStandardManager<FormImbrication> 
	{
		private void DeleteNotNestedPart(object sender, EventArgs e)
		{
			// Saved here so the finally block puts the cursor back on every exit path, including
			// the early returns.
			Cursor cursor = base.Form.Cursor;
			try
			{
				base.Form.Cursor = Cursors.WaitCursor;
				// Removed-part tables keyed by source MEF id. The other sets collect ids for
				// progress recalculation, newly created jobs, grid refresh and jobs whose content
				// changed.
				Dictionary<int, System.Data.DataTable> removedPartsByMef = new Dictionary<int, System.Data.DataTable>();
				List<int> progressMefIds = new List<int>();
				HashSet<int> newMefIds = new HashSet<int>();
				HashSet<int> refreshMefIds = new HashSet<int>();
				HashSet<int> changedMefIds = new HashSet<int>();
				// Null means no candidate has been seen yet, and (DrawingStatus)(-1) means the
				// candidates disagree. For example, InForming and Operated both count as Operated
				// and stay common, while Operated plus any other status becomes -1.
				DrawingStatus? commonStatus = default(DrawingStatus?);
				List<Row> candidateRows = new List<Row>();
				if (base.Form.dgvMef.SelectedRow.Count > 0)
				{
					for (int i = base.Form.dgvMef.SelectedRow.Count - 1; i >= 0; i--)
					{
						Fabjob_Row fabjob_Row = base.Form.dgvMef.SelectedRow[i].DataBoundItem as Fabjob_Row;
						// A job with a running process is flagged with MEF_CHK_PROD 2 and pushed
						// through RunMefUpdate. The check below therefore never makes it a
						// candidate.
						if (Processing_Factory.HaveProcess(fabjob_Row.MEF_ID.ToInt32(0), CurrentCompany.ID))
						{
							fabjob_Row.MEF_CHK_PROD = 2;
							this.RunMefUpdate(new List<Fabjob_Row>
							{
								fabjob_Row
							}, true);
						}
						else
						{
							// When the open step succeeds and the row is still attached, its id is
							// queued for refresh. A detached or deleted row is skipped entirely.
							if (this.fabjob_OpenClick(sender, fabjob_Row, false, false))
							{
								if (fabjob_Row == null || fabjob_Row.State == DataRowState.Detached || fabjob_Row.State == DataRowState.Deleted)
								{
									continue;
								}
								refreshMefIds.Add(fabjob_Row.MEF_ID.ToInt32(0));
							}
						}
						if (fabjob_Row != null && fabjob_Row.MEF_CHK_PROD.ToInt32(0) == 0)
						{
							if (Param.DrawingStatus)
							{
								DrawingStatus drawingStatus = fabjob_Row.MEF_STA.ToEnumType<DrawingStatus>();
								// InForming is folded into Operated so the two compare as the same
								// status.
								if (drawingStatus == DrawingStatus.InForming)
								{
									drawingStatus = DrawingStatus.Operated;
								}
								if (!commonStatus.HasValue)
								{
									commonStatus = new DrawingStatus?(drawingStatus);
								}
								else if (commonStatus.GetValueOrDefault() != (DrawingStatus)(-1))
								{
									if (commonStatus.GetValueOrDefault() != drawingStatus)
									{
										commonStatus = new DrawingStatus?((DrawingStatus)(-1));
									}
								}
							}
							candidateRows.Add(fabjob_Row);
						}
					}
					if (candidateRows.Count > 0)
					{
						if (Param.DrawingStatus)
						{
							// With the drawing-status parameter on, mixed statuses end the command
							// before anything is removed.
							if (commonStatus == null || (int)commonStatus.Value == -1) return;
						}
						ConnectionFlavorBase connectionFlavor = ConnexionManager.PlmMain;
						bool partsRemoved = false;
						using (DbTransactionManager dbTransactionManager = new DbTransactionManager(new ConnectionFlavorBase[]
						{
							connectionFlavor
						}))
						{
							foreach (Fabjob_Row candidateRow in candidateRows)
							{
								int mefId = candidateRow.MEF_ID.ToInt32(0);
								// The returned table holds the removed part rows. An empty table
								// is still stored below, so its id reaches the target-job query
								// but adds no parts.
								System.Data.DataTable removedParts = Fabdet_Factory.RemoveNotNestedPart(mefId, connectionFlavor);
								if (removedParts.Rows.Count > 0)
								{
									partsRemoved = true;
									changedMefIds.Add(mefId);
									progressMefIds.Add(mefId);
								}
								removedPartsByMef.Add(mefId, removedParts);
							}
							if (partsRemoved)
							{
								// The sender decides where removed parts go. Any other sender only
								// removes them and recalculates progress.
								if (sender == base.Form.btnDeletePartNotNestedAddToExistingMef)
								{
									using (FormSelectFabjobManager formSelectFabjobManager = new FormSelectFabjobManager(Fabjob_Factory.GetQueryFabjobWithStatus(removedPartsByMef.Keys.ToArray<int>(), commonStatus)))
									{
										formSelectFabjobManager.Load();
										// Cancelling, or a non-positive id, returns before Commit
										// is reached.
										if (formSelectFabjobManager.ShowDialog() != DialogResult.OK || formSelectFabjobManager.SelectedMefId <= 0)
										{
											return;
										}
										changedMefIds.Add(formSelectFabjobManager.SelectedMefId);
										Fabdet_Table fabdet_Table = Fabdet_Factory.GetByMefId(formSelectFabjobManager.SelectedMefId);
										Nestdet_Table nestdet_Table = null;
										// Supplies the table that the new Fabdet rows are created
										// against.
										Fabdet_Table templateFabdetTable = Fabdet_Factory.GetById(-1);
										progressMefIds.Add(formSelectFabjobManager.SelectedMefId);
										foreach (KeyValuePair<int, System.Data.DataTable> keyValuePair in removedPartsByMef)
										{
											foreach (DataRow dataRow in keyValuePair.Value.Rows)
											{
												// The removed quantity, read from SLC_QTY, becomes
												// the job quantity LMF_QTY.
												Fabdet_Row row = new Fabdet_Row((System.Data.DataTable)templateFabdetTable.GetTable())
												{
													ASS_ID = dataRow[PlmCols.ASSEMBLY_ID],
													DWG_ID = dataRow[PlmCols.DWG_ID],
													KEYRI_ID = dataRow[PlmCols.KEYRI_ID],
													KEYDI_ID = dataRow[PlmCols.KEYDI_ID],
													LAN_ID = dataRow[PlmCols.LAN_ID],
													LMF_QTY = dataRow[PlmCols.SLC_QTY],
													PCE_ID = dataRow[PlmCols.PCE_ID]
												};
												// nestdet_Table is passed by ref, and it is saved
												// below only if this call assigned it.
												Fabdet_Factory.AddToFabjob(formSelectFabjobManager.SelectedMefId, fabdet_Table, row, ref nestdet_Table, null, false);
											}
										}
										SP_Database sp_Database = new SP_Database(dbTransactionManager);
										sp_Database.Add(fabdet_Table);
										if (nestdet_Table != null)
										{
											sp_Database.Add(nestdet_Table);
										}
										// Runs after the last table is saved, once the target
										// job's Fabdet rows are in place.
										sp_Database.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandUpdateNestdetForMef(formSelectFabjobManager.SelectedMefId, CurrentCompany.ID, -1));
										sp_Database.Save((IDataBaseInvoker)null);
									}
								}
								if (sender == base.Form.btnDeletePartNotNestedAddToNewMef)
								{
									// The selection is saved first so that its SLC_ID exists for
									// the part rows built below.
									Selection_Table selection_Table = Selection_Factory.GetById(-1);
									Selection_Row selection_Row = new Selection_Row((System.Data.DataTable)selection_Table.GetTable());
									selection_Table.NewRow(selection_Row);
									selection_Table.FactorySave(true);
									Select_Part_Table select_Part_Table = Select_Part_Factory.GetEmpty();
									foreach (KeyValuePair<int, System.Data.DataTable> removedEntry in removedPartsByMef)
									{
										foreach (DataRow removedRow in removedEntry.Value.Rows)
										{
											object lanId = DBNull.Value;
											object keydiId = DBNull.Value;
											object keyriId = DBNull.Value;
											// Phase and GUID keys take part in the lookup only
											// when their parameters are on. Otherwise DBNull is
											// passed, so rows that differ only in those keys can
											// merge.
											if (Param.bPhase)
											{
												lanId = removedRow[PlmCols.LAN_ID];
											}
											if (Param.GestionGuid)
											{
												keydiId = removedRow[PlmCols.KEYDI_ID];
												keyriId = removedRow[PlmCols.KEYRI_ID];
											}
											Select_Part_Row select_Part_Row = select_Part_Table.FindByDwgAssPceJob(removedRow[PlmCols.DWG_ID].ToInt32(0), removedRow[PlmCols.ASSEMBLY_ID].ToInt32(0), removedRow[PlmCols.PCE_ID].ToInt32(0), lanId, keydiId, keyriId);
											if (select_Part_Row == null)
											{
												select_Part_Row = new Select_Part_Row((System.Data.DataTable)select_Part_Table.GetTable());
												select_Part_Row.SLC_ID = selection_Row.SLC_ID;
												select_Part_Row.ASS_ID = removedRow[PlmCols.ASSEMBLY_ID];
												select_Part_Row.DWG_ID = removedRow[PlmCols.DWG_ID];
												select_Part_Row.PCE_ID = removedRow[PlmCols.PCE_ID];
												select_Part_Row.LAN_ID = removedRow[PlmCols.LAN_ID];
												select_Part_Row.SLC_QTY = removedRow[PlmCols.SLC_QTY];
												select_Part_Row.KEYDI_ID = removedRow[PlmCols.KEYDI_ID];
												select_Part_Row.KEYRI_ID = removedRow[PlmCols.KEYRI_ID];
												select_Part_Row.PRE_ID = removedRow[PlmCols.PRE_ID];
												select_Part_Row.BOO_ACT = 1;
												select_Part_Table.NewRow(select_Part_Row);
											}
											else if (select_Part_Row.KEYDI_ID.IsNullOrDbNull() || select_Part_Row.KEYDI_ID.ToInt32(0) == -1)
											{
												select_Part_Row.SLC_QTY = select_Part_Row.SLC_QTY.ToInt32(0) + removedRow[PlmCols.SLC_QTY].ToInt32(0);
											}
										}
									}
									select_Part_Table.FactorySave(true);
									// A non-positive result throws an ApplicationException. The
									// SqlException handler does not catch it, so it propagates
									// after the cursor is restored.
									int newMefId = Select_Part_Factory.SelectToMef(selection_Row.SLC_ID.ToInt32(-1), null);
									if (newMefId <= 0)
									{
										throw new ApplicationException("Echec d'ajout de la pièce a une section");
									}
									newMefIds.Add(newMefId);
								}
								// Recalculates progress for the source jobs that lost parts and,
								// in the existing-job case, for the chosen target.
								new CalcProdProgress(ProgressBarLevel.Mef, null)
								{
									BradavanId = progressMefIds
								}.Run();
								dbTransactionManager.Commit();
							}
						}
						// The steps from here run after the transaction is closed.
						refreshMefIds.UnionWith(changedMefIds);
						if (newMefIds != null && newMefIds.Count > 0)
						{
							// The MEF ids of any rows returned here join the refresh set.
							Fabjob_Row[] exportedFabjobs = this.aadf(newMefIds, false);
							if (exportedFabjobs != null)
							{
								refreshMefIds.UnionWith(from fabJob in exportedFabjobs
									select fabJob.MEF_ID.ToInt32(0));
							}
						}
						if (changedMefIds != null && changedMefIds.Count > 0)
						{
							var bradavanFabjobToExport = GetFabjobRows(changedMefIds);
							if (bradavanFabjobToExport.Count > 0)
							{
								aadh(bradavanFabjobToExport, false);
								foreach (var fabjobToExport in bradavanFabjobToExport)
								{
									// Changed rows not marked as deleted get MEF_USI 1,
									// MEF_CHK_PROD 2 and NES_CTRL 1 before RunMefUpdate writes
									// them.
									if (!fabjobToExport.IsDelete)
									{
										fabjobToExport.MEF_USI = 1;
										fabjobToExport.MEF_CHK_PROD = 2;
										fabjobToExport.NES_CTRL = 1;
									}
								}
								this.RunMefUpdate(bradavanFabjobToExport, true);
							}
						}
						if (refreshMefIds != null && refreshMefIds.Count > 0)
						{
							var refreshFabjobs = this.GetFabjobRows(refreshMefIds);
							if (refreshFabjobs != null && refreshFabjobs.Count > 0)
							{
								this.aadh(refreshFabjobs, true);
							}
							this.aaah();
						}
					}
				}
			}
			catch (SqlException ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
			finally
			{
				 base.Form.Cursor = cursor;
			}
		}

		/// <summary>
		/// Looks up each id by primary key in fabjobTable and keeps input order. Ids not loaded are
		/// skipped, and a repeated id would give a repeated row.
		/// </summary>
		private List<Fabjob_Row> GetFabjobRows(IEnumerable<int> mefIds)
		{
			List<Fabjob_Row> list = new List<Fabjob_Row>();
			foreach (int key in mefIds)
			{
				var fabjob_Row = fabjobTable.FindPrimaryKey(key);
				if (fabjob_Row != null)
				{
					list.Add(fabjob_Row);
				}
			}
			return list;
		}

		/// <summary>
		/// Works like the not-nested command but takes no drawing-status check and has no
		/// destination for removed parts. It also recalculates progress and refreshes every cleaned
		/// job, whether or not anything was removed.
		/// </summary>
		private void DeleteNotExportedPart(object sender, EventArgs e)
		{
			Cursor cursor = base.Form.Cursor;
			try
			{
				base.Form.Cursor = Cursors.WaitCursor;
				List<Fabjob_Row> fabjobsToClean = new List<Fabjob_Row>();
				if (base.Form.dgvMef.SelectedRow.Count > 0)
				{
					for (int i = base.Form.dgvMef.SelectedRow.Count - 1; i >= 0; i--)
					{
						Fabjob_Row fabjob_Row = base.Form.dgvMef.SelectedRow[i].DataBoundItem as Fabjob_Row;
						// The open step's result is ignored. Only the row's MEF_CHK_PROD after it
						// decides whether the job is cleaned.
						this.fabjob_OpenClick(sender, fabjob_Row, true, false);
						if (fabjob_Row != null)
						{
							if (fabjob_Row.MEF_CHK_PROD.ToInt32(0) == 0)
							{
								fabjobsToClean.Add(fabjob_Row);
							}
						}
					}
					if (fabjobsToClean.Count > 0)
					{
						ConnectionFlavorBase connectionFlavor = ConnexionManager.PlmMain;
						using (DbTransactionManager dbTransactionManager = new DbTransactionManager(new ConnectionFlavorBase[]
						{
							connectionFlavor
						}))
						{
							List<int> mefIds = new List<int>();
							foreach (Fabjob_Row fabjobToClean in fabjobsToClean)
							{
								// The removal's return value is not used, so every cleaned id goes
								// to the progress recalculation.
								Fabdet_Factory.RemoveNotExportedPart(fabjobToClean.MEF_ID.ToInt32(0), connectionFlavor);
								mefIds.Add(fabjobToClean.MEF_ID.ToInt32(0));
							}
							new CalcProdProgress(ProgressBarLevel.Mef, null)
							{
								BradavanId = mefIds
							}.Run();
							dbTransactionManager.Commit();
						}
						// Runs after the transaction has been committed and disposed.
						this.aadh(fabjobsToClean, true);
						this.aaah();
					}
				}
			}
			catch (SqlException ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
			finally
			{
				base.Form.Cursor = cursor;
			}
		}
	}
}
