using System;
using ValvoNia.Base;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using ValvoNia.Base.Xls;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Model;


namespace Jalvavel.Interfaces.Job.Jalnevia.Exp1
{
	public class FormExportOptionsManager : FormManager<FormExportOptions>, SOLVEVANReadOnly
	{
		#region Private Fields
		private ExportOptions exportOptions;
		#endregion

		#region Public Constructors
		public FormExportOptionsManager(ExportOptions options)
		{
			exportOptions = options;
			// The event handler is attached before SelectedItem is set, so assigning the stored
			// format raises it and sets the CSV separator field's enabled state for the initial
			// value.
			form.bsOptions.DataSource = exportOptions;
			((ComboBoxEx)form.cbFormat).SelectedIndexChanged += CbFormatSelectedIndexChanged;
			((ComboBoxEx)form.cbFormat).SelectedItem = exportOptions.Format;
			// The unit choice can be changed only when Param.UniteDefaut is false.
			form.upImportUnit.Enabled = !Param.UniteDefaut;
		}
		#endregion
		#region Private Methods
		private void CbFormatSelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBoxEx comboBox = (ComboBoxEx)sender;
			// A null or non-InterfaceFileFormat selection leaves the options and separator field
			// as they were.
			if (comboBox.SelectedItem != null)
			{
				if (comboBox.SelectedItem is InterfaceFileFormat)
				{
					exportOptions.Format = (InterfaceFileFormat)comboBox.SelectedItem;
					((ObjectManager<FormExportOptions>)this).form.tbCSVSeparator.Enabled = (InterfaceFileFormat)((ComboBox)comboBox).SelectedItem == InterfaceFileFormat.CSV;
				}
			}
		}

		#endregion

		#region Protected Methods
		protected override void Trad()
		{
			// The title is translated before the base translation runs.
			form.Text = ValvoNia.Base.Traduction.TradWord(form.Text);
			base.Trad();
		}
		#endregion
	}
}
