/*
 * Connects an ImportOptions instance to the options form by setting it as the form's binding
 * source, so the bound controls edit that instance directly.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Evvetia.ProjectImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private readonly ImportOptions importOptions;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            importOptions = options;
            // The unit picker is disabled when the global default unit applies, because the
            // importer replaces the stored unit with that global unit anyway.
            Form.upImportUnit.Enabled = !Param.UniteDefaut;
            Form.bsOptions.DataSource = importOptions;
        }

        protected override void Accept()
        {
            base.Accept();
        }
    }
}
