/*
 * Connects an ExportOptions instance to the export options form. bsOptions binds the form's fields
 * to it, while the format combo is not data-bound: its selection handler writes the format back by
 * hand and toggles the CSV separator box.
 */
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>, SOLVEVANReadOnly
    {
        private readonly ExportOptions exportOptions;

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            exportOptions = options;

            // Replaces the design-time type source, so bound controls read and write this
            // exportOptions object.
            form.bsOptions.DataSource = exportOptions;

            form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            // Subscribing before SelectedItem is set lets that assignment run the handler when it
            // changes the selection, so the separator box matches the stored format.
            form.cbFormat.SelectedIndexChanged += CbFormatSelectedIndexChanged;
            form.cbFormat.SelectedItem = exportOptions.Format;

            form.upImportUnit.Enabled = !Param.UniteDefaut;
        }

        private void CbFormatSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox) sender;

            if (combo.SelectedItem != null)
            {
                if (combo.SelectedItem is InterfaceFileFormat)
                {
                    exportOptions.Format = (InterfaceFileFormat) combo.SelectedItem;

                    // Only CsvSeparated enables the separator box.
                    form.tbCSVSeparator.Enabled = (InterfaceFileFormat) combo.SelectedItem ==
                                                  InterfaceFileFormat.CsvSeparated;
                }
            }
        }
    }
}
