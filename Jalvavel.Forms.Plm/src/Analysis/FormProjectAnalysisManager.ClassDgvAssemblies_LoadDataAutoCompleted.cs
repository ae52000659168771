/*
 * These are the event handlers behind the project analysis form's auto-loading grids: assemblies,
 * operations feedback, receptions and stock tracking, plus the information panels and the info tab
 * strip. Most grids follow a begin, loading, completed cycle. The begin handler calls
 * OperationUpdate. The loading handler builds a table from the selected ProjectAnalysisFilter,
 * _analysisFilterObj or _prjId and puts it in e.DataSource. The completed handler ends, updates or
 * cancels the operation. Fields such as _operationTable, _castingRow and _rProject carry data from
 * these handlers to the changed, refresh and show-details methods.
 */
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Operation;
using NormeLin.Plm;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Analysis.AssemblyAnalysis;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.Analysis.CastingItems;
using NormeLin.Plm.Analysis.ProjectBarAnalysis;
using NormeLin.Plm.Analysis.ProjectPartAnalysis;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis;
using Jalvavel.Processes.Plm.Stock;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Analysis
{
	public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
	{
		/// <summary>
		/// Cancels the operation on a load error or on a missing table, and reports progress for a
		/// loaded AssemblyAnalysis_Table.
		/// </summary>
		private void ClassDgvAssemblies_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			bool flag = e.Error != null;
			if (flag)
			{
				this.OperationCancel();
				ElnoRa.Data.MessageBox.Show(e.Error);
			}
			else
			{
				// The as cast gives null for a null data source or any other type, and that case
				// takes the cancel branch below.
				AssemblyAnalysis_Table assemblyAnalysis_Table = e.DataSource as AssemblyAnalysis_Table;
				bool flag2 = assemblyAnalysis_Table != null;
				if (flag2)
				{
					bool flag3 = this.ProgressMonitorManager != null;
					if (flag3)
					{
						this.ProgressMonitorManager.SetProgress(assemblyAnalysis_Table, false);
					}
				}
				else
				{
					this.OperationCancel();
				}
			}
			// These closing steps run whatever the outcome, even after a cancel:
			// assemblies-changed is invoked through the form, the parts binding current item is
			// reset, and the grid is repainted.
			this.OperationUpdate();
			InvokeExtensions.InvokeMethod(base.Form, new MethodInvoker(this.ClassAssemblies_Changed));
			base.Form.bsParts.ResetCurrentItem();
			this.OperationEnd();
			base.Form.dgvAssemblies.Refresh();
		}

		/// <summary>
		/// Shows negative values in the Real column as "----". For example, -1 is displayed as
		/// "----", while 0 and 2.5 display unchanged because the test is &gt;= 0.
		/// </summary>
		private void ClassDgvAssemblies_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			bool flag = e.ColumnIndex == base.Form.dgvAssemblies.Columns["Real"].Index;
			if (flag)
			{
				// Row indexes at or past the row count, and negative header indexes, are skipped
				// before the cell value is read.
				bool flag2 = e.RowIndex >= base.Form.dgvAssemblies.Rows.Count;
				if (!flag2)
				{
					bool flag3 = e.RowIndex < 0;
					if (!flag3)
					{
						bool flag4 = base.Form.dgvAssemblies.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToDouble() >= 0.0;
						if (!flag4)
						{
							e.Value = "----";
						}
					}
				}
			}
		}

		private void ClassDgvOperationsFeedback_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			this.OperationUpdate();
		}

		private void ClassDgvOperationsFeedback_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			Operation_Table operation_Table = null;
			switch (this.SelectedProjectAnalysisFilter)
			{
			// Project, All and any unlisted filter use the project query with the multiple ids;
			// the phase and job queries take _analysisFilterObj itself.
			default:
				operation_Table = FeedbackFbkCsl_Factory.GetOperationsFeedbackForProject(this._analysisFilterObj.MultipleIds);
				break;
			case ProjectAnalysisFilter.Contract:
				operation_Table = FeedbackFbkCsl_Factory.GetOperationsFeedbackForContract(this._analysisFilterObj.MultipleIds);
				break;
			case ProjectAnalysisFilter.Phase:
				operation_Table = FeedbackFbkCsl_Factory.GetOperationsFeedbackForPhase(this._analysisFilterObj);
				break;
			case ProjectAnalysisFilter.Job:
				operation_Table = FeedbackFbkCsl_Factory.GetOperationsFeedbackForJob(this._analysisFilterObj);
				break;
			}
			// The table is only handed over here; the completed handler stores it in
			// _operationTable.
			e.DataSource = operation_Table;
		}

		private void ClassDgvOperationsFeedback_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			bool flag = e.Error != null;
			if (flag)
			{
				this.OperationCancel();
				ElnoRa.Data.MessageBox.Show(e.Error);
			}
			else
			{
				// The as cast stores null when the data source is not an Operation_Table, so a
				// successful load of another type clears the field.
				this._operationTable = (e.DataSource as Operation_Table);
			}
			// On error _operationTable keeps its previous table, so the changed handler and refresh work with
			// the old data rather than a cleared one.
			this.ClassOperationsFeedback_Changed();
			this.OperationUpdate();
			// The refresh is invoked through the form after the changed handler has already worked
			// on the new table.
			InvokeExtensions.InvokeMethod(base.Form, new MethodInvoker(this.ClassOperationsFeedback_Refresh));
		}

		private void ClassDgvReceptions_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			this.OperationUpdate();
		}

		/// <summary>
		/// Fills StockCastingProcessArgs from _prjId, the stock link settings, the filter and a
		/// translated label, and runs the casting process synchronously. Its CastingTable becomes
		/// the receptions data source.
		/// </summary>
		private void ClassDgvReceptions_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			StockCastingProcess castingStockProcess = new StockCastingProcess();
			StockCastingProcessArgs castingStockProcessArgs = new StockCastingProcessArgs();
			castingStockProcessArgs.CpyId = this._prjId;
			castingStockProcessArgs.IsStockPlm = this.IsStockManagementLink;
			bool flag = !this.IsStockManagementLink;
			if (flag)
			{
				// The stock link flag is set only when IsStockManagementLink is false; otherwise it keeps the
				// default from the args constructor.
				castingStockProcessArgs.BranoLiaLink = Param.StockLinkId > 0;
			}
			castingStockProcessArgs.Filter = this.SelectedProjectAnalysisFilter;
			// The translated "(indéfini)" word is passed to the process as is.
			castingStockProcessArgs.TradIndefini = Traduction.TradWord("(indéfini)");
			ProjectAnalysisFilter projectAnalysisFilter = this.SelectedProjectAnalysisFilter;
			// With the All filter only the first slot of the existing Ids is overwritten with
			// _prjId. Project through job filters replace the whole array with the multiple ids; any
			// other filter leaves Ids as constructed.
			if (projectAnalysisFilter == ProjectAnalysisFilter.ALL)
			{
				castingStockProcessArgs.Ids[0] = this._prjId;
			}
			else if (projectAnalysisFilter >= ProjectAnalysisFilter.Project && projectAnalysisFilter <= ProjectAnalysisFilter.Job)
			{
				castingStockProcessArgs.Ids = this._analysisFilterObj.MultipleIds;
			}
			Casting_Table castingTable = castingStockProcess.Run(castingStockProcessArgs).CastingTable;
			e.DataSource = castingTable;
		}

		/// <summary>
		/// Only ends the operation; unlike the assemblies and feedback handlers it does not check
		/// e.Error.
		/// </summary>
		private void ClassDgvReceptions_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			this.OperationEnd();
		}

		/// <summary>
		/// Opens details for a reception row when its CST_DETAIL link cell is clicked.
		/// </summary>
		private void ClassDgvReceptions_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Cleared first, so any click that opens no details leaves _rProject null, including
			// header clicks with a negative index.
			this._rProject = null;
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			SP_DataGridView dataGridView = sender as SP_DataGridView;
			bool flag = dataGridView != null;
			if (flag)
			{
				bool flag2 = dataGridView.Columns.Contains("CST_DETAIL");
				if (flag2)
				{
					bool flag3 = dataGridView.Columns["CST_DETAIL"].Index == e.ColumnIndex;
					if (flag3)
					{
						DataGridViewLinkCell dataGridViewLinkCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
						bool flag4 = dataGridViewLinkCell != null;
						if (flag4)
						{
							// The link opens details only when its text differs from the
							// translated "détails" word. Cells holding that word are styled as
							// plain black text in CST_DORREVIK_QTY formatting and do nothing here.
							bool flag5 = dataGridViewLinkCell.Value.ToTrim() != Traduction.TradWord("détails");
							if (flag5)
							{
								// DataBoundItem is null when it is not a Casting_Row, and
								// ShowDetails then sees a null _rProject.
								this._rProject = (dataGridView.Rows[e.RowIndex].DataBoundItem as Casting_Row);
								this.ShowDetails();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Makes CST_DORREVIK_QTY link cells whose trimmed value equals the translated "détails"
		/// look and act like plain text: never underlined, black in normal and active states, and
		/// read-only.
		/// </summary>
		private void ClassDgvReceptions_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			bool flag = e.RowIndex >= 0;
			if (flag)
			{
				bool flag2 = e.ColumnIndex >= 0;
				if (flag2)
				{
					SP_DataGridView dataGridView = sender as SP_DataGridView;
					bool flag3 = dataGridView != null;
					if (flag3)
					{
						bool flag4 = dataGridView.Columns.Contains("CST_DORREVIK_QTY");
						if (flag4)
						{
							bool flag5 = dataGridView.Columns["CST_DORREVIK_QTY"].Index == e.ColumnIndex;
							if (flag5)
							{
								bool flag6 = e.Value.ToTrim() == Traduction.TradWord("détails");
								if (flag6)
								{
									DataGridViewLinkCell dataGridViewLinkCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
									bool flag7 = dataGridViewLinkCell != null;
									if (flag7)
									{
										dataGridViewLinkCell.LinkBehavior = LinkBehavior.NeverUnderline;
										dataGridViewLinkCell.ReadOnly = true;
										dataGridViewLinkCell.LinkColor = Color.Black;
										dataGridViewLinkCell.ActiveLinkColor = Color.Black;
										// The cursor is reset on the whole grid, not on the single
										// cell.
										dataGridView.Cursor = null;
									}
								}
							}
						}
					}
				}
			}
		}

		private void ClassDgvStockTracking_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			this.OperationUpdate();
		}

		/// <summary>
		/// Loads casting items for the project and filter, narrowed by the name and supplier of
		/// _castingRow when one is set.
		/// </summary>
		private void ClassDgvStockTracking_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			string searchWord = null;
			string supplier = null;
			bool stockLink = Param.StockLinkId > 0;
			Casting_Row rowFilter = this._castingRow;
			bool flag = rowFilter != null;
			if (flag)
			{
				searchWord = rowFilter.CST_NAM.ToString();
				supplier = rowFilter.CST_SUP.ToString();
				// A row named with the translated "(exogène)" word clears both filters to empty
				// strings. With no row selected, both stay null, so the query can tell "no row"
				// apart from the exogenous case.
				bool flag2 = searchWord == Traduction.TradWord("(exogène)");
				if (flag2)
				{
					searchWord = supplier = string.Empty;
				}
			}
			e.DataSource = CastingItems_Factory.GetByAnalysisItemId(this._prjId, this.SelectedProjectAnalysisFilter, this._analysisFilterObj.MultipleIds, searchWord, supplier, stockLink);
		}

		private void ClassDgvStockTracking_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			this.OperationEnd();
		}

		private void ClassDgvAssemblies_GiveInformations(object sender, EventArgs e)
		{
			this.ClassAssemblies_ShowInformations();
		}

		/// <summary>
		/// Shows information for the current row of the selected tab, and does nothing while that
		/// tab's grid is busy loading.
		/// </summary>
		private void ClassDgvInformations_GiveInformations(object sender, EventArgs e)
		{
			if (base.Form.stcInfos.SelectedTab == base.Form.stiBars)
			{
				bool flag = !base.Form.projectBarAnalysisControl1.DgvBars.IsBusy;
				if (flag)
				{
					this.ClassBars_ShowInformations(base.Form.projectBarAnalysisControl1.BsBars.Current as ProjectBarAnalysis_Row);
				}
			}
			else if (base.Form.stcInfos.SelectedTab == base.Form.stiParts)
			{
				bool flag2 = !base.Form.dgvParts.IsBusy;
				if (flag2)
				{
					ProjectPartAnalysis_Row projectPartAnalysis_Row = null;
					// The parts binding may expose a DataRow or a DataRowView; both are wrapped
					// the same way, and any other current item passes null to
					// ClassParts_ShowInformations.
					if (base.Form.bsParts.Current is DataRow)
					{
						projectPartAnalysis_Row = new ProjectPartAnalysis_Row(base.Form.bsParts.Current as DataRow);
					}
					else if (base.Form.bsParts.Current is DataRowView)
					{
						projectPartAnalysis_Row = new ProjectPartAnalysis_Row((base.Form.bsParts.Current as DataRowView).Row);
					}
					this.ClassParts_ShowInformations(projectPartAnalysis_Row);
				}
			}
		}

		/// <summary>
		/// Acts only when the stock tracking tab is selected and its castings grid is not busy.
		/// </summary>
		private void ClassDgvStockTracking_GiveInformations(object sender, EventArgs e)
		{
			if (base.Form.stcInfos.SelectedTab == base.Form.stiStockTracking)
			{
				bool flag = !base.Form.projectStockTrackingControl1.DgvCastings.IsBusy;
				if (flag)
				{
					this.ClassStockTracking_ShowInformations(base.Form.projectStockTrackingControl1.BsCasting.Current as Casting_Row);
				}
			}
		}

		private void ClassStcInfos_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			this.ClassStcInfos_Refresh();
		}

		/// <summary>
		/// Blocks leaving the current info tab while the save button is enabled, so pending edits
		/// must be saved or undone first.
		/// </summary>
		private void ClassControl_StcInfos_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
		{
			e.Cancel = base.Form.tsBtnSave.Enabled;
		}
	}
}
