/*
 * Drives the import options dialog. The constructor points the workstation and link import lookups
 * at their queries and binds the form to the given options object. Accept then copies the
 * workstation text back before the base accept runs.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Link;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Feedback.Trumpf
{
    public sealed class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions options;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;

            Form.dbstbWs.ModeRequete = true;
            // The workstation lookup is limited to the current company's ID.
            Form.dbstbWs.Requete = Ws_Factory.QueryForWorstationsWithFeedback(CurrentCompany.ID, true);

            Form.bsOptions.DataSource = options;
            form.dbLinkImport.Requete = Link_Factory.QueryForSpecificImport("TruLink", LinkType.GenericFtpImport);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        protected override void Accept()
        {
            // The box's displayed Text is written to WsName here, in addition to its DBText
            // binding to WsName, before the base accept completes.
            options.WsName = Form.dbstbWs.Text;
            base.Accept();
        }
    }
}
