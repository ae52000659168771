/*
 * Sets up two read-only, multi-select grids, one for bars and one for bundles, and keeps the
 * workload in step after a save or a delete. Each Init method builds its grid's columns by hand,
 * in a fixed display order, bound to data property names. AfterSaveOrDelete collects the bundle
 * IDs, builds a workload row for each, picks one by end date and passes it to
 * ApplyLaunchFollowTask. It then raises the weld counter on the source row, reloads the dashboard
 * and ends the edit on the matching binding source. DeleteWorkloadRow does the reverse on
 * _Workload_Table and the three processing tables, then refreshes the scheduler and the dashboard.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Sequencing.Workload;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using ZalneBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WinForms = System.Windows.Forms;


namespace Jalvavel.Forms.Plm.Sequencing
{
    public partial class FormWorkloadSequencingManager : Jalvavel.Forms.Data.FormStandardManager<FormWorkloadSequencing>
    {

		#region Function and proc
		/// <summary>
		/// Builds the bars grid with ten columns, DisplayIndex 0 to 9 in the order they are added.
		/// AutoGenerateColumns is false, so only these columns show when the grid is bound.
		/// </summary>
		private void InitGridBars()
		{
			base.Form.spdgvBars.AutoGenerateColumns = false;
			DataGridViewColumn col;
			base.Form.spdgvBars.AllowUserToAddRows = false;
			base.Form.spdgvBars.AllowUserToDeleteRows = false;
			base.Form.spdgvBars.AllowUserToChangeEditGrid = false;
			base.Form.spdgvBars.CanEditGrid = false;
			base.Form.spdgvBars.EnableButtonNewInBar = false;
			base.Form.spdgvBars.EnableButtonSupprInBar = false;
			base.Form.spdgvBars.MultiSelect = true;
			// Columns are cleared before any are added, so the indexes below start from an empty
			// grid.
			base.Form.spdgvBars.ClearColumns();
			col = null;
			// The first six columns are kept in the fields _GridColumn7 to _GridColumn12; the last
			// three exist only through the reused local col.
			this._GridColumn7 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("Bar_Bar_Name", "Traduction_Designation_Désignation", true);
			_GridColumn7.DisplayIndex = 0;
			_GridColumn7.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(_GridColumn7);
			this._GridColumn8 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("Bar_Sequence", "Traduction_Séquence", true);
			_GridColumn8.DisplayIndex = 1;
			_GridColumn8.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(_GridColumn8);
			this._GridColumn9 = SP_DataGridViewColumn.AddIntegerInputColumn("Bar_Bundles_Total", "Traduction_Faisceaux total", false);
			_GridColumn9.DisplayIndex = 2;
			_GridColumn9.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(_GridColumn9);
			this._GridColumn10 = SP_DataGridViewColumn.AddIntegerInputColumn("Bar_Bundles_Done", "Traduction_Faisceaux finis", false);
			_GridColumn10.DisplayIndex = 3;
			_GridColumn10.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(_GridColumn10);
			this._GridColumn11 = SP_DataGridViewColumn.AddSPTextBoxColumn("Bar_Bundles_ToDo", "Traduction_Faisceaux à faire", true);
			_GridColumn11.DisplayIndex = 4;
			_GridColumn11.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(_GridColumn11);
			this._GridColumn12 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("BAR_LNG_TEXT", "Traduction_Longueur", true);
			_GridColumn12.DisplayIndex = 5;
			_GridColumn12.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(_GridColumn12);
			// The total-time column is built directly as a LongTimeSpanEditColumn rather than
			// through the SP_DataGridViewColumn helpers, so its header is translated here with
			// TradWord.
			LongTimeSpanEditColumn colBar_working = new LongTimeSpanEditColumn();
			colBar_working.CellValueType = ElnoRa.ValueType.TimeToUsine;
			((DataGridViewColumn)colBar_working).HeaderText = ValvoNia.Base.Traduction.TradWord("Traduction_Temps total");
			colBar_working.DataPropertyName = "BAR_WORKING";
			// Name and DataPropertyName are both BAR_WORKING, so the column can be looked up by
			// the same key it binds to.
			colBar_working.Name = "BAR_WORKING";
			colBar_working.DisplayIndex = 6;
			colBar_working.EditSecond = true;
			colBar_working.ReadOnly = true;
			colBar_working.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(colBar_working);
			// The three remaining columns are passed an empty header, made read-only, and given
			// their header text afterwards.
			col = SP_DataGridViewColumn.AddIntegerInputColumn("Bar_Quantity", string.Empty, false);
			col.ReadOnly = true;
			col.DisplayIndex = 7;
			col.HeaderText = "Traduction_Qté";
			col.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(col);
			col = SP_DataGridViewColumn.AddIntegerInputColumn("BAR_NB_WELD", string.Empty, false);
			col.ReadOnly = true;
			col.DisplayIndex = 8;
			col.HeaderText = "Traduction_Nombre de soudures";
			col.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(col);
			col = SP_DataGridViewColumn.AddIntegerInputColumn("Bar_Ordered", string.Empty, false);
			col.ReadOnly = true;
			col.DisplayIndex = 9;
			col.HeaderText = "Traduction_Commandé";
			col.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBars.Columns.Add(col);
		}

		/// <summary>
		/// Builds the bundles grid the same way, with eight columns at DisplayIndex 0 to 7; the
		/// second column binds to sync_key.
		/// </summary>
		private void InitGridBundle()
		{
			base.Form.spdgvBundles.AutoGenerateColumns = false;
			DataGridViewColumn col;
			base.Form.spdgvBundles.AllowUserToAddRows = false;
			base.Form.spdgvBundles.AllowUserToDeleteRows = false;
			base.Form.spdgvBundles.AllowUserToChangeEditGrid = false;
			base.Form.spdgvBundles.CanEditGrid = false;
			base.Form.spdgvBundles.EnableButtonNewInBar = false;
			base.Form.spdgvBundles.EnableButtonSupprInBar = false;
			base.Form.spdgvBundles.MultiSelect = true;
			base.Form.spdgvBundles.ClearColumns();
			col = null;
			this._GridColumn13 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("BUN_BUNDLE_NAME", "Traduction_Designation_Désignation", true);
			_GridColumn13.DisplayIndex = 0;
			_GridColumn13.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBundles.Columns.Add(_GridColumn13);
			_GridColumn14 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("sync_key", "Traduction_barre", true);
			_GridColumn14.DisplayIndex = 1;
			_GridColumn14.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBundles.Columns.Add(_GridColumn14);
			_GridColumn15 = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("bun_is_visible", "Traduction_Visibilité lundisoir", false);
			_GridColumn15.DisplayIndex = 2;
			_GridColumn15.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBundles.Columns.Add(_GridColumn15);
			_GridColumn16 = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("Bundle_Done", "Traduction_Fini", false);
			_GridColumn16.DisplayIndex = 3;
			_GridColumn16.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBundles.Columns.Add(_GridColumn16);
			// Like the bars grid, the total-time column is built by hand and binds to BUN_WORKING
			// under the same name.
			LongTimeSpanEditColumn colBundle_working = new LongTimeSpanEditColumn();
			colBundle_working.CellValueType = ElnoRa.ValueType.TimeToUsine;
			((DataGridViewColumn)colBundle_working).HeaderText = ValvoNia.Base.Traduction.TradWord("Traduction_Temps total");
			colBundle_working.DataPropertyName = "BUN_WORKING";
			colBundle_working.Name = "BUN_WORKING";
			colBundle_working.DisplayIndex = 4;
			colBundle_working.EditSecond = true;
			colBundle_working.ReadOnly = true;
			colBundle_working.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBundles.Columns.Add((DataGridViewColumn)colBundle_working);
			col = SP_DataGridViewColumn.AddIntegerInputColumn("BUNDLES_NB_WELD", string.Empty, false);
			col.ReadOnly = true;
			col.DisplayIndex = 5;
			col.HeaderText = "Traduction_Nombre de soudures";
			col.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBundles.Columns.Add(col);
			col = SP_DataGridViewColumn.AddIntegerInputColumn("Bundle_Ordered", string.Empty, false);
			col.ReadOnly = true;
			col.DisplayIndex = 6;
			col.HeaderText = "Traduction_Commandé";
			col.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBundles.Columns.Add(col);
			col = SP_DataGridViewColumn.AddIntegerInputColumn("BUN_NO_SHORT_DATE", string.Empty, false);
			col.ReadOnly = true;
			col.DisplayIndex = 7;
			col.HeaderText = "Traduction_Absence de dates courtes";
			col.SortMode = DataGridViewColumnSortMode.Automatic;
			base.Form.spdgvBundles.Columns.Add(col);
		}

		/// <summary>
		/// A selectedBundleID of -1 or below means use every bundle that GetBundleIDs returns for
		/// the row's PCS_ID. The from date is used only when it is later than now.
		/// </summary>
		private void AfterSaveOrDelete(ProcessingType processingType, DataRow dataRow, int selectedBundleID = -1, DateTime? from = null)
		{
			
			List<int> bundleIDs;
			int barID, pcsID;

			// Both IDs are read with 0 as the fallback value.
			barID = dataRow["BAR_ID"].ToInt32(0);
			pcsID = dataRow["PCS_ID"].ToInt32(0);

			bundleIDs = new List<int>();
			if (selectedBundleID >= 0)
				bundleIDs.Add(selectedBundleID);
			else
				bundleIDs.AddRange(GetBundleIDs(pcsID));

			// With no bundles, a warning is shown and the method returns before the counter, the
			// dashboard or any binding source is touched.
			if (bundleIDs == null || bundleIDs.Count <= 0)
			{
				ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Traduction_Aucun faisceau à considérer"),
					"Traduction_Séquencement de charge",
					ValvoNia.Base.Enums.SP_Message_Image.Warning,
					MessageBoxButtons.OK);
				return;
			}

			// Start date example: if now is 10:00 and from is 14:00, dateStart is 14:00; if from
			// is 08:00, dateStart stays 10:00.
			DateTime dateStart;
			dateStart = DateTime.Now;
			if (from.HasValue)
			{
				if (from.Value > dateStart)
					dateStart = from.Value;
			}
			Dictionary<int, Workload_Row> workloadRowList;
			workloadRowList = new Dictionary<int, Workload_Row>();
			// One workload row is built per bundle and may be null. Dictionary.Add throws if the
			// same bundle ID appears twice.
			foreach (int bundleID in bundleIDs)
			{
				Workload_Row workloadRow = BundleToWorkloadRow(bundleID, dateStart, null);
				workloadRowList.Add(bundleID, workloadRow);
			}

			// Pairs each bundle ID with its row's end date, or null when there is no row, then
			// sorts by that date. OrderBy on DateTime? puts null before any date. Example: bundles
			// 5 (ending 12:00), 7 (no row) and 9 (ending 09:00) sort as 7, 9, 5, so bundle 7 is
			// picked.
			var query_ = workloadRowList
				.ToList()
				.Select(_ => new { rId = _.Key, endDate = _.Value != null ? (DateTime?)_.Value.WKL_DATE_END : null })
				.Where(_ => _ != null)
				.OrderBy(_ => _.endDate);

			int existingInWorkloadBundleID;
			// The list holds at least one bundle after the earlier check, so First has an element
			// to return.
			existingInWorkloadBundleID = query_
					.Select(_ =>_.rId)
					.First();
			Workload_Row workloadRow_ = workloadRowList[existingInWorkloadBundleID];

			// A bundle that has a workload row uses the overload that takes the row. A bundle
			// without one uses the overload that takes the bundle ID and the start date.
			if (workloadRow_ != null)
				ApplyLaunchFollowTask(workloadRow_, processingType, barID);
			else
				ApplyLaunchFollowTask(processingType, barID, existingInWorkloadBundleID, dateStart);


			// The weld counter on the passed row goes up by one whatever the processing type;
			// DeleteWorkloadRow lowers the same field by one.
			dataRow["BUNDLES_NB_WELD"] = dataRow["BUNDLES_NB_WELD"].ToInt32(0) + 1;

			// The dashboard is reloaded before EndEdit is called on the binding source that
			// matches processingType; any other type ends no edit.
			LoadDashboard(false);
			switch (processingType)
			{
				case ProcessingType.Part:
					base.Form.bsParts.EndEdit();
					break;
				case ProcessingType.Bar:
					base.Form.bsBars.EndEdit();
					break;
				case ProcessingType.Bundle:
					base.Form.bsBundles.EndEdit();
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Removes a workload row and lowers the weld counter on the first row found with the same
		/// PCS_ID. The tables are searched in the order partProcessings, barProcessings, bundleProcessings, and only one row is updated.
		/// </summary>
		private void DeleteWorkloadRow(Workload_Row workload_Row)
		{
			int pcsId;
			// The PCS_ID is read before the row leaves _Workload_Table, and that value is then
			// used to search the processing tables.
			pcsId = workload_Row.PCS_ID.ToInt32(0);
			this._Workload_Table.Remove(workload_Row);
			DataRow datarow_part = partProcessings.AsEnumerable().Where(o => o.Field<int>("PCS_ID") == pcsId).FirstOrDefault();
			if (datarow_part != null)
				datarow_part["BUNDLES_NB_WELD"] = datarow_part["BUNDLES_NB_WELD"].ToInt32(0) - 1;
			else
			{
				DataRow datarow_bar = barProcessings.AsEnumerable().Where(o => o.Field<int>("PCS_ID") == pcsId).FirstOrDefault();
				if (datarow_bar != null)
					datarow_bar["BUNDLES_NB_WELD"] = datarow_bar["BUNDLES_NB_WELD"].ToInt32(0) - 1;
				else
				{
					DataRow datarow_pcs = bundleProcessings.AsEnumerable().Where(o => o.Field<int>("PCS_ID") == pcsId).FirstOrDefault();
					if (datarow_pcs != null)
						datarow_pcs["BUNDLES_NB_WELD"] = datarow_pcs["BUNDLES_NB_WELD"].ToInt32(0) - 1;
				}
			}
			// If no table has a matching PCS_ID, the row is still removed and the scheduler and
			// dashboard are still refreshed.
			RefreshScheduler(null);
			LoadDashboard(false);
		}
		#endregion
		}
}
