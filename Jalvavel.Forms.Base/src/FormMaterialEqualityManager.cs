/*
 * Manages an editable grid of material equality rows, each pairing two materials through MAT_ID1
 * and MAT_ID2. The constructor builds two material search columns and makes both values required
 * on new rows. After open or new, the grid's LoadDataAuto raises three events in turn: the begin
 * handler refreshes tab and edit state, the loading handler fetches every material and every
 * equality row, and the completed handler binds the materials to both columns and registers the
 * equality table in SpDatabase. Each time a column is entered, its search command is rebuilt to
 * exclude the material the current row already holds in that column, and saving is cancelled while
 * any grid row reports an error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Material;
using NormeLin.Base.Lock;
using SP_DataGridViewColumn = ElnoRa.Data.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Base
{
    public sealed class FormMaterialEqualityManager : FormStandardManager<FormMaterialEquality>
    {
        private MaterialEquality_Table Table;

        private Material_Table MatTable;
        private DbSearchTextBoxColumn Column1;
        private DbSearchTextBoxColumn Column2;

        #region Events

        public FormMaterialEqualityManager()
        {
            LockStandard = new LockStandard(Name, "6bbf896b-f8f4-4a56-bd47-1931d745644d");
            Form.dgvMaterialEquality.Dock = DockStyle.Fill;

            DisableBtnDelete = true;

            // A new row is accepted only once both MAT_ID1 and MAT_ID2 are filled.
            Form.dgvMaterialEquality.SetNewRowChampObligatoire("MAT_ID1", "MAT_ID2");
            ChampObligatoire(Form.dgvMaterialEquality);

            // The columns are created here because HandleEvents and UnhandleEvents subscribe to
            // and unsubscribe from Column1 and Column2, so both must exist before either runs.
            InitializeColumn();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The lock key is refreshed on every open or new, before the data is reloaded.
            LockStandard.Key = LockKey.Key();
            Form.dgvMaterialEquality.Function = Function;

            // Raises the begin, loading and completed load events handled below.
            LoadDataAuto();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Column2.Enter += Column2_Enter;
            Column1.Enter += Column1_Enter;

            Form.dgvMaterialEquality.BeginLoadDataAuto += FormMaterialEquality_SetBeginLoadDataAuto;
            Form.dgvMaterialEquality.LoadingDataAuto += FormMaterialEquality_LoadingDataAuto;
            Form.dgvMaterialEquality.LoadDataAutoCompleted += FormMaterialEquality_LoadingDataAutoCompleted;

            Form.dgvMaterialEquality.ClickBtnNew += dgvMaterialEquality_ClickBtnNew;
            Form.dgvMaterialEquality.BeforeDelete += dgvMaterialEquality_BeforeDelete;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Column2.Enter -= Column2_Enter;
            Column1.Enter -= Column1_Enter;

            Form.dgvMaterialEquality.BeginLoadDataAuto -= FormMaterialEquality_SetBeginLoadDataAuto;
            Form.dgvMaterialEquality.LoadingDataAuto -= FormMaterialEquality_LoadingDataAuto;
            Form.dgvMaterialEquality.LoadDataAutoCompleted -= FormMaterialEquality_LoadingDataAutoCompleted;

            Form.dgvMaterialEquality.ClickBtnNew -= dgvMaterialEquality_ClickBtnNew;
            Form.dgvMaterialEquality.BeforeDelete -= dgvMaterialEquality_BeforeDelete;
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // Commit the pending cell edit first, so the error check below runs against
            // every value the user entered.
            Form.dgvMaterialEquality.EndEdit();

            // A null result fails the type pattern just as an empty list fails the count test, so
            // in either case the save goes ahead.
            if (Form.dgvMaterialEquality.HaveRowError() is List<DataGridViewRow> rows && rows.Count > 0)
            {
                e.Cancel = true;
            }

            // The base method still runs when the save is cancelled, and it receives e with Cancel
            // already set.
            base.BeforeSave(e);
        }

        protected override void BeforeCancel()
        {
            // Drops the pending cell edit before the base cancel runs, so the typed value is not
            // committed.
            Form.dgvMaterialEquality.CancelEdit();
            base.BeforeCancel();
        }

        private void Column2_Enter(object sender, EventArgs e)
        {
            Column2_SetFilter();
        }

        private void Column1_Enter(object sender, EventArgs e)
        {
            Column1_SetFilter();
        }

        private void FormMaterialEquality_SetBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            SetVisibleTab();
        }

        private void FormMaterialEquality_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The material table is refetched on every load and handed to both columns only when
            // loading completes.
            MatTable = Material_Factory.GetAll();

            var table = MaterialEquality_Factory.GetAll();
            if(table != null)
            {
                // Setting PrimaryKey to null removes the key's unique constraint from the
                // DataTable, so the rows the grid edits are no longer held to that key's
                // uniqueness.
                if (table.GetTable().Constraints.Count > 0 && table.GetTable().PrimaryKey != null)
                {
                    table.GetTable().PrimaryKey = null;
                }
                table.Filter = e.Filter.Value;
            }

            // A null table is still passed on, and the completed handler then disables the grid.
            e.DataSource = table;
        }

        private void FormMaterialEquality_LoadingDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            Table = e.DataSource as MaterialEquality_Table;

            Column2.SPTable = MatTable;
            Column1.SPTable = MatTable;

            if (Table is object)
            {
                // Removing before adding keeps the same table instance from being registered twice
                // when it comes back from a reload.
                if (SpDatabase.Contains(Table))
                {
                    SpDatabase.Remove(Table);
                }

                SpDatabase.Add(Table);
                SetVisibleTab();
            }
            else
            {
                Form.dgvMaterialEquality.Enabled = false;
            }
        }

        private void dgvMaterialEquality_ClickBtnNew(object sender, EventArgs e)
        {
            // Switches the grid into edit mode first, so the cell chosen below can be edited.
            if (Form.dgvMaterialEquality.EditGrid is false)
            {
                Form.dgvMaterialEquality.EditGrid = true;
            }

            // Moves to the first visible, non-read-only column of the last visible row. For
            // example, with three data rows and AllowUserToAddRows on, the last visible row is
            // index 3, the new-row placeholder.
            Form.dgvMaterialEquality.CurrentCell = Form.dgvMaterialEquality.Rows[Form.dgvMaterialEquality.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[Form.dgvMaterialEquality.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly).Index];
        }

        private void dgvMaterialEquality_BeforeDelete(object sender, CancelEventArgs e)
        {
            // When no whole row is selected, each selected cell promotes its row to selected,
            // except the new-row placeholder. If that still yields no row, the delete is
            // cancelled.
            if (Form.dgvMaterialEquality.SelectedRow.Count <= 0)
            {
                foreach (DataGridViewCell item in Form.dgvMaterialEquality.SelectedCells)
                {
                    if (Form.dgvMaterialEquality.Rows[item.RowIndex].IsNewRow is false)
                    {
                        Form.dgvMaterialEquality.Rows[item.RowIndex].Selected = true;
                    }
                }

                if (Form.dgvMaterialEquality.SelectedRow.Count <= 0)
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion Events

        #region Methods

        private void InitializeColumn()
        {
            // The first command excludes only id 0. Column1_SetFilter and Column2_SetFilter
            // replace it each time a column is entered. Column2 is added before Column1, so it is
            // displayed first.
            Column2 = SP_DataGridViewColumn.AddDbSearchTextBoxColumn("MAT_ID2", Material_Factory.GetCommandNotInIdList(new int[] { 0 }), "MAT_CODE");
            Column2.Width = 200;
            Column2.ModeRequete = true;
            Column2.Requete = string.Empty;
            Column2.HeaderText = Traduction.TradWord("Matière 2");
            Column2.DataPropertyName = "MAT_ID2";
            Form.dgvMaterialEquality.Columns.Add(Column2);

            Column1 = SP_DataGridViewColumn.AddDbSearchTextBoxColumn("MAT_ID1", Material_Factory.GetCommandNotInIdList(new int[] { 0 }), "MAT_CODE");
            Column1.Width = 200;
            Column1.ModeRequete = true;
            Column1.Requete = string.Empty;
            Column1.HeaderText = Traduction.TradWord("Matière 1");
            Column1.DataPropertyName = "MAT_ID1";
            Form.dgvMaterialEquality.Columns.Add(Column1);

            // Users can add and delete rows, and the grid can be switched into edit mode.
            Form.dgvMaterialEquality.AllowUserToAddRows = true;
            Form.dgvMaterialEquality.AllowUserToDeleteRows = true;
            Form.dgvMaterialEquality.CanEditGrid = true;

            Form.dgvMaterialEquality.SetColumnRecherche(Column2);
        }

        /// <summary>
        /// Returns at most one id, the current row's MAT_ID1. It is empty when no table is loaded,
        /// when the current row index is negative, when the current row is the new-row placeholder,
        /// or when ToInt32 falls back to -1. For example, a row with MAT_ID1 42 gives {42}, and the
        /// placeholder row gives {}.
        /// </summary>
        private HashSet<int> GetMatIdSelected()
        {
            HashSet<int> mats = new HashSet<int>();
            int value = -1;

            if (Table is object)
            {
                if (Form.dgvMaterialEquality.CurrentCell.RowIndex >= 0)
                {
                    if (Form.dgvMaterialEquality.Rows[Form.dgvMaterialEquality.CurrentCell.RowIndex].IsNewRow is false)
                    {
                        value = (Form.dgvMaterialEquality.Rows[Form.dgvMaterialEquality.CurrentCell.RowIndex].DataBoundItem as MaterialEquality_Row).MAT_ID1.ToInt32(-1);
                    }
                }

                if (value >= 0)
                {
                    mats.Add(value);
                }
            }

            return mats;
        }

        /// <summary>
        /// Same rules as GetMatIdSelected, but reads MAT_ID2.
        /// </summary>
        private HashSet<int> GetMatIdSelected2()
        {
            HashSet<int> mats = new HashSet<int>();
            int value = -1;

            if (Table is object)
            {
                if (Form.dgvMaterialEquality.CurrentCell.RowIndex >= 0)
                {
                    if (Form.dgvMaterialEquality.Rows[Form.dgvMaterialEquality.CurrentCell.RowIndex].IsNewRow is false)
                    {
                        value = (Form.dgvMaterialEquality.Rows[Form.dgvMaterialEquality.CurrentCell.RowIndex].DataBoundItem as MaterialEquality_Row).MAT_ID2.ToInt32(-1);
                    }
                }

                if (value >= 0)
                {
                    mats.Add(value);
                }
            }

            return mats;
        }

        private void LoadDataAuto()
        {
            Form.dgvMaterialEquality.LoadDataAuto();
        }

        private void Column2_SetFilter()
        {
            Column2.ModeRequete = true;
            Column2.Requete = string.Empty;

            // Runs on every entry into Column2, so the excluded id always follows the row that is
            // current at that moment.
            Column2.Command = Material_Factory.GetCommandNotInIdList(GetMatIdSelected2().ToList());
        }

        private void Column1_SetFilter()
        {
            Column1.ModeRequete = true;
            Column1.Requete = string.Empty;

            // Same rebuild as Column2_SetFilter, excluding the current row's MAT_ID1.
            Column1.Command = Material_Factory.GetCommandNotInIdList(GetMatIdSelected().ToList());
        }

        private void SetVisibleTab()
        {
            IsEnableTabSave();

            // Grid editing is allowed only while the wait animation is off.
            Form.dgvMaterialEquality.EditGrid = !Form.dgvMaterialEquality.EnableWaitAnim;
        }

        private void IsEnableTabSave()
        {
            // The ribbon tab is enabled only when no wait animation is showing and the save button
            // is disabled.
            bool enabled = Form.dgvMaterialEquality.EnableWaitAnim is false && Form.tsBtnSave.Enabled is false;
            RibbonToolPanel.TabEnabled = enabled;
        }

        #endregion Methods
    }
}
