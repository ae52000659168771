/*
 * Edits an ImportOptions object in an options form: the form's binding source is bound to the
 * options, and a format combo box writes the chosen InterfaceFileFormat back into them. When the
 * format is Excel, integer column inputs get tooltips showing the Excel column name for their
 * value; other formats clear every tooltip. HandleEvents and UnhandleEvents attach and detach the
 * same per-input ValueChanged handlers by walking the control tree recursively. Accept closes the
 * form only after the required fields and a non-blank backup path pass validation.
 */
using System;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin;
using ElnoRa;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Jalvavel.Interfaces.Job.Standard.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        /// <summary>
        /// Shared with the form through bsOptions, so edits in bound controls and Format changes
        /// from the combo box land on the caller's object.
        /// </summary>
        ImportOptions _option;
        ChampObligatoire _tracker;

        /// <summary>
        /// The SelectedIndexChanged handler is attached before SelectedItem is assigned, so a
        /// change to the initial format already updates the CSV separator state and the tooltips.
        /// </summary>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            _option = options;
            this.Form.bsOptions.DataSource = this._option;
            this.Form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            this.Form.cbFormat.SelectedIndexChanged += cbFormat_SelectedIndexChanged;
            this.Form.cbFormat.SelectedItem = _option.Format;
            // The import unit can only be edited when Param.UniteDefaut is false.
            this.Form.upImportUnit.Enabled = !Param.UniteDefaut;

            base.Form.tsPrincipal.SelectedTab = base.Form.tiGeneral;
            this._tracker = new ChampObligatoire();
            this._tracker.ErrorProvider = this.Form.errorProvider;
            this._tracker.Add(Form.iiProject);
            this._tracker.Add(Form.iiPart);
            this._tracker.Add(Form.iiPartQuantity);
            // For SpIntegerInput controls the tracker treats -1 as an empty value when checking
            // the required fields.
            this._tracker.VoidValues[typeof(ElnoRa.SpIntegerInput)] = -1;

            // The type group starts disabled when the line type input holds a negative value such
            // as -1.
            Form.grpType.Enabled = Form.iiLineType.Value >= 0;
        }

        private void cbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEx cbSender = (ComboBoxEx)sender;
            
            if (cbSender.SelectedItem != null)
            {
                if (cbSender.SelectedItem is InterfaceFileFormat)
                {
                    _option.Format = (InterfaceFileFormat)cbSender.SelectedItem;
                    // The separator box is enabled only for CSV; every other format disables it.
                    this.form.tbCSVSeparator.Enabled = (InterfaceFileFormat)cbSender.SelectedItem == InterfaceFileFormat.CSV;
                    if (_option.Format == InterfaceFileFormat.Excel)
                    {
                        ManageExcelObjects(this.form.Controls);
                    }
                    else
                    {
                        this.form.toolTipMgr.RemoveAll();
                    }
                }
            }
        }
        
        /// <summary>
        /// Required fields are checked first; if the error provider reports any error, nothing else
        /// happens and the form stays open.
        /// </summary>
        protected override void Accept()
        {
            this._tracker.Verify(true);
            if (!this.Form.errorProvider.HasError)
            {
                this.Form.tbBackupPath.Validate();
                // A blank backup path is accepted; only a non-blank path that fails validation
                // blocks Accept, and the Backup tab is shown so the error is visible.
                if (!string.IsNullOrWhiteSpace(this.form.tbBackupPath.Text) && this.form.tbBackupPath.HasError())
                {
                    base.Form.tsPrincipal.SelectedTab = this.form.tiBackup;
                    return;
                }
                base.Accept();
            }
        }

        private void iiLigneType_ValueChanged(object sender, EventArgs e)
        {
            this.Form.grpType.Enabled = this.Form.iiLineType.Value >= 0;
        }

        /// <summary>
        /// Subscribes ValueChanged on every IntegerInput at any depth except iiLigne;
        /// ManageNullObject below removes exactly the same set, so the two calls must stay paired.
        /// </summary>
        private void ManageNullObjectOnchange(Control.ControlCollection collection)
        {
            IntegerInput integerInput;
            foreach (Control c in collection)
            {
                if (c is IntegerInput)
                {
                    integerInput = (IntegerInput)c;
                    if (integerInput != this.Form.iiLigne)
                        integerInput.ValueChanged += this.ValueChanged;
                }
                this.ManageNullObjectOnchange(c.Controls);
            }
        }

        private void ManageNullObject(Control.ControlCollection collection)
        {
            IntegerInput integerInput;
            foreach (Control c in collection)
            {
                if (c is IntegerInput)
                {
                    integerInput = (IntegerInput)c;
                    if (integerInput != this.Form.iiLigne)
                        integerInput.ValueChanged -= this.ValueChanged;
                }
                this.ManageNullObject(c.Controls);
            }
        }

        /// <summary>
        /// The tooltip is set first and then cleared when the value is -1 or lower, so an input set
        /// back to -1 loses its column hint. Outside Excel mode the tooltips are left unchanged.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (this._option.Format == InterfaceFileFormat.Excel)
            {
                IntegerInput input = (IntegerInput)sender;
                this.form.toolTipMgr.SetToolTip(input, ValvoNia.Base.Traduction.TradWord("Colonne excel") + " : " + SmartXLSHelper.GetExcelColumnName(input.Value));
                if (input.Value > -1)
                    return;
                this.form.toolTipMgr.SetToolTip(input, string.Empty);
            }
        }

        /// <summary>
        /// Only inputs holding a value above -1 receive a tooltip; tooltips already set on other
        /// inputs are not removed here.
        /// </summary>
        private void ManageExcelObjects(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is IntegerInput)
                {
                    IntegerInput integerInput = (IntegerInput)control;
                    if (integerInput != this.Form.iiLigne && integerInput.Value > -1)
                    {
                        this.form.toolTipMgr.SetToolTip(integerInput, ValvoNia.Base.Traduction.TradWord("Colonne excel") + " : " + SmartXLSHelper.GetExcelColumnName(integerInput.Value));
                    }
                }
                ManageExcelObjects(control.Controls);
            }
        }

        public override void Load()
        {
            base.Load();
            if (_option.Format == InterfaceFileFormat.Excel)
            {
                // Tooltips are rebuilt after base.Load so that inputs opened with an Excel format
                // show their column names straight away.
                ManageExcelObjects(this.form.Controls);
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.iiLineType.ValueChanged += this.iiLigneType_ValueChanged;
            // Registering here means the per-input handlers are only active between HandleEvents
            // and UnhandleEvents.
            this.ManageNullObjectOnchange(this.form.Controls);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.iiLineType.ValueChanged -= this.iiLigneType_ValueChanged;
            this.ManageNullObject(this.form.Controls);
        }
    }
}
