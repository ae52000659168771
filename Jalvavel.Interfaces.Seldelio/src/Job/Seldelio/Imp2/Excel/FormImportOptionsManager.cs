/*
 * Binds an ImportOptions object to a FormImportOptions form and keeps the form's controls in step
 * with the chosen file format. The format combo box writes the selected InterfaceFileFormat back
 * into the options and enables the CSV separator box only for CSV. For CSV it clears every
 * tooltip; for other formats it walks the control tree and gives each IntegerInput except iiLigne
 * a tooltip with the Excel column name of its value. ValueChanged handlers, attached and detached
 * through the HandleEvents and UnhandleEvents overrides, refresh that tooltip as values change.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using NormeLin.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        /// <summary>
        /// Same object as the binding source's data, so the format handler and the tooltip logic
        /// read and write the bound options directly.
        /// </summary>
        private ImportOptions importOptions;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            importOptions = options;
            Form.bsOptions.DataSource = importOptions;

            Form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            // Subscribed before SelectedItem is assigned, so if that assignment changes the
            // selection, the handler runs and sets the separator state and tooltips for the
            // initial format.
            Form.cbFormat.SelectedIndexChanged += CbFormatSelectedIndexChanged;
            Form.cbFormat.SelectedItem = importOptions.Format;

            // upImportUnit is editable only when Param.UniteDefaut is false.
            Form.upImportUnit.Enabled = !Param.UniteDefaut;
        }

        private void CbFormatSelectedIndexChanged(object sender, EventArgs args)
        {
            ComboBoxEx comboBox = (ComboBoxEx)sender;

            // Ignores any selection that is not an InterfaceFileFormat value, leaving the options
            // and controls unchanged.
            if (comboBox.SelectedItem != null && comboBox.SelectedItem is InterfaceFileFormat)
            {
                importOptions.Format = (InterfaceFileFormat)comboBox.SelectedItem;

                Form.tbCSVSeparator.Enabled = (InterfaceFileFormat)comboBox.SelectedItem == InterfaceFileFormat.CSV;

                // CSV gets no column tooltips, so all tooltips held by toolTipMgr are removed; any
                // other format rebuilds them across the whole form.
                if (importOptions.Format == InterfaceFileFormat.CSV)
                {
                    Form.toolTipMgr.RemoveAll();
                }
                else
                {
                    SetIntegerInputTooltips(Form.Controls);
                }
            }
        }

        /// <summary>
        /// Recurses depth-first into every child collection so that inputs nested in panels or tabs
        /// are reached. iiLigne is excluded, and inputs with a negative value are skipped, so an
        /// input at -1 keeps whatever tooltip it already had.
        /// </summary>
        private void SetIntegerInputTooltips(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is IntegerInput integerInput)
                {
                    if (integerInput != Form.iiLigne && integerInput.Value >= 0)
                    {
                        Form.toolTipMgr.SetToolTip(integerInput, Traduction.TradWord("Colonne: ") + "\n" + SmartXLSHelper.GetExcelColumnName(integerInput.Value));
                    }
                }

                SetIntegerInputTooltips(control.Controls);
            }
        }

        /// <summary>
        /// Walks the same tree as SetIntegerInputTooltips. UnhandleIIEvents must run on the same
        /// tree before this runs again, or each input would call IInputValueChanged twice per
        /// change.
        /// </summary>
        private void HandleIIEvents(Control.ControlCollection controls)
        {
            IntegerInput integerInput = null;
            foreach (Control control in controls)
            {
                if (control is IntegerInput)
                {
                    integerInput = (IntegerInput)control;
                    if (integerInput != Form.iiLigne)
                    {
                        integerInput.ValueChanged += IInputValueChanged;
                    }
                }

                HandleIIEvents(control.Controls);
            }
        }

        private void UnhandleIIEvents(Control.ControlCollection controls)
        {
            IntegerInput integerInput = null;
            foreach (Control control in controls)
            {
                if (control is IntegerInput)
                {
                    integerInput = (IntegerInput)control;
                    if (integerInput != Form.iiLigne)
                    {
                        integerInput.ValueChanged -= IInputValueChanged;
                    }
                }

                UnhandleIIEvents(control.Controls);
            }
        }

        /// <summary>
        /// Unlike the bulk pass, a negative value here clears the tooltip with an empty string; in
        /// CSV mode nothing is changed.
        /// </summary>
        private void IInputValueChanged(object sender, EventArgs args)
        {
            if (importOptions.Format != InterfaceFileFormat.CSV)
            {
                IntegerInput integerInput = (IntegerInput)sender;
                if (integerInput.Value >= 0)
                {
                    Form.toolTipMgr.SetToolTip(integerInput, Traduction.TradWord("Colonne: ") + "\n" + SmartXLSHelper.GetExcelColumnName(integerInput.Value));
                }
                else
                {
                    Form.toolTipMgr.SetToolTip(integerInput, string.Empty);
                }
            }
        }

        protected override void Accept()
        {
            // Validate runs first so that HasError reflects the current text.
            Form.tbBackupPath.Validate();
            // A blank path skips the error check; an invalid non-blank path selects the tiBackup
            // tab instead of calling base.Accept.
            if (!string.IsNullOrWhiteSpace(Form.tbBackupPath.Text) && Form.tbBackupPath.HasError())
            {
                Form.tsPrincipal.SelectedTab = Form.tiBackup;
            }
            else
            {
                base.Accept();
            }
        }

        public override void Load()
        {
            base.Load();
            // Builds the initial tooltips after base.Load, because the combo handler only fires
            // when the selection changes.
            if (importOptions.Format != InterfaceFileFormat.CSV)
            {
                SetIntegerInputTooltips(Form.Controls);
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            HandleIIEvents(Form.Controls);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            UnhandleIIEvents(Form.Controls);
        }
    }
}
