/*
 * Options dialog whose controls, built by InitializeComponent, bind to one ExportOptions.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.GarraNix.JobExport
{
	public partial class FormExportOptions : FormBaseExportOptions
	{
		#region Constructor
		public FormExportOptions()
		{
			InitializeComponent();
		}
		#endregion
	}
}
