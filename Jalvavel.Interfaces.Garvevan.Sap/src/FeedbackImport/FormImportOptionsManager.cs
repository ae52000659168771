/*
 * Connects an ImportOptions instance to a FormImportOptions. The constructor passes its
 * ConnectionOptions to the SAP tab and makes the object the binding source, so the Division box
 * edits it directly. It also loads a Ws_Table for the current company.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap.FeedbackImport
{
    using ElnoRa;
    using ValvoNia.UI;
    using NormeLin.Plm.Ws;
    using Jalvavel.Forms.Data.Link;
    using Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport;

    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions exportOptions;
        private Ws_Table wsTable;

        public FormImportOptionsManager(ImportOptions exportOptions, bool isReadOnly)
            :
            base(isReadOnly)
        {
            this.exportOptions = exportOptions;

            this.Form.sapConnectionOptionsControl.Options = this.exportOptions.ConnectionOptions;
            // Replaces the design-time type with the live object; bindings then read and write
            // this instance.
            this.Form.bsOptions.DataSource = exportOptions;

            this.wsTable = Ws_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID, true, false, false, false);
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Shows the main options tab on load, whatever index the designer selected.
            this.Form.superTabControl1.SelectedPanel = this.Form.stcpMain;
        }
    }
}
