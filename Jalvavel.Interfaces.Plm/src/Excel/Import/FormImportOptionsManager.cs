/*
 * Manages the import options dialog. The constructor binds an ImportOptions instance to the form
 * and fills the file-format list, and changing the format writes it back to the options and
 * switches the CSV and Excel parts of the UI. With the Excel format, each integer input except the
 * row input gets a tooltip naming the Excel column for its value; these are set on load and
 * refreshed on each value change. HandleEvents and UnhandleEvents attach and detach the
 * value-change handler across the whole control tree. Accept will not close while a non-blank
 * backup path fails validation.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using ElnoRa;
using Jalvavel.Forms.Data.Link;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Excel.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        ImportOptions options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            Form.bsOptions.DataSource = this.options;
            Form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            // The handler is attached before SelectedItem is set, so that when the saved format
            // changes the selection, the handler applies that format's CSV and tooltip state.
            Form.cbFormat.SelectedIndexChanged += ChargerColonnes;
            Form.cbFormat.SelectedItem = this.options.Format;
            Form.upImportUnit.Enabled = !Param.UniteDefaut;
            Form.tsPrincipal.SelectedTab = form.tiGeneral;
            Form.lblContract.Visible = Form.iiContract.Visible = Param.Contract;
        }

        void ChargerColonnes(object sender, EventArgs e)
        {
            var comboBox = (ComboBoxEx)sender;

            // A null or non-format selection leaves the options and the UI untouched.
            if (comboBox.SelectedItem != null && comboBox.SelectedItem is InterfaceFileFormat)
            {
                form.tbCSVSeparator.Enabled = (InterfaceFileFormat)comboBox.SelectedItem == InterfaceFileFormat.CSV;

                options.Format = (InterfaceFileFormat)comboBox.SelectedItem;
                if (options.Format == InterfaceFileFormat.Excel)
                {
                    ChargerValeurXLLigne(form.Controls);
                }
                else
                {
                    // Other formats drop every tooltip, including the column hints set earlier.
                    form.toolTipMgr.RemoveAll();
                }
            }
        } 

        /// <summary>
        /// Recurses through nested controls so that inputs inside panels and tabs are covered;
        /// values below zero count as unset and get no tooltip.
        /// </summary>
        void ChargerValeurXLLigne(Control.ControlCollection controls)
        {
            foreach (var control in controls)
            {
                if (control is IntegerInput integerInput)
                {
                    if (integerInput != Form.iiLigne && integerInput.Value > -1)
                    {
                        form.toolTipMgr.SetToolTip(integerInput, Traduction.TradWord("100037") + " : " + SmartXLSHelper.GetExcelColumnName(integerInput.Value));
                    }
                }

                ChargerValeurXLLigne(((Control)control).Controls);
            }
        }

        /// <summary>
        /// Must stay symmetric with DechargerEvenementXLLigne; attaching twice without detaching
        /// would run OnValeurChange twice per change.
        /// </summary>
        void ChargerEvenementXLLigne(Control.ControlCollection controls)
        {
            foreach (var control in controls)
            {
                if (control is IntegerInput integerInput && integerInput != Form.iiLigne)
                {
                    integerInput.ValueChanged += OnValeurChange;
                }

                ChargerEvenementXLLigne(((Control)control).Controls);
            }
        }

        void DechargerEvenementXLLigne(Control.ControlCollection controls)
        {
            foreach (var control in controls)
            {
                if (control is IntegerInput integerInput && integerInput != Form.iiLigne)
                {
                    integerInput.ValueChanged -= OnValeurChange;
                }

                DechargerEvenementXLLigne(((Control)control).Controls);
            }
        }

        void OnValeurChange(object sender, EventArgs e)
        {           
            // A value of -1 or lower sets an empty tooltip, clearing the column hint.
            if (options.Format == InterfaceFileFormat.Excel)
            {
                var integerInput = (IntegerInput)sender;
                form.toolTipMgr.SetToolTip(integerInput, integerInput.Value > -1 ? Traduction.TradWord("100340") + ". xlPosition : " + SmartXLSHelper.GetExcelColumnName(integerInput.Value) : string.Empty);
            }
        }

        protected override void Accept()
        {
            form.tbBackupPath.Validate();

            // A blank path is accepted even if flagged; an invalid non-blank path shows the backup
            // tab instead of closing.
            if (!string.IsNullOrWhiteSpace(form.tbBackupPath.Text) && form.tbBackupPath.HasError())
            {
                form.tsPrincipal.SelectedTab = form.tiBackup;
            }
            else
            {
                base.Accept();
            }
        }

        public override void Load()
        {
            base.Load();

            // Builds the initial Excel tooltips, since OnValeurChange only reacts to later value
            // changes.
            if (options.Format == InterfaceFileFormat.Excel)
            {
                ChargerValeurXLLigne(form.Controls);
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            ChargerEvenementXLLigne(form.Controls);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            DechargerEvenementXLLigne(form.Controls);
        }
    }
}
