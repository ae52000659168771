/*
 * Export options form that builds its designer layout and then sets the export icon.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Alnelix.JobExport
{
	public partial class FormExportOptions : Base.FormBaseOptions
	{
		public FormExportOptions()
		{
			InitializeComponent();
			Icon = LinkResources.link_export;
		}
	}
}
