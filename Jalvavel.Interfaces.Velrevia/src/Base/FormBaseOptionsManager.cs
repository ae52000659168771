/*
 * Connects a shared options object to the options form and checks it before accepting. The
 * constructor points the form's binding source and connection control at the options and links a
 * mandatory-field checker to the form's error provider. Accept calls the base acceptance only when
 * Verify passes.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    public abstract class FormBaseOptionsManager<T> : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<T> where T : FormBaseOptions
    {
        protected BaseOptions options;

        protected Jalvavel.Forms.Data.ChampObligatoire mandatoryFields;

        public FormBaseOptionsManager(BaseOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;

            Form.bsOptions.DataSource = this.options;
            Form.connectionOptionsControl1.ConnectionOptions = this.options.Connection;
            Form.tsGeneral.SelectedTab = Form.tiGeneral;

            mandatoryFields = new Forms.Data.ChampObligatoire();
            mandatoryFields.ErrorProvider = Form.errorProviderForm;
        }

        protected virtual bool Verify()
        {
            bool isVerified = Form.connectionOptionsControl1.Verify();

            // Mandatory fields are checked even when the connection check has already failed. A
            // null error provider makes the result false.
            mandatoryFields.Verify(true);
            isVerified &= (mandatoryFields.ErrorProvider != null && !mandatoryFields.ErrorProvider.HasError);

            return isVerified;
        }

        protected override void Accept()
        {
            if (Verify())
            {
                base.Accept();
            }
        }
    }
}
