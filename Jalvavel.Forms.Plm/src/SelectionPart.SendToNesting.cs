/*
 * SendToNesting takes the part rows of the current selection through tooling assignment, an
 * optional profile-group check and a MEF quantity check, then into cutting optimisation, CAM
 * building and export. When select-all is checked, rows outside the filtered tableResult are taken
 * out of lastTableResult for the run and appended again at the end. Control then passes from
 * OptimizeCutting, directly or through OptimizeCuttingEnded, to StartExport, which runs
 * backgroundWorker (BuildWorker_DoWork, then BuildWorker_RunWorkerCompleted) or calls
 * OnSelectionValidated directly. The methods share the job id in sLength, the nesting id in sWidth
 * and the isUpdating flag across calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Selection;
using NormeLin.Plm.Select_Part;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Plm;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.SelectPart;
using ElnoRa;
using ElnoRa.Graphics;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.Base.Log;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using ProgressChangedEventArgs = System.ComponentModel.ProgressChangedEventArgs;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Partie de l'IHM 
    /// </summary>
    public partial class SelectionPart : SpUserControl
    {
		#region Implémentation des méthodes privées

		/// <summary>
		/// Does nothing when lastTableResult is empty, and nothing when select-all is checked but
		/// the filtered tableResult is empty.
		/// </summary>
		private void SendToNesting()
		{
			if (this.lastTableResult.Count > 0)
			{
				bool cancel = false;
				List<int> removedIndexes = new List<int>();
				List<Select_Part_Row> removedRows = new List<Select_Part_Row>();
				if (this.ckbSelectAll.Checked)
				{
					if (this.tableResult.Count <= 0)
					{
						return;
					}
					foreach (Select_Part_Row row in this.lastTableResult)
					{
						if (this.tableResult.Contains(row))
						{
							// Rows that pass the filter are marked active with BOO_ACT = 1 before
							// the rest of the steps run.
							row.BOO_ACT = 1;
						}
						else
						{
							// Removal is deferred because changing lastTableResult while the foreach walks it
							// would throw. A copy is kept so the row can be put back at the end.
							removedIndexes.Add(this.lastTableResult.IndexOf(row));
							removedRows.Add(this.CopyRow(row));
						}
					}
					// Indexes are removed from last to first so each removal leaves the earlier
					// indexes valid: with [1, 3], removing 3 and then 1 works, while removing 1
					// first would move the second row to index 2.
					for (int i = removedIndexes.Count - 1; i >= 0; i--)
					{
						this.lastTableResult.RemoveAt(removedIndexes[i]);
					}
					this.lastTableResult.FactorySave(true);
				}
				cancel = false;
				
				List<int> selectionIds = new List<int>
				{
					this.selectionRow.SLC_ID.ToInt32(0)
				};
				// Tooling assignment runs for the single selection id before the profile and MEF
				// checks.
				this.affectToolingsProcess.Run(new AffectToolingsArgs(Jalvavel.Global.Settings.中文(82024), Jalvavel.Global.Settings.中文(82036), selectionIds, null));
                // The profile-group check runs only when one of the machining flags is set;
                // UsinageAssemblage counts when it is above zero.
                if (UsinageStandard == true ||  UsinageFinition == true || UsinageTraitement == true || UsinageAssemblage > 0)
                {
                    CheckProfileGroup r = new CheckProfileGroup(Jalvavel.Global.Settings.中文(82024), Jalvavel.Global.Settings.中文(82036), selectionIds, null);
                    // The process form is disposed when the using block ends, and the
                    // CheckProfileGroup instance is disposed separately after it.
                    using (FormProcess formProcess = new FormProcess(r, false, true, false, false))
                    {
                        formProcess.RunWorkerAsync();
                    }
                    r.Dispose();
                }
				// The MEF quantity check runs only when one of these buttons is checked.
				// Otherwise, if an earlier check set isUpdating, every row's MaxQty and MefQty go
				// back to -1 and the flag is cleared.
				if (this.btnOptions.Checked || this.btnAdd.Checked || this.btnRemove.Checked || this.btnCancelCam.Checked || this.btnBuildCam.Checked)
				{
					DataTable mefQtyTable = NormeLin.Plm.Select_Part.Select_Part_Factory.GetMefQtyTable(this.selectionRow.SLC_ID.ToInt32(-1), Param.MefCheckingMode);
					for (int j = 0; j < mefQtyTable.Rows.Count; j++)
					{
						DataRow mefRow = mefQtyTable.Rows[j];
						// The filter is built from four columns of the MEF row and picks out the
						// matching rows of lastTableResult.
						string constraint = string.Format(Jalvavel.Global.Settings.中文(82009), new object[]
						{
							mefRow[Jalvavel.Global.Settings.中文(85832)],
							mefRow[Jalvavel.Global.Settings.中文(85839)],
							mefRow[Jalvavel.Global.Settings.中文(85931)],
							mefRow[Jalvavel.Global.Settings.中文(85682)]
						});
						DataRow[] rows = this.lastTableResult.SelectDataRows(constraint);
						if (rows != null)
						{
							for (int k = 0; k < rows.Length; k++)
							{
								Select_Part_Row partRow = rows[k].ToSpRow<Select_Part_Row>();
								if (partRow != null)
								{
									partRow.MaxQty = mefRow[Jalvavel.Global.Settings.中文(85689)].ToInt32(-1);
									partRow.MefQty = mefRow[Jalvavel.Global.Settings.中文(85633)].ToInt32(-1);
									// Any row that cannot be inserted sets cancel, which makes the
									// quantity dialog appear further down.
									if (partRow.CanNotInsertInMef)
									{
										cancel = true;
										// Example: SLC_QTY 5, MaxQty 5, MefQty 3 adds a copy with
										// SLC_QTY 2, MefQty 3, MaxQty 5, and leaves this row with
										// SLC_QTY 3 and MefQty and MaxQty both 3.
										if (partRow.MaxQty - partRow.MefQty > 0)
										{
											Select_Part_Row remainingRow = this.CopyRow(partRow);
											remainingRow.SLC_QTY = partRow.MaxQty - partRow.MefQty;
											remainingRow.MefQty = partRow.MefQty;
											remainingRow.MaxQty = partRow.MaxQty;
											this.lastTableResult.NewRow(remainingRow);
											partRow.SLC_QTY = partRow.SLC_QTY.ToInt32(0) - remainingRow.SLC_QTY.ToInt32(0);
											partRow.MefQty = partRow.SLC_QTY.ToInt32(0);
											partRow.MaxQty = partRow.MefQty;
											// For parts with an internal GUID the remaining
											// quantity is split into rows of one. Example:
											// quantity 3 sets this row to 1 and adds two copies,
											// because the loop starts at 1 and the original row
											// counts as the first unit.
											if (partRow.SLC_QTY.ToInt32(0) > 0 && partRow.PartHasInternalGuid)
											{
												int quantity = partRow.SLC_QTY.ToInt32(0);
												partRow.SLC_QTY = 1;
												for (int unit = 1; unit < quantity; unit++)
												{
													Select_Part_Row unitRow = this.CopyRow(partRow);
													unitRow.SLC_QTY = 1;
													unitRow.MaxQty = partRow.MaxQty;
													unitRow.MefQty = partRow.MefQty;
													this.lastTableResult.NewRow(unitRow);
												}
											}
											this.isInitialized = true;
										}
										else
										{
											partRow.SLC_QTY = partRow.SLC_QTY;
										}
									}
								}
							}
						}
					}
					this.gcPart.Refresh();
					// Records that quantities were written, so a later call without these buttons
					// checked resets them to -1.
					this.isUpdating = true;
					if (cancel)
					{
						this.lastTableResult.FactorySave(true);
						// Property-change notifications are off while the dialog edits the table,
						// and are then set back to whatever they were before.
						bool raisePropertyChanged = this.lastTableResult.bRaisePropertyChanged;
						this.lastTableResult.bRaisePropertyChanged = false;
						FormCheckMebQuantityManager formCheckMebQuantityManager = new FormCheckMebQuantityManager(this.selectionRow.SLC_ID.ToInt32(-1), this.lastTableResult, Param.MefCheckingMode);
						formCheckMebQuantityManager.Load();
						// Only a Cancel result keeps cancel set. Any other result clears it and
						// lets the send go on.
						cancel = (formCheckMebQuantityManager.ShowDialog() == DialogResult.Cancel);
						formCheckMebQuantityManager.Dispose();
						this.lastTableResult.bRaisePropertyChanged = raisePropertyChanged;
					}
				}
				else if (this.isUpdating)
				{
					for (int l = 0; l < this.lastTableResult.Count; l++)
					{
						Select_Part_Row resetRow = this.lastTableResult[l];
						if (resetRow != null)
						{
							resetRow.MaxQty = -1;
							resetRow.MefQty = -1;
						}
					}
					this.isUpdating = false;
				}
				// Nothing goes on to optimisation or export when the dialog was cancelled or the
				// table is empty.
				if (!cancel && this.lastTableResult.Count > 0)
				{
					if (Param.GestionGuid)
					{
						// The GUID process runs only when GUID management is on and
						// ManageInternalGuid returns true.
						if (this.lastTableResult.ManageInternalGuid())
						{
							SelectPartGuidProcess selectPartGuidProcess = new SelectPartGuidProcess();
							SelectPartGuidProcessArgs args = new SelectPartGuidProcessArgs((int)this.selectionRow.SLC_ID, this.lastTableResult, this.filtreSelection.PceNotInMef == 1);
							selectPartGuidProcess.Run(args);
						}
					}
					// -1 means no cutting job. A job is only created when btnAdd, btnRemove and btnCancelCam are all
					// unchecked. A negative id shows a warning, and OptimizeCutting then goes
					// straight to export because it needs a positive id.
					this.sLength = -1;
					if (!this.btnAdd.Checked && !this.btnRemove.Checked && !this.btnCancelCam.Checked)
					{
						this.sLength = NormeLin.Plm.Select_Part.Select_Part_Factory.SelectToMef(this.selectionRow.SLC_ID.ToInt32(-1), null);
						if (this.sLength < 0)
						{
							ElnoRa.MessageBox.Show(Traduction.TradWord(Jalvavel.Global.Settings.中文(85645)), Traduction.TradWord(Jalvavel.Global.Settings.中文(85736)), SP_Message_Image.Warning);
						}
					}
					this.OptimizeCutting();
				}
				// The removed rows are put back whether or not the send went ahead. Their copies
				// are appended at the end of the table rather than at their old positions.
				if (removedIndexes.Count != 0)
				{
					foreach (Select_Part_Row removedRow in removedRows)
					{
						this.lastTableResult.Add(removedRow);
					}
					this.lastTableResult.FactorySave(true);
					this.gcPart.Refresh();
				}
			}
		}

		/// <summary>
		/// Builds a new row on lastTableResult's table with the listed fields copied. SLC_QTY,
		/// MaxQty and MefQty are not among them, and the splitting code sets them on each copy.
		/// </summary>
		private Select_Part_Row CopyRow(Select_Part_Row source)
		{
			return new Select_Part_Row(this.lastTableResult.GetTable())
			{
				SLC_ID = source.SLC_ID,
				DWG_ID = source.DWG_ID,
				ASS_ID = source.ASS_ID,
				PCE_ID = source.PCE_ID,
				SLC_WGT = source.SLC_WGT,
				KEYDI_ID = source.KEYDI_ID,
				LAN_ID = source.LAN_ID,
				PRE_ID = source.PRE_ID,
				PRE_NAM = source.PRE_NAM,
				Unite = source.Unite,
				COM_NAM = source.COM_NAM,
				COM_STD = source.COM_STD,
				JOB_NAM = source.JOB_NAM,
				JOB_STATUS = source.JOB_STATUS,
				DWG_NAM = source.DWG_NAM,
				ASS_NAM = source.ASS_NAM,
				KEYDG_GUID_INT = source.KEYDG_GUID_INT,
				KEYD_QTY = source.KEYD_QTY,
				PCE_NAM = source.PCE_NAM,
				PRF_NAM = source.PRF_NAM,
				KEYR_QTY = source.KEYR_QTY,
				PCE_LEN = source.PCE_LEN,
				PCE_WDT = source.PCE_WDT,
				TRT_NOM = source.TRT_NOM,
				MAT_NAM = source.MAT_NAM,
				PNT_NOM = source.PNT_NOM,
				GRP_NAM = source.GRP_NAM,
				PCE_DES = source.PCE_DES,
				PCE_CAM = source.PCE_CAM,
				BOO_ACT = source.BOO_ACT,
				PCE_CMT1 = source.PCE_CMT1,
				PCE_CMT2 = source.PCE_CMT2,
				PCE_CMT3 = source.PCE_CMT3,
				PRD_ID = source.PRD_ID,
				Poids = source.Poids,
				Surface = source.Surface,
				PCE_BOO_GUID = source.PCE_BOO_GUID
			};
		}

		/// <summary>
		/// The optimisation event is raised only with btnRemove checked and a positive job id, and
		/// export then waits for ActionEnded. When called from SendToNesting with btnRemove
		/// checked, SelectToMef was skipped and sLength is -1, so this path goes directly to
		/// StartExport.
		/// </summary>
		private void OptimizeCutting()
		{
			if (this.btnRemove.Checked && this.sLength > 0)
			{
				MefActionEventArgs mefActionEventArgs = new MefActionEventArgs(this.sLength, Param.MefNamePrefix + this.selectionRow.SLC_ID.ToString());
				mefActionEventArgs.ActionEnded += new EventHandler(this.OptimizeCuttingEnded);
				this.OnStartOptimizeCutting(mefActionEventArgs);
				return;
			}
			this.StartExport();
		}

		private void OptimizeCuttingEnded(object sender, EventArgs e)
		{
			// Looks up the nestings of the job in sLength and takes the first one's value as the
			// nesting id that StartExport passes in NestingIdList.
			Nesting_Table byMefIdSansProvisoire = Nesting_Factory.GetByMefIdSansProvisoire(this.sLength);
			if (byMefIdSansProvisoire.Count > 0)
			{
				// sWidth keeps its previous value when no nesting is found for the job.
				this.sWidth = Convert.ToInt32(byMefIdSansProvisoire[0][Jalvavel.Global.Settings.中文(85213)]);
			}
			this.StartExport();
		}

		/// <summary>
		/// With neither btnBuildCam nor btnTools checked, no build runs and the selection is
		/// validated at once with no export manager.
		/// </summary>
		private void StartExport()
		{
			ExportSelectManager exportSelectManager = null;
			if (this.btnBuildCam.Checked || this.btnTools.Checked)
			{
				// exportSelectManager stays null when only btnTools is checked, so the worker only
				// builds.
				this.OnStartBuildCam();
				if (this.btnBuildCam.Checked)
				{
					SelectionPart.eh exportContext = new SelectionPart.eh();
					exportContext.defaultExportParams = new DefaultExportParameters
					{
						SelectionId = (int)this.selectionRow.SLC_ID,
						NestingIdList = new List<int> { this.sWidth }
					};
					// While isBuildingCam is set, only CamSelect links are exported. Otherwise
					// isCancelling is passed and both Cam and CamSelect links are used.
					if (this.isBuildingCam)
					{
						exportSelectManager = new ExportSelectManager(exportContext.defaultExportParams, LinkType.CamSelect);
					}
					else
					{
						exportSelectManager = new ExportSelectManager(exportContext.defaultExportParams, this.isCancelling, new LinkType[]
						{
							LinkType.Cam,
							LinkType.CamSelect
						});
					}
					// The Exported handler is attached before Load.
					exportSelectManager.Exported += exportContext.fsj;
					exportSelectManager.Load();
				}
				this.backgroundWorker.RunWorkerAsync(exportSelectManager);
				return;
			}
			this.OnSelectionValidated(null);
		}

		/// <summary>
		/// Runs on the worker thread.
		/// </summary>
		private void BuildWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			SelectionPart.ei exportContext = new SelectionPart.ei();
			// The thread's culture is set so that code running on the worker uses the application
			// culture.
			Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
			exportContext.exportSelect = (e.Argument as ExportSelectManager);
			NormeLin.Plm.CamBuild.CamBuilder camBuilder = this.CreateCamBuilder();
			camBuilder.ProgressChanged += this.Process_ProgressChanged;
			// The second argument is true when there is no job id. CreateCamBuilder makes the same
			// choice from the same value.
			camBuilder.Build(false, this.sLength < 0);
			camBuilder.ProgressChanged -= this.Process_ProgressChanged;
			// sLength is reset after the build so the next run does not reuse this job id.
			this.sLength = -1;
			if (this.btnBuildCam.Checked && exportContext.exportSelect != null)
			{
				// With exactly one link row, the export runs on the worker and fsk is then invoked
				// on the control's thread. With more than one, the manager is returned in Result
				// for the completion handler. With none, Result stays null.
				if (exportContext.exportSelect.BradavanLinkRow.Count == 1)
				{
					exportContext.exportSelect.ExportList(new ExportThreadingManager(this.backgroundWorker, this));
					InvokeExtensions.InvokeMethod(this, new MethodInvoker(exportContext.fsk));
					exportContext.exportSelect = null;
				}
				else if (exportContext.exportSelect.BradavanLinkRow.Count > 1)
				{
					e.Result = exportContext.exportSelect;
				}
			}
		}

		private void BuildWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Reports 100% progress, then validates the selection with the manager returned by the
			// worker, or with null.
			this.Process_ProgressChanged(this, new ProgressChangedEventArgs(100, Jalvavel.Global.Settings.中文(84790)));
			this.OnSelectionValidated(e.Result as ExportSelectManager);
		}

		private NormeLin.Plm.CamBuild.CamBuilder CreateCamBuilder()
		{
			// A job id of zero or more gives a job builder, and Bar follows btnRemove. A negative
			// id builds from the selection instead.
			if (this.sLength >= 0)
			{
				return new CamBuilderFabricationJob(this.sLength)
				{
					Bar = this.btnRemove.Checked
				};
			}
			return new CamBuilderSelect((int)this.selectionRow.SLC_ID, false);
		}

		#endregion

	}
}
