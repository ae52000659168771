/*
 * Drives an import options form: the options object is bound to the form, and button handlers test
 * the machine database connection, restore a default connection string or reset the CSV column
 * mapping. The CSV settings group is enabled only while the machine connection string box is
 * blank, and that state is refreshed on load, on every text change and after a restore. Handlers
 * are attached in HandleEvents and removed in UnhandleEvents.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Interfaces.Feedback.Renrimex.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        #region Attributes
        /// <summary>
        /// The same options object is the binding source's data and is also written directly by the
        /// CSV reset handler.
        /// </summary>
        private ImportOptions _options;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Binds the options before any event wiring and opens the form on the general tab.
        /// </summary>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            _options = options;
            Form.bsOptions.DataSource = _options;
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
        }

        #endregion Constructors

        #region Functions public

        /// <summary>
        /// ApplyReadOnly runs after base loading so the CSV group matches whatever connection
        /// string text is present initially.
        /// </summary>
        public override void Load()
        {
            base.Load();
            ApplyReadOnly();
        }

        #endregion Functions public

        #region Functions private

        private void Form_BtnTestConnectionClick(object sender, EventArgs e)
        {
            try
            {
                // Only an empty or null string is rejected here; a malformed or unreachable string
                // throws from the constructor or Open and is reported by the catch below.
                if (!string.IsNullOrEmpty(_options.MachineConnectionString))
                {
                    // The connection is opened only to prove the string works; it is closed
                    // again straight away.
                    using (SqlConnection connection = new SqlConnection(_options.MachineConnectionString))
                        connection.Open();
                    MessageBox.Show(Traduction.TradWord("Connection successful"), Traduction.TradWord("Machine connection string"));
                }
                else
                {
                    MessageBox.Show(Traduction.TradWord("Impossible to check connection with this cn string"), Traduction.TradWord("Machine connection string"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void Form_BtnRestoreDefaultClick(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged when the value differs, which already runs
            // ApplyReadOnly; the explicit call also covers an unchanged text. With a non-blank
            // string, the CSV group ends up disabled.
            Form.tbMachineConnectionString.Text = @"server=machine-pc.example\RENRIMEX;uid=sa;pwd=YOUR_PASSWORD;database=MachineDatabase";
            ApplyReadOnly();
        }

        private void Form_BtnRestoreDefaultCSVClick(object sender, EventArgs e)
        {
            // Nothing is reset unless the user answers Yes.
            if (MessageBox.Show(Traduction.TradWord("Are you sure? All modification will be lost!"), Traduction.TradWord("Restore default ?"), ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Each chained assignment puts the same value in the control and the option, e.g.
                // spCol10 and csvFld10 both become 10, so the default column equals the field
                // number.
                _options.CsvFirstLineIsTitle = Form.chFirstLine.Checked = true;
                _options.csvFld02 = Form.spCol02.Value = 2;
                _options.csvFld03 = Form.spCol03.Value = 3;
                _options.csvFld04 = Form.spCol04.Value = 4;
                _options.csvFld05 = Form.spCol05.Value = 5;
                _options.csvFld10 = Form.spCol10.Value = 10;
                _options.csvFld11 = Form.spCol11.Value = 11;
                _options.csvFld12 = Form.spCol12.Value = 12;
                _options.csvFld20 = Form.spCol20.Value = 20;
                _options.csvFld21 = Form.spCol21.Value = 21;
                _options.csvFld22 = Form.spCol22.Value = 22;
                _options.csvFld31 = Form.spCol31.Value = 31;
                _options.csvFld32 = Form.spCol32.Value = 32;
                _options.csvFld33 = Form.spCol33.Value = 33;
                _options.csvFld35 = Form.spCol35.Value = 35;
                _options.csvFld36 = Form.spCol36.Value = 36;
                _options.csvFld37 = Form.spCol37.Value = 37;
            }
        }
        private void Cb_TextChanged(object sender, EventArgs e) => ApplyReadOnly();

        /// <summary>
        /// The local is true when the text is blank, and that value enables the controls. An empty
        /// box turns the CSV group on; any text turns it off.
        /// </summary>
        private void ApplyReadOnly()
        {
            bool readOnly = string.IsNullOrWhiteSpace(Form.tbMachineConnectionString.Text);
            foreach (Control ctrl in Form.grpCsv.Controls)
                ctrl.Enabled = readOnly;
        }
        /// <summary>
        /// Each handler attached here has a matching removal in UnhandleEvents, so additions must
        /// be mirrored there.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            (Form.btnTestConnection).Click += Form_BtnTestConnectionClick;
            (Form.tbMachineConnectionString).TextChanged += Cb_TextChanged;
            (Form.btnRestoreDefaultCSV).Click += Form_BtnRestoreDefaultCSVClick;
            (Form.btnRestoreDefault).Click += Form_BtnRestoreDefaultClick;
        }

        /// <summary>
        /// Removal order does not matter, since each handler is detached from its own control
        /// event.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            (Form.btnRestoreDefaultCSV).Click -= Form_BtnRestoreDefaultCSVClick;
            (Form.btnRestoreDefault).Click -= Form_BtnRestoreDefaultClick;
            (Form.btnTestConnection).Click -= Form_BtnTestConnectionClick;
            (Form.tbMachineConnectionString).TextChanged -= Cb_TextChanged;
        }

        #endregion Functions private
    }
}
