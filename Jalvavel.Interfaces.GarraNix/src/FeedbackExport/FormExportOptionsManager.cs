/*
 * Connects one ExportOptions instance to a FormExportOptions dialog. The constructor points the
 * form's binding source at that instance, so the bound separator, last id and unit fields write
 * straight into it. It then fills the format combo with every GarraNixImportFileFormat value and
 * preselects the instance's current format. The selection handler copies each new choice back to
 * Format, since the combo is not data-bound. The unit control stays hidden in every case, and its
 * enabled state only mirrors Param.UniteDefaut.
 */
using System;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.GarraNix.FeedbackExport
{
    public class FormExportOptionsManager : FormBaseFeedbackExportOptionsManager<FormExportOptions>
    {
        private ExportOptions exportOptions;

        public FormExportOptionsManager(ExportOptions options, Boolean readOnly) : base(readOnly)
        {
            exportOptions = options;

            Form.bsOptions.DataSource = exportOptions;

            Form.cbFormat.DataSource = Enum.GetValues(typeof(GarraNixImportFileFormat));
            // Attached before SelectedItem is assigned, so a selection change caused by that
            // assignment also writes through to Format.
            Form.cbFormat.SelectedIndexChanged += CbFormatSelectedIndexChanged;
            Form.cbFormat.SelectedItem = exportOptions.Format;

            Form.upImportUnit.Enabled = !Param.UniteDefaut;
            Form.upImportUnit.Visible = false;

            Form.tbCSVSeparator.Enabled = true;
        }

        private void CbFormatSelectedIndexChanged(Object sender, EventArgs e)
        {
            ComboBoxEx cb = (ComboBoxEx)sender;
            // SelectedItem is null when the selection is cleared, and the option then keeps its
            // last value.
            if (cb.SelectedItem != null)
            {
                // Items that are not a GarraNixImportFileFormat leave the option untouched.
                if (cb.SelectedItem is GarraNixImportFileFormat format)
                {
                    exportOptions.Format = format;
                }
            }
        }
    }
}
