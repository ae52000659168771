/*
 * Keeps the mismatch-correction screen of FormFixMissmatchManager in step with per-workstation
 * mismatch data: summary grid counts, the lookup box, the suggestion and unmatched lists, and the
 * mismatch date columns of a table. Each kind of mismatch (FbkConsolKind) picks a grid column, a
 * lookup query and a list from a WorkstationSummaryRow. The fbkConsolKind field is shared state:
 * SetMultiBoxText reads it, and ResetUpdating sets it back to None, so it must be set to a kind
 * before the lookup box is configured. GetDataList reads the workstationSummary field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using NormeLin;
using ElnoRa.Data;
using ElnoRa.Graphics;
using NormeLin.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;

namespace Jalvavel.Forms.Plm.Feedback
{ 
	public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
	{
		#region private form handler

		private void UpdateSummaryRow(WorkstationSummaryRow wkstSummaryRow, FbkConsolKind missmatchType)
		{
			// Finds the grid row whose Tag holds the workstation id and rewrites only the count
			// cell for the given kind; rows with another id are left alone.
			for (int i = 0; i < Form.dgvxMissmatchSummary.Rows.Count; i++)
			{
				if (Form.dgvxMissmatchSummary.Rows[i].Tag.ToInt32(0) == wkstSummaryRow.WsId)
				{
					// Column order is not the enum order: Part, Profile and Material use cells 4
					// to 6, Treatment uses 7, Bar 9 and Employee 10. Mef, None and any other kind
					// match no case, so the grid keeps its value.
					switch (missmatchType)
					{
						case FbkConsolKind.Workstation:
							// The workstation column shows a translated label with the count, e.g.
							// a count of 3 gives the translation of "Ilots (3)", while the other
							// columns show the raw count.
							Form.dgvxMissmatchSummary.Rows[i].Cells[0].Value =
								string.Format(Traduction.TradWord("Ilots ({0})"), wkstSummaryRow.WorkstationMissmatchCount);
							break;
						case FbkConsolKind.Project:
							Form.dgvxMissmatchSummary.Rows[i].Cells[1].Value = wkstSummaryRow.ProjectMissmatchCount;
							break;
						case FbkConsolKind.Drawing:
							Form.dgvxMissmatchSummary.Rows[i].Cells[2].Value = wkstSummaryRow.DrawingMissmatchCount;
							break;
						case FbkConsolKind.Assembly:
							Form.dgvxMissmatchSummary.Rows[i].Cells[3].Value = wkstSummaryRow.AssemblyMissmatchCount;
							break;
						case FbkConsolKind.Treatment:
							Form.dgvxMissmatchSummary.Rows[i].Cells[7].Value = wkstSummaryRow.TreatmentMissmatchCount;
							break;
						case FbkConsolKind.Part:
							Form.dgvxMissmatchSummary.Rows[i].Cells[4].Value = wkstSummaryRow.PartMissmatchCount;
							break;
						case FbkConsolKind.Profile:
							Form.dgvxMissmatchSummary.Rows[i].Cells[5].Value = wkstSummaryRow.ProfileMissmatchCount;
							break;
						case FbkConsolKind.Material:
							Form.dgvxMissmatchSummary.Rows[i].Cells[6].Value = wkstSummaryRow.MaterialMissmatchCount;
							break;
						case FbkConsolKind.Bar:
							Form.dgvxMissmatchSummary.Rows[i].Cells[9].Value = wkstSummaryRow.BarMissmatchCount;
							break;
						case FbkConsolKind.Employee:
							Form.dgvxMissmatchSummary.Rows[i].Cells[10].Value = wkstSummaryRow.EmployeeMissmatchCount;
							break;
					}

					// Stops at the first matching row, so if two rows carry the same workstation
					// id only the first is updated.
					break;
				}
			}
		}

		/// <summary>
		/// The lookup box is reconfigured for the kind held in fbkConsolKind, not for a value
		/// passed in. Drawing, assembly and part lookups are limited to the given workstation.
		/// Workstation and project lookups are limited to the current company, and the others list
		/// every row.
		/// </summary>
		private void SetMultiBoxText(int wsId)
		{
			// Text is cleared before the source changes so no label from the previous kind
			// remains; for kinds with no case below (None, Bar) the box keeps its earlier table
			// and query with empty text.
			Form.dbstbMulti.Text = "";

			FbkConsolKind missmatchType = fbkConsolKind;

			switch (missmatchType)
			{
				case FbkConsolKind.Workstation:
					Form.dbstbMulti.Table = DbTables.KWorkstation;
					Form.dbstbMulti.Champ = "KWorkstationLabel";
					Form.dbstbMulti.ChampCle = "KWorkstationKey";
					Form.dbstbMulti.Requete = @"SELECT  *" + Environment.NewLine +
					                          @"FROM " + DbTables.KWorkstation + Environment.NewLine +
					                          @"WHERE KProjectCompanyId = " + CurrentCompany.ID;
					Form.dbstbMulti.ModeRequete = true;
					break;
				case FbkConsolKind.Project:
					Form.dbstbMulti.Table = DbTables.Project;

					Form.dbstbMulti.Champ = DbField.KProjectName;
					Form.dbstbMulti.ChampCle = DbField.KProjectId;
					Form.dbstbMulti.Requete = @"SELECT  *" + Environment.NewLine +
					                          @"FROM " + DbTables.Project + Environment.NewLine +
					                          @"WHERE KProjectCompanyId = " + CurrentCompany.ID;
					Form.dbstbMulti.ModeRequete = true;
					break;
				case FbkConsolKind.Drawing:
					Form.dbstbMulti.Table = DbTables.Drawing;


					Form.dbstbMulti.Champ = DbField.KDrawingFileName;
					Form.dbstbMulti.ChampCle = DbField.KDrawingKey;

					// Only the key and file name columns are selected, which are exactly the Champ
					// and ChampCle columns set above.
					Form.dbstbMulti.Requete =
						@"SELECT  KDrawingKey, KDrawingFileName" + Environment.NewLine +
						@"FROM " + DbTables.Drawing + Environment.NewLine +
						@"WHERE WsId = " + wsId;
					Form.dbstbMulti.ModeRequete = true;
					break;
				case FbkConsolKind.Assembly:
					Form.dbstbMulti.Table = DbTables.KAssembly;

					Form.dbstbMulti.Champ = DbField.KAssyPath;
					Form.dbstbMulti.ChampCle = DbField.KAssyLnkDdDrawingFileKey;
					// The link key is aliased to KAssyLnkDdDrawingFileKey so the result has a
					// column with the ChampCle name.
					Form.dbstbMulti.Requete = @"SELECT  Fk_KAssyToDrawingFileAssKey KAssyLnkDdDrawingFileKey, KAssemblyPath" + Environment.NewLine +
					                          @"FROM " + DbTables.KAssemblyLink 
					                          + " INNER JOIN  KAssembly on Fk_KAssyToDrawingFileAssKey = KAssyLnkDdDrawingFileKey" + Environment.NewLine +
					                          @"WHERE WsId = " + wsId;
					Form.dbstbMulti.ModeRequete = true;
					break;
				case FbkConsolKind.Treatment:
					Form.dbstbMulti.Table = DbTables.KTreatment;
					Form.dbstbMulti.Champ = DbField.KtreatmentLabel;
					Form.dbstbMulti.ChampCle = DbField.KtreatmentKey;
					Form.dbstbMulti.Requete = @"SELECT *" + Environment.NewLine + @"FROM " + DbTables.KTreatment;
					Form.dbstbMulti.ModeRequete = true;
					break;
				case FbkConsolKind.Part:
					Form.dbstbMulti.Table = DbTables.KDdPart;
					Form.dbstbMulti.Champ = DbField.KDdPartCode;
					Form.dbstbMulti.ChampCle = DbField.KDdPartKey;
					Form.dbstbMulti.Requete = @"SELECT *" + Environment.NewLine +
					                          @"FROM " + DbTables.KDdPart + Environment.NewLine +
					                          @"WHERE WsId = " + wsId;
					Form.dbstbMulti.ModeRequete = true;
					break;
				case FbkConsolKind.Profile:
					Form.dbstbMulti.Table = DbTables.KProfiles;
					Form.dbstbMulti.Champ = DbField.KProfileLabel;
					Form.dbstbMulti.ChampCle = DbField.KProfileKey;
					Form.dbstbMulti.Requete = @"SELECT *" + Environment.NewLine + @"FROM " + DbTables.KProfiles;
					Form.dbstbMulti.ModeRequete = true;
					break;
				
				case FbkConsolKind.Mef:
					Form.dbstbMulti.Table = DbTables.KStock;
					Form.dbstbMulti.Champ = DbField.KStockDescription;
					Form.dbstbMulti.ChampCle = DbField.KStockKey;
					Form.dbstbMulti.Requete = @"SELECT *" + Environment.NewLine + @"FROM " + DbTables.KStock;
					Form.dbstbMulti.ModeRequete = true;
					break;
				case FbkConsolKind.Material:
					Form.dbstbMulti.Table = DbTables.KMaterial;
					Form.dbstbMulti.Champ = DbField.KMaterialLabel;
					Form.dbstbMulti.ChampCle = DbField.KMaterialKey;
					// The join adds the material type label to every material column of the row.
					Form.dbstbMulti.Requete = @"SELECT KM.*, mt.Label_Type_Material" + Environment.NewLine +
					                          @"FROM " + DbTables.KMaterial +
					                          " km INNER JOIN dbo.TYPE_MATERIAL mt ON km.KMaterialTypeKey = mt.Key_Type_Material";
					Form.dbstbMulti.ModeRequete = true;
					break;
				case FbkConsolKind.Employee:
					Form.dbstbMulti.Table = DbTables.KFedEmployee;
					Form.dbstbMulti.Champ = DbField.KFedEmployeeFirstName;
					Form.dbstbMulti.ChampCle = DbField.KFedEmployeeKey;
					Form.dbstbMulti.Requete = @"SELECT *" + Environment.NewLine + @"FROM " + DbTables.KFedEmployee;
					Form.dbstbMulti.ModeRequete = true;
					break;
			}
		}

		private void UpdatePossibleMath(DataRow originalRow, System.Drawing.Point loc)
		{
			// The row is put in the button's Tag before Popup so it goes with the popup that is
			// opened at loc.
			Form.ctxBtnDateV.Tag = originalRow;
			Form.ctxBtnDateV.Popup(loc);
		}

		private void ResetMatching()
		{
			// Clears items and groups of the suggestion list, empties the lookup text and disables
			// the suggestion controls until a new kind is chosen.
			Form.lvePossibleMatch.Items.Clear();

			Form.lvePossibleMatch.Enabled = false;
			Form.dbstbMulti.Text = "";
			Form.lvePossibleMatch.Groups.Clear();
			Form.dbstbMulti.Enabled = false;
			Form.btnAddSuggestion.Enabled = false;

			Form.lvePossibleMatch.Columns[0].Text = Traduction.TradWord(@"Suggestions");
		}

		private void ResetUpdating()
		{
			// Clears matching first, then drops the kind to None, so a later SetMultiBoxText call
			// configures nothing until fbkConsolKind is set again.
			ResetMatching();

			Form.gpFix.Text = Traduction.TradWord(@"Correction");
			fbkConsolKind = FbkConsolKind.None;

			Form.lveUnmatched.Items.Clear();
			Form.pnlMatchProjects.Enabled = false;
		}
		/// <summary>
		/// Returns the mismatch list for one workstation and kind as object, since the caller gets
		/// lists of different item types.
		/// </summary>
		private object GetDataList(int wstSummaryIndex, FbkConsolKind missmatchType)
		{
			if (workstationSummary != null)
			{
				WorkstationSummaryRow wkstSummaryRow = workstationSummary[wstSummaryIndex];
				if (wkstSummaryRow != null)
				{
					switch (missmatchType)
					{
						case FbkConsolKind.Workstation:
							return wkstSummaryRow.WorkstationMissmatchList;
						case FbkConsolKind.Project:
							return wkstSummaryRow.ProjectMissmatchList;
						case FbkConsolKind.Drawing:
							return wkstSummaryRow.DrawingMissmatchList;
						case FbkConsolKind.Assembly:
							return wkstSummaryRow.AssemblyMissmatchList;
						case FbkConsolKind.Treatment:
							return wkstSummaryRow.TreatmentMissmatchList;
						case FbkConsolKind.Part:
							return wkstSummaryRow.PartMissmatchList;
						case FbkConsolKind.Employee:
							return wkstSummaryRow.EmployeeMissmatchList;
						case FbkConsolKind.Mef:
							return wkstSummaryRow.MefMissmatchList;
						case FbkConsolKind.Profile:
							return wkstSummaryRow.ProfileMissmatchList;
						case FbkConsolKind.Material:
							return wkstSummaryRow.MaterialMissmatchList;
						case FbkConsolKind.Bar:
							return wkstSummaryRow.BarMissmatchList;
					}
				}
			}

			// Reached when there is no summary, the row at the index is null, or the kind has no
			// case (e.g. None); the caller then gets an empty list of strings instead of null.
			return new List<string>();
		}
		private void RemoveMissmatchEntry(ListViewItem selectedItem)
		{
			// The item's text is handed to Add with -1 and unmatchedGroupId before the item is
			// removed.
			Add(-1, selectedItem.Text, unmatchedGroupId, true);
			// Selection is cleared and the item removed through selectedItem.ListView, which must
			// happen while the item is still in the list, because ListViewItem.ListView is null
			// once the item has been removed.
			selectedItem.ListView.SelectedIndices.Clear();
			selectedItem.ListView.Items.Remove(selectedItem);
		}

		/// <summary>
		/// Toggles the mismatch date of flagged rows. Column names come from the field name
		/// formatted into the KHasMissmatch and KMissmatchDate patterns.
		/// </summary>
		private void HandleDateTimePicked(SOLVEVAN_Table originalTable,
			string missmatchFieldInOriginalTable)
		{
			if (originalTable != null)
			{
				// Rows selected with DataViewRowState.Added that have the flag and a date greater
				// than 0 get their date reset to 0 and stay added. Every other added row has
				// AcceptChanges called, which makes it Unchanged, so the second pass below does
				// not select it.
				DataRow[] dataRows = originalTable.SelectDataRows("", "", DataViewRowState.Added);
				for (int i = 0; i < dataRows.Length; i++)
				{
					DataRow originalRow = dataRows[i];
					if (originalRow[string.Format(MissmatchFlag.KHasMissmatch, missmatchFieldInOriginalTable)] != null &&
					    originalRow[string.Format(MissmatchFlag.KHasMissmatch, missmatchFieldInOriginalTable)].ToInt32(0) > 0)
					{
						if (originalRow[string.Format(MissmatchFlag.KMissmatchDate, missmatchFieldInOriginalTable)].ToInt32(0) > 0)
						{
							originalRow[string.Format(MissmatchFlag.KMissmatchDate, missmatchFieldInOriginalTable)] = 0;
							continue;
						}
					}

					originalRow.AcceptChanges();
				}

				// Second pass over rows selected with DataViewRowState.ModifiedCurrent. A flagged
				// row whose date reads greater than 0 is reset to 0. A flagged row whose date
				// reads 0 gets the end of the current day.
				dataRows = originalTable.SelectDataRows("", "", DataViewRowState.ModifiedCurrent);
				for (int i = 0; i < dataRows.Length; i++)
				{
					DataRow originalRow = dataRows[i];
					if (originalRow[string.Format(MissmatchFlag.KHasMissmatch, missmatchFieldInOriginalTable)] != null &&
					    originalRow[string.Format(MissmatchFlag.KHasMissmatch, missmatchFieldInOriginalTable)].ToInt32(0) > 0)
					{
						if (originalRow[string.Format(MissmatchFlag.KMissmatchDate, missmatchFieldInOriginalTable)].ToInt32(0) > 0)
						{
							originalRow[string.Format(MissmatchFlag.KMissmatchDate, missmatchFieldInOriginalTable)] = 0;
							// Continue skips the set-date branch below, so a row that had its date
							// cleared in this call is not given a new date by the same call.
							continue;
						}
					}

					if (originalRow[string.Format(MissmatchFlag.KHasMissmatch, missmatchFieldInOriginalTable)] != null &&
					    originalRow[string.Format(MissmatchFlag.KHasMissmatch, missmatchFieldInOriginalTable)].ToInt32(0) > 0)
					{
						if (originalRow[string.Format(MissmatchFlag.KMissmatchDate, missmatchFieldInOriginalTable)].ToInt32(0) == 0)
						{
							// The date is today plus 23:59:59, e.g. a pick at 10:15 stores today's
							// date at 23:59:59, the last second of that day.
							originalRow[string.Format(MissmatchFlag.KMissmatchDate, missmatchFieldInOriginalTable)] = DateTime.Now.Date
								.AddHours(23).AddMinutes(59).AddSeconds(59);
						}
					}
				}
			}
		}
		#endregion
	}
}
