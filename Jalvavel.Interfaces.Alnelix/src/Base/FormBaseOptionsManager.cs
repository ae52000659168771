/*
 * Prepares an options form for a given options object: the constructor rearranges the layout,
 * binds the options and their connection settings to the controls, and hooks mandatory-field
 * checking to the form's error provider. Accept calls Verify and passes to the base acceptance
 * only when both the connection control and the mandatory fields report no error.
 */
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Alnelix.Base
{
    /// <summary>
    /// Manager générique permettant de configuré une option
    /// </summary>
    /// <typeparam name="T">Type d'option du formulaire</typeparam>
    public abstract class FormBaseOptionsManager<T> : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<T>, SOLVEVANReadOnly where T : FormBaseOptions
    {
        /// <summary>
        /// Les options liées à ce manager
        /// </summary>
        protected BaseOptions options;

        private ChampObligatoire mandatoryFields;


        public FormBaseOptionsManager(BaseOptions options, bool isReadOnly) : base (isReadOnly)
        {
            // Hides the piece group and moves the nibbling group up into its place with a fixed
            // height.
            Form.grpPiece.Visible = false;
            Form.grpNibbling.Text = "";
            Form.grpNibbling.Top = Form.grpPiece.Top;
            form.grpNibbling.Height = 254;
            this.options = options;

            Form.bsOptions.DataSource = this.options;
            Form.connectionOptionsControl1.ConnectionOptions = this.options.ConnectionOptions;

            mandatoryFields = new ChampObligatoire();
            mandatoryFields.ErrorProvider = Form.errorProviderForm;

            Form.tsGeneral.SelectedTab = Form.tiConnection;
        }


        /// <summary>
        /// Vérfie si la configuration est correcte
        /// </summary>
        protected virtual bool Verify()
        {
            // Both checks run before the results are combined, so connection errors and
            // mandatory-field errors are shown together.
            var connectionVerified = Form.connectionOptionsControl1.Verify();

            mandatoryFields.Verify(true);
            // Verification also fails when no error provider is attached.
            return connectionVerified
                & (mandatoryFields.ErrorProvider != null
                && !mandatoryFields.ErrorProvider.HasError);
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
