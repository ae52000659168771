/*
 * Background-worker handlers that apply one bulk action to every row selected in the part grid:
 * converting between plate and flat standard recipes, building plate sub-assemblies, unfolding or
 * folding sub-assemblies, setting nesting shapes or shapes, and revalidating parts. Each handler
 * walks the selection from the last index down to zero and checks the worker's CancellationPending
 * before each row. The call that changes the part view runs on the form's thread through a
 * MultiThreading invoke, and progress is reported only when the whole percentage changes. The
 * handlers share the form's dgvPart selection and partViewTable, and validation also feeds
 * partSelection for a warehouse export after the loop.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Forms.Plm.Plan;
using System.Linq;
using System.Runtime.CompilerServices;
using Jalvavel.Forms;
using ElnoRa.Data;
using NormeLin;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm.Part;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using NormeLin.Plm.PartView;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.PartAction;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.EventClass;
using NormeLin.Base.Company;
using Jalvavel.Forms.Plm.Nesting;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		#region Méthodes générales
		/// <summary>
		/// Acts only when e.Argument is an object array whose first item is a ConvertMode;
		/// otherwise nothing is logged or done. Only PlateToFlatStd and FlatStdToPlate change rows;
		/// any other mode writes the non-FlatStdToPlate log messages and only reports progress.
		/// </summary>
		private void ConvertPartsDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			if (e.Argument is object[] paramTable && paramTable.Length > 0 && paramTable[0] is ConvertMode)
			{
				var mode = (ConvertMode)paramTable[0];
				// Last percentage sent to the worker; starting at 0 means a computed 0 is never
				// reported.
				var temp_0 = 0;

				if (mode == ConvertMode.FlatStdToPlate)
				{
					Log.WriteLog(LogEventType.Information, aps.aicm(110747), aps.aicm(110793));
				}
				else
				{
					Log.WriteLog(LogEventType.Information, aps.aicm(114472), aps.aicm(114437));
				}

				for (int temp_index = this.Form.dgvPart.SelectedRow.Count - 1; temp_index >= 0; temp_index--)
				{
					// Cancellation does not leave the loop: every later pass re-reads the flag and
					// skips its row, so the closing log below is still written.
					bool is_canceled  = ((BackGroundWorkerForm)sender).CancellationPending;

					if (!(is_canceled))
					{
						PartView_Row temp_data = this.Form.dgvPart.SelectedRow[temp_index].DataBoundItem as PartView_Row;
						
						if (mode == ConvertMode.PlateToFlatStd)
						{
							// check if part can has standard recipe
							if (this.partViewTable.CanBuildFlatStd(temp_data))
							{
								// The capability check above runs on the worker thread, while the
								// build itself is marshalled to the form's thread.
								MultiThreading.InvokeMethod(this.Form, delegate ()
								{
									var temp_datasource = this.Form.dgvPart.DataSource as DataViewBinding;
									this.partViewTable.BuildFlatStd(temp_data, FlatStdConverterParams.FromParams());
								});
							}
						}

						else if (mode == ConvertMode.FlatStdToPlate)
						{
							// Check if part can has plate recipe
							if (this.partViewTable.CanBuildPlate(temp_data))
							{
								PartView_BuildPlateParameters temp_param = new PartView_BuildPlateParameters();
								Company_Table temp_bradavanCompanyAutoMark_Options = null;
								temp_param.row = temp_data;

								// Values par default.
								temp_param.location = MarkLocation.TopRight;
								temp_param.edgeGap = 0.5;
								temp_param.toolings = MarkToolings.Tipa | MarkToolings.Tipa2D | MarkToolings.Tipa3D;

								if (temp_bradavanCompanyAutoMark_Options == null)
								{
									// The variable is always null at this point, so the company
									// record is fetched again for each convertible row.
									temp_bradavanCompanyAutoMark_Options = Company_Factory.GetById(CurrentCompany.ID);
								}

								if (temp_bradavanCompanyAutoMark_Options != null && temp_bradavanCompanyAutoMark_Options.Count > 0)
								{
									// Auto-mark options are read from the first company row and
									// picked for this part by its master part state, finished
									// piece state and sub-assembly membership; all three defaults
									// below are then replaced.
									AutoMarkTypeOptions temp_autoMarkOption = AutoMarkOptions.Deserialize(temp_bradavanCompanyAutoMark_Options[0].CPY_AUTO_MARK_OPT.ToString())
																								 .GetOptionsForPart(temp_param.row.GetPartRow().GetMasterPartState(),
																											temp_param.row.GetPartRow().GetFinishedPieceState(),
																											temp_param.row.RowIsPartOfSubAssembly);

									temp_param.location = temp_autoMarkOption.Location;
									temp_param.edgeGap = temp_autoMarkOption.EdgeGap;
									temp_param.toolings = temp_autoMarkOption.GetToolings();
								}															   

								MultiThreading.InvokeMethod(this.Form, delegate ()
								{
									var temp_datasource = this.Form.dgvPart.DataSource as DataViewBinding;
									this.partViewTable.BuildPlate(temp_param, temp_datasource);
								});
							}
						}

						// Progress rises as the index falls and is measured after the row's work.
						// With 4 selected rows, indexes 3, 2, 1, 0 give 25, 50, 75 and 100.
						// Math.Round rounds halves to even, so 1 of 8 gives 12.5, which rounds to
						// 12.
						var temp_1 = 100 - (int)Math.Round(((double)temp_index / (double)this.Form.dgvPart.SelectedRow.Count) * 100d);
						// Reporting only on change avoids a flood of identical reports when many
						// rows round to the same percentage, as with a large selection.
						if (temp_1 != temp_0)
						{
							temp_0 = temp_1;
							((BackGroundWorkerForm)sender).ReportProgress(temp_0);
						}
					}
				}
				// Written whether the loop finished or was cancelled.
				if (mode == ConvertMode.FlatStdToPlate)
				{
					Log.WriteLog(LogEventType.Information, aps.aicm(114455), aps.aicm(110793));
				}
				else
				{
					Log.WriteLog(LogEventType.Information, aps.aicm(114540), aps.aicm(114437));
				}
			}
		}

		private void BuildPlateSubAssemblyDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// A null or non-SubAssemblyOptions argument falls back to the default below.
			SubAssemblyOptions temp_onthefly_options = e.Argument as SubAssemblyOptions;
			
			// With no options passed in, options built from SubAssemblyTool.NONE are used.
			if (temp_onthefly_options == null)
			{
				temp_onthefly_options = SubAssemblyOptions.FromParam(SubAssemblyTool.NONE);
			}
			var temp_0 = 0;
			for (int temp_index = this.Form.dgvPart.SelectedRow.Count - 1; temp_index >= 0; temp_index--)
			{
				bool is_canceled = ((BackGroundWorkerForm)sender).CancellationPending;
				
				if (!(is_canceled))
				{
					PartView_Row temp_data = this.Form.dgvPart.SelectedRow[temp_index].DataBoundItem as PartView_Row;
					
					if (temp_data != null)
					{
						// Only rows that are not themselves sub-assembly rows are candidates;
						// CanBuildPlateSubAssembly then decides per row.
						if (temp_data.RowIsSubAssembly == false)
						{
							if (this.partViewTable.CanBuildPlateSubAssembly(temp_data))
							{
								this.multiThreading.InvokeMethod(delegate ()
								{
									var temp_datasource = this.Form.dgvPart.DataSource as DataViewBinding;
									this.partViewTable.BuildPlateSubAssembly(temp_data, temp_datasource);
								});
							}
						}
					}
					var temp_1 = 100 - (int)Math.Round(((double)temp_index / (double)this.Form.dgvPart.SelectedRow.Count) * 100d);
					if (temp_1 != temp_0)
					{
						temp_0 = temp_1;
						((BackGroundWorkerForm)sender).ReportProgress(temp_0);
					}
				}
			}
		}

		/// <summary>
		/// Same loop as the plate sub-assembly build, but gated by CanUnfoldSubAssembly and calling
		/// UnfoldSubAssembly for each eligible non-sub-assembly row.
		/// </summary>
		private void UnfoldSubAssemblyDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			var temp_0 = 0;
			for (int temp_index = this.Form.dgvPart.SelectedRow.Count - 1; temp_index >= 0; temp_index--)
			{
				bool is_canceled = ((BackGroundWorkerForm)sender).CancellationPending;

				if (!(is_canceled))
				{
					PartView_Row temp_data = this.Form.dgvPart.SelectedRow[temp_index].DataBoundItem as PartView_Row;
					
					if (temp_data != null)
					{
						if (temp_data.RowIsSubAssembly == false)
						{
							if (this.partViewTable.CanUnfoldSubAssembly(temp_data))
							{
								this.multiThreading.InvokeMethod(delegate ()
								{
									DataViewBinding temp_datasource = this.Form.dgvPart.DataSource as DataViewBinding;
									this.partViewTable.UnfoldSubAssembly(temp_data, temp_datasource);
								});
							}
						}
					}
					var temp_1 = 100 - (int)Math.Round(((double)temp_index / (double)this.Form.dgvPart.SelectedRow.Count) * 100d);
					if (temp_1 != temp_0)
					{
						temp_0 = temp_1;
						((BackGroundWorkerForm)sender).ReportProgress(temp_0);
					}
				}
			}
		}

		/// <summary>
		/// Applies the static SetNestingShape to each selected row on the form's thread.
		/// </summary>
		private void SetNestingShapeDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			int tempCounter = 0;
			for (int temp_index = this.Form.dgvPart.SelectedRow.Count - 1; temp_index >= 0; temp_index--)
			{
				bool is_canceled  = ((BackGroundWorkerForm)sender).CancellationPending;

				if (!(is_canceled))
				{
					PartView_Row temp_data = this.Form.dgvPart.SelectedRow[temp_index].DataBoundItem as PartView_Row;
					
					// The null check sits inside the delegate, so every selected row, even one
					// without a PartView_Row, costs a UI-thread invoke.
					this.multiThreading.InvokeMethod(delegate ()
					{
						if (temp_data != null)
						{
							FormGestionAffaireManager.SetNestingShape(temp_data);
						}
					});

					var temp_1 = 100 - (int)Math.Round(((double)temp_index / (double)this.Form.dgvPart.SelectedRow.Count) * 100d);

					if (temp_1 != tempCounter)
					{
						tempCounter = temp_1;
						((BackGroundWorkerForm)sender).ReportProgress(tempCounter);
					}
				}
			}
		}

	    /// <summary>
	    /// Same pattern as the nesting-shape handler, calling the static SetShape for each non-null
	    /// selected row.
	    /// </summary>
	    private void SetShapeDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			var tempCounter = 0;
			for (int temp_index = this.Form.dgvPart.SelectedRow.Count - 1; temp_index >= 0; temp_index--)
			{
				bool is_canceled  = ((BackGroundWorkerForm)sender).CancellationPending;

				if (!(is_canceled))
				{
					PartView_Row temp_data = this.Form.dgvPart.SelectedRow[temp_index].DataBoundItem as PartView_Row;
					
					this.multiThreading.InvokeMethod(delegate ()
					{
						if (temp_data != null)
						{
							FormGestionAffaireManager.SetShape(temp_data);
						}
					});

					var temp_1 = 100 - (int)Math.Round(((double)temp_index / (double)this.Form.dgvPart.SelectedRow.Count) * 100d);

					if (temp_1 != tempCounter)
					{
						tempCounter = temp_1;
						((BackGroundWorkerForm)sender).ReportProgress(tempCounter);
					}
				}
			}
		}

		/// <summary>
		/// The opposite filter to the unfold handler: only rows whose RowIsSubAssembly is true are
		/// folded.
		/// </summary>
		private void FoldSubAssemblyDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			int tempCounter = 0;
			for (int temp_index = this.Form.dgvPart.SelectedRow.Count - 1; temp_index >= 0; temp_index--)
			{
				bool is_canceled  = ((BackGroundWorkerForm)sender).CancellationPending;

				if (!(is_canceled))
				{
					// Re-reads the selection count so an index beyond the current selection is
					// skipped instead of being used as an index.
					if (this.Form.dgvPart.SelectedRow.Count > temp_index)
					{
						PartView_Row row = this.Form.dgvPart.SelectedRow[temp_index].DataBoundItem as PartView_Row;
						
						if (row != null)
						{
							 if (row.RowIsSubAssembly == true)
							{
								this.multiThreading.InvokeMethod(delegate ()
								{
									var temp_datasource = this.Form.dgvPart.DataSource as DataViewBinding;
									this.partViewTable.FoldSubAssembly(row, temp_datasource);
								});
							}
						}
					}

					// Uses the current selection count, so if the selection has shrunk the
					// percentage follows the new count.
					var temp_counter = 100 - (int)Math.Round(((double)temp_index / (double)this.Form.dgvPart.SelectedRow.Count) * 100d);
					if (temp_counter != tempCounter)
					{
						tempCounter = temp_counter;
						((BackGroundWorkerForm)sender).ReportProgress(tempCounter);
					}
				}
			}
		}

		/// <summary>
		/// Revalidates the selected parts that carry a given check code or an import error flag of
		/// 1, refreshes their displayed state, and gathers export requests that are sent in a
		/// single call after the loop.
		/// </summary>
		private void ValidatePartsDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			int temp_0 = 0;
			int temp_flag = 0;
			// Filled only while partSelection holds at least one selected part; that condition is
			// tested again for each row.
			List<UpdateData> bradavan = new List<UpdateData>();

			// We loop in the contract
			for (int temp_index = this.Form.dgvPart.SelectedRow.Count - 1; temp_index >= 0; temp_index--)
				{
					bool is_canceled  = ((BackGroundWorkerForm)sender).CancellationPending;
					
					if (!(is_canceled))
					{
						// We retrieve the selected line 
						PartView_Row row = this.Form.dgvPart.SelectedRow[temp_index].DataBoundItem as PartView_Row;

						// We check whether the row is null or not
						if (row != null)
						{
							// We check if the part is check or whether it has an errored status
							if (row.PCE_CHK.ToString() == aps.aicm(114308) || row.GetPartRow().PCE_ERR_IMP.ToInt32(0) == 1)
							{
								// We recheck if the part is validated or not
								PartCheckState state = Part_Factory.ValidatePart(row.PCE_ID.ToInt32(0), row.GetPartRow().PCE_ERR_IMP.ToInt32(0) == 1);

								// We update the status of the particular part 
								this.multiThreading.InvokeMethod(delegate ()
								{
									PartView_UpdateVerificationPart.UpdateValidationState(row, state);
								});

								// We check if parts are selected
								if (partSelection != null && partSelection.NbPartInSelectPart > 0)
								{
									// Marks the part for export at part level, keyed by its
									// PCE_ID, with 0 when the ID does not convert.
									UpdateData up = new UpdateData();
									up.ID = row.PCE_ID.ToInt32(0);
									up.Level = Level.Part;
									up.NeedExport = true;
									// We add the rows as a list
									bradavan.Add(up);
								}
							}
						}
						// Same percentage formula as the other handlers, for example indexes 1 and
						// 0 of 2 rows give 50 and 100.
						temp_flag = 100 - (int)Math.Round(((double)temp_index / (double)this.Form.dgvPart.SelectedRow.Count) * 100d);

						if (temp_flag != temp_0)
						{
							temp_0 = temp_flag;
							((BackGroundWorkerForm)sender).ReportProgress(temp_0);
						}
					}
				}

			// We export the level (Validated part create the sub level in the warehouse)
			this.multiThreading.InvokeMethod(delegate ()
			{
				// The export runs once after the loop, even after cancellation or with an empty
				// list, as long as partSelection is set.
				if (bradavan != null && this.partSelection != null)
				{
					this.partSelection.ExportListenForExportWarehouse(bradavan);
				}
			});
		}
		#endregion Méthodes générales
	}
}
