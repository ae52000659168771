/*
 * Handles events of the manual feedback manager: importing an Excel sheet of quantities into the
 * feedback table of the selected tab, dispatching time, reacting to tab changes and resetting
 * filter selectors. The import reads header cells SD1 to SD3 and finds the matching feedback row,
 * which presets the fab job and subcontractor selectors. It then gathers MEF_NV, quantity and date
 * values into a temporary table, from columns located through defined names in the workbook. Each
 * gathered entry is applied to the row with the same MEF_NV, either by filling its input quantity
 * or by adding a copy of the row when input already exists. The tab and selector handlers reload
 * their data through LoadParts, LoadNesting or LoadBundles.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Nesting;
using Jalvavel.Forms.Data;
using ZalneBex.Enums.Plm;
using TeldaRia;
using MessageBox = ElnoRa.MessageBox;
namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFeedbackManualManager : FormStandardManager<FormFeedbackManual>
    {
        private void btnImportPartNesting_Click(object sender, EventArgs e)
        {
            // Set only when a duplicate row is added in the else branch below, and checked after
            // the dialog closes to switch the configuration and import control states back off.
            bool blnRowsAdded = false;
            OpenFileDialog opdImportNestingPart = new OpenFileDialog();
            opdImportNestingPart.Title = Traduction.TradWord("Ouvrir un fichier Excel");
            opdImportNestingPart.Filter = "FileDialogFilterExcel";
            if (opdImportNestingPart.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (ValvoNia.Base.Xls.SpWorkBook spWorkBook = new ValvoNia.Base.Xls.SpWorkBook())
                    {
                        _blnImprt = true;
                        // The extension is upper-cased so that ".xlsx" and ".XLSX" choose the same
                        // reader; any other extension throws, and the catch below shows that
                        // message.
                        string text = Path.GetExtension(opdImportNestingPart.FileName).ToUpper();
                        switch (text)
                        {
                            case ".XLS":
                                spWorkBook.read(opdImportNestingPart.FileName);
                                break;
                            case ".XLSX":
                                spWorkBook.readXLSX(opdImportNestingPart.FileName);
                                break;
                            default:
                                throw new Exception("Le fichier choisi n'est pas reconnu en tant que fichier excel !");
                        }

                        // Staging table for the sheet rows: MEF_NV and Qty are parsed as integers,
                        // while Date is kept as the trimmed cell text and later copied into
                        // INPUT_CST.
                        DataTable dtbDatas = new DataTable();
                        dtbDatas.Columns.Add("MEF_NV", typeof(int));
                        dtbDatas.Columns.Add("Qty", typeof(int));
                        dtbDatas.Columns.Add("Date", typeof(string));
                        // MinValue means no date was read from SD3, so INPUT_END_DATE is left
                        // untouched further down.
                        DateTime dteInput = DateTime.MinValue;

                        // Stays null if the workbook has no sheets; no rows are staged in that
                        // case, so the loop that would use it is skipped.
                        View_Feedback_Man_Table tblTemp;
                        tblTemp = null;

                        if (spWorkBook.NumSheets > 0)
                        {
                            spWorkBook.Sheet = 0;
                            // SD1 holds either the translated word "Nesting" or a nesting
                            // identifier. With an identifier, the lookup below is narrowed to that
                            // NEST_ID; with the word, it matches on the SD2 resource id alone.
                            string nestingCell = spWorkBook.getText("SD" + 1).Trim();
                            bool blnInput = nestingCell == Traduction.TradWord("Nesting").Trim();
                            string search = " AND " + NPG_Nesting.NEST_ID + "='" + nestingCell + "'";
                            if (blnInput)
                            {
                                search = string.Empty;
                            }

                            // Only the table behind the active tab receives the import; if no
                            // known tab is selected, the null check below aborts through the
                            // catch.
                            if (IsPartTabSelected())
                            {
                                tblTemp = _dbsFeedbackPart;
                            }
                            else if (IsNestingTabSelected())
                            {
                                tblTemp = _dbsFeedbackNesting;
                            }
                            else if (IsBundleTabSelected())
                            {
                                tblTemp = _dbsFeedbackBundle;
                            }

                            if (tblTemp is null)
                            {
                                throw new ArgumentNullException("Table source nesting non valoriséee");
                            }

                            // Finds the first row whose RFB_ID equals the value in SD2, plus the
                            // optional NEST_ID filter. If no row is found, the else branch shows
                            // an error and returns before any data is staged.
                            View_Feedback_Man_Row rowFound = tblTemp.SelectFirst(PRD_Resources.RFB_ID + $"='{spWorkBook.getText("SD" + 2).Trim()}'" + search);
                            if (!rowFound.IsNullOrDbNull())
                            {
                                object tempRefresh;

                                // The same MEF_ID is written into both the nesting and part fab
                                // job selectors, using tempRefresh to carry the value between the
                                // two assignments.
                                base.Form.dbstbFabJobNesting.ValeurCleInt = tempRefresh = rowFound.MEF_ID.ToInt32(0);
                                base.Form.dbstbFabJobPart.ValeurCleInt = tempRefresh;

                                // The subcontractor is preset only when the row has a positive
                                // SUP_ID and SD1 named a specific nesting rather than the generic
                                // "Nesting" word.
                                if (rowFound.SUP_ID.ToInt32(0) > 0)
                                {
                                    if (!blnInput)
                                    {
                                        base.Form.dbstbSubContractorNesting.ValeurCleInt = tempRefresh = rowFound.SUP_ID.ToInt32(0);
                                        base.Form.dbstbSubContractorPart.ValeurCleInt = tempRefresh;
                                    }
                                }

                                SetControlStateConfiguration(true);
                                SetControlState_Import(true);
                                base.Form.dgvFbkManPart.EditGrid = true;
                                base.Form.dgvFbkManNesting.EditGrid = true;
                                // SD3 is read as an OLE Automation date serial, the numeric form
                                // Excel stores, where the fractional part is the time of day (0.5
                                // is noon). Text that does not parse as a number only raises a
                                // warning, and the import goes on without an end date.
                                if (!string.IsNullOrWhiteSpace(spWorkBook.getText("SD" + 3).Trim()))
                                {
                                    double resultdt = 0.0;
                                    if (double.TryParse(spWorkBook.getText("SD" + 3).Trim(), out resultdt))
                                    {
                                        dteInput = DateTime.FromOADate(resultdt);
                                    }
                                    else
                                    {
                                        MessageBox.Show(Traduction.TradWord("La date n'est pas dans un format valide !"), Traduction.TradWord("Erreur"), ValvoNia.Base.Enums.SP_Message_Image.Warning);
                                    }
                                }
                                // Turns a defined name such as "Sheet1!$C$2" into a zero-based
                                // column index. Only the single character after the first '$' is
                                // taken, and its ASCII code minus 65 ('A') gives the index, so C
                                // gives 2. A name without '$' falls back to its first character,
                                // because IndexOf returns -1.
                                int nesting = (int)Encoding.ASCII.GetBytes(spWorkBook.getDefinedName("MEF_NV").Substring(spWorkBook.getDefinedName("MEF_NV").IndexOf('$') + 1, 1))[0] - 65;
                                int Qty = (int)Encoding.ASCII.GetBytes(spWorkBook.getDefinedName("Qty").Substring(spWorkBook.getDefinedName("Qty").IndexOf('$') + 1, 1))[0] - 65;
                                int Day = (int)Encoding.ASCII.GetBytes(spWorkBook.getDefinedName("Date").Substring(spWorkBook.getDefinedName("Date").IndexOf('$') + 1, 1))[0] - 65;
                                // Scans every row up to LastRow, header rows included. A row is
                                // staged only when its MEF_NV cell converts to a positive integer,
                                // so headers and blank lines drop out through ToInt32(0).
                                for (int index = 0; index <= spWorkBook.LastRow; index++)
                                {
                                    // A negative index means one of the defined names did not
                                    // start with a letter from A onward; no rows are then staged
                                    // at all.
                                    if (nesting >= 0 && Qty >= 0 && Day >= 0)
                                    {
                                        int Qty_sheet = spWorkBook.readText(index, nesting, "").Trim().ToInt32(0);
                                        if (Qty_sheet > 0)
                                        {
                                            dtbDatas.Rows.Add(Qty_sheet, spWorkBook.readText(index, Qty, "").Trim().ToInt32(0), spWorkBook.readText(index, Day, "").Trim());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A resource id and a nesting cell that are both present but match
                                // no row give the detailed message with the filter used; otherwise
                                // the file layout itself is reported as unknown.
                                if (!string.IsNullOrWhiteSpace(spWorkBook.getText("SD" + 2).Trim()) && !string.IsNullOrWhiteSpace(spWorkBook.getText("SD" + 1).Trim()))
                                {
                                    MessageBox.Show(Traduction.TradWord("Erreur colonne {0} n'est pas reconnu, Veuillez executer une extraction + nomenclature à nouveau.") + Environment.NewLine + PRD_Resources.RFB_ID + "='" + spWorkBook.getText("SD" + 2).Trim() + "'" + search, Traduction.TradWord("Erreur"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                                }
                                else
                                {
                                    MessageBox.Show(Traduction.TradWord("Erreur fichier non reconnu, Veuillez executer une extraction + nomenclature à nouveau."), Traduction.TradWord("Erreur"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                                }
                                return;
                            }
                        }
                        // Every staged entry is matched to the first row with the same MEF_NV.
                        // Rows that are missing or have no remaining quantity are skipped without
                        // any message.
                        if (dtbDatas.Rows.Count > 0)
                        {
                            IEnumerator enumerator = dtbDatas.Rows.GetEnumerator();
                            try
                            {
                                while (enumerator.MoveNext())
                                {
                                    DataRow drowData = (DataRow)enumerator.Current;
                                    View_Feedback_Man_Row row = tblTemp.SelectFirst("MEF_NV=" + drowData["MEF_NV"].ToInt32(0));
                                    if (!row.IsNullOrDbNull() && row.REMAINING_QTY.ToInt32(0) > 0)
                                    {
                                        // A row with no input yet is filled in place, with the
                                        // sheet quantity capped at REMAINING_QTY. For example,
                                        // remaining 5 and sheet 8 give 5, while remaining 5 and
                                        // sheet 3 give 3.
                                        if (row.INPUT_QTY.ToInt32(0) == 0)
                                        {
                                            if (row.REMAINING_QTY.ToInt32(0) < drowData["Qty"].ToInt32(0))
                                            {
                                                row.INPUT_QTY = row.REMAINING_QTY.ToInt32(0);
                                            }
                                            else
                                            {
                                                row.INPUT_QTY = drowData["Qty"].ToInt32(0);
                                            }
                                            // INPUT_CST receives the Date column text only when
                                            // MEF_INOUT is writable on this row.
                                            if (!row.IsReadOnlyProperty("MEF_INOUT"))
                                            {
                                                row.INPUT_CST = drowData["Date"].ToTrim();
                                            }
                                            if (dteInput > DateTime.MinValue)
                                            {
                                                row.INPUT_END_DATE = dteInput;
                                            }
                                        }
                                        else
                                        {
                                            // The row already has input, so a copy carries the new
                                            // entry. Every column except ACAL_ID and PUB_ID is
                                            // copied, MEF_INP is reset to 0, and read-only columns
                                            // are unlocked for the copy and then locked again.
                                            View_Feedback_Man_Row rowDpw = new View_Feedback_Man_Row(row.Table.GetTable());
                                            foreach (DataColumn col in row.Table.GetTable().Columns)
                                            {
                                                if (!(col.ColumnName == "ACAL_ID"))
                                                {
                                                    if (!(col.ColumnName == "PUB_ID"))
                                                    {
                                                        bool temp = col.ReadOnly;
                                                        if (temp)
                                                        {
                                                            col.ReadOnly = false;
                                                        }
                                                        if (col.ColumnName != "MEF_INP")
                                                        {
                                                            rowDpw[col.ColumnName] = row[col.ColumnName];
                                                        }
                                                        else
                                                        {
                                                            rowDpw[col.ColumnName] = 0;
                                                        }
                                                        if (temp)
                                                        {
                                                            col.ReadOnly = temp;
                                                        }
                                                    }
                                                }
                                            }
                                            // The copy is added through the table's NewRow, and
                                            // AcceptChanges runs before the input fields are
                                            // assigned. Its INPUT_QTY is the sheet quantity as
                                            // read, without the REMAINING_QTY cap applied in the
                                            // branch above.
                                            row.Table.NewRow(rowDpw);
                                            rowDpw.AcceptChanges();
                                            blnRowsAdded = true;
                                            rowDpw.INPUT_QTY = drowData["Qty"].ToInt32(0);
                                            if (!row.IsReadOnlyProperty("MEF_INOUT"))
                                            {
                                                rowDpw.INPUT_CST = drowData["Date"].ToTrim();
                                            }
                                            if (dteInput > DateTime.MinValue)
                                            {
                                                rowDpw.INPUT_END_DATE = dteInput;
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // Matches what a foreach over the rows would do: the enumerator is
                                // disposed even if applying a row throws.
                                if (enumerator is IDisposable disposable)
                                {
                                    disposable.Dispose();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Traduction.TradWord("Erreur"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                }
            }
            // The dialog is disposed whether the import succeeded, failed into the catch or was
            // cancelled. The early return taken when no row matches also skips the reset below.
            opdImportNestingPart.Dispose();
            if (blnRowsAdded)
            {
                SetControlStateConfiguration(false);
                SetControlState_Import(false);
            }
        }

        /// <summary>
        /// Dispatches the duration, end date, workstation and employee over the grid of the active
        /// tab. Only the nesting tab also passes the cast and supplier texts; the others pass null
        /// for both.
        /// </summary>
        private void btnNewProd_Click(object sender, EventArgs e)
        {
            try
            {
                if (base.Form.stcGeneral.SelectedTab == base.Form.stiFbkManPart)
                {
                    DispatchTime(base.Form.dgvFbkManPart, base.Form.tsiDuration.TimeSpanValue.TotalSeconds, base.Form.dtecDteFin.Value, base.Form.dbstbActWs.ValeurCleInt.ToInt32(0), base.Form.dbstbEmployee.ValeurCleInt.ToInt32(0), null, null);
                }
                else if (base.Form.stcGeneral.SelectedTab == base.Form.stiFbkManNesting)
                {
                    DispatchTime(base.Form.dgvFbkManNesting, base.Form.tsiDuration.TimeSpanValue.TotalSeconds, base.Form.dtecDteFin.Value, base.Form.dbstbActWs.ValeurCleInt.ToInt32(0), base.Form.dbstbEmployee.ValeurCleInt.ToInt32(0), base.Form.txtCoulee.Text, base.Form.txtFournisseur.Text);
                }
                else if (base.Form.stcGeneral.SelectedTab == base.Form.stiFbkManBundle)
                {
                    DispatchTime(base.Form.dgvFbkManBundle, base.Form.tsiDuration.TimeSpanValue.TotalSeconds, base.Form.dtecDteFin.Value, base.Form.dbstbActWs.ValeurCleInt.ToInt32(0), base.Form.dbstbEmployee.ValeurCleInt.ToInt32(0), null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Rebuilds the tab controls. While saving is disabled and a COM or MEF id is set, the
        /// nesting or bundle data still missing is loaded once, guarded by _isFF. That path returns
        /// early, so the fast-mode states are set only when no such load happens.
        /// </summary>
        private void _stcGeneral_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            try
            {
                SupprimeControleTabFbk();
                LoadControls();

                if (!base.Form.tsBtnSave.Enabled && (_comId > 0 || _mefId > 0))
                {
                    if (_dbsFeedbackNesting == null)
                    {
                        if (!_isFF)
                        {
                            _isFF = true;
                            LoadNesting();
                            return;
                        }
                    }
                    if (_dbsFeedbackBundle == null)
                    {
                        if (!_isFF)
                        {
                            _isFF = true;
                            LoadBundles();
                            return;
                        }
                    }
                }

                SetControlState_FastMode(true);
                SetControlState_FastMode_Tabs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Clears the part tab selectors, from workstation down to subcontractor, and reloads the
        /// part list so it matches the new workstation.
        /// </summary>
        private void dbstbWsPart_ValeurChange(object sender, EventArgs e)
        {
            base.Form.dbstbWsPart.ValeurCleInt = null;
            base.Form.dbstbProjectPart.ValeurCleInt = null;
            base.Form.dbstbFabJobPart.ValeurCleInt = null;
            base.Form.dbstbSubContractorPart.ValeurCleInt = null;
            LoadParts();
        }

        /// <summary>
        /// Clears the nesting tab selectors, including the nesting and subcontractor choices, and
        /// then reloads the nesting data.
        /// </summary>
        private void dbstbWsNesting_ValeurChange(object sender, EventArgs e)
        {
            base.Form.dbstbWsNesting.ValeurCleInt = null;
            base.Form.dbstbFabJobNesting.ValeurCleInt = null;
            base.Form.dbstbNestingNesting.ValeurCleInt = null;
            base.Form.dbstbSubContractorNesting.ValeurCleInt = null;
            LoadNesting();
        }

        /// <summary>
        /// Clears the bundle tab workstation, fab job and nesting selectors before reloading the
        /// bundles; this tab has no subcontractor selector to reset.
        /// </summary>
        private void dbstbWsBundle_ValeurChange(object sender, EventArgs e)
        {
            base.Form.dbstbWsBundle.ValeurCleInt = null;
            base.Form.dbstbFabJobBundle.ValeurCleInt = null;
            base.Form.dbstbNestingBundle.ValeurCleInt = null;
            LoadBundles();
        }
    }
}
