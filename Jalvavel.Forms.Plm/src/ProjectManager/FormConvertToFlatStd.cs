/*
 * Dialog whose check boxes, measure boxes and combo box bind to FlatStdConverterParams fields
 * through one BindingSource.
 */
namespace Jalvavel.Forms.Plm.ProjectManager
{
    public partial class FormConvertToFlatStd : FormBaseDialog
    {
        public FormConvertToFlatStd()
        {
            // Creates the controls and their data bindings; callers set the binding source's data
            // afterwards.
            InitializeComponent();
        }
    }
}
