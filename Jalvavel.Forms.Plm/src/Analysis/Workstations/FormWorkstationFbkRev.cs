/*
 * History form whose constructor applies the designer layout, centred on its parent window.
 */
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    public partial class FormWorkstationFbkRev : FormHisto
    {
        public FormWorkstationFbkRev()
        {
            InitializeComponent();
        }
    }
}
