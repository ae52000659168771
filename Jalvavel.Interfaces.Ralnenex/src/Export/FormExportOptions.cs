/*
 * Pairs an export options form with a manager that sets a given ExportOptions object as the data
 * source of the form's bsOptions, while loading and event wiring are left to the base manager.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Ralnenex.Export {
    public partial class FormExportOptions : FormBaseExportOptions{

        public FormExportOptions() {
            InitializeComponent();
        }
    }
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions> {

        private ExportOptions options;
        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly) {
            this.options = options;
            // The readOnly flag goes only to the base constructor; this constructor itself only
            // supplies the data source.
            Form.bsOptions.DataSource = this.options;
        }

        public override void Load() {
            base.Load();
        }
        protected override void HandleEvents() {
            base.HandleEvents();
        }
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
        }

    }
}
