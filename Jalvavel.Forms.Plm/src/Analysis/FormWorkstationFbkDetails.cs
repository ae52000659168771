/*
 * Form whose tabbed controls, built in InitializeComponent, bind through bsFormEdit to row
 * properties.
 */
namespace Jalvavel.Forms.Plm.Analysis {
    public partial class FormWorkstationFbkDetails : Jalvavel.Forms.Data.FormEditBindingSource {
        public FormWorkstationFbkDetails() {
            InitializeComponent();
        }
    }
}
