/*
 * Options form whose controls and binding are built by InitializeComponent.
 */
namespace Jalvavel.Interfaces.Plm.FabJobProduction.Ein
{
    public partial class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
	{
		public FormImportOptions()
		{
            InitializeComponent();
		}
	}
}
