/*
 * Builds the whole column layout of the dgvParts grid. It clears the grid and then appends columns
 * in a fixed left-to-right order: a selection checkbox, an optional warnings checkbox, the grid
 * logic helpers, a frozen image column, then the operation, timing and additional columns. Which
 * columns appear depends on manager flags read at call time, on Context.CncMode, on company
 * parameters and on the default workstation row. Every checkbox column shares one setup routine
 * for sizing, images and three-state values, and each caller then overrides the bound field and
 * name. Headers go through Traduction.TradWord, and each column's Name can differ from its bound
 * property.
 */
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        /// <summary>
        /// Each helper called here appends to Form.dgvParts.Columns, so the order of the calls is
        /// the display order of the columns. The flags used by the helpers are read only while this
        /// method runs. They must hold their final values before it is called, and a later change
        /// to them has no effect on the columns until it runs again.
        /// </summary>
        private void ConfigureGridFeedback()
        {
            // Initialize basic grid settings
            Form.dgvParts.AutoGenerateColumns = false;
            Form.dgvParts.AllowUserToAddRows = false;
            Form.dgvParts.EnableButtonNewInBar = false;
            Form.dgvParts.EnableButtonSupprInBar = false;
            // Editing is allowed only when there is no scan-mode data. The same expression is
            // applied again at the end of ConfigureAdditionalColumns.
            Form.dgvParts.EditGrid = _scanModeData == null;
            Form.dgvParts.DataSource = Form.viewFeedbackManPce_TableBindingSource;

            // Add selection checkbox column
            var dataGridViewColumnChecked = new DataGridViewCheckBoxXColumn();
            ConfigureSelectionCheckBox(dataGridViewColumnChecked);
            dataGridViewColumnChecked.Name = "colSelect";
            // Clearing here, after the column is configured but before anything is added, empties
            // the grid so that colSelect becomes the first column.
            Form.dgvParts.Columns.Clear();
            Form.dgvParts.Columns.Add(dataGridViewColumnChecked);

            // Add validation warnings column if needed
            if (_isEditing && (_cncManager == null || _isBusy) && !_isPaused)
            {
                // The warnings column is shown under the same condition as the launch and closure
                // time columns in ConfigureTimingColumns: both need _isEditing true, _isPaused false, and
                // either _cncManager null or _isBusy true.
                var dataGridViewColumnWarnings = new DataGridViewCheckBoxXColumn();
                ConfigureWarningsColumn(dataGridViewColumnWarnings);
                Form.dgvParts.Columns.Add(dataGridViewColumnWarnings);
            }

            // These calls receive the grid after the checkbox columns are in place and before the
            // image column is appended.
            SetGridViewDetailsLogic(Form.dgvParts);
            SetGridViewQuandieLogic(Form.dgvParts);
            SetGridViewCncLogic(Form.dgvParts);

            // Add image column for CNC feedback
            AddFeedbackImageColumn();

            // Configure and add grid columns
            ConfigureOperationColumns();
            ConfigureTimingColumns();
            ConfigureAdditionalColumns();
        }

        /// <summary>
        /// Shared setup for every checkbox column in this grid. It gives a blank header, a 20-pixel
        /// width in CncMode (36 otherwise) and images from Form.ilChecBoxImages, and it binds the
        /// column to SelectedRow. A caller that reuses it for another field must set
        /// DataPropertyName and Name after the call, or the column stays bound to SelectedRow.
        /// </summary>
        private void ConfigureSelectionCheckBox(DataGridViewCheckBoxXColumn column)
        {
            column.HeaderText = "";
            column.Width = Context.CncMode ? 20 : 36;
            column.ReadOnly = false;
            // ThreeState lets the cell show the indeterminate image. The CheckValue settings below
            // map each visual state to the matching CheckState value, so cell values are read and
            // written as CheckState members.
            column.ThreeState = true;

            // In CncMode each image is resized to 16 by 16, which is narrower than the 20-pixel
            // width set above. Otherwise the image list entry is used unchanged. The same pattern
            // repeats for the checked and indeterminate images.
            column.CheckBoxImageUnChecked = Context.CncMode
                ? Form.ilChecBoxImages.Images["check_unchecked"].ResizeImage(new Size(16, 16))
                : Form.ilChecBoxImages.Images["check_unchecked"];

            column.CheckBoxImageChecked = Context.CncMode
                ? Form.ilChecBoxImages.Images["check_checked"].ResizeImage(new Size(16, 16))
                : Form.ilChecBoxImages.Images["check_checked"];

            column.CheckBoxImageIndeterminate = Context.CncMode
                ? Form.ilChecBoxImages.Images["check_indeterminate"].ResizeImage(new Size(16, 16))
                : Form.ilChecBoxImages.Images["check_indeterminate"];

            column.Checked = false;
            column.CheckValueUnchecked = CheckState.Unchecked;
            column.CheckState = CheckState.Unchecked;
            column.CheckValueIndeterminate = CheckState.Indeterminate;
            column.DataPropertyName = "SelectedRow";
            column.CheckValueChecked = CheckState.Checked;
        }

        /// <summary>
        /// Reuses the selection column's look, including its blank header, its width and its
        /// editable state, then rebinds the column to HasWarnings. The overrides must come after
        /// ConfigureSelectionCheckBox, which sets DataPropertyName to SelectedRow.
        /// </summary>
        private void ConfigureWarningsColumn(DataGridViewCheckBoxXColumn column)
        {
            ConfigureSelectionCheckBox(column);
            column.DataPropertyName = "HasWarnings";
            column.Name = "HasWarnings";
        }

        /// <summary>
        /// SetGridViewColorLogic is applied to the grid before the image column is created. The
        /// last argument passed to the column helper is the inverse of Context.CncMode. Header and
        /// Frozen are set only after the column has been added to the grid.
        /// </summary>
        private void AddFeedbackImageColumn()
        {
            SetGridViewColorLogic(Form.dgvParts);

            var column = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Feedback Image", SP_ImageColumnType.BinaryImage,
                true, true, !Context.CncMode);
            Form.dgvParts.Columns.Add(column);
            column.HeaderText = "";
            // Freezing this column also freezes every column displayed to its left. The selection
            // column, the optional warnings column and anything added earlier therefore stay in
            // view when the grid scrolls horizontally.
            column.Frozen = true;
        }

        /// <summary>
        /// Appends the descriptive columns for each operation row, then the CNC program and set
        /// columns. Several columns have a Name that differs from their bound field: NUM_OP1 for
        /// NUM_OP, LONGDEBIT for LONGDEBIT2, LONGDEBITEE for LONGDEBITEE2, O_DATE for O_DATE2 and
        /// CNC_PROG_NUM for CNC_PROG_NUM2. Code that finds a column by name must use the Name.
        /// OP_SET is the only column built here that is not read-only.
        /// </summary>
        private void ConfigureOperationColumns()
        {
            // Operation number
            var operationColumn = new DataGridViewTextBoxColumn();
            operationColumn.HeaderText = Traduction.TradWord("OP");
            operationColumn.DataPropertyName = "NUM_OP";
            operationColumn.Name = "NUM_OP1";
            operationColumn.ReadOnly = true;
            operationColumn.Width = 120;
            Form.dgvParts.Columns.Add(operationColumn);

            // Operation internal number
            operationColumn = new DataGridViewTextBoxColumn();
            operationColumn.HeaderText = Traduction.TradWord("Op Internal num");
            operationColumn.DataPropertyName = "NUM_INTER";
            operationColumn.Name = "NUM_INTER";
            operationColumn.Width = 120;
            operationColumn.ReadOnly = true;
            Form.dgvParts.Columns.Add(operationColumn);

            // Operation designation
            operationColumn = new DataGridViewTextBoxColumn();
            operationColumn.HeaderText = Traduction.TradWord("Designation");
            operationColumn.DataPropertyName = "DES";
            operationColumn.Name = "DES";
            operationColumn.ReadOnly = true;
            Form.dgvParts.Columns.Add(operationColumn);

            //- Designation de l'activité.
            var ActivityDesignation = new DataGridViewTextBoxColumn();
            ActivityDesignation.HeaderText = Traduction.TradWord("ActivityDesignation");
            ActivityDesignation.DataPropertyName = "ACT_DES";
            ActivityDesignation.Name = "ACT_DES";
            ActivityDesignation.ReadOnly = true;
            Form.dgvParts.Columns.Add(ActivityDesignation);

            //- Mode d’opération standard de rechange.
            var altOprMode = new DataGridViewTextBoxColumn();
            altOprMode.HeaderText = Traduction.TradWord("altOprMode");
            altOprMode.DataPropertyName = "ALT_OPR_MODE";
            altOprMode.Name = "ALT_OPR_MODE";
            altOprMode.ReadOnly = true;
            Form.dgvParts.Columns.Add(altOprMode);
            _isLoading = true;

            //- Type d’équipement.
            var equipmentClassifier = new DataGridViewTextBoxColumn();
            equipmentClassifier.HeaderText = Traduction.TradWord("equipmentClassifier");
            equipmentClassifier.DataPropertyName = "EQUIPMENT_CLS";
            equipmentClassifier.Name = "EQUIPMENT_CLS";
            equipmentClassifier.ReadOnly = true;
            Form.dgvParts.Columns.Add(equipmentClassifier);

            // Display configuration per workstation parameter
            if (this.DefaultWsRow != null)
                if (this.DefaultWsRow.WS_CON.ToInt32(0) == 1)
                {
                    var columnusertime = new DataGridViewTextBoxColumn();
                    columnusertime.HeaderText = Traduction.TradWord("TCON_TRACEOP");
                    columnusertime.DataPropertyName = "TCON_TRACEOP";
                    columnusertime.Name = "TCON_TRACEOP";
                    columnusertime.ReadOnly = true;
                    Form.dgvParts.Columns.Add(columnusertime);
                }

            {
                var columnTSTAMP = new DataGridViewTextBoxColumn();
                columnTSTAMP.HeaderText = Traduction.TradWord("TSTAMP_TRACEOP");
                columnTSTAMP.DataPropertyName = "TSTAMP_TRACEOP";
                columnTSTAMP.Name = "TSTAMP_TRACEOP";
                columnTSTAMP.ReadOnly = true;
                Form.dgvParts.Columns.Add(columnTSTAMP);
            }

            // Both phase columns depend on the company's bPhase parameter and are added together
            // or not at all.
            if (Context.Company.Parameters.bPhase)
            {
                // The DataPropertyName and Name set next replace whatever the helper assigned. The
                // second column therefore binds to PHASES_INTLIB whatever string the helper
                // received.
                var columnPhase = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PHASE1", "PHASE_INTLIB");
                columnPhase.DataPropertyName = "PHASE_INTLIB";
                columnPhase.Name = "PHASE_INTLIB";
                columnPhase.ReadOnly = true;
                Form.dgvParts.Columns.Add(columnPhase);

                var columnPhases = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PHASES1", "PHASES_INTLIB2");
                columnPhases.DataPropertyName = "PHASES_INTLIB";
                columnPhases.Name = "PHASES_INTLIB";
                columnPhases.ReadOnly = true;
                Form.dgvParts.Columns.Add(columnPhases);
            }

            //- Identifie l’équipement de production.
            var equipmentID = new DataGridViewTextBoxColumn();
            equipmentID.HeaderText = Traduction.TradWord("equipmentID");
            equipmentID.DataPropertyName = "EQUIPMENT_ID";
            equipmentID.Name = "EQUIPMENT_ID";
            equipmentID.ReadOnly = true;
            equipmentID.Width = 120;
            Form.dgvParts.Columns.Add(equipmentID);

            //Numéro d'ordre standard de l'opération.
            var alt_op = new DataGridViewTextBoxColumn();
            alt_op.HeaderText = Traduction.TradWord("alt_op");
            alt_op.DataPropertyName = "ALT_OP";
            alt_op.Name = "ALT_OP";
            alt_op.ReadOnly = true;
            alt_op.Width = 120;
            Form.dgvParts.Columns.Add(alt_op);
            var postName = new DataGridViewTextBoxColumn();
            postName.HeaderText = Traduction.TradWord("postName");
            postName.DataPropertyName = "POST_NAME";
            postName.Name = "POST_NAME";
            postName.ReadOnly = true;
            postName.Width = 120;
            Form.dgvParts.Columns.Add(postName);

            //Longueur Debit.
            var column_Alter = new ElnoRa.SPTextBoxMesureColumn();
            column_Alter.HeaderText = Traduction.TradWord("LONGDEBIT2");
            column_Alter.DataPropertyName = "LONGDEBIT2";
            column_Alter.Name = "LONGDEBIT";
            column_Alter.ReadOnly = true;
            ((ElnoRa.SPTextBoxMesureColumn)column_Alter).DataPropertyUniteName = "UNITE_LONGDEBIT1";
            ((ElnoRa.SPTextBoxMesureColumn)column_Alter).AffichageUnite = true;
            ((ElnoRa.SPTextBoxMesureColumn)column_Alter).Type = MeasurementType.Length;
            this.Form.dgvParts.Columns.Add(column_Alter);

            //Longueur Débitée.
            column_Alter = new ElnoRa.SPTextBoxMesureColumn();
            column_Alter.HeaderText = Traduction.TradWord("LONGDEBITEE2");
            column_Alter.DataPropertyName = "LONGDEBITEE2";
            column_Alter.Name = "LONGDEBITEE";
            column_Alter.ReadOnly = true;
            ((ElnoRa.SPTextBoxMesureColumn)column_Alter).DataPropertyUniteName = "UNITE_LONGDEBIT1";
            ((ElnoRa.SPTextBoxMesureColumn)column_Alter).AffichageUnite = true;
            ((ElnoRa.SPTextBoxMesureColumn)column_Alter).Type = MeasurementType.Length;
            this.Form.dgvParts.Columns.Add(column_Alter);

            // The scheduled date column is added only when scheduling is available. It sets
            // MinimumWidth instead of Width, so it cannot be resized below 120 pixels.
            if (Helper.IsSchedulingAvailable())
            {
                operationColumn = new DataGridViewTextBoxColumn();
                operationColumn.HeaderText = Traduction.TradWord("O_DATE");
                operationColumn.DataPropertyName = "O_DATE2";

                operationColumn.Name = "O_DATE";
                operationColumn.ReadOnly = true;
                operationColumn.MinimumWidth = 120;
                Form.dgvParts.Columns.Add(operationColumn);
            }

            operationColumn = new DataGridViewTextBoxColumn();
            // Only the header changes with _cncManager; the column always binds to "CNC_PROG_NUM2" under
            // the name "CNC_PROG_NUM".
            if (_cncManager == null)
                operationColumn.HeaderText = Traduction.TradWord("CNC_PROG_NUM");
            else
                operationColumn.HeaderText = Traduction.TradWord("Fichier CNC");
            operationColumn.DataPropertyName = "CNC_PROG_NUM2";
            operationColumn.Name = "CNC_PROG_NUM";
            operationColumn.ReadOnly = true;
            Form.dgvParts.Columns.Add(operationColumn);
            // The warning text column is added only when _cncManager is set and _isStockLoaded is false.
            if (_cncManager != null && !_isStockLoaded)
            {
                operationColumn = new DataGridViewTextBoxColumn();
                operationColumn.HeaderText = Traduction.TradWord("OP_WARNING");
                operationColumn.DataPropertyName = "WARNING";
                operationColumn.Name = "warningfeedback";
                operationColumn.ReadOnly = true;
                Form.dgvParts.Columns.Add(operationColumn);
            }

            // Editable integer column bound to OP_SET in both modes; only its header depends on
            // _cncManager. MinValue 0 rejects negative entries. With ShowUpDown and
            // UpDownKeyIncrement off, the value is changed by typing rather than by spinner
            // buttons or arrow keys.
            var columnSet = new IntegerInputColumn();
            if (_cncManager == null)
                columnSet.HeaderText = Traduction.TradWord("OP_SET");
            else
                columnSet.HeaderText = Traduction.TradWord("CNC_SET_NUM");

            columnSet.DataPropertyName = "OP_SET";
            columnSet.Name = "OP_SET";
            columnSet.ReadOnly = false;
            columnSet.ShowUpDown = false;
            columnSet.UpDownKeyIncrement = false;
            columnSet.MinValue = 0;
            Form.dgvParts.Columns.Add(columnSet);
        }

        /// <summary>
        /// Adds the time-span columns, then the progress, date, user, tag and closure columns.
        /// Trace with _isEditing true and _isPaused false: if _cncManager is null, FICHE_TIME,
        /// LANCEMENT_TIME and CLOTURE_TIME are added. If _cncManager is set and _isBusy is false,
        /// only FICHE_TIME is added. If _isEditing is false or _isPaused is true, none of the three
        /// appear.
        /// </summary>
        private void ConfigureTimingColumns()
        {
            // Setup time columns
            if (_isEditing && !_isPaused)
            {
                var columnTime2 = new LongTimeSpanEditColumn();
                columnTime2.HeaderText = Traduction.TradWord("FICHE TIME");
                columnTime2.DataPropertyName = "FICHE_TIME";
                columnTime2.Name = "FICHE_TIME";
                columnTime2.ReadOnly = true;
                Form.dgvParts.Columns.Add(columnTime2);

                if (_cncManager == null || _isBusy)
                {
                    var columnTime1 = new LongTimeSpanEditColumn();
                    columnTime1.HeaderText = Traduction.TradWord("LANCEMENT TIME");
                    columnTime1.DataPropertyName = "LANCEMENT_TIME";
                    columnTime1.Name = "LANCEMENT_TIME";
                    columnTime1.ReadOnly = true;
                    Form.dgvParts.Columns.Add(columnTime1);

                    var columnTime3 = new LongTimeSpanEditColumn();
                    columnTime3.HeaderText = Traduction.TradWord("CLOTURE TIME");
                    columnTime3.DataPropertyName = "CLOTURE_TIME";
                    columnTime3.Name = "CLOTURE_TIME";
                    // Of the three time columns, only CLOTURE_TIME can be edited.
                    columnTime3.ReadOnly = false;
                    Form.dgvParts.Columns.Add(columnTime3);
                }
            }

            // Declared as the base type so one variable can hold every column built below. That is
            // why MaxInputLength and CustomFormat are reached through casts.
            DataGridViewColumn column;

            // The in-progress flag and the setup and start dates are shown only when _autoControlEnabled is true.
            // The end, user, tag and closure columns below are always added.
            if (_autoControlEnabled)
            {
                // Status and control columns
                var columnCheck = new DataGridViewCheckBoxXColumn();
                // Takes the shared checkbox look, then rebinds the column to OP_IN_PROGRESS.
                // ReadOnly must be set after the shared setup, since that setup leaves the column
                // editable.
                ConfigureSelectionCheckBox(columnCheck);
                columnCheck.DataPropertyName = "OP_IN_PROGRESS";
                columnCheck.Name = "OP_IN_PROGRESS";
                columnCheck.ReadOnly = true;
                Form.dgvParts.Columns.Add(columnCheck);

                // Date columns
                column = new DataGridViewTextBoxColumn();
                column.HeaderText = Traduction.TradWord("OP_SETUP_DATE1");
                column.DataPropertyName = "OP_SETUP_DATE1";
                column.Name = "OP_SETUP_DATE";
                column.ReadOnly = true;
                column.Width = 120;
                Form.dgvParts.Columns.Add(column);

                column = new DataGridViewTextBoxColumn();
                column.HeaderText = Traduction.TradWord("OP_START_DATE1");
                column.DataPropertyName = "OP_START_DATE1";
                column.Name = "OP_START_DATE";
                column.ReadOnly = true;
                column.Width = 120;
                Form.dgvParts.Columns.Add(column);
            }

            column = new DataGridViewTextBoxColumn();
            column.HeaderText = Traduction.TradWord("OP_END_CP1");
            column.DataPropertyName = "OP_END_CP1";
            column.Name = "OP_END_CP";
            // OP_END_CP is the only editable text column in this method, and input is capped at 32
            // characters.
            column.ReadOnly = false;
            ((DataGridViewTextBoxColumn)column).MaxInputLength = 32;
            column.Width = 240;
            Form.dgvParts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.HeaderText = Traduction.TradWord("OP_END_DATE1");
            column.DataPropertyName = "OP_END_DATE1";
            column.Name = "OP_END_DATE";
            column.ReadOnly = true;
            column.Width = 120;
            Form.dgvParts.Columns.Add(column);

            // User columns
            column = new DataGridViewTextBoxColumn();
            column.HeaderText = Traduction.TradWord("OP_START_USER");
            column.DataPropertyName = "OP_START_USER";
            column.Name = "OP_START_USER";
            column.ReadOnly = true;
            column.Width = 120;
            Form.dgvParts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.HeaderText = Traduction.TradWord("OP_START_CP1");
            column.DataPropertyName = "OP_START_CP1";
            column.Name = "OP_START_CP";
            column.ReadOnly = true;
            column.Width = 120;
            Form.dgvParts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.HeaderText = Traduction.TradWord("OP_SN_TAG_IN");
            column.DataPropertyName = "OP_SN_TAG_IN1";
            column.Name = "OP_SN_TAG_IN";
            column.ReadOnly = true;
            column.Width = 120;
            Form.dgvParts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.HeaderText = Traduction.TradWord("OP_SN_TAG_OUT");
            column.DataPropertyName = "OP_SN_TAG_OUT1";
            column.Name = "OP_SN_TAG_OUT";
            column.ReadOnly = true;
            column.Width = 120;
            Form.dgvParts.Columns.Add(column);

            // This closure date column shows its value as day/month/year followed by hours and
            // minutes, and it cannot be edited.
            column = new ElnoRa.DateTimeColumn();
            column.DataPropertyName = "OP_CLOTURE_DATE1";
            column.ReadOnly = true;
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            column.HeaderText = Traduction.TradWord("OP_CLOTURE_DATE1");
            column.Name = "OP_CLOTURE_DATE";
            ((ElnoRa.DateTimeColumn)column).CustomFormat = "dd/MM/yyyy HH:mm";
            Form.dgvParts.Columns.Add(column);
        }

        /// <summary>
        /// Adds the column driven by _tooltipShown and the preparation-degree column driven by the
        /// company setting, then attaches the formatting handler and reapplies EditGrid. Because
        /// this runs last in ConfigureGridFeedback, the handler is attached only after every other
        /// column has been added.
        /// </summary>
        private void ConfigureAdditionalColumns()
        {
            if (_tooltipShown)
            {
                var column_Alter = new DataGridViewTextBoxColumn();
                column_Alter.HeaderText = Traduction.TradWord("NbrPannInutil2");
                column_Alter.DataPropertyName = "NBR_PNRJ2";
                column_Alter.Name = "NBR_PNRJ";
                column_Alter.ReadOnly = true;
                column_Alter.Width = 180;
                Form.dgvParts.Columns.Add(column_Alter);
            }

            if (Context.Company.Parameters.PreparationDegreeManagement)
            {
                // Search column built by the helper from the preparation-degree enumeration. The
                // header given to the helper is replaced by the translated text set next.
                var columnDownts = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(
               "Preparation Degree",
               "PrepDegree",
               "COD",
               null,
               NormeLin.Base.EnumTable.Enum_Factory.GetPrepDegreeEnum(),
               0);

                columnDownts.HeaderText = Traduction.TradWord("Prep Degree");
                columnDownts.ReadOnly = true;
                columnDownts.Width = 180;
                Form.dgvParts.Columns.Add(columnDownts);
            }

            // Subscribed with += each time this method runs, after all columns exist.
            Form.dgvParts.CellFormatting += dgvParts_CellFormatting;
            // Repeats the assignment made at the start of ConfigureGridFeedback with the same
            // expression. EditGrid therefore ends equal to _scanModeData == null once all columns
            // are in place.
            Form.dgvParts.EditGrid = _scanModeData == null;
        }
    }
}
