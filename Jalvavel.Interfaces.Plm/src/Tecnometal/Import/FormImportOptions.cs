/*
 * Options dialog whose controls are built and laid out by InitializeComponent, which the
 * constructor calls.
 */
using System.Windows.Forms;

using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
	public partial class FormImportOptions : FormBaseImportOptions
	{
		public FormImportOptions()
		{
			InitializeComponent();
		}
	}
}
