/*
 * An options form with two tabs and a manager that ties it to one ExportOptions instance. The
 * manager gives that same instance to the connection control and the binding source, so edits land
 * directly in the caller's options. OnLoaded then shows the main tab.
 */
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport
{
    public partial class FormExportOptions : FormBaseOptions
    {
        public FormExportOptions()
        {

            InitializeComponent();
        }
    }

    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        // helper vars
        private ExportOptions exportOptions;
        private NormeLin.Plm.Ws.Ws_Table wsTable;


        public FormExportOptionsManager(ExportOptions exportOptions, bool isReadOnly)
            : base(isReadOnly)
        {
            this.exportOptions = exportOptions;
            // Both the control and the binding get the caller's instance rather than a copy.
            this.Form.sapConnectionOptionsControl.Options = this.exportOptions.ConnectionOptions;
            this.Form.bsOptions.DataSource = exportOptions;

            // Looked up once per manager, using the current company's ID.
            wsTable = Ws_Factory.GetByCpyId(Core.Base.CurrentCompany.ID, true, false, false, false);
        }


        protected override void OnLoaded()
        {
            base.OnLoaded();
            // The designer selects the connection tab by default, so this switches to the Division
            // tab on load.
            this.Form.superTabControl1.SelectedPanel = this.Form.stcpMain;
        }
    }
}
