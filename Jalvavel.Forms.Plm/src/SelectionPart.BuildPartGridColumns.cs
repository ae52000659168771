/*
 * Builds the part grid's columns and refreshes both the grid and the text summary for one
 * selection. RefreshSelectionGrid reads filtered part keys from the database and matches each one
 * to a row already held in lastTableResult. It copies each match into tableResult and adds its
 * weight, surface and flag counts to selctInfo. It then binds tableResult to gcPart through
 * bindingSource and works out the invalid count. Last, it calls RefreshSummaryText, which writes
 * the selctInfo counters and the per-part messages into txtFilter and then calls OnSelectChange.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.Select_Part;
using NormeLin.Plm.Selection;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.Forms.Plm
{
	public partial class SelectionPart : SpUserControl
	{
		/// <summary>
		/// Adds columns in a fixed order, and three of them depend on Param.bPhase,
		/// Param.GestionGuid and Param.bPreAssemblage. The grid therefore has 22 columns with all
		/// three flags off and 25 with all on, and the positions of the columns after each optional
		/// one shift to match.
		/// </summary>
		private void BuildPartGridColumns()
		{
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddImageColumn("IMG_STATUS", ElnoRa.SP_ImageColumnType.SP_IMAGE_DOCUMENT, true, Traduction.TradWord("IMG_STATUS")));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYD_NAME", "KEYD_NAME"));
			if (Param.bPhase)
			{
				gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYP_NAME", "KEYP_NAME"));
			}
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYR_NAME", "KEYR_NAME"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("SLT_GUID", "SLT_GUID"));
			if (Param.GestionGuid)
			{
				gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_GUID", "PLT_GUID", false, Traduction.TradWord("PLT_GUID")));
			}
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_1", "PLT_UOM"));

			// The project quantity column is kept in a variable so its header can be replaced with
			// two translated words, giving a header of the form "QTY (PROJECT)" in the current
			// language.
			ElnoRa.IntegerInputColumn selectColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("KEYP_SELECT", "KEYP_SELECT", false);
			selectColumn.HeaderText = Traduction.TradWord("QTY") + " (" + Traduction.TradWord("PROJECT") + ")";
			gcPart.Columns.Add(selectColumn);
			if (Param.bPreAssemblage)
			{
				gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_5", "PLT_UOM", false, Traduction.TradWord("A_Q_ASB")));
			}
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYPART_PARTNUMBER", "KEYPART_PARTNUMBER"));

			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PLT_USR_INF_3", "PLT_UOM", "T_WEIGHT_UNIT"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("T_WEIGHT_MVT", "PLT_UOM", "T_WEIGHT_UNIT"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYR_QTY", "KEYR_QTY"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYR_CLASS", "KEYR_CLASS"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_9", "T_QTE_ARCHIVED"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_10", "PLT_USR_INF_6"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("T_EFFECTIVE_QTY", "PLT_UOM"));
			// The surface and weight columns are formatted with Param.Unite and a measurement
			// type, and are created read-only and not frozen.
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PLT_USR_INF_8", null, Param.Unite, MeasurementType.Surface, true, false, readOnly: true, frozen: false));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PLT_USR_INF_2", null, Param.Unite, MeasurementType.Poids, true, false, readOnly: true, frozen: false));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_7", "PLT_UOM"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_12", "PLT_UOM"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_11", "PLT_UOM"));
			gcPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_13", "PLT_UOM"));

			// The last two columns show the calculated filtered and total quantities, and each
			// takes a composed translated header in the same way as the project quantity column.
			DataGridViewTextBoxColumn filtredQuantityColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CalculatedFiltredQuantity", "CalculatedFiltredQuantity", 60);
			filtredQuantityColumn.HeaderText = Traduction.TradWord("QTY") + " (" + Traduction.TradWord("SELECT") + ")";
			gcPart.Columns.Add(filtredQuantityColumn);

			DataGridViewTextBoxColumn quantityColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CalculatedQuantity", "CalculatedQuantity", 60);
			quantityColumn.HeaderText = Traduction.TradWord("QTY") + " (" + Traduction.TradWord("TOT_SELECT") + ")";
			gcPart.Columns.Add(quantityColumn);

			// Editing is switched on only after every column has been added.
			gcPart.CanEditGrid = true;
		}

		/// <summary>
		/// Rebuilds the summary text from the counters in selctInfo and the current grid rows.
		/// </summary>
		private void RefreshSummaryText()
		{
			// The text is rebuilt from nothing on each call; layout is suspended while the many
			// AppendText calls run.
			txtFilter.SuspendLayout();
			txtFilter.Clear();
			txtFilter.AppendText(Traduction.TradWord("ERROR_VALIDE_SELECT") + ":" + Environment.NewLine);
			// The valid count is worked out as selected minus invalid. Example: 12 selected with 3
			// invalid prints "9/12".
			txtFilter.AppendText(Traduction.TradWord("MESSAGE_NB_SELECT") + (selctInfo.NbPartSelect - selctInfo.NbPartInvalide) + "/" + selctInfo.NbPartSelect + Environment.NewLine);
			txtFilter.AppendText(Traduction.TradWord("ERROR_SELECT") + selctInfo.NbPartInvalide + Environment.NewLine);
			txtFilter.AppendText(Traduction.TradWord("ERROR_VALIDE_SELECT_HOLDER") + selctInfo.NbPartDejaSelect + Environment.NewLine);
			txtFilter.AppendText(Traduction.TradWord("ADD_TO_SELECT") + selctInfo.NbPartAdd + Environment.NewLine);
			// Weight and surface each go through their own converter, and each prints valid/total
			// followed by the translated unit label after a semicolon.
			txtFilter.AppendText(Traduction.TradWord("POIDS_VALIDE") + ":" + unitConverter.SetVal(selctInfo.Poids_Valide) + "/" + unitConverter.SetVal(selctInfo.Poids) + ";" + Traduction.TradWord(unitConverter.sLibUnit()) + Environment.NewLine);
			txtFilter.AppendText(Traduction.TradWord("SURF_CHECK") + ":" + secondaryUnitConverter.SetVal(selctInfo.Surface_Valide) + "/" + secondaryUnitConverter.SetVal(selctInfo.Surface) + ";" + Traduction.TradWord(secondaryUnitConverter.sLibUnit()) + Environment.NewLine);

			bool hasMessage = false;
			// With the check box ticked, the invalid-selection header appears only if some
			// message's IdPart matches the PCE_ID of a row now in tableResult. Unticked, any
			// message at all is enough.
			if (ckbSelectAll.Checked)
			{
				foreach (SelectMessage message in selctInfo.BradavanSelectMessage)
				{
					if (tableResult.Any((Select_Part_Row row) => message.IdPart == row.PCE_ID.ToInt32(0)))
					{
						hasMessage = true;
						break;
					}
				}
			}
			else if (selctInfo.BradavanSelectMessage.Count > 0)
			{
				hasMessage = true;
			}

			if (hasMessage)
			{
				txtFilter.AppendText(Traduction.TradWord("MESSAGE_SELECT_INVALIDE") + Environment.NewLine + Environment.NewLine);
				// The labels are translated once here rather than once per message.
				string projectLabel = Traduction.TradWord("PROJECT");
				string drawingLabel = Traduction.TradWord("DRAWING");
				string jobLabel = Traduction.TradWord("JOB");
				string partLabel = Traduction.TradWord("PART");
				string profileLabel = Traduction.TradWord("PROFIL");
				foreach (SelectMessage message in selctInfo.BradavanSelectMessage)
				{
					// This repeats the test above, so with the box ticked, messages about parts
					// not in the grid are skipped one by one.
					if (ckbSelectAll.Checked && !tableResult.Any((Select_Part_Row row) => message.IdPart == row.PCE_ID.ToInt32(0)))
					{
						continue;
					}
					// A message with no project, drawing or part name prints only its translated
					// problem text.
					if (message.sProjectName == string.Empty && message.DrawingName == string.Empty && message.sPartName == string.Empty)
					{
						txtFilter.AppendText(Traduction.TradWord(message.sProbleme) + Environment.NewLine);
						continue;
					}
					// A drawing name takes priority over a job name. A message that has both
					// prints the drawing form, and one with neither prints only the project, part
					// and profile.
					if (message.DrawingName != string.Empty)
					{
						txtFilter.AppendText(projectLabel + ":" + message.sProjectName + ";" + drawingLabel + "/" + message.DrawingName + ";" + partLabel + ":" + message.sPartName + "/" + profileLabel + ":" + message.sProfileName + "/" + Traduction.TradWord(message.sProbleme) + Environment.NewLine);
					}
					else if (message.JobName != string.Empty)
					{
						txtFilter.AppendText(projectLabel + ":" + message.sProjectName + ";" + jobLabel + "/" + message.JobName + ";" + partLabel + ":" + message.sPartName + "/" + profileLabel + ":" + message.sProfileName + "/" + Traduction.TradWord(message.sProbleme) + Environment.NewLine);
					}
					else
					{
						txtFilter.AppendText(projectLabel + ":" + message.sProjectName + ";" + partLabel + ":" + message.sPartName + "/" + profileLabel + ":" + message.sProfileName + "/" + Traduction.TradWord(message.sProbleme) + Environment.NewLine);
					}
				}
			}

			txtFilter.ResumeLayout();
			// The caret is moved to the start and scrolled into view, so the top of the summary
			// shows after it is rebuilt.
			txtFilter.SelectionStart = 0;
			txtFilter.ScrollToCaret();
			OnSelectChange();
		}

		/// <summary>
		/// Rebuilds the grid from the stored selection filter and recomputes the valid weight,
		/// surface and flag counts. When selectionTable is null, the grid is emptied and none of the valid
		/// totals are reset.
		/// </summary>
		private void RefreshSelectionGrid()
		{
			// isRefreshing stays true while tableResult and the grid binding are rebuilt, and goes back to false
			// only after ResetBindings.
			isRefreshing = true;
			tableResult.Clear();
			if (selectionTable != null)
			{
				// The valid totals are zeroed here and then built up only by summing inside the
				// loop below.
				selctInfo.Surface_Valide = 0.0;
				selctInfo.Poids_Valide = 0.0;
				selctInfo.NbPartNoCut_valide = 0;
				selctInfo.NbPartNonExportable_valide = 0;
				selctInfo.NbPartNestingImpossible_valide = 0;
				// The reader is keyed by selectionRow.SLC_ID and filtreSelection, and the using
				// block disposes it even if a row throws.
				using (DbDataReader readerSelectFilter = Select_Part_Factory.GetReaderSelectFilter(selectionRow.SLC_ID, filtreSelection))
				{
					while (readerSelectFilter.Read())
					{
						Log.WriteLine(LogEventType.DbCommand, $"PartKey Selected->SLC_ID>{readerSelectFilter["SLC_ID"]}, PRJ_ID>{readerSelectFilter["PRJ_ID"]}, SLT_ID>{readerSelectFilter["SLT_ID"]}, KEYP_ID>{readerSelectFilter["KEYP_ID"]}, KEYR_ID>{readerSelectFilter["KEYR_ID"]}");
						// The filter string joins SLC_ID, PRJ_ID, SLT_ID, KEYP_ID and KEYR_ID, so
						// the grid reuses row objects from lastTableResult rather than creating
						// new ones.
						Select_Part_Row selectPart = lastTableResult.SelectFirst("SLC_ID=" + readerSelectFilter["SLC_ID"].ToInt32() + "AND PRJ_ID=" + readerSelectFilter["PRJ_ID"].ToInt32() + "AND SLT_ID=" + readerSelectFilter["SLT_ID"].ToInt32() + "AND KEYP_ID=" + readerSelectFilter["KEYP_ID"].ToInt32() + "AND KEYR_ID=" + readerSelectFilter["KEYR_ID"].ToInt32());
						// A row that is not found, or that is already in tableResult, adds nothing to the
						// totals. Each part is counted once, even if the reader returns its keys
						// twice.
						if (selectPart != null && !tableResult.Any((Select_Part_Row row) => row == selectPart))
						{
							Log.WriteLine(LogEventType.DbCommand, "Select not in SelectPart");
							// With no stored value, the filtered quantity is KEYD_QTY times
							// KEYR_QTY; for example 2 × 5 gives 10. Otherwise the reader's
							// PLT_USR_INF_3 is used as is.
							if (readerSelectFilter["PLT_USR_INF_3"].IsNullOrDbNull())
							{
								selectPart.SetFiltredQuantity(selectPart.KEYD_QTY.ToInt32() * selectPart.KEYR_QTY.ToInt32());
							}
							else
							{
								selectPart.SetFiltredQuantity(readerSelectFilter["PLT_USR_INF_3"].ToInt32());
							}
							tableResult.Add(selectPart);
							selctInfo.Surface_Valide += selectPart.Surface;
							selctInfo.Poids_Valide += selectPart.Poids;
							if (selectPart.PartNoCut)
							{
								selctInfo.NbPartNoCut_valide++;
							}
							if (selectPart.PartNonExportable)
							{
								selctInfo.NbPartNonExportable_valide++;
							}
							if (selectPart.PartNestingImpossible)
							{
								selctInfo.NbPartNestingImpossible_valide++;
							}
							// Continue skips the "not found" log line. That line is also written
							// for a duplicate key, not only for a row missing from
							// lastTableResult.
							continue;
						}
						Log.WriteLine(LogEventType.DbCommand, "SelectPart not found");
					}
				}
			}
			gcPart.SuspendLayout();
			Log.WriteLine(LogEventType.DbCommand, $"SelectPart-> NB:{tableResult.Count}");
			// Assigning the data source and then calling ResetBindings without a metadata change
			// tells the grid to reread the values while keeping its columns.
			bindingSource.DataSource = tableResult;
			Log.WriteLine(LogEventType.DbCommand, $"Select Data Grid-> NB:{bindingSource.Count}");
			bindingSource.ResetBindings(metadataChanged: false);
			gcPart.ResumeLayout();
			isRefreshing = false;
			// Parts the filter did not return to the grid count as invalid: every selected part
			// not added to tableResult. Example: 12 selected, 9 added, gives 3 invalid.
			selctInfo.NbPartInvalide = selctInfo.NbPartSelect - tableResult.Count;
			// The filter check box is set before RefreshSummaryText runs, so the summary only lists messages for
			// parts now in the grid.
			ckbSelectAll.Checked = true;
			// RefreshSummaryText, frw and frs run last, after the counts and the binding are up to date.
			isInitialized = false;
			// The summary is written after the counters, the binding and the check box are final.
			// The tooltip and the edit state are reset after it.
			RefreshSummaryText();
			SetTooltipFilter();
			ResetEdition();
		}
	}
}
