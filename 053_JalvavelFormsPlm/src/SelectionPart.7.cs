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

namespace Jalvavel.Forms.Plm
{
	public partial class SelectionPart : SpUserControl
	{
		/// <summary>
		/// Builds the grid columns in display order. The phase, GUID and pre-assembly columns are
		/// added only when their parameter is on, so column positions shift with the settings.
		/// </summary>
		private void frx()
		{
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddImageColumn("IMG_STATUS", ElnoRa.SP_ImageColumnType.SP_IMAGE_DOCUMENT, canEdit: true, Traduction.TradWord("IMG_STATUS")));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYD_NAME", "KEYD_NAME"));
			if (Param.bPhase)
			{
				fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYP_NAME", "KEYP_NAME"));
			}
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYR_NAME", "KEYR_NAME"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("SLT_GUID", "SLT_GUID"));
			if (Param.GestionGuid)
			{
				fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_GUID", "PLT_GUID", canEdit: true, Traduction.TradWord("PLT_GUID")));
			}
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_1", "PLT_UOM"));

			// The project quantity column takes integers only.
			ElnoRa.IntegerInputColumn selectColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("KEYP_SELECT", "KEYP_SELECT", false);
			selectColumn.HeaderText = Traduction.TradWord("QTY") + " (" + Traduction.TradWord("PROJECT") + ")";
			fpk.Columns.Add(selectColumn);
			if (Param.bPreAssemblage)
			{
				fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_5", "PLT_UOM", canEdit: true, Traduction.TradWord("A_Q_ASB")));
			}
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYPART_PARTNUMBER", "KEYPART_PARTNUMBER"));

			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PLT_USR_INF_3", "PLT_UOM", "T_WEIGHT_UNIT"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("T_WEIGHT_MVT", "PLT_UOM", "T_WEIGHT_UNIT"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYR_QTY", "KEYR_QTY"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("KEYR_CLASS", "KEYR_CLASS"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_9", "T_QTE_ARCHIVED"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_10", "PLT_USR_INF_6"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("T_EFFECTIVE_QTY", "PLT_UOM"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PLT_USR_INF_8", Param.Unite, MeasurementType.SP_SURFACE, readOnly: true));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PLT_USR_INF_2", Param.Unite, MeasurementType.SP_POIDS, readOnly: true));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_7", "PLT_UOM"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_12", "PLT_UOM"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_11", "PLT_UOM"));
			fpk.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PLT_USR_INF_13", "PLT_UOM"));

			DataGridViewTextBoxColumn filtredQuantityColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CalculatedFiltredQuantity", "CalculatedFiltredQuantity", 60);
			filtredQuantityColumn.HeaderText = Traduction.TradWord("QTY") + " (" + Traduction.TradWord("SELECT") + ")";
			fpk.Columns.Add(filtredQuantityColumn);

			DataGridViewTextBoxColumn quantityColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CalculatedQuantity", "CalculatedQuantity", 60);
			quantityColumn.HeaderText = Traduction.TradWord("QTY") + " (" + Traduction.TradWord("TOT_SELECT") + ")";
			fpk.Columns.Add(quantityColumn);

			// The grid is made editable only after every column is added.
			fpk.CanEditGrid = true;
		}

		/// <summary>
		/// Rebuilds the summary text from the counters in fnc and the current grid rows.
		/// </summary>
		private void fry()
		{
			fpj.SuspendLayout();
			fpj.Clear();
			fpj.AppendText(Traduction.TradWord("ERROR_VALIDE_SELECT") + ":" + Environment.NewLine);
			// Valid count is selected minus invalid. Example: 12 selected with 3 invalid prints
			// 9/12.
			fpj.AppendText(Traduction.TradWord("MESSAGE_NB_SELECT") + (fnc.NbPartSelect - fnc.NbPartInvalide) + "/" + fnc.NbPartSelect + Environment.NewLine);
			fpj.AppendText(Traduction.TradWord("ERROR_SELECT") + fnc.NbPartInvalide + Environment.NewLine);
			fpj.AppendText(Traduction.TradWord("ERROR_VALIDE_SELECT_HOLDER") + fnc.NbPartDejaSelect + Environment.NewLine);
			fpj.AppendText(Traduction.TradWord("ADD_TO_SELECT") + fnc.NbPartAdd + Environment.NewLine);
			// Each line shows the valid total over the full total, then the unit label, using the
			// formatter for that measure.
			fpj.AppendText(Traduction.TradWord("POIDS_VALIDE") + ":" + fnn.SetVal(fnc.Poids_Valide) + "/" + fnn.SetVal(fnc.Poids) + ";" + Traduction.TradWord(fnn.sLibUnit()) + Environment.NewLine);
			fpj.AppendText(Traduction.TradWord("SURF_CHECK") + ":" + fno.SetVal(fnc.Surface_Valide) + "/" + fno.SetVal(fnc.Surface) + ";" + Traduction.TradWord(fno.sLibUnit()) + Environment.NewLine);

			bool hasMessage = false;
			// When the filter is checked, a message counts only if its KEYP_GUID matches a row in
			// the grid. Otherwise any message is enough to print the section.
			if (fpf.Checked)
			{
				foreach (SelectMessage message in fnc.BradavanSelectMessage)
				{
					if (fnb.Any((Select_Part_Row row) => message.KEYP_GUID == row.KEYP_GUID))
					{
						hasMessage = true;
						break;
					}
				}
			}
			else if (fnc.BradavanSelectMessage.Count > 0)
			{
				hasMessage = true;
			}

			if (hasMessage)
			{
				fpj.AppendText(Traduction.TradWord("MESSAGE_SELECT_INVALIDE") + Environment.NewLine + Environment.NewLine);
				string projectLabel = Traduction.TradWord("PROJECT");
				string drawingLabel = Traduction.TradWord("DRAWING");
				string jobLabel = Traduction.TradWord("JOB");
				string partLabel = Traduction.TradWord("PART");
				string profileLabel = Traduction.TradWord("PROFIL");
				foreach (SelectMessage message in fnc.BradavanSelectMessage)
				{
					// This repeats the check above for each message, so messages for parts outside
					// the grid are skipped and not printed.
					if (fpf.Checked && !fnb.Any((Select_Part_Row row) => message.KEYP_GUID == row.KEYP_GUID))
					{
						continue;
					}
					// A message with no project, drawing or part name is printed as the problem
					// text alone.
					if (message.sProjectName == string.Empty && message.DrawingName == string.Empty && message.sPartName == string.Empty)
					{
						fpj.AppendText(Traduction.TradWord(message.sProbleme) + Environment.NewLine);
						continue;
					}
					// When both are set, the drawing name takes priority over the job name. Only
					// one of the two is ever printed.
					if (message.DrawingName != string.Empty)
					{
						fpj.AppendText(projectLabel + ":" + message.sProjectName + ";" + drawingLabel + "/" + message.DrawingName + ";" + partLabel + ":" + message.sPartName + "/" + profileLabel + ":" + message.sProfileName + "/" + Traduction.TradWord(message.sProbleme) + Environment.NewLine);
					}
					else if (message.JobName != string.Empty)
					{
						fpj.AppendText(projectLabel + ":" + message.sProjectName + ";" + jobLabel + "/" + message.JobName + ";" + partLabel + ":" + message.sPartName + "/" + profileLabel + ":" + message.sProfileName + "/" + Traduction.TradWord(message.sProbleme) + Environment.NewLine);
					}
					else
					{
						fpj.AppendText(projectLabel + ":" + message.sProjectName + ";" + partLabel + ":" + message.sPartName + "/" + profileLabel + ":" + message.sProfileName + "/" + Traduction.TradWord(message.sProbleme) + Environment.NewLine);
					}
				}
			}

			fpj.ResumeLayout();
			// Moving the caret back to 0 after appending scrolls the summary to its first line.
			fpj.SelectionStart = 0;
			fpj.ScrollToCaret();
			// Listeners are notified only after the summary text is complete.
			OnSelectChange();
		}

		/// <summary>
		/// Rebuilds the grid from the stored selection filter and recomputes the valid weight,
		/// surface and flag counts. When fmy is null, the grid is emptied and none of the valid
		/// totals are reset.
		/// </summary>
		private void frz()
		{
			// fnl stays true while fnb and the grid binding are rebuilt, and goes back to false
			// only after ResetBindings.
			fnl = true;
			fnb.Clear();
			if (fmy != null)
			{
				// The valid totals are reset here because the loop below only adds to them.
				// Skipping the reset would add this refresh on top of the last one.
				fnc.Surface_Valide = 0.0;
				fnc.Poids_Valide = 0.0;
				fnc.NbPartNoCut_valide = 0;
				fnc.NbPartNonExportable_valide = 0;
				fnc.NbPartNestingImpossible_valide = 0;
				using (DbDataReader readerSelectFilter = Select_Part_Factory.GetReaderSelectFilter(fmz.SLC_ID, fnd))
				{
					while (readerSelectFilter.Read())
					{
						Log.WriteLine(LogEventType.SP_COMMAND_END, $"PartKey Selected->SLC_ID>{readerSelectFilter["SLC_ID"]}, PRJ_ID>{readerSelectFilter["PRJ_ID"]}, SLT_ID>{readerSelectFilter["SLT_ID"]}, KEYP_ID>{readerSelectFilter["KEYP_ID"]}, KEYR_ID>{readerSelectFilter["KEYR_ID"]}");
						// The lookup needs all five keys from the reader row, so a part appears
						// once per SLC, PRJ, SLT, KEYP and KEYR combination.
						Select_Part_Row selectPart = fna.SelectFirst("SLC_ID=" + readerSelectFilter["SLC_ID"].ToInt32() + "AND PRJ_ID=" + readerSelectFilter["PRJ_ID"].ToInt32() + "AND SLT_ID=" + readerSelectFilter["SLT_ID"].ToInt32() + "AND KEYP_ID=" + readerSelectFilter["KEYP_ID"].ToInt32() + "AND KEYR_ID=" + readerSelectFilter["KEYR_ID"].ToInt32());
						// A row that is not found, or that is already in fnb, adds nothing to the
						// totals. Each part is counted once, even if the reader returns its keys
						// twice.
						if (selectPart != null && !fnb.Any((Select_Part_Row row) => row == selectPart))
						{
							Log.WriteLine(LogEventType.SP_COMMAND_END, "Select not in SelectPart");
							// With no stored filtered quantity, the quantity falls back to drawing
							// quantity times part quantity. Example: KEYD_QTY 4 and KEYR_QTY 3
							// give 12.
							if (readerSelectFilter["PLT_USR_INF_3"].IsNullOrDbNull())
							{
								selectPart.SetFiltredQuantity(selectPart.KEYD_QTY.ToInt32() * selectPart.KEYR_QTY.ToInt32());
							}
							else
							{
								selectPart.SetFiltredQuantity(readerSelectFilter["PLT_USR_INF_3"].ToInt32());
							}
							fnb.Add(selectPart);
							fnc.Surface_Valide += selectPart.Surface;
							fnc.Poids_Valide += selectPart.Poids;
							if (selectPart.PartNoCut)
							{
								fnc.NbPartNoCut_valide++;
							}
							if (selectPart.PartNonExportable)
							{
								fnc.NbPartNonExportable_valide++;
							}
							if (selectPart.PartNestingImpossible)
							{
								fnc.NbPartNestingImpossible_valide++;
							}
							continue;
						}
						Log.WriteLine(LogEventType.SP_COMMAND_END, "SelectPart not found");
					}
				}
			}
			fpk.SuspendLayout();
			Log.WriteLine(LogEventType.SP_COMMAND_END, $"SelectPart-> NB:{fnb.Count}");
			fpl.DataSource = fnb;
			Log.WriteLine(LogEventType.SP_COMMAND_END, $"Select Data Grid-> NB:{fpl.Count}");
			fpl.ResetBindings(metadataChanged: false);
			fpk.ResumeLayout();
			fnl = false;
			// Parts the filter did not return to the grid count as invalid: every selected part
			// not added to fnb. Example: 12 selected, 9 added, gives 3 invalid.
			fnc.NbPartInvalide = fnc.NbPartSelect - fnb.Count;
			// The filter check box is set before fry runs, so the summary only lists messages for
			// parts now in the grid.
			fpf.Checked = true;
			// fry, frw and frs run last, after the counts and the binding are up to date.
			fne = false;
			fry();
			frw();
			frs();
		}
	}
}
