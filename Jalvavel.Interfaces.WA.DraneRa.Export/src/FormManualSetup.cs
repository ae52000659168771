/*
 * Dialog whose diameter combo boxes and program list are built by InitializeComponent.
 */
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    public partial class FormManualSetup : FormBaseDialog
    {
        public FormManualSetup()
        {
            InitializeComponent();
        }
    }
}
