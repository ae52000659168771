/*
 * Wraps the options dialog around an ExportOptions instance that it edits in place. The binding
 * source and the format combo are filled in the constructor. HandleEvents and UnhandleEvents
 * attach and detach the format handler as a pair. The handler writes the chosen format back into
 * the options and enables the separator box only for CSV.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel
{
    public sealed class FormExportOptionsManager : FormBaseFeedbackExportOptionsManager<FormExportOptions>
    {
        private ExportOptions exportOptions;

        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(readOnly)
        {
            this.exportOptions = options;

            // Binding to the caller's own instance means that no copy-back step is needed after
            // the dialog closes.
            Form.bsOptions.DataSource = this.exportOptions;
            Form.cbFormat.DataSource = Enum.GetValues(typeof(ValvoNia.Base.InterfaceFileFormat));
            Form.cbFormat.SelectedItem = this.exportOptions.Format;
            // The unit control is hidden; its enabled state only mirrors whether the unit is fixed
            // by Param.UniteDefaut.
            Form.upImportUnit.Enabled = !Param.UniteDefaut;
            Form.upImportUnit.Visible = false;
        }

        #region HandleEvents
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.cbFormat.SelectedIndexChanged += CbFormatSelectedIndexChanged;
        }

        /// <summary>
        /// This must remove exactly what HandleEvents added, or the handler fires more than once.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.cbFormat.SelectedIndexChanged -= CbFormatSelectedIndexChanged;
        }

        void CbFormatSelectedIndexChanged(object e, EventArgs i)
        {
            // The cast throws if the handler is attached to anything other than a ComboBoxEx.
            var format = (DevComponents.DotNetBar.Controls.ComboBoxEx) e;
            if (format.SelectedItem != null)
            {
                if (format.SelectedItem is ValvoNia.Base.InterfaceFileFormat fileFormat)
                {
                    exportOptions.Format = fileFormat;
                    Form.tbCSVSeparator.Enabled = (ValvoNia.Base.InterfaceFileFormat)format.SelectedItem == ValvoNia.Base.InterfaceFileFormat.CSV;
                }
            }
        }
        #endregion
    }
}
