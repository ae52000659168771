/*
 * Connects a FormExportOptions to an ExportOptions instance. The constructor points the form's
 * binding source at the options, fills the format combo with every InterfaceFileFormat value and
 * selects the current format. A SelectedIndexChanged handler writes the chosen format back to the
 * options. The HandleEvents and UnhandleEvents overrides attach and detach that handler alongside
 * the base handlers.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data.Link;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel {
    public sealed class FormExportOptionsManager : FormBaseFeedbackExportOptionsManager<FormExportOptions> {
        private ExportOptions exportOptions;
        /// <summary>
        /// Constructor with serializable parameter
        /// </summary>
        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(readOnly) {
            this.exportOptions = options;

            this.Form.bsOptions.DataSource = this.exportOptions;
            this.Form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            this.Form.cbFormat.SelectedItem = exportOptions.Format;

            // The import unit control is enabled only when Param.UniteDefaut is false, but it is
            // hidden in every case.
            this.Form.upImportUnit.Enabled = !Param.UniteDefaut;
            this.Form.upImportUnit.Visible = false;
        }

        protected override void HandleEvents() {
            base.HandleEvents();
            this.Form.cbFormat.SelectedIndexChanged += this.CbFormatSelectedIndexChanged;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            this.Form.cbFormat.SelectedIndexChanged -= this.CbFormatSelectedIndexChanged;
        }

        private void CbFormatSelectedIndexChanged(object sender, EventArgs args) {
            ComboBoxEx comboBox = (ComboBoxEx) sender;
            // The null and type checks skip events that carry no format selection.
            if (comboBox.SelectedItem != null) {
                if (comboBox.SelectedItem is InterfaceFileFormat) {
                    this.exportOptions.Format = (InterfaceFileFormat) comboBox.SelectedItem;
                    // The separator box is editable only for the txt format; every other format
                    // disables it.
                    this.form.tbCSVSeparator.Enabled = (InterfaceFileFormat)comboBox.SelectedItem == InterfaceFileFormat.txt;
                }
            }
        }
    }
}
