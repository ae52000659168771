/*
 * Pairs the designer form with a manager that points the form's binding source at a given
 * ExportOptions instance. The manager also fills the format combo with every InterfaceFileFormat
 * value. Picking a format writes it back to the options and enables the separator box only for
 * CSV.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;

using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Job.Seldelio.Exp3.Excel
{
    public partial class FormExportOptions : FormBaseExportOptions
    {
    }

    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        private ExportOptions exportOptions;

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.exportOptions = options;

            this.form.bsOptions.DataSource = this.exportOptions;

            // formats d'export
            this.form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            this.form.cbFormat.SelectedIndexChanged += this.CbFormatSelectedIndexChanged;
            this.form.cbFormat.SelectedItem = this.exportOptions.Format;

            // The unit picker is locked while Core.Base.Param.UniteDefaut is set.
            this.form.upImportUnit.Enabled = !Core.Base.Param.UniteDefaut;
        }

        private void CbFormatSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEx exportFormat = (ComboBoxEx)sender;
            if (exportFormat.SelectedItem is not null)
            {
                // Items of any other type are ignored, so the options and the separator box keep
                // their previous state.
                if (exportFormat.SelectedItem is InterfaceFileFormat)
                {
                    this.exportOptions.Format = (InterfaceFileFormat)exportFormat.SelectedItem;
                    // The separator box starts disabled in the designer. It is enabled here only
                    // once CSV is selected.
                    this.form.tbCSVSeparator.Enabled = (InterfaceFileFormat)exportFormat.SelectedItem == InterfaceFileFormat.CSV;
                }
            }
        }
    }
}
