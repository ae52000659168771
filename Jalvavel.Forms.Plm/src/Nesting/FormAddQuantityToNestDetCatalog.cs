/*
 * Supplies the dialog form's constructor, which only builds its controls through the
 * designer-generated InitializeComponent.
 */
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormAddQuantityToNestDetCatalog : FormBaseDialog
    {
        public FormAddQuantityToNestDetCatalog()
        {
            this.InitializeComponent();
        }
    }
}
