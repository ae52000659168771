/*
 * Edits the per-company list of profile lengths in a grid, backed by a ProfileBizLength_Table
 * loaded from the company id passed to Open. Open stores the id, and AfterOpenAndNew loads the
 * table, adds it to SpDatabase and passes each row to the grid; AfterSave and Cancel later rebuild
 * the grid rows from that same table. The grid asks for each cell's contents through
 * OnGetCellValue, which returns a filtered DataView over the table. The range, category and length
 * handlers change the table directly, then refresh the grid so the views are read again.
 * HandleEvents and UnhandleEvents attach and detach the same handlers, so any handler added to one
 * needs its pair in the other.
 */
namespace Jalvavel.Forms.Base
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using DevComponents.Editors;
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using NormeLin.Base.Group_ForUsers;
    using NormeLin.Base.Lock;
    using NormeLin.Base.ProfileBizLength;
    using Jalvavel.Forms.Data;

    public class FormStandardLengthsManager : FormStandardManager<FormStandardLengths>
    {
        /// <summary>
        /// Holds the length rows of the current company; cell views filter it and every edit
        /// handler changes it, so it must be loaded in AfterOpenAndNew before any grid event
        /// arrives.
        /// </summary>
        private ProfileBizLength_Table pbl;

        /// <summary>
        /// Company id parsed from the key given to Open; written into each range row this manager
        /// creates.
        /// </summary>
        private int cpy_id;

        /// <summary>
        /// Tolerance used when matching stored lengths to a cell's length in OnGetCellValue: a
        /// stored length matches when it lies within 0.001 of the cell's length.
        /// </summary>
        private static double Epsilon = 0.001;

        public FormStandardLengthsManager() : base()
        {
            // The base manager's own new and delete buttons are turned off; rows, columns and
            // ranges are added and removed through this form's buttons and the Delete key instead.
            // The lock receives its key only later, in AfterOpenAndNew.
            base.LockStandard = new LockStandard(this.Name, "Longueurs BIZ");
            base.DisableBtnNew = true;
            base.DisableBtnDelete = true;
        }

        protected override void Open(string key)
        {
            // Convert.ToInt32 turns a null key into 0 and throws FormatException on a key that is
            // not numeric.
            this.cpy_id = Convert.ToInt32(key);
        }

        protected override void AfterOpenAndNew()
        {
            // The grid is prepared before the rows are loaded, and the table is added to
            // SpDatabase before any row reaches the grid.
            this.LockStandard.Key = LockKey.Key();
            this.Form.normeLinGridViewBizLen.Prepare();
            this.pbl = ProfileBizLength_Factory.GetByCPY_ID(this.cpy_id);
            SpDatabase.Add(this.pbl);

            foreach (var profileBizLength_Row in this.pbl)
            {
                this.Form.normeLinGridViewBizLen.FillFromDataset(profileBizLength_Row);
            }
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
        }

        protected override void FormVisible()
        {
            this.Form.sptbLenInput.SP_Unite = Param.Unite;
        }

        protected override void AfterSave()
        {
            this.AfterSaveOrCancel();
        }

        protected override void BeforeClose()
        {
            // Rows and columns are cleared before the base close, so the next open prepares the
            // grid from empty.
            this.Form.normeLinGridViewBizLen.Rows.Clear();
            this.Form.normeLinGridViewBizLen.Columns.Clear();

            base.BeforeClose();
        }

        protected override void Cancel()
        {
            // A pending cell edit is discarded before the grid rows are rebuilt from the table.
            if (this.Form.normeLinGridViewBizLen.IsCurrentRowDirty)
            {
                this.Form.normeLinGridViewBizLen.CancelEdit();
            }

            this.AfterSaveOrCancel();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.normeLinGridViewBizLen.OnGetCellValue += this.NormeLinGridViewBizLen_OnGetCellValue;
            this.Form.normeLinGridViewBizLen.RowHeaderMouseClick += this.NormeLinGridViewBizLen_RowHeaderMouseClick;
            this.Form.normeLinGridViewBizLen.ColumnHeaderMouseClick +=
                this.NormeLinGridViewBizLen_ColumnHeaderMouseClick;
            this.Form.normeLinGridViewBizLen.OnNewRange += this.NormeLinGridViewBizLen_OnNewRange;
            // The grid and the details panel raise the same range events, so both share one
            // handler for new ranges and one for deletions.
            this.Form.spDetailsBizLen1.OnNewRange += this.NormeLinGridViewBizLen_OnNewRange;
            this.Form.normeLinGridViewBizLen.OnDelRange += this.NormeLinGridViewBizLen_OnDelRange;
            this.Form.spDetailsBizLen1.OnDelRange += this.NormeLinGridViewBizLen_OnDelRange;

            this.Form.chkButtons.CheckAllButtonClick += this.ChkButtons_CheckAllButtonClick;
            this.Form.chkButtons.UncheckAllButtonClick += this.ChkButtons_UncheckAllButtonClick;

            this.Form.ecCle0.Enter += this.EcCle0_Enter;

            this.Form.btnNewCatPre.Click += this.BtnNewCatPre_Click;
            this.Form.btnAddMissingPrfCat.Click += this.BtnAddMissingPrfCat_Click;
            this.Form.btnNewBizLen.Click += this.BtnNewBizLen_Click;
            this.Form.btnDelCatPre.Click += this.BtnDelCatPre_Click;
            this.Form.btnDelBizLen.Click += this.BtnDelBizLen_Click;

            this.Form.normeLinGridViewBizLen.KeyDown += this.NormeLinGridViewBizLen_KeyDown;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.normeLinGridViewBizLen.OnGetCellValue -= this.NormeLinGridViewBizLen_OnGetCellValue;
            this.Form.normeLinGridViewBizLen.RowHeaderMouseClick -= this.NormeLinGridViewBizLen_RowHeaderMouseClick;
            this.Form.normeLinGridViewBizLen.ColumnHeaderMouseClick -= this.NormeLinGridViewBizLen_ColumnHeaderMouseClick;
            this.Form.normeLinGridViewBizLen.OnNewRange -= this.NormeLinGridViewBizLen_OnNewRange;
            this.Form.spDetailsBizLen1.OnNewRange -= this.NormeLinGridViewBizLen_OnNewRange;
            this.Form.normeLinGridViewBizLen.OnDelRange -= this.NormeLinGridViewBizLen_OnDelRange;
            this.Form.spDetailsBizLen1.OnDelRange -= this.NormeLinGridViewBizLen_OnDelRange;

            this.Form.chkButtons.CheckAllButtonClick -= this.ChkButtons_CheckAllButtonClick;
            this.Form.chkButtons.UncheckAllButtonClick -= this.ChkButtons_UncheckAllButtonClick;

            this.Form.ecCle0.Enter -= this.EcCle0_Enter;

            this.Form.btnNewCatPre.Click -= this.BtnNewCatPre_Click;
            this.Form.btnAddMissingPrfCat.Click -= this.BtnAddMissingPrfCat_Click;
            this.Form.btnNewBizLen.Click -= this.BtnNewBizLen_Click;
            this.Form.btnDelCatPre.Click -= this.BtnDelCatPre_Click;
            this.Form.btnDelBizLen.Click -= this.BtnDelBizLen_Click;

            this.Form.normeLinGridViewBizLen.KeyDown -= this.NormeLinGridViewBizLen_KeyDown;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted DataView filter literal;
        /// for example O'B becomes O''B. A null value stays null, which string.Format then writes
        /// as an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the view behind one cell: rows of the cell's category whose length lies within
        /// Epsilon of the cell's length and whose prefix matches. For a length of 6000 the filter
        /// keeps PBL_LEN from 5999.999 to 6000.001. Only current rows are shown, so rows removed
        /// from the table drop out of the cell after a refresh.
        /// </summary>
        private DataView NormeLinGridViewBizLen_OnGetCellValue(object d, GetCellValueEvent e)
        {
            string filter = string.Format(
                    "PBL_PRF_CAT = '{0}' AND PBL_LEN >= {1} AND PBL_LEN <= {2}",
                    EscapeFilterValue(e.PrfCat),
                    e.BizLen - Epsilon,
                    e.BizLen + Epsilon);
            // Only an empty prefix is turned into IS NULL; a null PrfPrefix takes the first branch
            // and is compared with an empty literal.
            if (e.PrfPrefix != string.Empty)
            {
                filter += string.Format(" AND PBL_PRF_PRE = '{0}'", EscapeFilterValue(e.PrfPrefix));
            }
            else
            {
                filter += " AND PBL_PRF_PRE IS NULL";
            }

            return new DataView(this.pbl.GetTable(), filter, string.Empty, DataViewRowState.CurrentRows);
        }

        private void NormeLinGridViewBizLen_RowHeaderMouseClick(object d, DataGridViewCellMouseEventArgs e)
        {
            // Copies the clicked row's category from cell 0 and its prefix from cell 1, using an
            // empty prefix when cell 1 is null, into the input boxes.
            if (e.RowIndex >= 0)
            {
                this.Form.spProfileCatComboBox.PrfCat =
                    this.Form.normeLinGridViewBizLen.Rows[e.RowIndex].Cells[0].Value.ToString();
                this.Form.tbPrefixInput.Text = this.Form.normeLinGridViewBizLen.Rows[e.RowIndex].Cells[1].Value != null ?
                    this.Form.normeLinGridViewBizLen.Rows[e.RowIndex].Cells[1].Value.ToString() :
                    string.Empty;
            }
        }

        private void NormeLinGridViewBizLen_ColumnHeaderMouseClick(object d, DataGridViewCellMouseEventArgs e)
        {
            // Columns 0 and 1 hold category and prefix; columns after them are length columns, and
            // the clicked column's length is copied into the length input.
            if (e.ColumnIndex > 1)
            {
                this.Form.sptbLenInput.SP_Val = (this.Form.normeLinGridViewBizLen.Columns[e.ColumnIndex] as SpBizLenRangeColumn).BizLen;
            }
        }

        private void NormeLinGridViewBizLen_OnNewRange(object d, GetNewRangeEvent e)
        {
            DataView dvRange = null;

            // Looks for the cell that matches the event: a grid row with the same category and
            // prefix (a null prefix cell counts as empty), then a column whose length equals
            // e.BizLen exactly, without the Epsilon tolerance. The outer loop does not stop at a
            // match, so when several rows match, the last one found wins. If nothing matches,
            // dvRange stays null and no row is added.
            for (int lg = 0; lg < this.form.normeLinGridViewBizLen.Rows.Count; lg++)
            {
                if (this.Form.normeLinGridViewBizLen.Rows[lg].Cells[0].Value.ToString() == e.PrfCat
                    && (this.Form.normeLinGridViewBizLen.Rows[lg].Cells[1].Value != null ?
                        this.Form.normeLinGridViewBizLen.Rows[lg].Cells[1].Value.ToString() :
                        string.Empty) == e.PrfPrefix)
                {
                    for (int cg = 2; cg < this.Form.normeLinGridViewBizLen.Columns.Count; cg++)
                    {
                        if ((this.Form.normeLinGridViewBizLen.Columns[cg] as SpBizLenRangeColumn).BizLen == e.BizLen)
                        {
                            dvRange = this.Form.normeLinGridViewBizLen.Rows[lg].Cells[cg].Value as DataView;
                            break;
                        }
                    }
                }
            }

            if (dvRange != null)
            {
                // DataView.Find compares its key values with the sort columns in order, so the
                // eight values passed to Find below must follow the same order as this Sort.
                dvRange.Sort = "PBL_PRF_A1, PBL_PRF_A2, PBL_PRF_B1, PBL_PRF_B2, PBL_PRF_H1, PBL_PRF_H2, PBL_PRF_E1, "
                               + "PBL_PRF_E2";
            }

            // A new row is added only when no row in that cell already has the same eight
            // dimension values, so a repeated range is ignored.
            if (dvRange != null
                && dvRange.Find(new object[] { e.A1, e.A2, e.B1, e.B2, e.H1, e.H2, e.E1, e.E2 }) < 0)
            {
                // The row is built on the table's schema and joins the table through pbl.NewRow.
                // By the end, every field has been filled from the event, plus CPY_ID from the
                // stored company id, and the grid is then refreshed.
                var newRow = new NormeLin.Base.ProfileBizLength.ProfileBizLength_Row(this.pbl.GetTable());
                newRow.PBL_PRF_B1 = e.B1;
                newRow.PBL_PRF_CAT = e.PrfCat;
                newRow.PBL_PRF_H1 = e.H1;
                newRow.BeginEdit();
                newRow.PBL_PRF_B2 = e.B2;
                newRow.PBL_PRF_E2 = e.E2;
                this.pbl.NewRow(newRow);
                newRow.PBL_PRF_H2 = e.H2;
                newRow.PBL_PRF_E1 = e.E1;
                newRow.PBL_PRF_PRE = e.PrfPrefix;
                newRow.PBL_PRF_A1 = e.A1;
                newRow.CPY_ID = this.cpy_id;
                newRow.PBL_PRF_A2 = e.A2;
                newRow.PBL_LEN = e.BizLen;
                newRow.PBL_DIS = e.Dispo;
                this.Form.normeLinGridViewBizLen.Refresh();
            }

            if (dvRange != null)
            {
                dvRange.Sort = "PBL_PRF_A1, PBL_PRF_A2, PBL_PRF_B1, PBL_PRF_B2, PBL_PRF_H1, PBL_PRF_H2, PBL_PRF_E1";
            }
        }

        private void NormeLinGridViewBizLen_OnDelRange(object d, DelRangeEvent e)
        {
            // Finds the table row by its PblId primary key and removes it; the refresh makes the
            // affected cell read its view again.
            ProfileBizLength_Row deletedRow = this.pbl.FindPrimaryKey(new object[] { e.PblId });
            this.pbl.Remove(deletedRow);
            this.Form.normeLinGridViewBizLen.Refresh();
        }

        private void BtnAddMissingPrfCat_Click(object d, EventArgs e)
        {
            // Adds a category row with an empty prefix for each combo item whose Tag is not empty;
            // items of other types are skipped.
            foreach (var item in this.form.spProfileCatComboBox.Items)
            {
                if (item is ComboItem && !string.Equals(((ComboItem)item).Tag.ToString(), string.Empty))
                {
                    this.form.normeLinGridViewBizLen.AddCatPref(((ComboItem)item).Tag.ToString(), string.Empty);
                }
            }
        }

        private void BtnNewCatPre_Click(object d, EventArgs e)
        {
            string pref = string.Empty;
            // The category and prefix are trimmed, the prefix stays empty when the text box holds
            // null, and nothing is added when the trimmed category is empty.
            string cat = this.Form.spProfileCatComboBox.PrfCat.Trim();

            if (this.Form.tbPrefixInput.Text != null)
            {
                pref = this.Form.tbPrefixInput.Text.Trim();
            }

            if (cat.Length > 0)
            {
                this.Form.normeLinGridViewBizLen.AddCatPref(cat, pref);
            }
        }

        private void BtnNewBizLen_Click(object d, EventArgs e)
        {
            // Only a positive length adds a column; zero or a negative value is ignored.
            double val = this.Form.sptbLenInput.SP_Val;
            if (val > 0)
            {
                this.Form.normeLinGridViewBizLen.AddBizLength(val);
            }
        }

        private void BtnDelCatPre_Click(object d, EventArgs e)
        {
            if (this.form.normeLinGridViewBizLen.SelectedRows.Count > 0)
            {
                // Each key joins category and prefix with an underscore, so category A with prefix
                // B gives "A_B" and A with no prefix gives "A_"; the table rows are matched below
                // with the same format.
                HashSet<string> sets = new HashSet<string>();
                foreach (DataGridViewRow r in this.form.normeLinGridViewBizLen.SelectedRows)
                {
                    sets.Add(r.Cells[0].Value.ToString() + "_" + (r.Cells[1].Value != null ? r.Cells[1].Value.ToString() : string.Empty));
                }

                // Always removes the first selected row, because each removal shrinks SelectedRows
                // until it is empty.
                while (this.form.normeLinGridViewBizLen.SelectedRows.Count > 0)
                {
                    this.form.normeLinGridViewBizLen.Rows.Remove(this.form.normeLinGridViewBizLen.SelectedRows[0]);
                }

                // After each removal the scan restarts from index 0, because Remove shifts the
                // later rows. The loop ends once a full pass removes nothing.
                bool aws = true;
                while (aws)
                {
                    aws = false;
                    for (int j = 0; j < this.pbl.Count; j++)
                    {
                        NormeLin.Base.ProfileBizLength.ProfileBizLength_Row pbl_Row = this.pbl[j];
                        // A null PrfPrefix concatenates as empty, so such rows match the "A_" form
                        // of key.
                        if (sets.Contains(pbl_Row.PrfCat + "_" + pbl_Row.PrfPrefix))
                        {
                            this.pbl.Remove(pbl_Row);
                            aws = true;
                            break;
                        }
                    }
                }

                this.Form.normeLinGridViewBizLen.Refresh();
            }
        }

        private void BtnDelBizLen_Click(object d, EventArgs e)
        {
            if (this.Form.normeLinGridViewBizLen.SelectedColumns.Count > 0)
            {
                // Only selected length columns contribute a length; other selected columns are
                // ignored.
                HashSet<double> sets = new HashSet<double>();
                foreach (DataGridViewColumn col in this.Form.normeLinGridViewBizLen.SelectedColumns)
                {
                    if (col is SpBizLenRangeColumn)
                    {
                        sets.Add(((SpBizLenRangeColumn)col).BizLen);
                    }
                }

                // Table rows are removed first, matching BizLen exactly; j is stepped back after
                // each removal so the row that moved into index j is checked too.
                for (int j = 0; j < this.pbl.Count; j++)
                {
                    NormeLin.Base.ProfileBizLength.ProfileBizLength_Row pbl_Row = this.pbl[j];
                    if (sets.Contains(pbl_Row.BizLen))
                    {
                        this.pbl.Remove(pbl_Row);
                        j--;
                    }
                }

                while (this.Form.normeLinGridViewBizLen.SelectedColumns.Count > 0)
                {
                    this.Form.normeLinGridViewBizLen.Columns.Remove(this.Form.normeLinGridViewBizLen.SelectedColumns[0]);
                }

                this.Form.normeLinGridViewBizLen.Refresh();
            }
        }

        private void NormeLinGridViewBizLen_KeyDown(object d, KeyEventArgs e)
        {
            // With the Delete key, selected columns are deleted in preference to selected rows,
            // and nothing is deleted while Verrou is MENU_CALL_DELETE. The key press is suppressed
            // in every case, so the grid's own handling of Delete never runs.
            if (e.KeyValue == (int)Keys.Delete)
            {
                if (this.Verrou != Verrou.MENU_CALL_DELETE)
                {
                    if (this.Form.normeLinGridViewBizLen.SelectedColumns.Count > 0)
                    {
                        this.BtnDelBizLen_Click(null, new EventArgs());
                    }
                    else if (this.Form.normeLinGridViewBizLen.SelectedRows.Count > 0)
                    {
                        this.BtnDelCatPre_Click(null, new EventArgs());
                    }
                }

                e.SuppressKeyPress = true;
            }
        }

        private void EcCle0_Enter(object d, EventArgs e)
        {
            // The query for ecCle0 is set each time the control gets focus.
            this.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        private void ChkButtons_CheckAllButtonClick(object d, EventArgs e)
        {
            this.Form.normeLinGridViewBizLen.SelectCells(true);
        }

        private void ChkButtons_UncheckAllButtonClick(object d, EventArgs e)
        {
            this.Form.normeLinGridViewBizLen.SelectCells(false);
        }

        /// <summary>
        /// Clears only the rows, keeping the length columns, then refills the grid from table rows
        /// that are neither detached nor deleted, so removed rows do not come back.
        /// </summary>
        private void AfterSaveOrCancel()
        {
            this.Form.normeLinGridViewBizLen.Rows.Clear();
            foreach (var profileBizLength_Row in this.pbl)
            {
                if (profileBizLength_Row.State != DataRowState.Detached && profileBizLength_Row.State != DataRowState.Deleted)
                {
                    this.Form.normeLinGridViewBizLen.FillFromDataset(profileBizLength_Row);
                }
            }
        }
    }
}
