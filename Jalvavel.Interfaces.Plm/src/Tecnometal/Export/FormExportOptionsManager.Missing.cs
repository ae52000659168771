using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Export
{
	/// <summary>
	/// The export's options screen, which Export.ShowDialogOptions opens and no part holds: the base options screen with the
	/// options' own settings (GroupByPart, HeaderText, Separator) in a property grid, edited in place on the caller's options.
	/// </summary>
	public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
	{
		public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly)
		{
			Form.pgOptions.SelectedObject = options;
		}
	}

	/// <summary>The screen FormExportOptionsManager shows: one property grid in the base screen's main panel.</summary>
	public class FormExportOptions : FormBaseOptions
	{
		internal readonly PropertyGrid pgOptions = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

		public FormExportOptions()
		{
			PnlPrincipal.Controls.Add(pgOptions);
		}
	}
}
