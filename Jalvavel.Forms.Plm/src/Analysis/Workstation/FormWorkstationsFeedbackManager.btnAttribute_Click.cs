/*
 * Handles the events of a workstation feedback screen: loading its bars, parts, parts-feedback and
 * operations grids, tab changes, opening an OEE manager form, and licence checks for the graphics.
 * Each grid load follows the same sequence: BeginLoadData disables the controls, LoadingData
 * builds a table for data.ID and the period toolbar dates, and the completed handler swaps the new
 * table into SpDatabase before controls are re-enabled or charts are updated. Fields oForm,
 * wsTable, fbkCslTable, tablePart and operationTable keep the open child form and the current
 * tables between these calls. The parts completion reads wsTable, which only the bars load sets.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.UI;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.WorkstationType;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base.Operation;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis.Workstation;
using Jalvavel.Forms.Plm.Analysis.Workstations;
using MessageBox = ElnoRa.Data.MessageBox;
using BarAnalysisFilter = NormeLin.Plm.Enums.BarAnalysisFilter;
using FeedbackFbkCsl = NormeLin.Plm.Feedback.FeedbackFbkCsl;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
	public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
	{
		private void btnAttribute_Click(object sender, EventArgs e)
		{
			// The OEE manager opens only while the save button is disabled.
			if (!Form.tsBtnSave.Enabled)
			{
				// The current data is passed as the only parameter, and the returned form is kept
				// in oForm so its disposal can be tracked.
				oForm = SendRibbonDroitManager(new Function
				{
					TypeFunction = typeof(FormWsOeeManager),
					bModification = true,
					Parameter = new object[] { data }
				});
				// Subscribing here lets managedForm_Disposing clear oForm when the child form goes
				// away.
				if (oForm != null)
					oForm.SpDisposing += managedForm_Disposing;
			}
		}

		private void btnAttribute_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// A right click reloads the filter and refreshes only when the bars tab is not
				// selected and the bars tab has a selected element.
				if ((Form.spTabStrip1.SelectedTab != Form.btnLevelBars) && (!string.IsNullOrWhiteSpace(Form.btnLevelBars.SelectedElement)))
				{
					LoadDataFilter();
					OnRefreshView(false);
				}
			}
		}

		private void managedForm_Disposing(object sender, EventArgs e)
		{
			// oForm is cleared and the handler detached only when oForm is a FormWsOeeManager.
			if (oForm is FormWsOeeManager manager)
			{
				manager.SpDisposing -= managedForm_Disposing;
				oForm = null;
			}
		}

		private void dgvBars_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
		{
			EnableControls(false);
		}

		private void dgvBars_LoadingData(object sender, LoadingDataAutoEventArgs e)
		{
			var tableBars = Ws_Factory.GetOnlyUsedAndWithoutEndPoints(flagSelection);
			if (tableBars != null)
			{
				// A null table is still assigned as the data source, just without a filter.
				tableBars.Filter = e.Filter.Value;
			}
			e.DataSource = tableBars;
		}

		private void dgvBars_LoadCompletedBar(object sender, LoadDataAutoCompletedEventArgs e)
		{
			// On error wsTable keeps its previous value, so later lookups use the last successful
			// load.
			if (e.Error != null)
			{
				MessageBox.Show(e.Error);
			}
			else
			    wsTable = e.DataSource as Ws_Table;

			EnableControls(true);
			e.ForceGridFocus = false;
		}

		private void dgvParts_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
		{
			EnableControls(false);
		}

		private void dgvParts_LoadingData(object sender, LoadingDataAutoEventArgs e)
		{
			var t = FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetBarsFeedback(data.ID, Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate, Form.btnWaiting.Checked, BarAnalysisFilter.Workstation);
			
			t.HistoData = new HistoData();
			t.HistoData.Message = Form.Name;
			
			e.DataSource = t;
		}

		private void dgvParts_LoadCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			e.ForceGridFocus = false;

			// Table not in Database
			if (fbkCslTable != null)
			{
				// The previous table is removed before the new one is added, so SpDatabase holds
				// at most one parts table from this grid.
				SpDatabase.Remove(fbkCslTable);
				fbkCslTable = null;
			}

			if (e.Error != null)
			{
				MessageBox.Show(e.Error);
				// On success the controls are re-enabled directly only when graphics are off;
				// otherwise UpdateCharts(false) is called instead.
				EnableControls(true);
			}
			else
			{
				fbkCslTable = e.DataSource as FeedbackFbkCsl.FeedbackFbkCsl_Table;
				fbkCslTable.DeletePartForBar = true;
				// Table in Database
				SpDatabase.Add(fbkCslTable);

				if (Form.btnGraphics.Checked)
					UpdateCharts(false);
				else
					EnableControls(true);
			}

			// Totals and waiting info are updated after both success and error.
			UpdateTotalByHour();
			UpdateInfoWaiting();

			// The "ColumnName" column shows only for Saw or SawingCenter workstations and is
			// hidden when the workstation row is not in wsTable.
			var row = wsTable.FindPrimaryKey(new object[] { data.ID });
			if (row != null)
				Form.dgvBars.Columns["ColumnName"].Visible = row.WS_TYP.ToEnumType<WsType>() == WsType.Saw || row.WS_TYP.ToEnumType<WsType>() == WsType.SawingCenter;
			else
				Form.dgvBars.Columns["ColumnName"].Visible = false;
		}

		private void dgvBarsParts_CellMouseDown(object sender, DataGridViewCellEventArgs e)
		{
			// Clicking a cell and the graphics button both run the same data fetch.
			BarPatrsInOperationsGetData();
		}

		private void btnGraphics_Click(object sender, EventArgs e)
		{
			BarPatrsInOperationsGetData();
		}

		private void dgvPartsFeedback_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
		{
			EnableControls(false);
		}

		private void dgvPartsFeedback_LoadingData(object sender, LoadingDataAutoEventArgs e)
		{
			DateTime startDate = Form.periodToolBar1.StartDate;
			DateTime endDate = Form.periodToolBar1.EndDate;
			string guid = null;

			// With no current bar row, the period dates and a null guid are used.
			var row = Form.bsBarFeedbackFbkCsl.Current as FeedbackFbkCsl.FeedbackFbkCsl_Row;
			if (row != null)
			{
				// A row whose guid is set filters by that guid over the period; otherwise the
				// row's own start and end dates replace the period and guid stays null.
				if (row.FFC_GUID.ToString() != "" && row.FFC_GUID.ToString() != Guid.Empty.ToString())
				{
					guid = row.FFC_GUID.ToString();
				}
				else
				{
					startDate = row.FFC_DAT_DEB.ToDateTime(true);
					endDate = row.FFC_DAT_FIN.ToDateTime(true);
				}
			}

			var t = FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetPartsFeedback(data.ID, startDate, endDate, Form.btnWaiting.Checked, BarAnalysisFilter.Workstation, guid);

			t.HistoData = new HistoData();
			t.HistoData.Message = Form.Name;

			e.DataSource = t;
		}

		private void dgvPartsFeedback_LoadCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			e.ForceGridFocus = false;

			// Table not in Database
			if (tablePart != null)
			{
				// As with the parts grid, the old table is removed first so only the latest one
				// stays in SpDatabase.
				SpDatabase.Remove(tablePart);
				tablePart = null;
			}

			if (e.Error != null)
			{
				EnableControls(true);
				MessageBox.Show(e.Error);
			}
			else
			{
				tablePart = e.DataSource as FeedbackFbkCsl.FeedbackFbkCsl_Table;
				// Table in Database
				SpDatabase.Add(tablePart);

				if (Form.btnGraphics.Checked)
					UpdateCharts(true);
				else
					EnableControls(true);
			}

			UpdateInfoWaiting();
		}

		private void dgvOperations_BeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
		{
			EnableControls(false);
		}

		private void dgvOperations_LoadingData(object sender, LoadingDataAutoEventArgs e)
		{
			// Uses the same period and flagSelection as the bars grid.
			Operation_Table t = Operation_Factory.GetOperationsFeedback(data.ID, -1, Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate, flagSelection, true, null, false);
			
			t.HistoData = new HistoData();
			t.HistoData.Message = Form.Name;
			
			e.DataSource = t;
		}

		private void dgvOperations_LoadDataCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			e.ForceGridFocus = false;

			// Table not in Database
			if (operationTable != null)
			{
				SpDatabase.Remove(operationTable);
				operationTable = null;
			}

			if (e.Error != null)
			{
				MessageBox.Show(e.Error);
			}
			else
			{
				operationTable = e.DataSource as Operation_Table;
				// Table in Database
				SpDatabase.Add(operationTable);
			}

			// Controls are re-enabled whether or not loading failed.
			EnableControls(true);
		}

		private void spTabStrip1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			// Every change refreshes the view except going from the parts tab to the bars tab, or
			// when the form shows an error; those cases only update the totals.
			if ((e.NewTab != Form.btnLevelBars) || (e.OldTab != Form.btnLevelParts))
			{
				if (!Form.errorProviderForm.HasError)
				{
					OnRefreshView(true);
				}
				else
					UpdateTotalByHour();
			}
			else
				UpdateTotalByHour();
		}

		private void spTabStrip1_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
		{
			// Tab changes are blocked while the save button is enabled.
			e.Cancel = Form.tsBtnSave.Enabled;
		}

		public bool IsProductionLicensed()
		{
			return ModuleManager.Manager.HaveModule(Features.ProductionManager) || ModuleManager.Manager.HaveModule(Features.ProductionViewer);
		}

		public bool IsGraphic1Licensed()
		{
			// Graphics 1, 2, 3, 5, 6 and 7 all share the licence rule of graphic 4.
			return IsGraphic4Licensed();
		}

		public bool IsGraphic2Licensed()
		{
			return IsGraphic4Licensed();
		}

		public bool IsGraphic3Licensed()
		{
			return IsGraphic4Licensed();
		}

		public bool IsGraphic4Licensed()
		{
			// Graphic 4 needs the project manager module or either production module.
			return ModuleManager.Manager.HaveModule(Features.ProjectManager) || IsProductionLicensed();
		}

		public bool IsGraphic5Licensed()
		{
			return IsGraphic4Licensed();
		}

		public bool IsGraphic6Licensed()
		{
			return IsGraphic4Licensed();
		}

		public bool IsGraphic7Licensed()
		{
			return IsGraphic4Licensed();
		}

		private void Listeners()
		{
			// Editing is allowed only when a function screen exists and permits modification; this
			// flag goes to the bars and parts column builders.
			var bModification = (functionScreen != null) && functionScreen.bModification;

			BuildWorkstationsFbkColumns.WorkstationsBarsFeedback(Form.dgvBars, bModification);

			BuildWorkstationsFbkColumns.WorkstationFilter(Form.dgvWorkstationFilter);

			BuildWorkstationsFbkColumns.WorkstationsOperationsFeedback(Form.dgvOperations, functionScreen, Param.bPhase, false);
			
			BuildWorkstationsFbkColumns.WorkstationsPartsFeedback(Form.dgvParts, bModification);
		}
	}
}
