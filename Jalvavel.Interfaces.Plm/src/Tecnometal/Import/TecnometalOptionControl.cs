/*
 * User control whose designer part binds two checkboxes and a prefix box to ImportOptions through
 * bsOptions.
 */
namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
    using System.Windows.Forms;

    public partial class TecnometalOptionControl : UserControl
    {
        public TecnometalOptionControl()
        {
            InitializeComponent();
        }
    }
}
