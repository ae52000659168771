/*
 * Ties the export options dialog to an ExportOptions object. The manager keeps the object and
 * makes it the data source of the form's binding source, so the check boxes bound in the designer
 * edit its ExplodeQuantity and UseRealProfiles directly.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Plm;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public partial class FormExportOptions : Forms.Data.Link.FormBaseExportOptions
    {
        public FormExportOptions() { InitializeComponent(); }

        internal DevComponents.DotNetBar.Controls.CheckBoxX chkUseRealProfile;
        internal DevComponents.DotNetBar.LabelX lblUseRealProfile;
    }

    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        private ExportOptions exportOptions;

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            exportOptions = options;

            Form.bsOptions.DataSource = exportOptions;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The data source is assigned after base.Initialize, so it is the last one set on the
            // form during initialization.
            Form.bsOptions.DataSource = exportOptions;
        }

    }
}
