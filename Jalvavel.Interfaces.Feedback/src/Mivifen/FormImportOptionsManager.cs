/*
 * Opens FormImportOptions on a given ImportOptions object by making it the binding source, so
 * edits write straight into that object.
 */
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Feedback.Mivifen;

public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
{
	private ImportOptions options;

	public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base (isReadOnly)
	{
		this.options = options;
		Form.bsOptions.DataSource = this.options;
	}
}
