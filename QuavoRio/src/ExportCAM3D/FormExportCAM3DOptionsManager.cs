/*
 * Runs the options dialog for the CAM3D export. Initialize selects the options tab, binds a code
 * page list, binds the user options from the application settings and builds the four-column
 * attribute grid. A flag records whether the user options raised any property change. OK saves the
 * settings only when that flag is set, and Cancel reloads them only when it is set, so an
 * untouched dialog never touches storage. HandleEvents and UnhandleEvents attach and detach the
 * same two handlers in matching pairs.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ElnoRa;

using ValvoNia.Base.TradCombos;
using QuavoRio.Application;
using QuavoRio.Forms;

using Traduction = ValvoNia.Base.Traduction;

namespace QuavoRio.ExportCAM3D
{
    internal sealed class FormExportCAM3DOptionsManager : FormOptionsManager<FormExportCAM3DOptions>
    {
        #region FIELDS
        /// <summary>
        /// Cleared in Initialize before the user options are bound, so only later edits set it.
        /// BtnOKClick and BtnCancelClick read it.
        /// </summary>
        private bool optionsChanged;
        private CodePageCollection codePageCollection;
        #endregion FIELDS

        #region CONSTRUCTORS
        internal FormExportCAM3DOptionsManager(TeklaApplication application)
            : base(application)
        {
            SetTradControlException(Form.cbCodePage);
        }

        #endregion CONSTRUCTORS

        #region METHODS
        protected override void Initialize()
        {
            base.Initialize();

            this.form.OptionsTabs.SelectedTab = Form.tiOptions;

            ///////////////
            // Tradution //
            ///////////////
            codePageCollection = CodePageCollection.GetAll();
            this.form.bsCodePageCollection.DataSource = codePageCollection;
            // Defaults the combo box to the first code page, which assumes GetAll returns at least
            // one entry.
            Form.cbCodePage.SelectedItem = codePageCollection[0];

            optionsChanged = false;

            ///////////////
            // Bindings  //
            ///////////////
            this.form.bsUserOptions.DataSource = ((ExportCAM3DSettings)application.Settings).UserOptions;

            ////////////////
            // Data Table //
            ////////////////
            InitializeUserAttributeGrid();
        }

        public override void SetTitle(string text)
        {
            // Does nothing until the form exists.
            if (this.form != null)
                this.form.Text = "Exporter au format CAM3D";
        }

        protected override void HandleEvents()
        {

            base.HandleEvents();

            ((ExportCAM3DSettings)application.Settings).UserOptions.PropertyChanged += UserOptionsPropertyChanged;
            // Columns[0].DataGridView resolves back to dgvUDA itself, so this needs at least one
            // column, which InitializeUserAttributeGrid adds.
            Form.dgvUDA.Columns[0].DataGridView.CellValueChanged += dgvUDACellValueChanged;
        }

        protected override void UnhandleEvents()
        {

            base.UnhandleEvents();
            ((ExportCAM3DSettings)application.Settings).UserOptions.PropertyChanged -= UserOptionsPropertyChanged;
            Form.dgvUDA.Columns[0].DataGridView.CellValueChanged -= dgvUDACellValueChanged;
        }
        #endregion METHODS

        #region EVENTS

        private void UserOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            optionsChanged = true;
        }

        protected override void BtnOKClick(object sender, System.EventArgs e)
        {
            // Persists the in-memory user options, which the bindings have already updated.
            if (optionsChanged)
                ((ExportCAM3DSettings)application.Settings).SaveOptions();
            base.BtnOKClick(sender, e);
        }

        protected override void BtnCancelClick(object sender, System.EventArgs e)
        {
            // Reloading replaces the options the bindings edited in memory, which discards the
            // user's changes.
            if (optionsChanged)
                ((ExportCAM3DSettings)application.Settings).LoadOptions();
            base.BtnCancelClick(sender, e);
        }

        #endregion EVENTS

        #region Handle User Data Table

        private void dgvUDACellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Repaints column index 2 of the edited row. By add order that is DefaultValueColumn
            // (L1 = 0, L2 = 1, DefaultValue = 2, Key = 3).
            if (Form.dgvUDA.CurrentCell != null)
                Form.dgvUDA.CurrentCell.DataGridView.UpdateCellValue(2, Form.dgvUDA.CurrentCell.RowIndex);
        }

        /// <summary>
        /// The order of the Columns.Add calls sets each column's index, and the cell-change handler
        /// relies on that order.
        /// </summary>
        private void InitializeUserAttributeGrid()
        {
            SpComboBoxDataGridViewColumn ComboBoxColumn = new SpComboBoxDataGridViewColumn(new PlmEntityComboBoxDataCollection());
            ComboBoxColumn.Width = 90;
            ComboBoxColumn.HeaderText = Traduction.TradWord("Nom") + " " + Traduction.TradWord("PLM");

            SpComboBoxDataGridViewColumn ComboBoxColumnL2 = new SpComboBoxDataGridViewColumn(new PlmPropertyComboBoxDataCollection());
            ComboBoxColumnL2.Width = 90;
            ComboBoxColumnL2.HeaderText = Traduction.TradWord("Nom") + " " + Traduction.TradWord("Visuel");

            SP_TextBoxDataGridViewColumn KeyColumn = new SP_TextBoxDataGridViewColumn();
            KeyColumn.Width = 220;
            KeyColumn.HeaderText = Traduction.TradWord("Nom de l'attribut") + " " + Traduction.TradWord("Visuel");

            SP_TextBoxDataGridViewColumn DefaultValueColumn = new SP_TextBoxDataGridViewColumn();
            DefaultValueColumn.Width = 130;
            DefaultValueColumn.HeaderText = Traduction.TradWord("Nom de l'attribut") + " " + Traduction.TradWord("PLM");

            ComboBoxColumn.Name = "ComboBoxColumnL1";
            ComboBoxColumn.DataPropertyName = "ComboBoxColumnL1";
            Form.dgvUDA.Columns.Add(ComboBoxColumn);

            // Links the second combo column to the first by name, so this string must equal the
            // Name given to ComboBoxColumn.
            ComboBoxColumnL2.AttachedColumnName = "ComboBoxColumnL1";

            ComboBoxColumnL2.Name = "ComboBoxColumnL2";
            ComboBoxColumnL2.DataPropertyName = "ComboBoxColumnL2";
            Form.dgvUDA.Columns.Add(ComboBoxColumnL2);

            DefaultValueColumn.Name = "DefaultValueColumn";
            DefaultValueColumn.DataPropertyName = "DefaultValueColumn";
            // Added before KeyColumn, although KeyColumn is built first, which places it at index
            // 2.
            Form.dgvUDA.Columns.Add(DefaultValueColumn);

            KeyColumn.Name = "KeyColumn";
            KeyColumn.DataPropertyName = "KeyColumn";
            Form.dgvUDA.Columns.Add(KeyColumn);
        }
        #endregion
    }
}
