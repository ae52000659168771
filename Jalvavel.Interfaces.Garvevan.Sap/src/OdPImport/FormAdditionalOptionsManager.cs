/*
 * A settings dialog that asks for either an import start date or a project code, depending on the
 * operation mode. The constructor picks one of the two panels in the form and shows only that one.
 * It registers that panel's control as the mandatory field. On acceptance it checks that mandatory
 * field through the form's error provider and, in date mode, rejects a date later than now.
 * Callers read the result through StartDate or Project, which return the controls' current values.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Garvevan.Sap.OdPImport
{
    public class FormAdditionalOptionsManager : FormBaseOptionsManager<FormAdditionalOptions>
    {
        private ChampObligatoire mandatoryFields;
        private OperationMode mode = OperationMode.InputDateTime;

        public DateTime StartDate
        {
            get
            {
                return this.Form.dtiImportStartDate.Value;
            }
        }

        public string Project
        {
            get
            {
                return this.Form.tbProject.Text;
            }
        }

        public FormAdditionalOptionsManager(OperationMode mode, DateTime startDate, bool readOnly)
            : base(readOnly)
        {
            this.mode = mode;
            this.Form.dtiImportStartDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            // The picker shows date and time together. For example, a short date pattern
            // "dd/MM/yyyy" and a long time pattern "HH:mm:ss" give "dd/MM/yyyy HH:mm:ss".
            this.Form.dtiImportStartDate.CustomFormat = String.Format("{0} {1}", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern, ValvoNia.Base.Variables.Culture.DateTimeFormat.LongTimePattern);

            mandatoryFields = new ChampObligatoire();
            mandatoryFields.ErrorProvider = this.Form.errorProviderForm;

            switch (mode)
            {
                case OperationMode.InputDateTime:
                    this.Form.pnlDateRange.Visible = true;
                    this.Form.pnlProject.Visible = false;
                    this.Form.Size = new System.Drawing.Size(333, 164);

                    // Only the visible control is registered, so the hidden panel's empty field
                    // cannot block validation.
                    mandatoryFields.Add(this.Form.dtiImportStartDate);
                    // The startDate argument is applied only in this mode; InputProject ignores
                    // it.
                    this.Form.dtiImportStartDate.Value = startDate;
                    break;
                case OperationMode.InputProject:
                    this.Form.pnlDateRange.Visible = false;
                    this.Form.pnlProject.Visible = true;
                    this.Form.Size = new System.Drawing.Size(333, 164);

                    mandatoryFields.Add(this.Form.tbProject);
                    break;
                default:
                    // Any value outside the two handled modes fails here, before the form is
                    // shown.
                    throw new ArgumentOutOfRangeException("mode");
            }
        }

        protected override void Trad()
        {
            base.Trad();
            // base.Trad runs first, so the translated interface name is prefixed to the already
            // translated title.
            this.Form.Text = String.Format("{0} - {1}", ValvoNia.Base.Traduction.TradWord(Constants.OdPinterfaceName), this.Form.Text);
        }

        protected override void Accept()
        {
            this.mandatoryFields.Verify(true);

            if (this.mode == OperationMode.InputDateTime)
            {
                // The date is compared with the local clock. For example, a value set to tomorrow
                // adds an error to the picker.
                if (this.Form.dtiImportStartDate.Value > System.DateTime.Now)
                {
                    this.Form.errorProviderForm.SetError(this.Form.dtiImportStartDate,
                        ValvoNia.Base.Traduction.TradWord("Future date forbidden"));
                }
            }

            // HasError covers both the mandatory check and the future-date check. Any error keeps
            // base.Accept from running.
            if (!this.Form.errorProviderForm.HasError)
            {
                base.Accept();
            }
        }
    }
}
