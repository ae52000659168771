/*
 * Comparison form based on FormCompare whose constructor only runs the designer-built layout.
 */
using System.ComponentModel;
using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.Actcut
{
    [DesignTimeVisible(false)]
    public partial class FormActcutCompare : FormCompare
    {
        public FormActcutCompare()
        {
            InitializeComponent();
        }
    }
}
