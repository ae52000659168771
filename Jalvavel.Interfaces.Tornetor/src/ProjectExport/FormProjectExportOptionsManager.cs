/*
 * Ties the export options form to one ProjectExportOptions object: the constructor makes it the
 * form's binding source, and the reset button puts back its original ODBC connection.
 */
using System;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Tornetor.ProjectExport
{
public sealed class FormProjectExportOptionsManager : FormBaseOptionsManager<FormProjectExportOptions>
{
	ProjectExportOptions exportOptions;

	public FormProjectExportOptionsManager(ProjectExportOptions options, bool isReadOnly)
		: base(isReadOnly)
	{
		this.exportOptions = options;
		base.Form.bsOptions.DataSource = exportOptions;
	}

	protected override void HandleEvents()
	{
		base.HandleEvents();
		base.Form.btnReset.Click += new EventHandler(BtnResetClick);
	}

	protected override void UnhandleEvents()
	{
		base.UnhandleEvents();
		base.Form.btnReset.Click -= new EventHandler(BtnResetClick);
	}

	protected override void Trad()
	{
	}

	void BtnResetClick(object sender, EventArgs e)
	{
		// Both the text box and the object are written, so the display and the stored value agree
		// after a reset.
		base.Form.tbOdbc.Text = this.exportOptions.OdbcConnectionOriginal;
		this.exportOptions.OdbcConnection = this.exportOptions.OdbcConnectionOriginal;
	}
}
}
