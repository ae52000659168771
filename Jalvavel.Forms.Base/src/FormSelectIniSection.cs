/*
 * Dialog form for picking an INI section, built by InitializeComponent.
 */
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    public partial class FormSelectIniSection : FormBaseDialog
    {
        public FormSelectIniSection()
        {
            InitializeComponent();
        }
    }
}
