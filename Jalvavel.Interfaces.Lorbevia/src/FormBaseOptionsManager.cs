/*
 * Links a base options form to its BaseOptions object. The constructor binds the options to the
 * form's binding source and hands the connection part to the connection control. It also sets up a
 * mandatory field checker that reports through the form's error provider. Accept goes ahead only
 * when both the connection control and the mandatory field check pass.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Lorbevia
{
    public abstract class FormBaseOptionsManager<T> : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<T>, SOLVEVANReadOnly where T : FormBaseOptions
    {
        protected BaseOptions options;

        #region Constructeur(s)
        public FormBaseOptionsManager(BaseOptions options, Boolean isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            this.Form.bsOptions.DataSource = this.options;
            this.Form.connectionOptionsControl1.ConnectionOptions = this.options.Connection;

            /// Obligatoire
            this.mandatoryFields = new Jalvavel.Forms.Data.ChampObligatoire();
            this.mandatoryFields.ErrorProvider = this.Form.errorProviderForm;
        }
        #endregion

        /// <summary>
        /// Mandatory fields are checked even when the connection control has already failed, so
        /// both kinds of error can be flagged together. The result is false when no error provider
        /// is attached.
        /// </summary>
        protected virtual Boolean Verify()
        {
            Boolean result = this.Form.connectionOptionsControl1.Verify();

            mandatoryFields.Verify(true);

            return result & (this.mandatoryFields.ErrorProvider != null && !this.mandatoryFields.ErrorProvider.HasError);
        }

        protected override void Accept()
        {
            if (this.Verify())
                base.Accept();
        }

        private Forms.Data.ChampObligatoire mandatoryFields;
    }
}
