/*
 * Binds an ExportOptions object to the export options dialog and keeps its format in step with the
 * format combo box. The constructor sets the binding source and disables the unit control when
 * Param.UniteDefaut is set. SetReadOnly reuses one read-only manager for the main panel across
 * calls.
 */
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
		private Jalvavel.Forms.Data.ControlReadOnlyManager readOnlyManager;
		#endregion

		#region Public Constructors
		public FormExportOptionsManager(ExportOptions options)
		{
			exportOptions = options;
			// The handler is attached before the current format is selected, so a selection change
			// during setup already sets the CSV separator's enabled state.
			form.bsOptions.DataSource = exportOptions;
			((ComboBoxEx)form.cbFormat).SelectedIndexChanged += CbFormatSelectedIndexChanged;
			((ComboBoxEx)form.cbFormat).SelectedItem = exportOptions.Format;
			form.upImportUnit.Enabled = !Param.UniteDefaut;
		}
		#endregion
		#region Private Methods
		private void CbFormatSelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBoxEx comboBox = (ComboBoxEx)sender;
			if (comboBox.SelectedItem != null)
			{
				// Items of any other type are ignored; the separator box is enabled only for CSV.
				if (comboBox.SelectedItem is InterfaceFileFormat)
				{
					exportOptions.Format = (InterfaceFileFormat)comboBox.SelectedItem;
					form.tbCSVSeparator.Enabled = (InterfaceFileFormat)((ComboBox)comboBox).SelectedItem == InterfaceFileFormat.CSV;
				}
			}
		}

		#endregion

		#region SOLVEVANReadOnly
		/// <summary>
		/// As the other options screens do: the principal panel's controls are made read-only and OK is
		/// disabled, so a read-only dialog cannot return OK.
		/// </summary>
		public void SetReadOnly(bool value)
		{
			// Created on first call and reused afterwards.
			if (readOnlyManager == null)
				readOnlyManager = new Jalvavel.Forms.Data.ControlReadOnlyManager(form.pnlPrincipal);
			readOnlyManager.ReadOnly = value;
			form.btnOk.Enabled = !value;
		}
		#endregion

		#region Protected Methods
		protected override void Trad()
		{
			form.Text = ValvoNia.Base.Traduction.TradWord(form.Text);
			base.Trad();
		}
		#endregion
	}
}
