/*
 * Lets the user edit the milling tool table of one macro group and set it up from macro and file
 * data. On open, the group id is read from the key control, the grid columns are built and the
 * grid loads its data. The loading handler merges the group's stored tool rows with the distinct
 * milling macros of that group, setting the ExistInDatabase and ExistInFile flags on each row. The
 * completion handler then registers the loaded table for saving and hooks row creation. A button
 * can also import an init file into the current table after a save and a confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Base.ToolMill;
using NormeLin.Plm.WsMacro;
using Jalvavel.Forms.Data;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// Edits the milling tools of the macro group chosen in ecCle0, with one grid row per category
    /// and name pair.
    /// </summary>
    public sealed class FormMillingManager : FormStandardManager<FormMilling>
    {
        #region Variables

        /// <summary>
        /// The table bound to the grid by the latest load; it is replaced on every load, so its
        /// AddingNew handler must be moved with it.
        /// </summary>
        private ToolMill_Table _toolMillTable;

		/// <summary>
		/// Flag value written into ExistInDatabase and ExistInFile; rows get either this value or
		/// spTolIsNotInUse, never anything else.
		/// </summary>
		private const string spTolIsInUse = "0";

		private const string spTolIsNotInUse = "2";

		/// <summary>
		/// Distinct milling macros of the open group, keyed by category and name; null means they
		/// must be read again on the next load.
		/// </summary>
		private DataTable _distinctMillingMacroDataTable;

		/// <summary>
		/// Stays -1 until AfterOpenAndNew reads the key control, so loads before that query group
		/// -1.
		/// </summary>
		private int _idWsMacroGroup = -1;

		#endregion

        #region Constructor

        public FormMillingManager()
        {
            // Rows are not created or removed through the toolbar; the grid itself allows adding
            // and deleting rows once loaded.
            DisableBtnNew = true;
            DisableBtnDelete = true;
            LockStandard = new LockStandard(Form.Name, TraductionData.WSM_Lock);
        }

        #endregion

        #region Protected Methods

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The group id and the cache reset must come before LoadDataAuto, because the loading
            // handler reads both.
            _idWsMacroGroup = Form.ecCle0.ValeurCleInt.ToInt32();
            _distinctMillingMacroDataTable = null;

            Form.dgvToolMill.AllowUserToChangeEditGrid = true;

            // Columns are added before the grid loads, so the bound data lands in the predefined
            // columns.
            AddColumns();

            Form.dgvToolMill.Function = Function;

            Form.dgvToolMill.LoadDataAuto();

            Form.dgvToolMill.AllowUserToAddRows = true;
            Form.dgvToolMill.AllowUserToDeleteRows = true;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.ecCle0.Enter += ecCle0_Enter;

            Form.btnInitParamset.Click += btnInitParamset_Click;

            Form.dgvToolMill.LoadingDataAuto += dgvToolMill_LoadingDataAuto;
            Form.dgvToolMill.LoadDataAutoCompleted += dgvToolMill_LoadDataAutoCompleted;
            Form.dgvToolMill.CellFormatting += dgvToolMill_CellFormatting;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvToolMill.CellFormatting -= dgvToolMill_CellFormatting;
            Form.dgvToolMill.LoadingDataAuto -= dgvToolMill_LoadingDataAuto;
            Form.dgvToolMill.LoadDataAutoCompleted -= dgvToolMill_LoadDataAutoCompleted;

            Form.btnInitParamset.Click -= btnInitParamset_Click;

            Form.ecCle0.Enter -= ecCle0_Enter;
        }

        /// <summary>
        /// Detaches the handler from the last loaded table so that table keeps no reference to this
        /// manager.
        /// </summary>
        public override bool Dispose()
        {
            if (_toolMillTable != null)
                _toolMillTable.AddingNew -= _toolMillTable_AddingNew;
            return base.Dispose();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);

            // Any grid row still in error cancels the whole save.
            if (Form.dgvToolMill.HaveRowError().Count > 0)
                e.Cancel = true;
        }

        protected override void AfterSave()
        {
            base.AfterSave();
            // Reloading after a save recomputes the flags and re-registers the fresh table in
            // SpDatabase.
            Form.dgvToolMill.LoadDataAuto();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds 25 columns: two frozen image columns, frozen category (one character) and name
        /// (up to 15 characters), then three columns for each of the seven fields.
        /// </summary>
        private void AddColumns()
        {
            SP_ImageColumn imageColumn = SP_DataGridViewColumn.AddImageColumn("ExistInDatabase", SP_ImageColumnType.image, UtilityMessage.Msg_ExistenceClose, true, 100);
            Form.dgvToolMill.Columns.Add(imageColumn);
            imageColumn.ToolTipText = Traduction.TradWord("");
            imageColumn.Frozen = true;
            imageColumn.SortMode = DataGridViewColumnSortMode.NotSortable;


            imageColumn = SP_DataGridViewColumn.AddImageColumn("ExistInFile", SP_ImageColumnType.image, UtilityMessage.Msg_ExistenceClose, true, 100);
            Form.dgvToolMill.Columns.Add(imageColumn);
            imageColumn.ToolTipText = Traduction.TradWord("");
            imageColumn.Frozen = true;
            imageColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            DataGridViewTextBoxColumn c = SP_DataGridViewColumn.AddTextBoxColumn(ToolMill_Enum.TOM_CAT.ToString(), ToolMill_Enum.TOM_CAT.ToString(), false, 50);
            Form.dgvToolMill.Columns.Add(c);
            c.HeaderText = Traduction.TradWord(TraductionData.ToolMill_Category);
            c.Frozen = true;
            c.MaxInputLength = 1;

            c = SP_DataGridViewColumn.AddTextBoxColumn(ToolMill_Enum.TOM_NAM.ToString(), ToolMill_Enum.TOM_NAM.ToString(), false);
            Form.dgvToolMill.Columns.Add(c);
            c.HeaderText = Traduction.TradWord(TraductionData.ToolMill_Name);
            c.Frozen = true;
            c.MaxInputLength = 15;

            // With the suffix flag set, the field name is appended to each header, e.g. the
            // condition header becomes the translated word followed by "Field1"; RANK gets no
            // suffix.
            AddNullableIntegerColumn("Field1", true);
            AddNullableIntegerColumn("Field2", true);
            AddNullableIntegerColumn("Field3", true);
            AddNullableIntegerColumn("Field4", true);
            AddNullableIntegerColumn(ToolMill_Enum.RANK.ToString(), false);
            AddNullableIntegerColumn(ToolMill_Enum.TSP.ToString(), true);
            AddNullableIntegerColumn("Field7", true);
        }


        /// <summary>
        /// Adds, for one field, a condition column taking whole numbers from 0 to 100 or empty, a
        /// double value column and a text data column of up to 15 characters, each named by a
        /// prefix plus the field name.
        /// </summary>
        private void AddNullableIntegerColumn(string fieldToUse, bool showAsteriskHeader)
        {
            {
                NullableIntegerInputColumn c = SP_DataGridViewColumn.AddNullableIntegerInputColumn(UtilityNc2Sp.Toolmill_IS_PREFIX + fieldToUse, "RANK", false);
                c.HeaderText = Traduction.TradWord(TraductionData.GenerateMacro_TolMill_Tab_Condition);

                if (showAsteriskHeader)
                    c.HeaderText += fieldToUse;

                c.Frozen = false;
                c.ReadOnly = false;
                c.MinValue = 0;
                c.MaxValue = 100;
                c.AllowEmptyState = true;

                Form.dgvToolMill.Columns.Add(c);
            }

            {
                DataGridViewColumn c = SP_DataGridViewColumn.AddDoubleColumn("ToolmillValue_" + fieldToUse, "RANK", DataGridViewColumnSortMode.Automatic);
                c.HeaderText = Traduction.TradWord("ToolmillTable_TAB_VALUE");

                if (showAsteriskHeader)
                    c.HeaderText += fieldToUse;

                Form.dgvToolMill.Columns.Add(c);
            }

            {
                DataGridViewTextBoxColumn c = SP_DataGridViewColumn.AddTextBoxColumn(UtilityNc2Sp.ToolmillFieldValue_PREFIX + fieldToUse, "RANK");

                c.HeaderText = Traduction.TradWord(TraductionData.ToolmillTable_TAB_DATA);

                c.MaxInputLength = 15;

                if (showAsteriskHeader)
                    c.HeaderText += fieldToUse;

                Form.dgvToolMill.Columns.Add(c);
            }
        }

        private void ecCle0_Enter(object sender, System.EventArgs e)
        {
            // The lookup query is assigned each time the control is entered, before the user picks
            // a group.
            Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        /// <summary>
        /// Builds the grid source in two passes: first it flags every stored tool row by whether
        /// its category and name appear among the macros, then it appends a row for each macro pair
        /// that has no stored row.
        /// </summary>
        private void dgvToolMill_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            ToolMill_Table tolMillTable = ToolMill_Factory.GetForCpy(_idWsMacroGroup, null);

            // The macro list is read once per opened group and cached, so reloads after a save do
            // not see macros changed since the first load.
            if (_distinctMillingMacroDataTable == null)
                _distinctMillingMacroDataTable = WsMacroTechnology_Factory.GetDistinctMillingMacroByProfile(_idWsMacroGroup);

            foreach (ToolMill_Row toolMillRow in tolMillTable)
            {
                toolMillRow.ExistInDatabase = spTolIsNotInUse;

                // Rows.Find with two values matches the macro table's primary key in key-column
                // order, so that table needs a key of category then name.
                if (_distinctMillingMacroDataTable.Rows.Find(new object[] { toolMillRow.TOM_CAT, toolMillRow.TOM_NAM }) != null)
                    toolMillRow.ExistInFile = spTolIsNotInUse;
                else
                    toolMillRow.ExistInFile = spTolIsInUse;
            }

            // A macro pair with no stored row becomes a new row, e.g. a macro with category "A"
            // and name "X" and no stored A/X row gets ExistInFile = spTolIsNotInUse and
            // ExistInDatabase = spTolIsInUse.
            foreach (DataRow dataRow in _distinctMillingMacroDataTable.Rows)
            {
                string name = dataRow[ToolMill_Enum.TOM_NAM.ToString()].ToString();
                string category = dataRow[ToolMill_Enum.TOM_CAT.ToString()].ToString();

                // The comparison is on the string forms and is case-sensitive, so "x" and "X"
                // count as different tools.
                if (tolMillTable.FirstOrDefault(t => t.TOM_CAT.ToString() == category && t.TOM_NAM.ToString() == name) == null)
                {
                    ToolMill_Row newRow = new ToolMill_Row(tolMillTable.GetTable())
                    {
                        TOM_NAM = name,
                        TOM_CAT = category
                    };

                    tolMillTable.NewRow(newRow, true);

                    newRow.ExistInFile = spTolIsNotInUse;
                    newRow.ExistInDatabase = spTolIsInUse;
                }
            }

            e.DataSource = tolMillTable;
        }

        private void dgvToolMill_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // AfterSave reloads the grid, so the handler is removed from the previous table first;
            // otherwise old tables would keep firing it.
            if (_toolMillTable != null)
                _toolMillTable.AddingNew -= _toolMillTable_AddingNew;

            _toolMillTable = e.DataSource as ToolMill_Table;

            // SpDatabase holds only the current table, so a reload never saves a stale table as
            // well.
            if (SpDatabase.Count > 0)
                SpDatabase.Clear();

            SpDatabase.Add(_toolMillTable);
            _toolMillTable.AddingNew += _toolMillTable_AddingNew;

            // Rows appended from macros are in the Added state, so Save and Cancel are enabled at
            // once, letting the user store or drop them.
            if (_toolMillTable.FirstOrDefault(r => r.State == DataRowState.Added) != null)
            {
                Form.tsBtnCancel.Enabled = true;
                Form.tsBtnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Supplies the object for a grid-added row: a row of the current table with default values
        /// and empty category and name for the user to fill in.
        /// </summary>
        private void _toolMillTable_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new ToolMill_Row(_toolMillTable.GetTable());

            (e.NewObject as ToolMill_Row).SetDefaultValue();

            (e.NewObject as ToolMill_Row).TOM_CAT = string.Empty;

            (e.NewObject as ToolMill_Row).TOM_NAM = string.Empty;

            // Any error from NewRow is shown to the user, since a failed insert leaves the grid row
            // without a table row.
            try
            {
                _toolMillTable.NewRow(e.NewObject as ToolMill_Row, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Traduction.TradWord(TraductionData.nestSp_MessageBoxCaption), SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        }

        private void dgvToolMill_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            // Set when an empty cell in one of three columns gets a placeholder, so that cell is
            // drawn gray and italic.
            bool colorChangingValid = false;

            // Null cells return before any style is set, so they keep whatever style they had
            // before.
            if (Form.dgvToolMill.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                return;

            string value = Form.dgvToolMill.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

            if (Form.dgvToolMill.Columns[e.ColumnIndex].Name== ToolMill_Enum.RANK.ToString())
            {
                if (value == String.Empty)
                {
                    colorChangingValid = true;
                    e.Value = "-";
                }
            }

            // An empty RANK condition cell shows the CheckGrugeageToolDiameter parameter as its
            // placeholder.
            if (Form.dgvToolMill.Columns[e.ColumnIndex].Name == UtilityNc2Sp.Toolmill_IS_PREFIX + ToolMill_Enum.RANK)
            {
                if (value == String.Empty)
                {
                    colorChangingValid = true;
                    e.Value = Param.CheckGrugeageToolDiameter.ToString();
                }
            }

            // An empty TSP cell shows the CheckGrugeageToolCode parameter as its placeholder.
            if (Form.dgvToolMill.Columns[e.ColumnIndex].Name == ToolMill_Enum.TSP.ToString())
            {
                if (value == String.Empty)
                {
                    colorChangingValid = true;
                    e.Value = Param.CheckGrugeageToolCode;
                }
            }

            if (colorChangingValid)
            {
                Form.dgvToolMill.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                Form.dgvToolMill.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Gray;
            }
            else
            {
                // Cells with a value are reset to regular black, since a cell's style stays set
                // once a placeholder has been drawn in it.
                Form.dgvToolMill.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
                Form.dgvToolMill.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Black;
            }
        }

        private void btnInitParamset_Click(object sender, EventArgs e)
        {
            // The import runs only after ForceUserToSave returns true and then the user confirms.
            if (!ForceUserToSave() )
                return;

            if (!CanLaunchInitParamset(Form.btnInitParamset.Text))
                return;

            LauncInitMachineFileSelection();
        }

        private bool CanLaunchInitParamset(string caption)
        {
            return MessageBox.Show(Traduction.TradWord(TraductionData.Nest2Sp_Specific_Tab_InitMachine_Question), Traduction.TradWord(TraductionData.nestSp_MessageBoxCaption) + " - " + caption, SP_Message_Image.Question, 
                MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Lets the user pick a file, reads all of its lines and passes them with the current table
        /// and group id to MacroInitMachineImportHelper.
        /// </summary>
        private void LauncInitMachineFileSelection()
        {
            string filePath = "";

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = TraductionData.nestSp_FilterSpIni;

                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                // The path is copied out so the dialog is disposed before the file is opened.
                filePath = dialog.FileName;
            }

            if (string.IsNullOrWhiteSpace(filePath))
                return;

            using (StreamReader reader = new StreamReader(filePath))
            {
                List<string> spSecIni = new List<string>();

                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    spSecIni.Add(line);
                }

                // Only a file with no lines at all is refused; a file of blank lines still has
                // entries and is passed on.
                if (spSecIni.Count == 0)
                {
                    MessageBox.Show(Traduction.TradWord(TraductionData.Nest2Sp_Specific_Tab_InitMachine_ErrorFileEmpty), Traduction.TradWord(TraductionData.nestSp_MessageBoxCaption_OnlyForFileImport), 
                        SP_Message_Image.Warning, MessageBoxButtons.OK);
                    return;
                }

                MacroInitMachineImportHelper.MacroInitMachineImport(spSecIni, _toolMillTable, _idWsMacroGroup);
            }
        }
        #endregion
    }
}
