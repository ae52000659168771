/*
 * Wires the options dialog to one ExportOptions object. bsOptions feeds the bound controls, while
 * the unbound format combo lists every GarraNixImportFileFormat value. Its SelectedIndexChanged
 * handler copies the chosen value into Format.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.GarraNix.JobExport
{
	public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
	{
		ExportOptions exportOptions = null;

		#region Constructor
		public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
			:base(isReadOnly)
		{
			exportOptions = options;
			Form.bsOptions.DataSource = exportOptions;
			Form.cbFormat.DataSource = Enum.GetValues(typeof(GarraNixImportFileFormat));
			// The handler is attached after the list is set and before the stored Format is
			// selected, so only that selection and later user choices reach it.
			Form.cbFormat.SelectedIndexChanged += CbFormatSelectedIndexChanged;
			Form.cbFormat.SelectedItem = exportOptions.Format;
			Form.upImportUnit.Enabled = !Param.UniteDefaut;
		}

		void CbFormatSelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox)sender; 
			if (cb.SelectedItem != null && cb.SelectedItem is GarraNixImportFileFormat)
				exportOptions.Format = (GarraNixImportFileFormat)cb.SelectedItem;
		}
		#endregion
	}
}
