/*
 * Binds an import options object to the options form: the constructor points the form's binding
 * source and DSTV control at it, Initialize passes it to the base options view, and Trad
 * translates the caption before the base translation runs.
 */
using Jalvavel.Processes.Api.Model;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private ImportOptions Options;
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly) {
            Options = options;
            Form.bsOptions.DataSource = this.Options;
            Form.dstvOptionsControl1.DstvOptions = Options.dstvOptions;
        }

        protected override void Trad() {
            Form.Text = Traduction.TradWord(Form.Text);
            base.Trad();
        }

        public override void Load() {
            base.Load();
        }

        protected override void Initialize() {
            base.Initialize();
            this.Form.fsApiBaseOptionsView.SetFsApiBaseOptions(Options);
        }

        /// <summary>
        /// The default of false hides the connection tab; pass true to show it.
        /// </summary>
        public void HideConnectionTab(bool state = false)
        {
            Form.stiCnx.Visible = state;
        }
    }
}
