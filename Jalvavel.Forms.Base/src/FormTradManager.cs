/*
 * Edits and exports the translation table: it builds a grid with a keyword column, debug-only
 * function and interface columns and one column per language, fills it on a background worker, and
 * highlights missing translations. FormVisible calls LoadTable, which disables the toolbar and
 * starts the worker. DoWork fetches the table off the UI thread, and RunWorkerCompleted binds it,
 * registers it with SpDatabase and re-enables the controls. The loaded table lives in m_TradTable
 * until BeforeClose removes it from the database. File export goes through the save dialog's
 * FileOk, where the chosen filter index picks SQL, Excel, tab or semicolon output, while JSON
 * export and import work on a chosen folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SmartXLS;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Trad;
using NormeLin.Base.TradView;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Base.Trad;

namespace Jalvavel.Forms.Base
{
	public class FormTradManager : FormStandardManager<FormTrad>, IFormSuportReloadTrad, ManagedForm
	{
		/// <summary>
		/// Null until the first successful load; while set, it has been registered with SpDatabase
		/// through AddToDataBase.
		/// </summary>
		private TradView_Table m_TradTable;
		/// <summary>
		/// Becomes true only after a JSON import has been started, and is exposed through
		/// ReloadTrad.
		/// </summary>
		private bool m_ReloadTrad;

		public bool ReloadTrad => this.m_ReloadTrad;

		public FormTradManager()
		{
			// The SQL and Excel filters are only added to the dialog in debug mode.
			string word = Traduction.TradWord("Fichier sql") + "|*.sql";
			string str1 = Traduction.TradWord("Fichier csv") + "|*.txt";
			string str2 = Traduction.TradWord("Fichier csv") + "|*.csv";
			string str3 = Traduction.TradWord("Fichier excel") + "|*.xlsx";
			// Outside debug mode the filter indices are 1 for tab text and 2 for semicolon csv.
			// Debug mode prepends SQL and Excel, giving 1 SQL, 2 Excel, 3 tab, 4 semicolon, and
			// GetFileType must follow this order.
			this.form.saveFileDialog1.Filter = str1 + "|" + str2;
			((BaseItem)this.Form.btnNextUntranslated).Visible = Variables.IsModeDebug;
			if (Variables.IsModeDebug)
				this.form.saveFileDialog1.Filter = word + "|" + str3 + "|" + this.form.saveFileDialog1.Filter;
			// Column positions matter elsewhere: the index column is 0 and the keyword column is
			// 1. In debug mode function is 2 and interface is 3, so languages start at 4, or at 2
			// outside debug. Cell formatting and the untranslated search rely on these positions.
			SP_ImageColumn column1 = SP_DataGridViewColumn.AddImageColumn("Index", SP_ImageColumnType.Arrow, !Variables.IsModeDebug);
			column1.Frozen = true;
			this.form.dgvTrad.Columns.Add((DataGridViewColumn)column1);
			SP_TextBoxDataGridViewColumn gridViewColumn1 = SP_DataGridViewColumn.AddSPTextBoxColumn("TRA_MOT_CLE", "SP_RECHERCHE", false, Traduction.TradWord("Mot clé"));
			gridViewColumn1.CharacterCasing = CharacterCasing.Upper;
			gridViewColumn1.Frozen = true;
			this.form.dgvTrad.Columns.Add((DataGridViewColumn)gridViewColumn1);
			if (Variables.IsModeDebug)
			{
				SP_TextBoxDataGridViewColumn gridViewColumn2 = SP_DataGridViewColumn.AddSPTextBoxColumn("TRA_FUNCTION", "SP_RECHERCHE", false, Traduction.TradWord("Mot clé") + "_" + "FUNCTION");
				gridViewColumn2.CharacterCasing = CharacterCasing.Upper;
				gridViewColumn2.Frozen = true;
				this.form.dgvTrad.Columns.Add((DataGridViewColumn)gridViewColumn2);
				DataGridViewCheckBoxColumn column2 = SP_DataGridViewColumn.AddCheckBoxColumn("FUN_IS_NET", "SP_RECHERCHE", false);
				column2.Frozen = true;
				column2.HeaderText = Traduction.TradWord("Interface");
				this.form.dgvTrad.Columns.Add((DataGridViewColumn)column2);
			}
			// Each language column's DataPropertyName is the Langue enum name, which is the key
			// later passed to IsTrad.
			LanguageCollection languageCollection = (LanguageCollection)null;
			if (Variables.IsModeDebug)
				languageCollection = LanguageCollection.GetAll();
			else
				languageCollection = LanguageCollection.GetAllVisible();
			foreach (Language language in languageCollection)
			{
				Langue langue = (Langue)language.Value;
				DataGridViewTextBoxColumn column2 = SP_DataGridViewColumn.AddTextBoxColumn(langue.ToString(), "SP_RECHERCHE", false, Traduction.TradWord(language.Text));
				this.form.dgvTrad.Columns.Add((DataGridViewColumn)column2);
			}
			// Searching in the grid uses the upper-cased keyword column.
			this.form.dgvTrad.SetColumnRecherche((DataGridViewColumn)gridViewColumn1);
			((BaseItem)this.Form.btnExportJson).Visible = Variables.IsModeDebug;
			((BaseItem)this.Form.btnImportJson).Visible = Variables.IsModeDebug;
			((BaseItem)this.Form.btnImport).Visible = Variables.IsModeDebug;
		}

		protected override void FormVisible()
		{
			// Rows can only be deleted in debug mode.
			this.form.dgvTrad.AllowUserToDeleteRows = Variables.IsModeDebug;
			this.form.dgvTrad.Function = this.Function;
			this.LoadTable();
		}

		public void LoadTable()
		{
			// The toolbar, export button and cursor stay locked until RunWorkerCompleted restores
			// them. RunWorkerAsync throws InvalidOperationException if the worker is still busy.
			this.form.tsButtonBar.Enabled = false;
			((Control)this.form.dgvTrad).Cursor = Cursors.WaitCursor;
			this.OnStartProgressBar(eProgressItemType.Marquee);
			((BaseItem)this.form.btnExport).Enabled = false;
			this.form.bgwLoadTradTable.RunWorkerAsync();
			this.form.dgvTrad.EnableWaitAnim = true;
		}

		/// <summary>
		/// When no table was ever loaded, there is nothing to unregister.
		/// </summary>
		protected override void BeforeClose() => this.m_TradTable?.RemoveFromDataBase(this.SpDatabase);

		protected override void HandleEvents()
		{
			// Each of the eight handlers subscribed here has a matching unsubscribe in
			// UnhandleEvents, and both lists must stay paired.
			base.HandleEvents();
			((BaseItem)this.Form.btnExportJson).Click += new EventHandler(this.ExportJson);
			((BaseItem)this.Form.btnImportJson).Click += new EventHandler(this.ImportJson);
			this.form.saveFileDialog1.FileOk += new CancelEventHandler(this.saveFileDialog1_FileOk);
			this.form.bgwLoadTradTable.DoWork += new DoWorkEventHandler(this.bgwLoadTradTable_DoWork);
			this.form.dgvTrad.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.dgvTrad_CellFormatting);
			((BaseItem)this.form.btnNextUntranslated).Click += new EventHandler(this.BtnNextUntranslatedClick);
			this.form.bgwLoadTradTable.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwLoadTradTable_RunWorkerCompleted);
			((BaseItem)this.form.btnExport).Click += new EventHandler(this.bExport_Click);
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			((BaseItem)this.form.btnExport).Click -= new EventHandler(this.bExport_Click);
			this.form.dgvTrad.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(this.dgvTrad_CellFormatting);
			this.form.bgwLoadTradTable.DoWork -= new DoWorkEventHandler(this.bgwLoadTradTable_DoWork);
			((BaseItem)this.Form.btnExportJson).Click -= new EventHandler(this.ExportJson);
			this.form.bgwLoadTradTable.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.bgwLoadTradTable_RunWorkerCompleted);
			this.form.saveFileDialog1.FileOk -= new CancelEventHandler(this.saveFileDialog1_FileOk);
			((BaseItem)this.Form.btnImportJson).Click -= new EventHandler(this.ImportJson);
			((BaseItem)this.form.btnNextUntranslated).Click -= new EventHandler(this.BtnNextUntranslatedClick);
		}

		private void dgvTrad_CellFormatting(
		  object sender,
		  NormeLinGridViewCellFormattingEventArgs e)
		{
			// The header row is never formatted and is not highlighted as untranslated.
			if (e.RowIndex < 0)
				return;
			if (this.form.dgvTrad.Rows[e.RowIndex].IsNewRow)
			{
				// On the new-row line only the keyword cell is editable, so a row gets its keyword
				// before any translation.
				this.form.dgvTrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = this.form.dgvTrad.Columns[e.ColumnIndex].DataPropertyName != "TRA_MOT_CLE";
			}
			else
			{
				// Columns 0 to 3 are the index, keyword, function and interface columns (only 0
				// to 1, index and keyword, outside debug mode) and are never highlighted. A
				// language cell turns yellow only when its translation is missing and the cell
				// is not selected.
				if (this.form.dgvTrad.Rows[e.RowIndex].DataBoundItem == null || !(this.form.dgvTrad.Rows[e.RowIndex].DataBoundItem is TradView_Row dataBoundItem) || e.ColumnIndex <= (Variables.IsModeDebug ? 3 : 1) || dataBoundItem.IsTrad(this.form.dgvTrad.Columns[e.ColumnIndex].DataPropertyName) || e.CellDataState == NormeLinGridViewCellDataState.Selected)
					return;
				e.CellStyle.BackColor = Color.Yellow;
			}
		}

		/// <summary>
		/// Runs on the worker thread and touches no controls; the table is handed back through
		/// e.Result.
		/// </summary>
		private void bgwLoadTradTable_DoWork(object sender, DoWorkEventArgs e) => e.Result = (object)TradView_Factory.GetAll();

		private void bgwLoadTradTable_RunWorkerCompleted(
		  object sender,
		  RunWorkerCompletedEventArgs e)
		{
			// Result is read only when there was no error and no cancellation, because reading it
			// after an error rethrows that error.
			TradView_Table tradTable = e.Error == null && !e.Cancelled ? e.Result as TradView_Table : null;
			if (tradTable != null)
			{
				this.m_TradTable = tradTable;
				this.form.bsTradTable.DataSource = (object)this.m_TradTable;
				this.m_TradTable.AddToDataBase(this.SpDatabase);
			}
			else if (e.Error != null)
				ElnoRa.MessageBox.Show(e.Error);
			// The controls are restored whatever the outcome; a cancellation without an error
			// shows no message.
			this.form.dgvTrad.EnableWaitAnim = false;
			((Control)this.form.dgvTrad).Cursor = Cursors.Arrow;
			((BaseItem)this.form.btnExport).Enabled = true;
			this.form.tsButtonBar.Enabled = true;
			this.OnEndProgressBar();
		}

		/// <summary>
		/// The file is written in saveFileDialog1_FileOk, not here.
		/// </summary>
		private void bExport_Click(object sender, EventArgs e) => this.form.saveFileDialog1.ShowDialog();

		private void ExportJson(object sender, EventArgs e)
		{
			// The export is waited on synchronously, so the form is blocked until it finishes. A
			// failure is shown in a message box, and finally always stops the progress bar.
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
				return;
			this.OnStartProgressBar(eProgressItemType.Marquee);
			try
			{
				TradFile.Export(folderBrowserDialog.SelectedPath).GetAwaiter().GetResult();
				ElnoRa.MessageBox.Show(Traduction.TradWord("Export terminé"), Traduction.TradWord("Traduction"), SP_Message_Image.Information, MessageBoxButtons.OK);
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
			finally
			{
				this.OnEndProgressBar();
			}
		}

		private void ImportJson(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
				return;
			try
			{
				// The import runs as a TradFileImportProcess hosted by FormProcess, with the
				// current user id and the chosen folder. The grid is then reloaded and ReloadTrad
				// is set, both only when nothing before them threw.
				using (FormProcess formProcess = new FormProcess((IApplicationProcess)new TradFileImportProcess(), false, true, false, false))
				{
					TradFileImportProcessArgs e1 = new TradFileImportProcessArgs();
					e1.UserId = new int?(CurrentUser.ID);
					e1.FolderPath = folderBrowserDialog.SelectedPath;
					((BackGroundWorkerForm)formProcess).RunWorkerAsync((object)e1);
					this.LoadTable();
					this.m_ReloadTrad = true;
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
		{
			this.form.tsButtonBar.Enabled = false;
			((Control)this.form.dgvTrad).Cursor = Cursors.WaitCursor;
			this.form.dgvTrad.EnableWaitAnim = true;
			((BaseItem)this.form.btnExport).Enabled = false;
			this.OnStartProgressBar(eProgressItemType.Marquee);
			// FileType.Null matches none of the branches below, so nothing is written but the
			// controls are still restored.
			FileType fileType = this.GetFileType();
			if (fileType == FileType.SqlFile)
			{
				// The SQL export reads every record straight from the database through drAllTrad,
				// not from the grid.
				string pattern = "INSERT INTO [CAD_TRADUCTION3] (LAN_LANGUE,TRA_MOT_CLE,TRA_TRADUCTION,FUN_IS_NET,FUN_CONTEXT,FUN_FUNCTION) VALUES (";
				Trad_Factory.NbEnregistrement();
				using (StreamWriter streamWriter = new StreamWriter(this.form.saveFileDialog1.FileName, false, System.Text.Encoding.Unicode))
				{
				streamWriter.WriteLine("SET NOCOUNT ON");
				streamWriter.WriteLine("SET QUOTED_IDENTIFIER ON");
				// The script empties the table before the inserts, so running it replaces all
				// translations.
				streamWriter.WriteLine("DELETE FROM [CAD_TRADUCTION3]");
				streamWriter.WriteLine("GO");
				streamWriter.WriteLine(string.Empty);
				int num = 0;
				string str1 = ",";
				using (DbDataReader drAllTrad = Trad_Factory.drAllTrad())
				{
					while (drAllTrad.Read())
					{
						// Text fields have single quotes doubled. LAN_LANGUE, FUN_IS_NET and
						// FUN_CONTEXT are written unquoted, and FUN_FUNCTION becomes NULL when it
						// is null or DBNull.
						string str2 = pattern + drAllTrad["LAN_LANGUE"].ToString() + ",'";
						str2 = str2 + drAllTrad["TRA_MOT_CLE"].ToString().Replace("'", "''") + "','";
						str2 = str2 + drAllTrad["TRA_TRADUCTION"].ToString().Replace("'", "''") + "',";
						str2 = str2 + drAllTrad["FUN_IS_NET"].ToString() + str1;
						str2 = str2 + drAllTrad["FUN_CONTEXT"].ToString() + str1;
						string str4 = str2 + (drAllTrad["FUN_FUNCTION"].IsNullOrDbNull() ? "NULL" : "'" + drAllTrad["FUN_FUNCTION"].ToString().Replace("'", "''") + "'") + ")";
						streamWriter.WriteLine(str4);
						// A GO is written after the row where num reaches 300, then num is reset
						// without being incremented. Rows 1 to 301 therefore form the first batch,
						// rows 302 to 602 the second, and so on, with 301 rows per batch.
						if (num == 300)
						{
							streamWriter.WriteLine("GO");
							num = 0;
							continue;
						}
						++num;
					}
					// Closes the last batch, however many rows it holds.
					streamWriter.WriteLine("GO" + " ");
					streamWriter.Close();
				}
				}
			}
			else if (fileType == FileType.CsvFileTAB || fileType == FileType.CsvFilePV)
			{
				using (StreamWriter streamWriter = new StreamWriter(this.form.saveFileDialog1.FileName, false, System.Text.Encoding.Unicode))
				{
				// The CSV export writes the grid rows in their displayed order, covering every
				// column including the index column, and skips the new-row line.
				for (int rowIndex = 0; rowIndex < this.form.dgvTrad.Rows.Count; ++rowIndex)
				{
					if (this.form.dgvTrad.Rows[rowIndex].IsNewRow)
						continue;
					string str = "";
					for (int index = 0; index < this.form.dgvTrad.Columns.Count; ++index)
					{
						if (fileType == FileType.CsvFileTAB)
						{
							// A separator goes before every field except the first, so every line
							// has the same field count.
							if (index != 0)
								str += "\t";
							// Values are trimmed, and line breaks and tabs become spaces so that a
							// value cannot split a line or a field.
							str += Convert.ToString(this.form.dgvTrad.Rows[rowIndex].Cells[index].Value).Trim().Replace('\n',' ').Replace('\r',' ').Replace('\t',' ');
						}
						else if (fileType == FileType.CsvFilePV)
						{
							if (index != 0)
								str += ";";
							// Line breaks and semicolons become spaces, for the same reason as the
							// tab variant.
							str += Convert.ToString(this.form.dgvTrad.Rows[rowIndex].Cells[index].Value).Trim().Replace('\n', ' ').Replace('\r', ' ').Replace(';', ' ');
						}
					}
					streamWriter.WriteLine(str);
				}
				streamWriter.Close();
				}
			}
			else if (fileType == FileType.ExcelFile)
			{
				// Row 0 holds the headers. Column 0 holds the keyword, column 1 the function and
				// column 2 the context as Oui or Non. Each language gets a column from 3 onward in
				// the order it first appears.
				using (WorkBook workBook = new WorkBook())
				{
					workBook.setColWidth(0, 5000);
					workBook.freezePanes(0, 0, 1, 3, false);
					workBook.setText(0, 0, "Mot Clé");
					workBook.setText(0, 1, "Fonction");
					Dictionary<Langue, int> dictionary = new Dictionary<Langue, int>();
					Dictionary<string, int> dictLigne = new Dictionary<string, int>();
					using (DbDataReader drAllTrad = Trad_Factory.drAllTrad())
					{
						while (drAllTrad.Read())
						{
							Langue enumType = drAllTrad["LAN_LANGUE"].ToEnumType<Langue>();
							// The keyword is trimmed, so keywords that differ only in surrounding
							// spaces share one row.
							string key = drAllTrad["TRA_MOT_CLE"].ToString().Trim();
							string str1 = drAllTrad["TRA_TRADUCTION"].ToString();
							bool boolean1 = drAllTrad["FUN_IS_NET"].ToBoolean(true);
							bool boolean2 = drAllTrad["FUN_CONTEXT"].ToBoolean(true);
							string str2 = drAllTrad["FUN_FUNCTION"].ToString();
							int num1 = 0;
							if (dictionary.ContainsKey(enumType))
							{
								num1 = dictionary[enumType];
							}
							else
							{
								// A new language gets dictionary.Count + 3: the first language
								// seen goes to column 3 and the second to column 4.
								num1 = dictionary.Count + 3;
								dictionary.Add(enumType, num1);
								RangeStyle range = workBook.getRangeStyle(0, num1, 0, num1);
								range.FontName = "Tahoma";
								range.FontBold = true;
								range.FontSize = 160;
								workBook.setRangeStyle(range, 0, num1, 0, num1);
								workBook.setColWidth(num1, 5000);
								workBook.setText(0, num1, enumType.ToString());
							}
							int num2 = 0;
							if (dictLigne.ContainsKey(key))
							{
								num2 = dictLigne[key];
							}
							else
							{
								// A new keyword gets dictLigne.Count + 1: the first keyword goes
								// to row 1, below the headers.
								num2 = dictLigne.Count + 1;
								dictLigne.Add(key, num2);
								RangeStyle range = workBook.getRangeStyle(num2, 0, num2, 0);
								range.FontName = "Tahoma";
								range.FontBold = false;
								range.FontSize = 220;
								workBook.setRangeStyle(range, num2, 0, num2, 0);
								workBook.setText(num2, 0, key);
								// Function and context are written only from the first record seen
								// for a keyword.
								workBook.setText(num2, 1, str2);
								workBook.setText(num2, 2, boolean2 ? "Oui" : "Non");
							}
							// The style is read from the keyword cell but applied to the
							// translation cell. The font turns red when FUN_IS_NET is false.
							RangeStyle range1 = workBook.getRangeStyle(num2, 0, num2, 0);
							range1.FontName = "Tahoma";
							range1.FontBold = false;
							range1.FontSize = 220;
							if (!boolean1)
								range1.FontColor = Color.Red.ToArgb();
							workBook.setRangeStyle(range1, num2, num1, num2, num1);
							workBook.setText(num2, num1, str1);
						}
						drAllTrad.Close();
						workBook.writeXLSX(this.form.saveFileDialog1.FileName);
					}
				}
			}
			((BaseItem)this.form.btnExport).Enabled = true;
			((Control)this.form.dgvTrad).Cursor = Cursors.Arrow;
			this.form.dgvTrad.EnableWaitAnim = false;
			this.form.tsButtonBar.Enabled = true;
			this.OnEndProgressBar();
		}

		private FileType GetFileType()
		{
			// Maps the dialog's 1-based FilterIndex to an export format, following the filter
			// order built in the constructor. An index outside the known range stays
			// FileType.Null.
			FileType fileType = FileType.Null;
			if (!Variables.IsModeDebug)
			{
				if (this.form.saveFileDialog1.FilterIndex == 1)
					fileType = FileType.CsvFileTAB;
				else if (this.form.saveFileDialog1.FilterIndex == 2)
					fileType = FileType.CsvFilePV;
			}
			else if (this.form.saveFileDialog1.FilterIndex == 1)
				fileType = FileType.SqlFile;
			else if (this.form.saveFileDialog1.FilterIndex == 2)
				fileType = FileType.ExcelFile;
			else if (this.form.saveFileDialog1.FilterIndex == 3)
				fileType = FileType.CsvFileTAB;
			else if (this.form.saveFileDialog1.FilterIndex == 4)
				fileType = FileType.CsvFilePV;
			return fileType;
		}

		private void BtnNextUntranslatedClick(object sender, EventArgs e)
		{
			// The search starts on the row after the current one and moves downward, with no wrap
			// to the top. It looks in the current column when that column's index is above 4,
			// otherwise in column 4, the first language column in debug mode. For example, with
			// the current cell at row 10, column 6, it checks rows 11 onward in column 6, while a
			// current cell in column 2 makes it check column 4.
			int index = 1;
			int num = 4;
			if (this.form.dgvTrad.CurrentCell != null && this.form.dgvTrad.CurrentCell.ColumnIndex > 4)
				num = this.form.dgvTrad.CurrentCell.ColumnIndex;
			try
			{
				if (this.form.dgvTrad.CurrentRow != null)
					index = this.form.dgvTrad.CurrentRow.Index + 1;
				// Rows that are not bound to a TradView_Row are skipped like translated ones.
				while (index < this.form.dgvTrad.Rows.Count && (!(this.form.dgvTrad.Rows[index].DataBoundItem is TradView_Row dataBoundItem) || dataBoundItem.IsTrad(this.form.dgvTrad.Columns[num].DataPropertyName)))
					++index;
				// When no untranslated cell remains below, the selection is left unchanged.
				if (index >= this.form.dgvTrad.Rows.Count)
					return;
				this.form.dgvTrad.CurrentCell = this.form.dgvTrad.Rows[index].Cells[num];
			}
			catch (Exception)
			{
			}
		}
	}
}
