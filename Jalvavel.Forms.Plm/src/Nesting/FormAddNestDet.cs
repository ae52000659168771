/*
 * Builds the designer-laid grid, binding source and bottom button bar.
 */
using ValvoNia.Base;
using ElnoRa;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class FormAddNestDet : ValvoNia.UI.SpOffice2007Form
    {
		public FormAddNestDet()
		{
			InitializeComponent();
		}
    }
}
